/*
 * Lets the user edit one integer score from 0 to 9999 with its unit shown beside it. The start
 * value and unit code are read from the shared data on Opened, and the score is written back on
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM01000
{
    /// <summary>
    /// 得点編集: 混成競技の得点を手で直すダイアログ。共有データ KIROKU (得点) と KIROKUTANI (記録単位: 得点) で開き、
    /// OK で KIROKU を返す。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM01000")]
    public class CM01000 : Form, IPage
    {
        /// <summary>
        /// Minimum keeps its default of 0, so the editable range is 0 to 9999 with no decimals.
        /// </summary>
        private readonly NumericUpDown numericKiroku = new NumericUpDown { Location = new Point(80, 20), Width = 90, Maximum = 9999, TextAlign = HorizontalAlignment.Right };
        private readonly Label labelUnit = new Label { Location = new Point(176, 24), AutoSize = true };
        private SharedData sharedData;

        public CM01000()
        {
            Button buttonOk = new Button { Text = "OK", Location = new Point(20, 64), Size = new Size(80, 28) };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(112, 64), Size = new Size(80, 28) };
            // buttonOk has no DialogResult, so the dialog closes on OK only when OnClickButtonOk
            // sets one.
            buttonOk.Click += this.OnClickButtonOk;
            this.Controls.AddRange(new Control[] { new Label { Text = "得点", Location = new Point(20, 24), AutoSize = true }, this.numericKiroku, this.labelUnit, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(232, 108);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        public string PageId
        {
            get { return "CM01000"; }
        }

        public string PageName
        {
            get { return "得点編集"; }
        }

        public Control Control
        {
            get { return this; }
        }

        public void OnPageChanged(PageChangedEventArgs e)
        {
            if (e.OccurredEvent == PageHostEvent.Opened)
            {
                this.sharedData = e.SharedData;
                // NumericUpDown.Value throws outside its range, so the incoming value is clamped
                // first; 10250 shows as 9999 and -5 as 0.
                this.numericKiroku.Value = Math.Max(0, Math.Min(9999, Convert.ToInt32(e.SharedData.Volatilly["KIROKU"])));
                // A code not found in RecordingUnits leaves the unit label empty.
                GenericCodeValue unit = GenericCodeMap.GroupOf("RecordingUnits").GetValueOfCode(Convert.ToInt32(e.SharedData.Volatilly["KIROKUTANI"]));
                this.labelUnit.Text = unit == null ? string.Empty : unit.Title;
            }
        }

        private void OnClickButtonOk(object sender, EventArgs e)
        {
            // Value has no decimal places here, so the cast to int loses nothing.
            this.sharedData.Volatilly.SetValue("KIROKU", (int)this.numericKiroku.Value);
            this.DialogResult = DialogResult.OK;
        }
    }
}
