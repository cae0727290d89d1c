/*
 * Empty subclasses of the WinForms ComboBox, RadioButton and DateTimePicker, which behave exactly
 * as their bases. A wrapper passes a few properties and ShowDialog through to a private
 * SaveFileDialog.
 */
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.CoreGadgets.CustomControl
{
    // 画面の共通コントロール: 標準のコントロールと同じ動きをする

    public class CustomComboBox : ComboBox
    {
    }

    public class CustomRadioButton : RadioButton
    {
    }

    public class CustomDateTimePicker : DateTimePicker
    {
    }

    /// <summary>
    /// 保存ダイアログ (SaveFileDialog は継承できないので包む)
    /// </summary>
    public class CustomSaveFileDialog
    {
        /// <summary>
        /// The dialog is created once with the wrapper and reused by each ShowDialog call, so its
        /// settings and the last chosen FileName carry over between calls.
        /// </summary>
        private readonly SaveFileDialog dialog = new SaveFileDialog();

        public string DefaultExt
        {
            get { return this.dialog.DefaultExt; }
            set { this.dialog.DefaultExt = value; }
        }

        public string FileName
        {
            get { return this.dialog.FileName; }
            set { this.dialog.FileName = value; }
        }

        public string Filter
        {
            get { return this.dialog.Filter; }
            set { this.dialog.Filter = value; }
        }

        public string InitialDirectory
        {
            get { return this.dialog.InitialDirectory; }
            set { this.dialog.InitialDirectory = value; }
        }

        public string Title
        {
            get { return this.dialog.Title; }
            set { this.dialog.Title = value; }
        }

        /// <summary>
        /// The call is modal; after an OK result, read FileName to get the chosen path.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return this.dialog.ShowDialog();
        }
    }
}
