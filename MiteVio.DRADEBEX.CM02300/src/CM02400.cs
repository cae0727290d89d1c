/*
 * Lists every row returned by SEL060a in a checked list and pre-checks those whose numbers appear
 * in the incoming comma-separated COMMENT value. On OK it writes back the checked numbers and
 * short names as two comma-separated strings. The comments list mirrors the list box item by item,
 * so checked indices can be mapped back to master rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02400
{
    /// <summary>
    /// コメント入力: 競技者の結果のコメントを、コメントマスター (SEL060a) から選ぶダイアログ。
    /// 共有データ COMMENT (コメントNO のカンマ区切り) の分を選んだ状態で開き、OK で COMMENT と COMMENTSTR (略称のカンマ区切り) を返す。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM02400")]
    public class CM02400 : Form, IPage
    {
        /// <summary>
        /// CheckOnClick lets one click toggle a row's check.
        /// </summary>
        private readonly CheckedListBox listComment = new CheckedListBox { Location = new Point(16, 16), Size = new Size(300, 260), CheckOnClick = true };
        /// <summary>
        /// Holds the master rows in the same order as listComment's items. Both are cleared and
        /// filled together in OnPageChanged, and OnClickButtonOk depends on that match.
        /// </summary>
        private readonly List<SQL_SEL060aUnit> comments = new List<SQL_SEL060aUnit>();
        private SharedData sharedData;

        public CM02400()
        {
            Button buttonOk = new Button { Text = "OK", Location = new Point(144, 290), Size = new Size(80, 28) };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(236, 290), Size = new Size(80, 28) };
            buttonOk.Click += this.OnClickButtonOk;
            this.Controls.AddRange(new Control[] { this.listComment, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(332, 334);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        public string PageId
        {
            get { return "CM02400"; }
        }

        public string PageName
        {
            get { return "コメント入力"; }
        }

        public Control Control
        {
            get { return this; }
        }

        public void OnPageChanged(PageChangedEventArgs e)
        {
            if (e.OccurredEvent != PageHostEvent.Opened)
            {
                return;
            }
            this.sharedData = e.SharedData;
            // Matching is by exact text, so "3,12" checks comments 3 and 12, while "3, 12" would
            // not match 12. An absent value converts to an empty string and checks nothing.
            List<string> selected = new List<string>(Convert.ToString(e.SharedData.Volatilly["COMMENT"]).Split(','));
            this.comments.Clear();
            this.listComment.Items.Clear();
            foreach (SQL_SEL060aUnit comment in ResultRegistration.ExecuteSQL_SEL060a())
            {
                this.comments.Add(comment);
                // Each row shows the short name, then the full name.
                this.listComment.Items.Add(comment.COMMENTRYAKU + "  " + comment.COMMENTMEI, selected.Contains(comment.COMMENTNO.ToString()));
            }
        }

        private void OnClickButtonOk(object sender, EventArgs e)
        {
            List<string> numbers = new List<string>();
            List<string> names = new List<string>();
            // CheckedIndices are in list order, so the result follows master order, not the order
            // of clicks. With nothing checked, both keys become empty strings.
            foreach (int index in this.listComment.CheckedIndices)
            {
                numbers.Add(this.comments[index].COMMENTNO.ToString());
                names.Add(this.comments[index].COMMENTRYAKU);
            }
            this.sharedData.Volatilly.SetValue("COMMENT", string.Join(",", numbers.ToArray()));
            this.sharedData.Volatilly.SetValue("COMMENTSTR", string.Join(",", names.ToArray()));
            this.DialogResult = DialogResult.OK;
        }
    }
}
