/*
 * Dialog that repeatedly sends to the board through its owning MN01900 on a WinForms timer. Start
 * resets the live-result position when mode is 0, sends once immediately, and then sends on each
 * tick. SendOnce calls OnLiveResultSousin for mode 0 and OnAutoSousin with the tab index for any
 * other mode. Stop also runs when the form closes; it halts the timer and reports how many sends
 * succeeded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 競技情報のタブが開く送信のダイアログ。mode 0 はライブリザルト (開始で位置を初めに戻し、間隔ごとに
    /// MN01900.OnLiveResultSousin で記録の入った行を順に送る)、mode 1 は自動送信 (間隔ごとに
    /// MN01900.OnAutoSousin でタブ tabIndex の内容を送る)。停止か閉じるまで送り続ける。
    /// </summary>
    public class MN01908 : Form
    {
        private readonly MN01900 owner;
        private readonly int mode;
        private readonly int tabIndex;
        private readonly Timer timer = new Timer();
        private NumericUpDown interval;
        private Button startButton;
        private Button stopButton;
        private Label state;
        private int sent;

        public MN01908(Control mn01900, int mode, int tabIndex)
        {
            // The control passed in must be an MN01900; any other type throws InvalidCastException
            // here.
            this.owner = (MN01900)mn01900;
            this.mode = mode;
            this.tabIndex = tabIndex;
            this.Text = mode == 0 ? "ライブリザルト" : "自動送信";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(330, 120);
            this.Font = new Font("MS UI Gothic", 11F);
            this.interval = new NumericUpDown { Location = new Point(120, 12), Width = 70, Minimum = 1, Maximum = 600, Value = 10 };
            this.startButton = new Button { Text = "開始", Location = new Point(12, 50), Size = new Size(90, 30) };
            this.stopButton = new Button { Text = "停止", Location = new Point(112, 50), Size = new Size(90, 30), Enabled = false };
            this.state = new Label { Location = new Point(12, 92), AutoSize = true, Text = "停止中" };
            this.Controls.Add(new Label { Text = "送信間隔 (秒)", Location = new Point(12, 15), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.interval, this.startButton, this.stopButton, this.state });
            this.startButton.Click += (sender, e) => this.Start();
            this.stopButton.Click += (sender, e) => this.Stop();
            this.timer.Tick += (sender, e) => this.SendOnce();
            this.FormClosed += (sender, e) => this.Stop();
        }

        /// <summary>
        /// 送り始める (ライブリザルトは位置を初めに戻す)。すぐに1回送り、あとは間隔ごとに送る
        /// </summary>
        public void Start()
        {
            if (this.mode == 0)
            {
                this.owner.LiveResultInit();
            }
            this.sent = 0;
            // Seconds become milliseconds, so 10 gives 10000. The value is read only here, so
            // changing it while running takes effect only at the next Start.
            this.timer.Interval = (int)this.interval.Value * 1000;
            this.startButton.Enabled = false;
            this.stopButton.Enabled = true;
            // The first send happens right away instead of after one full interval.
            this.SendOnce();
            this.timer.Start();
        }

        public void Stop()
        {
            // Stopping keeps the value of sent, so the label shows the count since the last Start.
            this.timer.Stop();
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.state.Text = "停止中 (送信 " + this.sent + " 回)";
        }

        /// <summary>
        /// 1回送る
        /// </summary>
        public void SendOnce()
        {
            try
            {
                if (this.mode == 0)
                {
                    this.owner.OnLiveResultSousin();
                }
                else
                {
                    this.owner.OnAutoSousin(this.tabIndex);
                }
                // Counts only sends that returned without an exception. A failure is logged and
                // the timer keeps running, so the next tick tries again.
                this.sent++;
                this.state.Text = "送信中 (" + this.sent + " 回)";
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is owned by this form and is disposed with it.
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
