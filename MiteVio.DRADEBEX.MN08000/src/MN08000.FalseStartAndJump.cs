/*
 * Drives the page's two device connections: a TCP receiver for the false-start judging device and
 * a device unit for jump distances opened on the configured ComPort. Each connection has a toggle
 * button whose CheckedChanged handler only restyles the button and its status label. For the
 * judging device, the click handler starts a thread that polls a TcpListener and reads one message
 * per accepted client. It parses that message into the shared
 * DeviceFalseStartDataUnit.mReactionData and marshals to the UI thread to show a confirmation
 * dialog; stopping clears bAlive and waits for evt while still pumping messages. For the jump
 * device, the click handler builds and opens a DeviceTyoyakuDataUnit and subscribes
 * OnTyoyakuReceive, which fills two text boxes; closing releases the unit and drops the reference.
 */
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN08000
{
    /// <summary>
    /// 接続テスト画面
    /// </summary>
    public partial class MN08000 : UserControl, IPage, IHostFunctionClient
    {
        #region Private フィールド

        /// <summary>送信データパターン</summary>
        private enum SendType
        {
            F1 = 0,
            F2 = 1,
            F3 = 2,
            F4 = 3,
            F5 = 4,
            F6 = 5,
        }

        #endregion

        #region 跳躍距離

        // 跳躍距離のデリゲート
        private delegate void RTDelegate();

        #endregion

        #region 判定装置フィールド

        /// <summary>受信データ表示のデリゲート</summary>
        private delegate void ReceiveDataDispDelegate();

        #endregion

        /// <summary>
        /// 判定装置接続ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglFalseStartConnect_MouseClick(object sender, MouseEventArgs e)
        {
            // A checked toggle means the listener is running, so this click is a request to stop;
            // Checked changes only after the user confirms and the thread has ended.
            if (tglFalseStartConnect.Checked)
            {
                DialogResult result = MessageBox.Show("[ ﾌﾗｲﾝｸﾞ判定装置 ]との接続を終了しますか？", "INFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    return;
                }
                // スレッド停止
                ThreadClose();
                tglFalseStartConnect.Checked = false;
            }
            else
            {
                // CheckConnectedPortNo is given the settings port label; a false result leaves the
                // toggle unchecked and starts no thread.
                if (!CheckConnectedPortNo(lblFalseStartSettingPort))
                {
                    MessageBox.Show("他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。",
                                        "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // スレッド開始
                bAlive = false;
                // bAlive is cleared first; ListenStart sets it true only after listener.Start
                // succeeds.
                CreateThred();
                // Setting Checked raises tglFalseStartConnect_CheckedChanged, which switches the
                // button to its disconnect look.
                tglFalseStartConnect.Checked = true;
            }
        }

        /// <summary>
        /// 判定装置接続ボタンの表示変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglFalseStartConnect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only appearance changes here; the running state is handled by the MouseClick
                // handler, which sets Checked.
                if (tglFalseStartConnect.Checked)
                {
                    tglFalseStartConnect.Text = "切 断";
                    tglFalseStartConnect.ForeColor = Color.Red;
                    tglFalseStartConnect.Font = new Font("MS UI Gothic", 12, FontStyle.Bold, GraphicsUnit.Point, 128);

                    lblFalseStartDeviceStatus.BackColor = Color.ForestGreen;
                    lblFalseStartDeviceStatus.Text = "接続中";
                    lblFalseStartDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    tglFalseStartConnect.Text = "接 続";
                    tglFalseStartConnect.ForeColor = Color.Black;
                    tglFalseStartConnect.Font = new Font("MS UI Gothic", 12, FontStyle.Regular, GraphicsUnit.Point, 128);

                    lblFalseStartDeviceStatus.BackColor = Color.LightGray;
                    lblFalseStartDeviceStatus.Text = "未接続";
                    lblFalseStartDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 判定装置からの受信
        /// </summary>
        private void ListenStart()
        {
            // Runs on the thread from CreateThred. Every exit passes through finally, which stops
            // the listener and sets evt for ThreadClose; this includes a FalseStart Port setting
            // that Convert.ToInt32 rejects.
            try
            {

                // ポートの取得
                int strPort = Convert.ToInt32(PrimaryGears.MissionSettings["FalseStart"]["Port"].Value);

                // IPAddress.Any accepts connections on every local interface.
                listener = new TcpListener(IPAddress.Any, strPort);

                listener.Start();

                bAlive = true;

                // Pending is polled with a 100 ms sleep instead of blocking in AcceptTcpClient, so
                // clearing bAlive ends the loop within about one sleep once no message is being
                // handled.
                while (bAlive)
                {
                    // 着信したかどうか
                    if (listener.Pending())
                    {
                        TcpClient client = listener.AcceptTcpClient();

                        // データの受信
                        NetworkStream stream = client.GetStream();

                        // 受信したデータを溜めるためのバッファスチリーム
                        MemoryStream buf = new MemoryStream();

                        // 受信バッファ
                        byte[] ret = new byte[300];

                        // データを受信し続ける
                        int trialInterval = 0;
                        int read;
                        // The loop ends once no further bytes are waiting at that moment or the
                        // 300-byte buffer is full, so one message is whatever has arrived by then.
                        do
                        {
                            // Each read appends at offset trialInterval and asks for at most 100
                            // bytes, never past the buffer end; e.g. 250 waiting bytes come in as
                            // reads of up to 100, 100 and 50, leaving trialInterval at 250.
                            read = stream.Read(ret, trialInterval, Math.Min(100, ret.Length - trialInterval));
                            trialInterval += read;

                            // A zero-byte read means the peer closed the connection; the return
                            // leaves ListenStart entirely, not just this client, and nothing here
                            // changes the toggle.
                            if (read == 0)
                            {
                                return;
                            }
                        } while (stream.DataAvailable && trialInterval < ret.Length);

                        Encoding utf8 = Encoding.UTF8;
                        string stringBuffer = string.Empty;
                        // Only the trialInterval bytes actually read are decoded.
                        stringBuffer = utf8.GetString(ret, 0, trialInterval);
                        // Only an exact "test" payload is skipped; the same text with a line
                        // ending or padding goes on to dataAnalysis.
                        if (stringBuffer != "test")
                        {
                            this.dataAnalysis(stringBuffer);
                        }

                        // 次のデータ受信のためにメモリを開放しておく
                        buf.Close();
                    }
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                //ここでスレッドが終了した場合
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
            finally
            {
                if (listener != null)
                {
                    listener.Stop();
                }
                // ThreadClose waits on this signal, so it has to be set on every way out of the
                // method.
                evt.Set();
            }
        }

        /// <summary>
        /// スレッド停止
        /// </summary>
        private void ThreadClose()
        {
            try
            {
                // Clearing bAlive only lets the polling loop end; the listener is stopped by that
                // thread's finally block, not here.
                bAlive = false;
                //現在動いているスレッドを止める
                if (thread != null)
                {
                    // Messages are handled while waiting, so a reading the listener is handing to
                    // the page can be shown and the listener can end.
                    while (!evt.WaitOne(100))
                    {
                        // Without pumping, a listener blocked in this.Invoke would wait on the UI
                        // thread while the UI thread waits on evt, and neither would proceed.
                        Application.DoEvents();
                    }
                    // Dropping the reference lets the next connect click create a fresh thread.
                    thread = null;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 受信データの解析
        /// </summary>
        public void dataAnalysis(string dataString)
        {
            // 受信データの区切り文字は「,」
            string[] buf = dataString.Split(',');
            // Fields 0 to 4 form the header. A message with fewer than four fields is rejected
            // here, and one with exactly four reaches the catch through buf[4]. This method runs
            // on the listener thread, so its message boxes are shown from that thread.
            if (buf.Length < 4)
            {
                MessageBox.Show("データが不正です");
                return;
            }

            try
            {
                // A new DATA instance replaces the shared record before parsing, so a message
                // rejected part-way leaves a partly filled record there with no dialog shown.
                DeviceFalseStartDataUnit.mReactionData = new DeviceFalseStartDataUnit.DATA();
                // 大会No
                DeviceFalseStartDataUnit.mReactionData.TAIKAIINO = Convert.ToInt32(buf[0]);

                // 競技No
                DeviceFalseStartDataUnit.mReactionData.KYOGINO = Convert.ToInt32(buf[1]);

                // サブコードNo
                DeviceFalseStartDataUnit.mReactionData.SUBNO = Convert.ToInt32(buf[2]);

                // 回[round]
                DeviceFalseStartDataUnit.mReactionData.ROUNDNO = Convert.ToInt32(buf[3]);

                // 組[kumi]
                DeviceFalseStartDataUnit.mReactionData.KUMINO = Convert.ToInt32(buf[4]);

                DeviceFalseStartDataUnit.mReactionData.REACTION_DATA_LIST = new List<String>();
                // After the five header fields the rest is read in pairs joined back with a comma;
                // e.g. "1,2,3,4,5,A,B,C,D" yields "A,B" and "C,D", while an odd number of trailing
                // fields throws at buf[i + 1] and rejects the whole message.
                for (int i = 5; i < buf.Length; i = i + 2)
                {
                    string temp = buf[i] + "," + buf[i + 1];
                    DeviceFalseStartDataUnit.mReactionData.REACTION_DATA_LIST.Add(temp);
                }

                // Reached only after a complete parse; a message of exactly five fields leaves the
                // list empty, so ReceiveDataDisp shows nothing.
                ThreadReceiveDataDisp();

            }
            catch
            {
                // Any parse failure, such as a non-numeric header field, is reported with the same
                // text as the length check.
                MessageBox.Show("データが不正です");
                return;
            }
        }

        /// <summary>
        /// スレッド作成
        /// </summary>
        public void CreateThred()
        {
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // bAlive is cleared or it exits.
            try
            {
                //Threadオブジェクトを作成する
                thread = new Thread(new ThreadStart(this.ListenStart));
                //スレッドを開始する
                thread.Start();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }


        }

        /// <summary>
        /// 受信データ解析表示スレッド
        /// </summary>
        private void ThreadReceiveDataDisp()
        {
            // Invoke is synchronous: the listener thread waits here until ReceiveDataDisp returns,
            // including the whole time the modal dialog is open, so no other client is accepted
            // meanwhile.
            this.Invoke(new ReceiveDataDispDelegate(this.ReceiveDataDisp));

        }

        /// <summary>
        /// 受信データ解析表示
        /// </summary>
        private void ReceiveDataDisp()
        {
            //データリストがnullだった場合
            if (DeviceFalseStartDataUnit.mReactionData.REACTION_DATA_LIST == null)
            {
                return;
            }

            //データリスト件数が0だった場合
            if (DeviceFalseStartDataUnit.mReactionData.REACTION_DATA_LIST.Count == 0)
            {
                return;
            }

            // ShowDialog blocks until the dialog closes; a fresh dialog is created for each
            // accepted message.
            DeviecFalseStartConfirm f = new DeviecFalseStartConfirm();
            f.ShowDialog();
        }

        /// <summary>
        /// 跳躍距離装置接続ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tgltyoyakuConnect_MouseClick(object sender, MouseEventArgs e)
        {
            string DeviceNm = string.Empty;

            try
            {
                // Checked means the device unit was set up; stopping releases it and only then
                // unchecks.
                if (tgltyoyakuConnect.Checked)
                {
                    DeviceNm = lblTyoyakuSettingType.Text;

                    DialogResult result = MessageBox.Show("[ " + DeviceNm + " ]との接続を終了しますか？", "INFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        CloseTyoyakuDevice();
                        tgltyoyakuConnect.Checked = false;
                    }
                }
                else
                {
                    // 接続対象が設定に含まれているかを検証
                    if (!CheckConnectedPortNo(lblTyoyakuSettingPort))
                    {
                        MessageBox.Show("他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。",
                                            "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    //デバイスの読込み
                    ReadTyoyakuDevice();

                    // The toggle is set only when CheckTyoyakuDevice passes; otherwise it stays
                    // unchecked, though mDeviceTyoyaku may still hold the unit ReadTyoyakuDevice
                    // created.
                    if (CheckTyoyakuDevice())
                    {
                        tgltyoyakuConnect.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 跳躍距離装置接続ボタンの表示変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tgltyoyakuConnect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same styling as the false-start toggle: red bold disconnect text and a green
                // status label while checked.
                if (tgltyoyakuConnect.Checked)
                {
                    tgltyoyakuConnect.Text = "切 断";
                    tgltyoyakuConnect.ForeColor = Color.Red;
                    tgltyoyakuConnect.Font = new Font("MS UI Gothic", 12, FontStyle.Bold, GraphicsUnit.Point, 128);

                    lblTyoyakuDeviceStatus.BackColor = Color.ForestGreen;
                    lblTyoyakuDeviceStatus.Text = "接続中";
                    lblTyoyakuDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    tgltyoyakuConnect.Text = "接 続";
                    tgltyoyakuConnect.ForeColor = Color.Black;
                    tgltyoyakuConnect.Font = new Font("MS UI Gothic", 12, FontStyle.Regular, GraphicsUnit.Point, 128);

                    lblTyoyakuDeviceStatus.BackColor = Color.LightGray;
                    lblTyoyakuDeviceStatus.Text = "未接続";
                    lblTyoyakuDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 記録クリアボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTyoyakuKirokuClear_Click(object sender, EventArgs e)
        {
            // Only the two record boxes are cleared; the device connection is left as it is.
            txtTyoyakuKirokuM.Text = string.Empty;
            txtTyoyakuKirokuCM.Text = string.Empty;
        }

        /// <summary>
        /// 受信イベント
        /// </summary>
        /// <param name="r"></param>
        private void OnTyoyakuReceive(ReceptionHelper r)
        {
            // A missing or empty Meters or Centis body value is shown as "0"; e.g. Meters "7" with
            // no Centis gives 7 and 0.
            try
            {
                //取得したｍ、cmがなければ0を入力
                if (string.IsNullOrEmpty(r.GetBodyData("Meters")))
                {
                    txtTyoyakuKirokuM.Text = "0";

                }
                else
                {
                    txtTyoyakuKirokuM.Text = r.GetBodyData("Meters");
                }

                if (string.IsNullOrEmpty(r.GetBodyData("Centis")))
                {
                    txtTyoyakuKirokuCM.Text = "0";
                }
                else
                {
                    txtTyoyakuKirokuCM.Text = r.GetBodyData("Centis");
                }

            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 跳躍距離デバイスの読込み
        /// </summary>
        private void ReadTyoyakuDevice()
        {

            try
            {
                // Both values come from the JumpDistance settings group; ComPort is passed to the
                // device unit as its path.
                string DeviceType = PrimaryGears.MissionSettings["JumpDistance"]["Type"].Value;
                string DevicePath = PrimaryGears.MissionSettings["JumpDistance"]["ComPort"].Value;

                mDeviceTyoyaku = new DeviceTyoyakuDataUnit(DeviceType, DevicePath);
                // A unit that is not ENABLE is never opened, and the receive handler is attached
                // only once the unit reports itself open.
                if (mDeviceTyoyaku.ENABLE)
                {
                    mDeviceTyoyaku.OpenDevice();
                }

                if (mDeviceTyoyaku.IsOpend)
                {
                    mDeviceTyoyaku.Receive += new DataReceivedEventHandler(this.OnTyoyakuReceive);
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 跳躍距離デバイスの稼働状態チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckTyoyakuDevice()
        {
            try
            {
                // A null unit means ReadTyoyakuDevice failed before assigning it, or the device
                // has since been closed.
                if (mDeviceTyoyaku == null)
                {
                    return false;
                }

                // Only an enabled unit that failed to open counts as an error; a disabled unit
                // passes, so the toggle can show connected without an open device.
                if (!mDeviceTyoyaku.IsOpend && mDeviceTyoyaku.ENABLE)
                {
                    MessageBox.Show(@"シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                return false;
            }
        }

        /// <summary>
        /// 跳躍距離デバイスの終了
        /// </summary>
        private void CloseTyoyakuDevice()
        {
            try
            {
                if (mDeviceTyoyaku == null)
                {
                    return;
                }
                // CloseDevice is called only on an open unit; a disabled or unopened unit is
                // simply dropped.
                if (mDeviceTyoyaku.IsOpend)
                {
                    mDeviceTyoyaku.CloseDevice();
                }
                // Clearing the field makes a later CheckTyoyakuDevice return false until
                // ReadTyoyakuDevice runs again.
                mDeviceTyoyaku = null;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
    }
}
