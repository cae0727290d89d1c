/*
 * Shows a fixed modal notice with one label and an OK button, and reports nothing back except the
 * dialog result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.MN01700
{
    /// <summary>
    /// 対抗戦の集計対象の競技を合体するときのお知らせ (合体競技も同じ対抗戦の集計対象になる)
    /// </summary>
    internal class CombinConfirmMessageBox : Form
    {
        /// <summary>
        /// Builds the layout in code. The OK button carries DialogResult.OK, so clicking it closes
        /// the dialog with that result. As AcceptButton it also answers Enter. The border is fixed,
        /// the dialog is centred on its parent, and it has no maximize or minimize box.
        /// </summary>
        public CombinConfirmMessageBox()
        {
            Label message = new Label
            {
                Text = "この競技は対抗戦の集計対象です。\r\n合体した競技も同じ対抗戦の集計対象になります。",
                Location = new Point(20, 20),
                AutoSize = true,
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, 80), Size = new Size(80, 28) };
            this.Text = "競技合体編集";
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(380, 124);
            this.AcceptButton = ok;
            this.Controls.Add(message);
            this.Controls.Add(ok);
        }
    }
}
