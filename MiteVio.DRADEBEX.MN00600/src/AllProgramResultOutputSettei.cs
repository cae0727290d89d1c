/*
 * Modal settings form for the bulk output. Two radio groups choose the report and the file unit,
 * and the OK and Cancel buttons close the form through their DialogResult properties without any
 * click handler. LIST_KIND and OUTPUT_KIND turn the checked buttons into 0 or 1 by testing only
 * the first button of each group.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// プログラム・リザルト一括出力の設定画面: 出力する帳票 (LIST_KIND 0 プログラムリスト、1 リザルトリスト) と
    /// ファイルの単位 (OUTPUT_KIND 0 競技会で1ファイル、1 種別ごと)。OK で閉じると DialogResult.OK
    /// </summary>
    public class AllProgramResultOutputSettei : Form
    {
        /// <summary>
        /// Each pair of buttons shares a GroupBox, which makes the two mutually exclusive. Both
        /// groups start on their first option, so an untouched dialog gives LIST_KIND 0 and
        /// OUTPUT_KIND 0.
        /// </summary>
        private readonly RadioButton rdoProgram = new RadioButton { Text = "プログラムリスト", Checked = true, AutoSize = true, Location = new Point(15, 22) };
        private readonly RadioButton rdoResult = new RadioButton { Text = "リザルトリスト", AutoSize = true, Location = new Point(15, 46) };
        private readonly RadioButton rdoCompetition = new RadioButton { Text = "競技会単位 (1ファイル)", Checked = true, AutoSize = true, Location = new Point(15, 22) };
        private readonly RadioButton rdoSyubetu = new RadioButton { Text = "種別単位 (種別ごとのファイル)", AutoSize = true, Location = new Point(15, 46) };

        public AllProgramResultOutputSettei()
        {
            GroupBox list = new GroupBox { Text = "出力帳票", Location = new Point(12, 12), Size = new Size(300, 78) };
            list.Controls.AddRange(new Control[] { this.rdoProgram, this.rdoResult });
            GroupBox output = new GroupBox { Text = "出力単位", Location = new Point(12, 98), Size = new Size(300, 78) };
            output.Controls.AddRange(new Control[] { this.rdoCompetition, this.rdoSyubetu });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 188), Size = new Size(85, 28) };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new Point(227, 188), Size = new Size(85, 28) };
            this.Controls.AddRange(new Control[] { list, output, ok, cancel });
            // AcceptButton and CancelButton make Enter and Esc close the form with OK or Cancel.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Font = new Font("MS UI Gothic", 9F);
            this.Text = "プログラム・リザルト一括出力";
            this.ClientSize = new Size(324, 228);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>出力する帳票: 0 プログラムリスト、1 リザルトリスト</summary>
        public int LIST_KIND
        {
            // Only rdoProgram is tested, so any state other than rdoProgram checked reads as 1.
            get { return this.rdoProgram.Checked ? 0 : 1; }
        }

        /// <summary>ファイルの単位: 0 競技会で1ファイル、1 種別ごと</summary>
        public int OUTPUT_KIND
        {
            // Same pattern as LIST_KIND: any state other than rdoCompetition checked reads as 1.
            get { return this.rdoCompetition.Checked ? 0 : 1; }
        }
    }
}
