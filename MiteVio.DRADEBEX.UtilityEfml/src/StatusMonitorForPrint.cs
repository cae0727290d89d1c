/*
 * Progress and error window for data input and output. A run starts with BeginMonitor, which
 * resets the label, bar and error list and disables the buttons. The worker then uses
 * TotalProgress, the ReportProgress methods, HalfwayMonitor and WriteError. EndMonitor ends the
 * run by filling the bar and enabling closing. Every public member checks InvokeRequired and runs
 * its work on the UI thread through Invoke. Errors can be copied with Ctrl+A and Ctrl+C or the
 * clipboard button, or saved to a text file.
 */
using MiteVio.DRADEBEX.CoreGadgets.CustomControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml
{
    /// <summary>
    /// データ入出力実行時のフォーム
    /// </summary>
    internal sealed class StatusMonitorForPrint : Form
    {
        #region コンポーネントデザイナ変数

        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private IContainer components;

        #endregion

        #region フォーム上のコントロール宣言

        /// <summary>
        /// エラーリストボックス
        /// </summary>
        private ListBox errorList;

        /// <summary>
        /// 状態表示ラベル
        /// </summary>
        private Label stateLabel;

        /// <summary>
        /// 進行状況表示プログレスバー
        /// </summary>
        private ProgressBar progressBar;

        /// <summary>
        /// ファイル出力ボタン
        /// </summary>
        private Button fileOutputButton;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        private Button closeButton;

        /// <summary>
        /// グループボックス(ｴﾗｰ一覧を囲む枠)
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>ｸﾘｯﾌﾟﾎﾞｰﾄﾞへ出力ﾎﾞﾀﾝ</summary>
        private Button sendToClipboardButton;

        #endregion

        #region デリゲート宣言

        /// <summary>
        /// Built in the constructor as a plain increment of the bar.
        /// </summary>
        private Action<int> m_ReportProgress;
        /// <summary>
        /// Increment that wraps the bar back to 0 once it reaches Maximum.
        /// </summary>
        private Action<int> m_ReportProgressRolling;
        /// <summary>
        /// Bound to the ProgressBar.Value setter.
        /// </summary>
        private Action<int> m_ReportProgressValue;
        /// <summary>
        /// Splits a message on Environment.NewLine and adds each piece as its own list item.
        /// </summary>
        private Action<String> m_WriteError;
        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォームコンストラクタ
        /// </summary>
        public StatusMonitorForPrint()
        {
            InitializeComponent();

            // ProgressBar.Increment clamps the value to Maximum, so over-reporting cannot overflow
            // the bar.
            m_ReportProgress = progressBar.Increment;

            // Example: with Maximum 100, Value 95 and step 10, the value clamps to 100 and then
            // resets to 0.
            m_ReportProgressRolling = (step) =>
                {
                    progressBar.Increment(step);

                    if (progressBar.Value >= progressBar.Maximum)
                        progressBar.Value = 0;
                };

            // Delegate for the Value property setter, so ReportProgressValue can pass it to
            // Invoke. A value outside Minimum to Maximum makes the setter throw
            // ArgumentOutOfRangeException.
            m_ReportProgressValue = Delegate.CreateDelegate(typeof(Action<Int32>), progressBar, "set_Value") as Action<Int32>;

            // StringSplitOptions.None keeps blank lines, so a message ending in a newline also
            // adds an empty item.
            m_WriteError = (message) =>
            {
                foreach (String item in message.Split(new[] { Environment.NewLine }, StringSplitOptions.None))
                    errorList.Items.Add(item);
            };
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.errorList = new System.Windows.Forms.ListBox();
            this.stateLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.fileOutputButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sendToClipboardButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorList
            // 
            this.errorList.BackColor = System.Drawing.SystemColors.Window;
            this.errorList.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular,
                                                        System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.errorList.FormattingEnabled = true;
            this.errorList.HorizontalScrollbar = true;
            this.errorList.Location = new System.Drawing.Point(13, 22);
            this.errorList.Margin = new System.Windows.Forms.Padding(4);
            this.errorList.Name = "errorList";
            this.errorList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.errorList.Size = new System.Drawing.Size(484, 303);
            this.errorList.TabIndex = 0;
            this.errorList.TabStop = false;
            this.errorList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnErrorListKeyDown);
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = true;
            this.stateLabel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stateLabel.Location = new System.Drawing.Point(13, 14);
            this.stateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(151, 15);
            this.stateLabel.TabIndex = 1;
            this.stateLabel.Text = "データを入力しています。";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 41);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(511, 20);
            this.progressBar.TabIndex = 2;
            // 
            // fileOutputButton
            // 
            this.fileOutputButton.Enabled = false;
            this.fileOutputButton.Location = new System.Drawing.Point(13, 334);
            this.fileOutputButton.Margin = new System.Windows.Forms.Padding(4);
            this.fileOutputButton.Name = "fileOutputButton";
            this.fileOutputButton.Size = new System.Drawing.Size(95, 25);
            this.fileOutputButton.TabIndex = 0;
            this.fileOutputButton.Text = "ファイル出力";
            this.fileOutputButton.UseVisualStyleBackColor = true;
            this.fileOutputButton.Click += new System.EventHandler(this.OnFileOutputButtonClick);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Enabled = false;
            this.closeButton.Location = new System.Drawing.Point(231, 452);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(80, 25);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.errorList);
            this.groupBox1.Controls.Add(this.sendToClipboardButton);
            this.groupBox1.Controls.Add(this.fileOutputButton);
            this.groupBox1.Location = new System.Drawing.Point(16, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(511, 369);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "エラー一覧";
            // 
            // sendToClipboardButton
            // 
            this.sendToClipboardButton.Enabled = false;
            this.sendToClipboardButton.Location = new System.Drawing.Point(116, 334);
            this.sendToClipboardButton.Margin = new System.Windows.Forms.Padding(4);
            this.sendToClipboardButton.Name = "sendToClipboardButton";
            this.sendToClipboardButton.Size = new System.Drawing.Size(95, 25);
            this.sendToClipboardButton.TabIndex = 0;
            this.sendToClipboardButton.Text = "ｸﾘｯﾌﾟﾎﾞｰﾄﾞへ";
            this.sendToClipboardButton.UseVisualStyleBackColor = true;
            this.sendToClipboardButton.Click += new System.EventHandler(this.OnClipboardOutputButtonClick);
            // 
            // StatusMonitorForPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(545, 486);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.stateLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "StatusMonitorForPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "データ入出力";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Sets only the bar's Maximum. Set it before reporting, because increments clamp to it and
        /// EndMonitor fills the bar to it.
        /// </summary>
        public Int32 TotalProgress
        {
            set
            {
                // From another thread, the assignment is marshalled with a blocking Invoke and the
                // method returns, so Maximum is set once.
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        progressBar.Maximum = value;
                    }));
                    return;
                }

                progressBar.Maximum = value;
            }
        }

        #region エラー一覧ListBoxキーイベント関連処理

        /// <summary>
        /// エラー一覧ListBoxのキーが押された時に発生する処理
        /// </summary>
        /// <param name="sender">エラー一覧ListBox</param>
        /// <param name="e">処理引数</param>
        /// <remarks>[UR080609] Ctrl-A or Ctrl-Cを追加</remarks>
        private void OnErrorListKeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations are handled. Ctrl+A selects every item, which the
            // MultiExtended selection mode allows.
            if (e.Control == false)
                return;

            if (e.KeyCode == Keys.A)
            {
                for (int intIndex = 0; intIndex < errorList.Items.Count; intIndex++)
                    errorList.SetSelected(intIndex, true);
                return;
            }

            // Ctrl+C copies the selected items one per line; with nothing selected it does
            // nothing.
            if (errorList.SelectedItems.Count > 0 &&
                e.KeyCode == Keys.C)
            {
                StringBuilder objStringBuilder = new StringBuilder();

                foreach (Object item in errorList.SelectedItems)
                    objStringBuilder.AppendLine(item.ToString());

                Clipboard.SetText(objStringBuilder.ToString());
            }
        }

        #endregion

        #region ボタン上でのマウス関連処理

        /// <summary>
        /// ファイル出力ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">ファイル出力ボタン</param>
        /// <param name="e">イベント引数</param>
        private void OnFileOutputButtonClick(object sender, EventArgs e)
        {
            CustomSaveFileDialog objSfd = new CustomSaveFileDialog();
            objSfd.InitialDirectory = @"C:\";
            objSfd.Title = "エラー一覧を保存するファイル名を入力して下さい。";
            objSfd.Filter = "テキストファイル(*.txt)|*.txt|全てのファイル|*.*";
            objSfd.DefaultExt = "txt";

            if (objSfd.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create overwrites an existing file, and others may read it while it is
                // open. The file holds a bracketed timestamp line, one line per error item, then a
                // blank line.
                using (StreamWriter objWriter = new StreamWriter((System.IO.Stream)File.Open(objSfd.FileName, FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read)))
                {
                    objWriter.WriteLine("[{0:yyyy/MM/dd HH:mm:ss}]", DateTime.Now);

                    foreach (Object item in errorList.Items)
                        objWriter.WriteLine(item.ToString());

                    objWriter.WriteLine();
                }
            }
        }

        /// <summary>クリップボードへ出力を行います。</summary>
        private void OnClipboardOutputButtonClick(object sender, EventArgs e)
        {
            StringBuilder objStringBuilder = new StringBuilder();

            // With no selection every item is copied. The cast lets both collections share one
            // foreach.
            foreach (Object item in errorList.SelectedItems.Count != 0 ? errorList.SelectedItems : (System.Collections.IEnumerable)errorList.Items)
                objStringBuilder.AppendLine(item.ToString());

            // The clipboard is cleared and left for 100 ms before SetText. SetText is still
            // wrapped, because it throws when another process holds the clipboard.
            Clipboard.Clear();
            Thread.Sleep(100);

            try
            {
                Clipboard.SetText(objStringBuilder.ToString());
            }
            catch
            {
                // A failure is only reported; no retry is made here.
                MessageBox.Show("クリップボードへのコピーに失敗しました。再試行するか、対象テキストを選択して Ctrl+C を押してコピーしてください。"
                    , "クリップボードコピーエラー", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// プログレスバー表示上を公開します。
        /// </summary>
        /// <param name="intParamStepValue">プログレスバー表示値</param>
        public void ReportProgress(Int32 intParamStepValue)
        {
            // Invoke blocks the caller until the UI thread has run the increment.
            if (InvokeRequired)
            {
                Invoke(m_ReportProgress, new Object[] { intParamStepValue });
                return;
            }

            m_ReportProgress(intParamStepValue);
        }

        /// <summary>
        /// プログレスバー表示上を公開します。
        /// </summary>
        /// <param name="intParamStepValue">プログレスバー表示値</param>
        public void ReportProgressRolling(Int32 intParamStepValue)
        {
            // Same marshalling as ReportProgress, using the wrapping increment.
            if (InvokeRequired)
            {
                Invoke(m_ReportProgressRolling, new Object[] { intParamStepValue });
                return;
            }

            m_ReportProgressRolling(intParamStepValue);
        }

        /// <summary>
        /// プログレスバーの進捗状況を直接指定します。
        /// </summary>
        /// <param name="intParamValue">プログレスバー表示値</param>
        public void ReportProgressValue(int intParamValue)
        {
            // Same pattern; the value goes straight to ProgressBar.Value and must lie within the
            // bar's range.
            if (InvokeRequired)
            {
                Invoke(m_ReportProgressValue, new Object[] { intParamValue });
                return;
            }

            m_ReportProgressValue(intParamValue);
        }


        /// <summary>
        /// 説明欄にエラーメッセージを表示します。
        /// </summary>
        /// <param name="strParamMessage">エラーメッセージ</param>
        public void WriteError(String strParamMessage)
        {
            // Each call returns only after its lines have been added on the UI thread.
            if (InvokeRequired)
            {
                Invoke(m_WriteError, new Object[] { strParamMessage });
                return;
            }

            m_WriteError(strParamMessage);
        }

        /// <summary>
        /// 説明欄にエラーメッセージを表示します。
        /// </summary>
        /// <param name="strParamFormat">エラーメッセージのフォーマット</param>
        /// <param name="objParams">フォーマットへの置き換え引数</param>
        public void WriteError(String strParamFormat, params Object[] objParams)
        {
            // String.Format throws FormatException when the placeholders do not match objParams.
            WriteError(String.Format(strParamFormat, objParams));
        }

        /// <summary>
        /// 表示要素の初期化を行います。
        /// </summary>
        /// <remarks>データアクセスを行います</remarks>
        public void BeginMonitor()
        {
            // Reset for a new run: default wait message, bar at 0, empty error list, and every
            // button disabled until EndMonitor.
            MethodInvoker objMethodInvoker = new MethodInvoker(() =>
                {
                    stateLabel.Text = "データアクセスを行っています。しばらくお待ち下さい。";
                    progressBar.Value = 0;
                    errorList.Items.Clear();
                    fileOutputButton.Enabled = sendToClipboardButton.Enabled = closeButton.Enabled = false;
                });

            if (InvokeRequired == true)
            {
                Invoke(objMethodInvoker);
                return;
            }

            objMethodInvoker.Invoke();
        }

        /// <summary>
        /// 表示要素の初期化を行います。
        /// </summary>
        /// <param name="strParamMessage">初期表示メッセージ</param>
        /// <remarks>初期表示メッセージ指定可能のやつ</remarks>
        public void BeginMonitor(String strParamMessage)
        {
            // Same reset as the parameterless overload, with a message chosen by the caller.
            MethodInvoker objMethodInvoker = new MethodInvoker(() =>
                {
                    stateLabel.Text = strParamMessage;
                    progressBar.Value = 0;
                    errorList.Items.Clear();
                    fileOutputButton.Enabled = sendToClipboardButton.Enabled = closeButton.Enabled = false;
                });

            if (InvokeRequired == true)
            {
                Invoke(objMethodInvoker);
                return;
            }

            objMethodInvoker.Invoke();
        }

        /// <summary>
        /// 経過監視状況を表示します
        /// </summary>
        /// <param name="strParamMessage">経過メッセージ</param>
        /// <param name="intParamProgressValue">経過バー位置</param>
        public void HalfwayMonitor(String strParamMessage, Int32 intParamProgressValue)
        {
            MethodInvoker objMethodInvoker = new MethodInvoker(() =>
                {
                    stateLabel.Text = strParamMessage;
                    // The value must lie within the bar's Minimum and Maximum, as for
                    // ReportProgressValue.
                    progressBar.Value = intParamProgressValue;
                });

            if (InvokeRequired == true)
            {
                Invoke(objMethodInvoker);
                return;
            }

            objMethodInvoker.Invoke();
        }

        /// <summary>
        /// Final step of a run. It fills the bar, then either adds the no-error line or enables
        /// file and clipboard export. It always enables and focuses the close button, whose
        /// DialogResult is OK.
        /// </summary>
        public void EndMonitor()
        {
            MethodInvoker objMethodInvoker = new MethodInvoker(() =>
                {
                    stateLabel.Text = "操作が完了しました。";
                    progressBar.Value = progressBar.Maximum;

                    // The placeholder line is added only when no error was written, so export
                    // stays disabled in that case.
                    if (errorList.Items.Count == 0)
                        errorList.Items.Add("エラーはありません。");
                    else
                        fileOutputButton.Enabled = sendToClipboardButton.Enabled = true;

                    closeButton.Enabled = true;
                    closeButton.Focus();
                });

            if (InvokeRequired)
            {
                Invoke(objMethodInvoker);
                return;
            }

            objMethodInvoker.Invoke();
        }

        #endregion
    }
}
