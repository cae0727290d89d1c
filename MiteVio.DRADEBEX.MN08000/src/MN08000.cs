/// <summary>
/// オンラインテスト
/// </summary>
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.NMS803;
using MiteVio.DRADEBEX.MS138;

namespace MiteVio.DRADEBEX.MN08000
{
    [PageDefinition(PageType.Managerial, "MN08000")]
    public partial class MN08000 : UserControl, IPage, IHostFunctionClient
    {
        #region ソケットで処理する定義　関連

        private const int SOCKET_ERROR_10060 = 10060;
        private const int SOCKET_ERROR_10061 = 10061;
        /// <summary>
        /// The thread and listener are stopped through ThreadClose, which AllCloseDevice calls only
        /// when the false-start toggle is checked.
        /// </summary>
        private Thread thread;//起動するスレッド用のオブジェクト
        private TcpListener listener;
        /// <summary>
        /// Run flag for that thread; it is declared here and is not read anywhere in the shown
        /// code.
        /// </summary>
        private Boolean bAlive;//running=スレッドは動いているよ、stop=スレッドは止まっているよを示す変数

        #endregion  

        // PageId//////////
        public string PageId
        {
            // Fixed id that matches the id given in the PageDefinition attribute on the class, so
            // the host sees the same identifier either way.
            get { return "MN08000"; }
        }
        // PageName////////
        public string PageName
        {
            get { return "オンラインテスト"; }
        }
        // Control:////////
        public Control Control
        {
            // The page hands the host the UserControl itself as the control to embed.
            get { return this; }
        }
        #region IPage メンバ
        // HostFunctions///
        private PageHostFunctionHolder hostFunctions = new PageHostFunctionHolder();
        /// <summary>
        /// The holder is created at field initialization, so it already exists when the constructor
        /// registers READINI and subscribes to Called on it.
        /// </summary>
        public PageHostFunctionHolder HostFunctions
        {
            get { return hostFunctions; }
        }
        #endregion
        #region 変数


        /// <summary>
        /// 風速を読み込む必要があるデバイスリスト
        /// </summary>
        private List<string> mKazeSendDeviceList = new List<string>();

        /// <summary>
        /// Thrower-section device unit, released by CloseTotekiDevice when AllCloseDevice finds
        /// tglTotekiConnect checked.
        /// </summary>
        private DeviceTotekiDataUnit mDeviceToteki;//投擲デバイス操作定義部
        private MiteVio.DRADEBEX.NMS803.NMS803 mNMS803;
        private string SubDenko_Type;
        private MiteVio.DRADEBEX.MS138.MS138 mMS138;

        #region F.電光掲示板

        /// <summary>
        /// F.電光掲示板のサーバー情報
        /// </summary>
        private string mFDenkoSockServer = string.Empty;
        /// <summary>
        /// F.電光掲示板のポート情報
        /// </summary>
        private int mFDenkoSockPort = -1;
        /// <summary>
        /// F.電光掲示板のデバイスオン特定状態
        /// </summary>
        private bool mDeviceFDenkoFlg = true;
        /// <summary>
        /// F.電光掲示板のデバイスON/OFFフラグ
        /// </summary>
        private bool AutoTurnFlg = true;
        /// <summary>
        /// F.電光掲示板の単走（MKSDISPTYP.DAT）の場合にF.電光掲示板から記録速度を受け取ってる場合
        /// </summary>
        public bool UseReactiontime = true;
        /// <summary>
        /// EventHandlerによる
        /// 信号受信をメインスレッドに引渡すシグナルリセットを使用
        /// .NET Fw.2.0
        /// </summary>
        private System.Threading.AutoResetEvent evt = new System.Threading.AutoResetEvent(false);

        #endregion 

        #endregion 
        #region コンストラクタ

