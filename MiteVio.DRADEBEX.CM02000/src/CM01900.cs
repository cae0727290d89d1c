/*
 * Shows a small fixed-size dialog with two check boxes and returns the choices through the shared
 * data that the page host passes in when it opens the page. The IPage members return constants and
 * the form itself. OnPageChanged keeps the shared data from the Opened event, and the OK handler
 * writes both flags into it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM01900
{
    /// <summary>
    /// 印刷オプション: 帳票に再印刷・改訂の印を付けるかを選ぶダイアログ。
    /// OK で共有データ REPRINT / REVISION (1 = 付ける、0 = 付けない) を返す。取消は何も返さない。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM01900")]
    public class CM01900 : Form, IPage
    {
        private readonly CheckBox checkBoxReprint = new CheckBox { Text = "再印刷", Location = new Point(24, 20), AutoSize = true };
        private readonly CheckBox checkBoxRevision = new CheckBox { Text = "改訂", Location = new Point(24, 52), AutoSize = true };
        private SharedData sharedData;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM01900()
        {
            // Each button's DialogResult closes the modal dialog after its Click handlers run, so
            // OnClickButtonOk writes the values before the caller sees OK.
            Button buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(24, 92), Size = new Size(80, 25) };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(116, 92), Size = new Size(80, 25) };
            buttonOk.Click += this.OnClickButtonOk;
            this.Controls.AddRange(new Control[] { this.checkBoxReprint, this.checkBoxRevision, buttonOk, buttonCancel });
            // Enter and Esc act as the OK and 取消 buttons.
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(220, 132);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        /// <summary>
        /// ページID
        /// </summary>
        public string PageId
        {
            get { return "CM01900"; }
        }

        /// <summary>
        /// ページ名
        /// </summary>
        public string PageName
        {
            get { return "印刷オプション"; }
        }

        /// <summary>
        /// コントロール
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// ページ変更時の処理: 開いたときに返却先の共有データを受け取る
        /// </summary>
        /// <param name="e">[in] e</param>
        public void OnPageChanged(PageChangedEventArgs e)
        {
            // Only the Opened event stores the shared data, and OnClickButtonOk writes into it, so
            // OK depends on the page having been opened.
            if (e.OccurredEvent == PageHostEvent.Opened)
            {
                this.sharedData = e.SharedData;
            }
        }

        /// <summary>
        /// OKボタン: 選んだ印を共有データに返す
        /// </summary>
        private void OnClickButtonOk(object sender, EventArgs e)
        {
            // Each flag is stored as 1 for checked and 0 for unchecked. On cancel neither key is
            // written here.
            this.sharedData.Volatilly.SetValue("REPRINT", this.checkBoxReprint.Checked ? 1 : 0);
            this.sharedData.Volatilly.SetValue("REVISION", this.checkBoxRevision.Checked ? 1 : 0);
        }
    }
}
