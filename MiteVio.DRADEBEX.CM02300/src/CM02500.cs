/*
 * Edits one rank between 1 and 999, starting from the JYUNI shared value (1 when it is absent) and
 * writing the chosen rank back to JYUNI on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02500
{
    /// <summary>
    /// 順位編集: 競技者の順位を直すダイアログ。共有データ JYUNI (ないときは 1) で開き、OK で JYUNI を返す。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM02500")]
    public class CM02500 : Form, IPage
    {
        /// <summary>
        /// The range is 1 to 999 with no decimals, and OnPageChanged clamps to the same range.
        /// </summary>
        private readonly NumericUpDown numericJyuni = new NumericUpDown { Location = new Point(80, 20), Width = 80, Minimum = 1, Maximum = 999 };
        private SharedData sharedData;

        public CM02500()
        {
            // OK has no DialogResult; its handler sets one after writing the value, while 取消
            // closes without writing.
            Button buttonOk = new Button { Text = "OK", Location = new Point(20, 64), Size = new Size(80, 28) };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(112, 64), Size = new Size(80, 28) };
            buttonOk.Click += this.OnClickButtonOk;
            this.Controls.AddRange(new Control[] { new Label { Text = "順位", Location = new Point(20, 24), AutoSize = true }, this.numericJyuni, buttonOk, buttonCancel });
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(212, 108);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        public string PageId
        {
            get { return "CM02500"; }
        }

        public string PageName
        {
            get { return "順位編集"; }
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
                object jyuni = e.SharedData.Volatilly["JYUNI"];
                // Value throws outside Minimum and Maximum, so null becomes 1 and other values are
                // clamped; 0 shows as 1 and 1200 as 999.
                this.numericJyuni.Value = jyuni == null ? 1 : Math.Max(1, Math.Min(999, Convert.ToInt32(jyuni)));
            }
        }

        private void OnClickButtonOk(object sender, EventArgs e)
        {
            this.sharedData.Volatilly.SetValue("JYUNI", (int)this.numericJyuni.Value);
            this.DialogResult = DialogResult.OK;
        }
    }
}