        /// <summary>
        /// MN08000
        /// </summary>
        public MN08000()
        {
            // InitializeComponent must run before registration so the toggles that
            // OnHostFunctionCalled reads exist; any exception is logged and swallowed, so
            // construction itself never throws from here.
            try
            {
                InitializeComponent();

                // Registers the single host function READINI; OnHostFunctionCalled reacts only to
                // that id.
                HostFunctions.Register(new PageHostFunction[] {
                        new PageHostFunction("READINI","INI読込",true,FunctionIconAlignment.Right)
                    });
                HostFunctions.Called += new HostFunctionEventHandler(OnHostFunctionCalled);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        #endregion

        #region ページ開始・終了カスタマイズ
        /// <summary>
        /// Relative page id captured on Opened; while it holds a value, events carrying a different
        /// id are ignored, and Closed resets it so the next Opened from any id is accepted.
        /// </summary>
        private string _relativePageId;
        /// <summary>
        /// Called when a page is changed into visible or not. 
        /// </summary>
        /// <param name="e"></param>
        public void OnPageChanged(PageChangedEventArgs e)
        {
            try
            {
                //KICK1000からの通知で起動された場合はidが空となるケースもあるので、特例としてOKとする
                if (!String.IsNullOrEmpty(_relativePageId) && !e.RelativePageId.Equals(_relativePageId)) return;
                // Opened and Closed are the only events acted on; any other event passes through
                // with no effect.
                if (e.OccurredEvent == PageHostEvent.Opened)
                {
                    _relativePageId = e.RelativePageId;
                    // Adds the device type whose athlete-section receptions also carry wind data;
                    // OnSyahanReceive reads the footer wind only when mDeviceSyahan.TYPE equals an
                    // entry here. A second Opened without a Closed adds a duplicate, which
                    // FindIndex still matches at its first position.
                    this.mKazeSendDeviceList.Add("NMF1000");
                    setKyogikaiIniSettingsInfo();
                }
                else if (e.OccurredEvent == PageHostEvent.Closed)
                {
                    // Clearing the id lets the next Opened be accepted from any relative page id.
                    _relativePageId = string.Empty;
                    // Devices are closed before the wind list is cleared; the list is refilled on
                    // the next Opened.
                    AllCloseDevice();
                    this.mKazeSendDeviceList.Clear();
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// すべてのデバイス接続を切断
        /// </summary>
        private void AllCloseDevice()
        {
            // Each section is closed only when its toggle is checked, and the toggle is then
            // unchecked, which fires its CheckedChanged handler to reset the button and status
            // label. All steps share one try block, so an exception in one section skips every
            // section after it.
            try
            {
                //選手情報部
                if (this.tglSyahanConnect.Checked)
                {
                    CloseSyahanDevice();
                    this.tglSyahanConnect.Checked = false;
                }

                //スターティングブロック部
                if (this.tglFalseStartConnect.Checked)
                {
                    ThreadClose();
                    this.tglFalseStartConnect.Checked = false;
                }

                //トラック風速部
                if (this.tglTrackKazeConnect.Checked)
                {
                    CloseTrackKazeDevice();
                    this.tglTrackKazeConnect.Checked = false;
                }

                //跳躍デバイス操作定義部
                if (this.tgltyoyakuConnect.Checked)
                {
                    CloseTyoyakuDevice();
                    this.tgltyoyakuConnect.Checked = false;
                }

                //投擲デバイス操作定義部
                if (this.tglTotekiConnect.Checked)
                {
                    CloseTotekiDevice();
                    this.tglTotekiConnect.Checked = false;
                }

                //フィールド競技用風速計
                if (this.tglFieldKazeConnect.Checked)
                {
                    CloseFieldKazeDevice();
                    this.tglFieldKazeConnect.Checked = false;
                }

                //フィールド競技用電光掲示板コントローラ
                if (this.tglFieldDenkoConnect.Checked)
                {
                    // The F6 send goes to the board while it is still connected, so it has to come
                    // before CloseFieldDenkoDevice.
                    this.DeviceFieldDenko_KeyDown(MN08000.SendType.F6);//手動で終了をクリックしてない場合の対策

                    CloseFieldDenkoDevice();
                    this.tglFieldDenkoConnect.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion
        /// <summary>
        /// Host function callback; only the READINI id is handled and every other id is ignored.
        /// </summary>
        private void OnHostFunctionCalled(HostFunctionEventArgs e)
        {
            try
            {
                if (e.CalledFunction.Id.Equals("READINI"))
                {
                    // Reload is refused while any of the seven sections is connected, because each
                    // Read*Device method took its Type and ComPort from MissionSettings at connect
                    // time and a reload would leave open devices out of step with the new values.
                    if (this.tglSyahanConnect.Checked || this.tglFalseStartConnect.Checked ||
                       this.tglTrackKazeConnect.Checked || this.tgltyoyakuConnect.Checked ||
                        this.tglTotekiConnect.Checked || this.tglFieldKazeConnect.Checked || this.tglFieldDenkoConnect.Checked)
                    {
                        MessageBox.Show("全て未接続の状態にしてください。\r\n再読込できません", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Re-reads the profile at MissionSettings.FilePath; the next connect in any
                    // section picks up the new values.
                    MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings.ReadProfile(
                      MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings.FilePath);

                    setKyogikaiIniSettingsInfo();
                    // The board-device flag is set back to true after every successful reload.
                    mDeviceFDenkoFlg = true;

                    MessageBox.Show("KYOUGIKAI.iniファイル読込み完了しました", "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }


        #region 選手情報部

        /// <summary>
        /// Athlete-section device unit; it is null while disconnected, created by ReadSyahanDevice
        /// and set back to null by CloseSyahanDevice.
        /// </summary>
        private DeviceSyahanDataUnit mDeviceSyahan;//記録装置操作定義部

        /// <summary>
        /// 選手情報部　装置接続
        /// </summary>
        private void tglSyahanConnect_MouseClick(object sender, MouseEventArgs e)
        {
            string strTgt = string.Empty;

            try
            {
                // The toggle's Checked value is treated as "currently connected": when checked,
                // the click asks before disconnecting; when unchecked, it tries to connect.
                if (this.tglSyahanConnect.Checked) //接続可能になっているときに
                {
                    strTgt = this.lblSyahanSettingType.Text;
                    // The device type shown on the label names the device in the confirmation
                    // prompt; choosing No leaves the connection and toggle as they are.
                    DialogResult dr = MessageBox.Show("[ " + strTgt + " ]との接続を終了しますか？",
                                                      "INFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        this.CloseSyahanDevice();
                        this.tglSyahanConnect.Checked = false;
                    }
                }
                else
                {
                    // The port shown on the label is checked against ports held by other sections;
                    // on a clash nothing is opened and the toggle stays unchecked.
                    if (!this.CheckConnectedPortNo(this.lblSyahanSettingPort))
                    {
                        MessageBox.Show("他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。",
                                         "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    this.ReadSyahanDevice();	//デバイスの読込

                    // Checked is set only after CheckSyahanDevice passes, and setting it fires
                    // tglSyahanConnect_CheckedChanged to show the connected state.
                    if (this.CheckSyahanDevice())	//読み込みチェック
                    {
                        this.tglSyahanConnect.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// 選手情報部　「接/切」処理
        /// </summary>
        private void tglSyahanConnect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only changes appearance: red bold "切 断" with a green status label while
                // connected, black regular "接 続" with a grey label otherwise. Connecting and
                // closing happen in the MouseClick handler.
                if (this.tglSyahanConnect.Checked)
                {
                    this.tglSyahanConnect.Text = "切 断";
                    this.tglSyahanConnect.ForeColor = Color.Red;
                    // A new Font object is built on every state change rather than reused.
                    this.tglSyahanConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, FontStyle.Bold,
                                                                         GraphicsUnit.Point, ((byte)(128)));
                    this.lblSyahanDeviceStatus.BackColor = Color.ForestGreen;
                    this.lblSyahanDeviceStatus.Text = "接続中";
                    this.lblSyahanDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    this.tglSyahanConnect.Text = "接 続";
                    this.tglSyahanConnect.ForeColor = Color.Black;
                    this.tglSyahanConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, FontStyle.Regular,
                                                                         GraphicsUnit.Point, ((byte)(128)));
                    this.lblSyahanDeviceStatus.BackColor = Color.LightGray;
                    this.lblSyahanDeviceStatus.Text = "未接続";
                    this.lblSyahanDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// 選手情報部　風速クリア
        /// </summary>
        private void btnSyahanKazeClear_Click(object sender, EventArgs e)
        {
            this.txtSyahanKaze.Text = string.Empty;
        }
        /// <summary>
        /// 選手情報部　記録一覧クリア
        /// </summary>
        private void btnSyahanKirokuClear_Click(object sender, EventArgs e)
        {
            // Clears every row that OnSyahanReceive appended; nothing else is reset.
            this.DgvSyahanKiroku.Rows.Clear();
        }
        /// <summary>
        /// 受信時の記録処理
        /// </summary>
        private void OnSyahanReceive(ReceptionHelper r)
        {
            // Receive callback for the athlete device. It optionally shows wind, defaults missing
            // time parts to "0", rejects seconds of 60 or more, folds minutes into hours, converts
            // the time to a decimal and then to display text, and appends a lane, number and
            // record row. A non-numeric minutes or seconds value makes Convert.ToInt32 throw; it
            // is logged and no row is added.
            try
            {
                //風速フラグ
                int lngKaze = this.mKazeSendDeviceList.FindIndex(
                                                delegate(string device) { return device == this.mDeviceSyahan.TYPE; });

                //風速
                if (0 <= lngKaze)
                {
                    // Wind is written to txtSyahanKaze before the time is validated, so it stays
                    // displayed even when the record below is rejected.
                    GetWindData(r);
                }

                //レーン
                string TextBoxLane = r.GetBodyData("Lane");

                //選手番号
                string TextBoxNumber = r.GetBodyData("Number");

                //分
                string Minutes = string.Empty;

                //秒
                string Seconds = string.Empty;

                //ミリ秒
                string MSeconds = string.Empty;

                // A missing part becomes "0" so that the Convert.ToInt32 calls and RecordConverter
                // always get a number; each field is fetched again when present.
                if (string.IsNullOrEmpty(r.GetBodyData("Minutes")))
                {
                    Minutes = "0";
                }
                else
                {
                    Minutes = r.GetBodyData("Minutes");
                }

                if (string.IsNullOrEmpty(r.GetBodyData("Seconds")))
                {
                    Seconds = "0";
                }
                else
                {
                    Seconds = r.GetBodyData("Seconds");
                }

                if (string.IsNullOrEmpty(r.GetBodyData("Milliseconds")))
                {
                    MSeconds = "0";
                }
                else
                {
                    MSeconds = r.GetBodyData("Milliseconds");
                }

                //秒が60以上の場合エラー
                if (60 <= Convert.ToInt32(Seconds))
                {
                    // A seconds value of 60 or more drops the reception silently: no row is added
                    // and nothing is logged.
                    return;
                }

                //BackupMinutesが60以上の場合は時間計算
                int Minute = Convert.ToInt32(Minutes);
                // Whole hours are split off the minutes; for Minutes "75", Sehour is 1 and Minute
                // is 15, so hour "1" and SeMinutes "15" are passed on. Seconds and milliseconds
                // are passed unchanged as received.
                int Sehour = Minute / 60;
                Minute %= 60;
                string hour = Sehour.ToString();
                string SeMinutes = Minute.ToString();

                //記録ー＞Decimal型に返還
                decimal RecordDecimal = RecordConverter.ConvertToDecimal(
                                                         GenericCodeMap.GroupOf("RecordingUnits")["StrictTime"].Code,
                                                         3,
                                                         hour, SeMinutes, Seconds, MSeconds);

                //自動手動のコード取得
                int RecordType = GenericCodeMap.GroupOf("MeasurementDivision").GetValue("Auto").Code;

                //記録区分取得
                int KirokuKubun = this.GetKirokuKubun();

                //Decimal->文字型にして代入
                string KirokuString = RecordConverter.ConvertToString(KirokuKubun, RecordType, RecordDecimal);


                //記録をDataGridViewに挿入
                this.DgvSyahanKiroku.Rows.Add();
                // The row just added is taken to be the last one, and its three cells are filled
                // as lane, athlete number and formatted record.
                int i = this.DgvSyahanKiroku.Rows.Count - 1;
                this.DgvSyahanKiroku.Rows[i].Cells[0].Value = TextBoxLane;
                this.DgvSyahanKiroku.Rows[i].Cells[1].Value = TextBoxNumber;
                this.DgvSyahanKiroku.Rows[i].Cells[2].Value = KirokuString;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// 選手情報部　記録デバイスの読み込み
        /// </summary>
        private void ReadSyahanDevice()
        {
            // Builds a new device unit from the Track section's Type and ComPort, which replaces
            // any earlier reference. The port is opened only when the unit reports ENABLE, and
            // OnSyahanReceive is attached only when it actually opened. An exception is logged,
            // which can leave mDeviceSyahan null for CheckSyahanDevice to reject.
            try
            { 
                //選手記録部のデバイス情報を読み込む
                string TrackType = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["Track"]["Type"].Value;
                string TrackPortname = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["Track"]["ComPort"].Value;

                //記録装置操作のハンドル宣言（走路ｺﾝﾄﾛｰﾗ）
                mDeviceSyahan = new DeviceSyahanDataUnit(TrackType, TrackPortname); 
                if (mDeviceSyahan.ENABLE)
                {
                    //ｼﾘｱﾙﾎﾟｰﾄ開始処置
                    mDeviceSyahan.OpenDevice();
                }
                // Only an opened device is subscribed, so a disabled or failed device never
                // delivers receptions to this page.
                if (mDeviceSyahan.IsOpend)
                {
                    //記録ﾃﾞﾊﾞｲｽ定義部Received()発生時のｲﾍﾞﾝﾄｺｰﾙﾊﾞｯｸを探す
                    mDeviceSyahan.Receive += new DataReceivedEventHandler(OnSyahanReceive);
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// 選手情報部　記録デバイスの接続確認
        /// </summary>
        /// <returns>接続状態（falseの場合は通信不能</returns>
        private bool CheckSyahanDevice()
        {
            // Returns false when no unit was created, or when an enabled unit failed to open, in
            // which case a warning is also shown. A unit with ENABLE false passes, so its toggle
            // shows connected although no port was opened.
            try
            {
                //接続時エラー
                if (mDeviceSyahan == null)
                {
                    return false;
                }

                //接続できない場合
                if (!mDeviceSyahan.IsOpend && mDeviceSyahan.ENABLE)
                {
                    MessageBox.Show("シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。",
                                     "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 選手情報部　記録デバイスを閉じる
        /// </summary>
        private void CloseSyahanDevice()
        {
            // Does nothing if no unit exists, closes the port only when it is open, then drops the
            // reference so the next connect builds a fresh unit from the current settings.
            try
            {
                if (mDeviceSyahan == null)
                {
                    return;
                }

                if (mDeviceSyahan.IsOpend)
                {
                    mDeviceSyahan.CloseDevice();
                }

                mDeviceSyahan = null;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// 選手情報部　記録区分を取得
        /// </summary>
        private int GetKirokuKubun()
        {
            // Maps the combo selection to a record category: index 1 gives 5, and any other index,
            // including -1 when nothing is selected, gives 1.
            try
            {
                int kirokuKubun = 1;

                if (this.cbxKirokuKubun.SelectedIndex == 1)
                {
                    kirokuKubun = 5;
                }

                return kirokuKubun;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                return 1;
            }
        }
        /// <summary>
        /// 選手情報部　記録選手情報部　記録から風速部分を取得する。
        /// </summary>
        /// <param name="r"></param>
        private void GetWindData(ReceptionHelper r)
        {
            // Reads wind from the reception footer. Each empty part defaults to "0", and NUL
            // characters are stripped. For example, Sign "-", Meters " 1" and Centis "25" display
            // as "-1.25", and a missing sign with Meters "2" and Centis "5" gives "02.5".
            try
            {
                string strWindSign = string.IsNullOrEmpty(r.GetFooterData("Sign")) ?
                                     "0" : r.GetFooterData("Sign").Replace("\0", "");
                string strWindMeters = string.IsNullOrEmpty(r.GetFooterData("Meters")) ?
                                       "0" : r.GetFooterData("Meters").Replace("\0", "");
                string strWindCentis = string.IsNullOrEmpty(r.GetFooterData("Centis")) ?
                                       "0" : r.GetFooterData("Centis").Replace("\0", "");

                // The joined text can be empty only when every part consisted solely of NUL
                // characters, since empty parts were already replaced by "0"; in that case the
                // text box is left as it was.
                if (!string.IsNullOrEmpty(strWindSign + strWindMeters + strWindCentis))
                {
                    // 過去機器由来の余分なデータの対策
                    if (strWindMeters=="0"&&strWindCentis=="0")
                    {
                        // When both numeric parts are exactly "0", the sign is dropped so the text
                        // reads "0.0". The test runs before spaces are removed, so " 0" does not
                        // match.
                        strWindSign = string.Empty;
                    }

                    //表示値
                    string strWind = strWindSign + strWindMeters.Replace(" ", "") + "." + strWindCentis.Replace(" ", "");
                    this.txtSyahanKaze.Text = strWind;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }


        #endregion

        #region F.トラック風速部

        /// <summary>
        /// The track wind unit is held as a DeviceSyahanDataUnit, the same unit type as the athlete
        /// section.
        /// </summary>
        private DeviceSyahanDataUnit mDeviceTrackKaze;//トラック風速部操作定義部

        #endregion

        #region F.跳躍専用支援部
        private DeviceTyoyakuDataUnit mDeviceTyoyaku;//跳躍デバイス操作定義部
        #endregion

        #region F.フィールド競技用風速部

        /// <summary>
        /// Field-wind device unit; it is null while disconnected and follows the same create, check
        /// and close cycle as the athlete unit.
        /// </summary>
        private DeviceFieldKazeDataUnit mDeviceFieldKaze;//フィールド競技用操作定義部

        /// <summary>
        /// フィールド競技用風速部　装置接続
        /// </summary>
        private void tglFieldKazeConnect_MouseClick(object sender, MouseEventArgs e)
        {
            string strTgt = string.Empty;

            try
            {
                // Mirrors the athlete-section click handler: a confirmed disconnect when checked,
                // otherwise a port-clash check, then read, then check before the toggle is marked
                // connected.
                if (this.tglFieldKazeConnect.Checked) //接続可能になっているときにクリック
                {
                    strTgt = this.lblFieldKazeSettingType.Text;
                    DialogResult dr = MessageBox.Show("[ " + strTgt + " ]との接続を終了しますか？",
                                                      "INFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        this.CloseFieldKazeDevice();
                        this.tglFieldKazeConnect.Checked = false;
                    }
                }
                else
                {
                    // Uses the port shown on lblFieldKazeSettingPort; on a clash the device is not
                    // opened.
                    if (!this.CheckConnectedPortNo(this.lblFieldKazeSettingPort))
                    {
                        MessageBox.Show("他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。",
                                         "INFORMATION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    this.ReadFieldKazeDevice();	//デバイスの読込

                    // Checked is set only after CheckFieldKazeDevice passes; setting it fires
                    // tglFieldKazeConnect_CheckedChanged.
                    if (this.CheckFieldKazeDevice())	//読み込みチェック
                    {
                        this.tglFieldKazeConnect.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// フィールド競技用風速部　「接/切」処理
        /// </summary>
        private void tglFieldKazeConnect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Appearance only, with the same colours, texts and fonts as the athlete-section
                // toggle.
                if (this.tglFieldKazeConnect.Checked)
                {
                    this.tglFieldKazeConnect.Text = "切 断";
                    this.tglFieldKazeConnect.ForeColor = Color.Red;
                    this.tglFieldKazeConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, FontStyle.Bold,
                                                                         GraphicsUnit.Point, ((byte)(128)));
                    this.lblFieldKazeDeviceStatus.BackColor = Color.ForestGreen;
                    this.lblFieldKazeDeviceStatus.Text = "接続中";
                    this.lblFieldKazeDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    this.tglFieldKazeConnect.Text = "接 続";
                    this.tglFieldKazeConnect.ForeColor = Color.Black;
                    this.tglFieldKazeConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, FontStyle.Regular,
                                                                         GraphicsUnit.Point, ((byte)(128)));
                    this.lblFieldKazeDeviceStatus.BackColor = Color.LightGray;
                    this.lblFieldKazeDeviceStatus.Text = "未接続";
                    this.lblFieldKazeDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// フィールド競技用風速部　風速クリア
        /// </summary>
        private void btnFieldKazeDataClear_Click(object sender, EventArgs e)
        {
            this.txtFieldKazeData.Text = string.Empty;
        }
        /// <summary>
        /// フィールド競技用風速部　受信時
        /// </summary>
        /// <param name="r"></param>
        private void OnFieldKazeReceive(ReceptionHelper r)
        {
            // Unlike GetWindData, this reads the body rather than the footer, defaults a missing
            // sign to empty, and does not strip NULs or spaces. For example, "+", "3" and "40"
            // show as "+3.40", and a reception with no wind fields shows "0.0".
            try
            {
                string strWindSign = string.Empty;
                string strWindMeters = string.Empty;
                string strWindCentis = string.Empty;

                strWindSign = string.IsNullOrEmpty(r.GetBodyData("Sign")) ? string.Empty : r.GetBodyData("Sign");
                strWindMeters = string.IsNullOrEmpty(r.GetBodyData("Meters")) ? "0" : r.GetBodyData("Meters");
                strWindCentis = string.IsNullOrEmpty(r.GetBodyData("Centis")) ? "0" : r.GetBodyData("Centis");

                // The text box is overwritten on every reception, so only the latest wind value is
                // shown.
                this.txtFieldKazeData.Text = string.Format("{0}{1}.{2}", strWindSign, strWindMeters, strWindCentis);
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// フィールド競技用風速部　記録デバイスの読み込み
        /// </summary>
        private void ReadFieldKazeDevice()
        {
            // Same pattern as ReadSyahanDevice, using the FieldWind section's Type and ComPort:
            // open only when enabled, and subscribe OnFieldKazeReceive only when the port opened.
            try
            {
                //フィールド競技用風速部
                string WindType = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FieldWind"]["Type"].Value;
                string WindPortname = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FieldWind"]["ComPort"].Value;

                //記録装置操作のハンドル宣言（走路ｺﾝﾄﾛｰﾗ）
                mDeviceFieldKaze = new DeviceFieldKazeDataUnit(WindType, WindPortname);
                if (mDeviceFieldKaze.ENABLE)
                {
                    //ｼﾘｱﾙﾎﾟｰﾄ開始処置
                    mDeviceFieldKaze.OpenDevice();
                }
                if (mDeviceFieldKaze.IsOpend)
                {
                    //記録ﾃﾞﾊﾞｲｽ定義部Received()発生時のｲﾍﾞﾝﾄｺｰﾙﾊﾞｯｸを探す
                    mDeviceFieldKaze.Receive += new DataReceivedEventHandler(OnFieldKazeReceive);
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        /// <summary>
        /// フィールド競技用風向部　記録デバイスの接続確認
        /// </summary>
        /// <returns>接続状態（falseの場合は通信不能</returns>
        private bool CheckFieldKazeDevice()
        {
            // Same rules as CheckSyahanDevice: a null unit, or an enabled unit that failed to
            // open, fails; a disabled unit passes without a port.
            try
            {
                //接続時エラー
                if (mDeviceFieldKaze == null)
                {
                    return false;
                }

                //接続できない場合
                if (!mDeviceFieldKaze.IsOpend && mDeviceFieldKaze.ENABLE)
                {
                    MessageBox.Show("シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。",
                                     "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
                return false;
            }

            return true;
        }
        /// <summary>
        /// フィールド競技用風速部　記録デバイスを閉じる
        /// </summary>
        private void CloseFieldKazeDevice()
        {
            // Null-safe close that nulls the reference afterwards, so a later connect re-reads the
            // current settings.
            try
            {
                if (mDeviceFieldKaze == null)
                {
                    return;
                }

                if (mDeviceFieldKaze.IsOpend)
                {
                    mDeviceFieldKaze.CloseDevice();
                }

                mDeviceFieldKaze = null;
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        #endregion

        #region F.フィールド競技用　電光掲示板部

        /// <summary>
        /// Board device unit for the field display; AllCloseDevice sends it F6 before closing it
        /// through CloseFieldDenkoDevice.
        /// </summary>
        private DeviceDataUnit mDeviceFieldDenko;//フィールド競技用電光掲示板操作定義部

        #endregion

        #region コントロール

        /// <summary>
        /// Designer-managed container for the form's components; the fields below are the controls
        /// created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlSyahan;
        private System.Windows.Forms.TextBox txtSyahanKaze;
        private System.Windows.Forms.Label lblSyahan;
        private System.Windows.Forms.Label lblSyahanSettingPort;
        private System.Windows.Forms.Label lblSyahanSettingType;
        private System.Windows.Forms.Label lblSyahanPort;
        private System.Windows.Forms.Label lblSyahanType;
        private System.Windows.Forms.CheckBox tglSyahanConnect;
        private System.Windows.Forms.Label lblSyahanDeviceStatus;
        private System.Windows.Forms.Label lblSyahanKaze;
        private System.Windows.Forms.Label lblSyahanKiroku;
        /// <summary>
        /// Record grid; OnSyahanReceive fills the first three cells of each new row as lane,
        /// athlete number and formatted record.
        /// </summary>
        private System.Windows.Forms.DataGridView DgvSyahanKiroku;
        private System.Windows.Forms.Button btnSyahanKirokuClear;
        private System.Windows.Forms.Button btnSyahanKazeClear;
        private System.Windows.Forms.Panel pnlTrackKaze;
        private System.Windows.Forms.Label lblTrackKazePort;
        private System.Windows.Forms.Label lblTrackKazeType;
        private System.Windows.Forms.Label lblTrackKaze;
        private System.Windows.Forms.Label lblTrackKazeDeviceStatus;
        private System.Windows.Forms.CheckBox tglTrackKazeConnect;
        private System.Windows.Forms.Panel pnlTyoyaku;
        private System.Windows.Forms.Button btnTyoyakuKirokuClear;
        private System.Windows.Forms.Label lblTyoyakuKiroku;
        private System.Windows.Forms.Label lblTyoyakuDeviceStatus;
        private System.Windows.Forms.CheckBox tgltyoyakuConnect;
        private System.Windows.Forms.Label lblTyoyakuSettingPort;
        private System.Windows.Forms.Label lblTyoyakuSettingType;
        private System.Windows.Forms.Label lblTyoyakuPort;
        private System.Windows.Forms.Label lblTyoyakuType;
        private System.Windows.Forms.Label lblTyoyaku;
        private System.Windows.Forms.TextBox txtTyoyakuKirokuM;
        private System.Windows.Forms.Panel pnlToteki;
        private System.Windows.Forms.TextBox txtTotekiKirokuM;
        private System.Windows.Forms.Button btnTotekiKirokuClear;
        private System.Windows.Forms.Label lblTotekiKiroku;
        private System.Windows.Forms.Label lblTotekiDeviceStatus;
        private System.Windows.Forms.CheckBox tglTotekiConnect;
        private System.Windows.Forms.Label lblTotekiSettingPort;
        private System.Windows.Forms.Label lblTotekiSettingType;
        private System.Windows.Forms.Label lblTotekiPort;
        private System.Windows.Forms.Label lblTotekiType;
        private System.Windows.Forms.Label lblToteki;
        private System.Windows.Forms.Panel pnlFieldKaze;
        private System.Windows.Forms.TextBox txtFieldKazeData;
        private System.Windows.Forms.Button btnFieldKazeDataClear;
        private System.Windows.Forms.Label lblFieldKazeData;
        private System.Windows.Forms.Label lblFieldKazeDeviceStatus;
        private System.Windows.Forms.CheckBox tglFieldKazeConnect;
        private System.Windows.Forms.Label lblFieldKazeSettingPort;
        private System.Windows.Forms.Label lblFieldKazeSettingType;
        private System.Windows.Forms.Label lblFieldKazePort;
        private System.Windows.Forms.Label lblFieldKazeType;
        private System.Windows.Forms.Label lblTrackKazeSettingType;
        private System.Windows.Forms.Label lblTrackKazeSettingPort;
        private System.Windows.Forms.Panel pnlFalsStart;
        private System.Windows.Forms.Label lblFalseStartSettingPort;
        private System.Windows.Forms.Label lblFalseStartSettingUse;
        private System.Windows.Forms.Label lblFalseStartDeviceStatus;
        private System.Windows.Forms.Label lblFalseStartPort;
        private System.Windows.Forms.CheckBox tglFalseStartConnect;
        private System.Windows.Forms.Label lblFalseStartUse;
        private System.Windows.Forms.Label lblFalseStart;
        private System.Windows.Forms.Button btnTrackKazeClear;
        private System.Windows.Forms.TextBox txtTrackKazeData;
        /// <summary>
        /// Record category selector; only its SelectedIndex is read, through GetKirokuKubun, where
        /// index 1 selects 5 and anything else selects 1.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxKirokuKubun;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTyoyakuKirokuCM;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTotekiKirokuCM;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblFieldDenko;
        private System.Windows.Forms.Label lblFieldDenkoType;
        private System.Windows.Forms.Label lblFieldDenkoPort;
        private System.Windows.Forms.Label lblFieldDenkoSettingType;
        private System.Windows.Forms.Label lblFieldDenkoSettingPort;
        /// <summary>
        /// Board connection toggle; while checked, AllCloseDevice sends F6 and then closes the
        /// board device on page close.
        /// </summary>
        private System.Windows.Forms.CheckBox tglFieldDenkoConnect;
        private System.Windows.Forms.Label lblFieldDenkoDeviceStatus;
        private System.Windows.Forms.Button btnFieldDenkoF5;
        private System.Windows.Forms.Button btnFieldDenkoF4;
        private System.Windows.Forms.Button btnFieldDenkoF3;
        private System.Windows.Forms.Button btnFieldDenkoF2;
        private System.Windows.Forms.Button btnFieldDenkoF6;
        private System.Windows.Forms.Button btnFieldDenkoF1;
        private System.Windows.Forms.DataGridView DgvFieldDenkoData;
        private System.Windows.Forms.Label lblFieldDenkoSrv;
        private System.Windows.Forms.Label lblFieldDenkoDisp;
        private System.Windows.Forms.Label lblFieldDenkoWaitTime;
        private System.Windows.Forms.Label lblFieldDenkoSettingSrv;
        private System.Windows.Forms.Label lblFieldDenkoSettingDisp;
        private System.Windows.Forms.Label lblFieldDenkoSettingWaitTime;
        private System.Windows.Forms.Button btnFieldDenkoKirokuClear;
        private System.Windows.Forms.Label lblKyogiMei;
        private System.Windows.Forms.TextBox txtKyogiMei;
        private System.Windows.Forms.Label lblRound;
        private System.Windows.Forms.ComboBox cmbRound;
        private System.Windows.Forms.Label lblKumi;
        private System.Windows.Forms.ComboBox cmbKumi;
        private System.Windows.Forms.Label lblTukaKiroku;
        private System.Windows.Forms.TextBox txtTukaKiroku;
        private System.Windows.Forms.Panel pnlFieldDenko;
        private System.Windows.Forms.ComboBox cmbSyumoku;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSigiJyun;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSigiKaisu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmKyogisyaMei;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSyozoku;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmJyuni;
        /// <summary>
        /// Last designer column of the board grid, which holds the record column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmKiroku;

        #endregion

    }
}
