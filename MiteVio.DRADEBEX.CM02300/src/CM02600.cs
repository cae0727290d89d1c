/*
 * Shows a read-only table of record rows taken from the shared data when the page opens, with each
 * mark turned into text by RecordConverter using KIROKUKUBUN. OnPageChanged clears the grid and
 * calls the virtual ShowRecords. This class treats LIST as one list and hides the event column,
 * and a subclass can override ShowRecords and PageId to fill the same grid through AddRows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02600
{
    /// <summary>
    /// 歴代記録: 競技の歴代記録 (大会記録、県記録 ...) の表を見せるダイアログ。
    /// 共有データ LIST (List&lt;CM02600DataUnit&gt;) と KIROKUKUBUN (記録の区分) を見せる。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM02600")]
    public class CM02600 : Form, IPage
    {
        /// <summary>
        /// This is protected so a subclass can show or hide the first column and add rows.
        /// </summary>
        protected readonly DataGridView gridRecords = new DataGridView
        {
            Location = new Point(12, 12), Size = new Size(660, 300), AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public CM02600()
        {
            // Column names equal their headers, and column 0 is the event column that ShowRecords
            // shows or hides.
            foreach (string header in new[] { "競技", "記録の種類", "記録", "氏名", "日付" })
            {
                this.gridRecords.Columns.Add(header, header);
            }
            // The only button is a Cancel button, and nothing is written back to the shared data.
            Button buttonClose = new Button { Text = "閉じる", DialogResult = DialogResult.Cancel, Location = new Point(592, 324), Size = new Size(80, 28) };
            this.Controls.AddRange(new Control[] { this.gridRecords, buttonClose });
            this.CancelButton = buttonClose;
            this.ClientSize = new Size(684, 364);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        public virtual string PageId
        {
            get { return "CM02600"; }
        }

        public string PageName
        {
            get { return "歴代記録"; }
        }

        public Control Control
        {
            get { return this; }
        }

        public void OnPageChanged(PageChangedEventArgs e)
        {
            if (e.OccurredEvent == PageHostEvent.Opened)
            {
                // Rows are cleared on every Opened event so a reused instance does not show rows
                // from an earlier opening.
                this.gridRecords.Rows.Clear();
                this.ShowRecords(e.SharedData.Volatilly["LIST"], Convert.ToInt32(e.SharedData.Volatilly["KIROKUKUBUN"]));
            }
        }

        /// <summary>
        /// 1つの競技の記録の一覧 (競技の欄は空)
        /// </summary>
        protected virtual void ShowRecords(object list, int kirokukubun)
        {
            this.gridRecords.Columns[0].Visible = false;
            // If LIST is missing or is not a List<CM02600DataUnit>, the as cast gives null and
            // AddRows adds nothing.
            this.AddRows(string.Empty, list as List<CM02600DataUnit>, kirokukubun);
        }

        protected void AddRows(string kyogimei, List<CM02600DataUnit> records, int kirokukubun)
        {
            // A null list is treated as empty.
            foreach (CM02600DataUnit record in records ?? new List<CM02600DataUnit>())
            {
                this.gridRecords.Rows.Add(kyogimei, record.COMMENTMEI, RecordConverter.ConvertToString(kirokukubun, record.SOKUTEI, record.REKIDAIKIROKU), record.KYOGISYAMEI, record.DATE);
            }
        }
    }
}
