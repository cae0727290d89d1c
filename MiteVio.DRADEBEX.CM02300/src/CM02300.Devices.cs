/*
 * Handles the result-entry page's database writes for one heat and the setup and status display of
 * its measuring and scoreboard devices. Every write or query is keyed by m_Taikaino plus the
 * KYOGINO, SUBNO, ROUNDNO and KUMINO of m_Data, and usually a lane. Each write goes through a
 * ResultRegistration call. ReadDevice picks the field device from the event code, opens the field
 * device, the wind gauge and the scoreboard units, and sets the checkboxes. It then calls the
 * CheckedChanged handlers directly so the status labels match. Those handlers read the TYPE of
 * m_deviceField or m_deviceWind when their checkbox is enabled, so ReadDevice must assign those
 * objects first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.MS138;
using MiteVio.DRADEBEX.NMS803;

namespace MiteVio.DRADEBEX.CM02300
{
    /// <summary>
    /// 結果記録処理。
    /// </summary>
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient
    {
        #region - インスタンスメソッド -

        #region 獲得記録書込み Insert
        /// <summary>
        /// 獲得記録情報を書込む。
        /// </summary>
        /// <param name="kiroku"></param>
        /// <param name="lane">レーン番号</param>
        /// <param name="tokuten">獲得点</param>
        private void InsertResultTokuten(int lane, decimal kiroku, int tokuten)
        {
            // The parameters start with the heat key and lane, with every numeric column at zero
            // and every text column empty. Only EXTEND3 and EXTEND4 are changed below, so the
            // KIROKU column is written as 0 and the kiroku argument only feeds the condition that
            // follows.
            SQL_INS0606Parameters parameters = new SQL_INS0606Parameters()
            {
                TAIKAINO = m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                LANE = lane,
                JYUNI = 0,
                KIROKU = 0m,
                PLUS = 0,
                RANK = 0,
                SANKOKIROKU = string.Empty,
                RCOMMENT = string.Empty,
                EXTEND1 = string.Empty,
                EXTEND2 = string.Empty,
                EXTEND3 = string.Empty,
                EXTEND4 = string.Empty,
                EXTEND5 = string.Empty
            };

            // 獲得点
            string TmpTokuten = string.Empty;
            string TmpDeclare = string.Empty;
            // The points are stored only when the mark or the points are positive. For example,
            // kiroku 6.25 with tokuten 0 gives EXTEND3 "0" and EXTEND4 "1", while kiroku 0 with
            // tokuten 0 leaves both empty.
            if (kiroku > 0M || tokuten > 0)
            {
                TmpTokuten = tokuten.ToString();
                TmpDeclare = "1";
            }
            parameters.EXTEND3 = TmpTokuten;
            parameters.EXTEND4 = TmpDeclare;

            // There is no catch here, so a failure in the insert reaches the caller.
            ResultRegistration.ExecuteSQL_INS0606(parameters);
        }

        /// <summary>
        /// 確定レコード(RESULT)にTOP8以下の記録を登録します。(3着決定戦対象選手)
        /// </summary>
        /// <param name="lane"></param>
        /// <param name="sigijun">審議順位</param>
        private void InsertResultTop8_3Sigijun(int lane, int sigijun)
        {
            // Uses the same heat key and zeroed columns as InsertResultTokuten, but stores the
            // deliberation rank as text in EXTEND2 instead of points. For example, sigijun 2
            // becomes "2", and EXTEND3 and EXTEND4 stay empty.
            SQL_INS0606Parameters parameters = new SQL_INS0606Parameters()
            {
                TAIKAINO = this.m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                LANE = lane,
                JYUNI = 0,
                KIROKU = 0m,
                PLUS = 0,
                RANK = 0,
                SANKOKIROKU = string.Empty,
                RCOMMENT = string.Empty,
                EXTEND1 = string.Empty,
                EXTEND2 = sigijun.ToString(),  // 3着決定戦時の審議順位
                EXTEND3 = string.Empty,
                EXTEND4 = string.Empty,
                EXTEND5 = string.Empty,
            };

            // 確定レコード(RESULT)にTOP8以下の記録を登録します。
            ResultRegistration.ExecuteSQL_INS0606(parameters);
        }


        /// <summary>
        /// 3着決定戦順位入力
        /// </summary>
        /// <param name="lane"></param>
        /// <param name="sigijun"></param>
        private int UpdateTop8_3Sigijun(int lane, int sigijun)
        {
            // Only the key columns and EXTEND2 are supplied. The row to change is chosen by heat
            // and lane, and only the rank text is new.
            SQL_UPD0614Parameters parameters = new SQL_UPD0614Parameters()
            {
                TAIKAINO = this.m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                LANE = lane,
                EXTEND2 = sigijun.ToString(),  // 3着決定戦時の審議順位
            };

            // The int result of ExecuteSQL_UPD0614 is passed straight back to the caller.
            return ResultRegistration.ExecuteSQL_UPD0614(parameters);
        }
        /// <summary>
        /// 5着決定戦順位入力
        /// </summary>
        /// <param name="lane"></param>
        /// <param name="sigijun"></param>
        private int UpdateTop8_5Sigijun(int lane, int sigijun)
        {
            // Works like UpdateTop8_3Sigijun, but the rank goes into EXTEND5 through UPD0615.
            SQL_UPD0615Parameters parameters = new SQL_UPD0615Parameters()
            {
                TAIKAINO = this.m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                LANE = lane,
                EXTEND5 = sigijun.ToString(),
            };

            return ResultRegistration.ExecuteSQL_UPD0615(parameters);
        }

        /// <summary>
        /// 再決定戦の結果を獲得記録(記録、風)に書き込む
        /// </summary>
        private int UpdateResultSigiKiroku(int lane, int sigino, decimal kiroku, string kaze)
        {
            // The row is chosen by heat, lane and SIGINO, so each deliberation number of a lane
            // has its own mark, and the wind text goes into EXTEND1.
            SQL_UPD0616Parameters parameters = new SQL_UPD0616Parameters()
            {
                TAIKAINO = m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                LANE = lane,
                SIGINO = sigino,
                KIROKU = kiroku,
                EXTEND1 = kaze
            };

            return ResultRegistration.ExecuteSQL_UPD0616(parameters);
        }

        /// <summary>
        /// 再決定戦の結果を獲得記録(記録)に書き込む
        /// </summary>
        private int UpdateResultSigiKiroku(int lane, int sigino, decimal kiroku)
        {
            // Forwards an empty string as the wind, so EXTEND1 is written as empty rather than
            // being left unchanged.
            return UpdateResultSigiKiroku(lane, sigino, kiroku, string.Empty);
        }

        #endregion

        #region 判定失格記録獲得省略判定 IsExistResult
        /// <summary>
        /// 判定失格記録獲得省略判定
        /// </summary>
        /// <returns></returns>
        private bool IsExistResult(int lane)
        {
            // Asks for a count of records belonging to this heat and lane.
            SQL_SEL0621Parameters param = new SQL_SEL0621Parameters()
            {
                TAIKAINO = this.m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                LANE = lane
            };

            SQL_SEL0621 ret = ResultRegistration.ExecuteSQL_SEL0621(param);

            // Only the first row's COUNT is examined. An empty Items array means no record, and
            // the Length check keeps Items[0] from being read when there are no rows.
            if (ret.Items.Length > 0 && ret.Items[0].COUNT > 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 決定レコード書込み Insert
        /// <summary>
        /// 決定レコード(RESSIGI)に記録を書込む
        /// </summary>
        /// <param name="lane">レーンNO</param>
        /// <param name="sigino">審議NO</param>
        /// <param name="kiroku"></param>
        /// <param name="kaze">風速</param>
        private void InsertResultSigi(int lane, int sigino, decimal kiroku, string kaze)
        {
            // Inserts a new deliberation row keyed by SIGINO and lane, with the wind in EXTEND1.
            // UpdateResultSigiKiroku changes such a row afterwards.
            SQL_INS0602Parameters parameters = new SQL_INS0602Parameters()
            {
                TAIKAINO = m_Taikaino,
                KYOGINO = m_Data.KYOGINO,
                SUBNO = m_Data.SUBNO,
                ROUNDNO = m_Data.ROUNDNO,
                KUMINO = m_Data.KUMINO,
                SIGINO = sigino,
                LANE = lane,
                KIROKU = kiroku,
                EXTEND1 = kaze,
                EXTEND2 = string.Empty,
                EXTEND3 = string.Empty,
            };
            ResultRegistration.ExecuteSQL_INS0602(parameters);
        }
        #endregion

        #region 競技進行フラグ（予選）の更新 UpdateKyogiFlg
        /// <summary>
        /// 競技進行フラグ（予選）の更新
        /// </summary>
        /// <returns></returns>
        private int UpdateKyogiFlg(int kyogiflg)
        {
            // The braces after this statement form an ordinary block, not an object initializer,
            // so the properties are set one by one after construction.
            SQL_UPD0627Parameters parameters = new SQL_UPD0627Parameters();
            {
                parameters.TAIKAINO = m_Taikaino;
                parameters.KYOGINO = this.m_Data.KYOGINO;
                parameters.SUBNO = this.m_Data.SUBNO;
                parameters.ROUNDNO = this.m_Data.ROUNDNO;
                parameters.KUMINO = this.m_Data.KUMINO;
                parameters.KYOGIFLG = kyogiflg;
            }

            return ResultRegistration.ExecuteSQL_UPD0627(parameters);
        }
        #endregion


        /// <summary>送信先デバイスボタンクリック</summary>
        void OnClickButtonFunction(object sender, EventArgs e)
        {
            // Each of buttonF1 to buttonF6 maps to the SendType of the same name, and a click from
            // any other sender does nothing. A failed send is logged and not rethrown, so the
            // click handler never ends in an exception.
            try
            {
                if (sender.Equals(this.buttonF1))
                {
                    this.SendDenko(SendType.F1);
                }
                else if (sender.Equals(this.buttonF2))
                {
                    this.SendDenko(SendType.F2);
                }
                else if (sender.Equals(this.buttonF3))
                {
                    this.SendDenko(SendType.F3);
                }
                else if (sender.Equals(this.buttonF4))
                {
                    this.SendDenko(SendType.F4);
                }
                else if (sender.Equals(this.buttonF5))
                {
                    this.SendDenko(SendType.F5);
                }
                else if (sender.Equals(this.buttonF6))
                {
                    this.SendDenko(SendType.F6);
                }
            }
            catch (Exception exp)
            {
                LogSender.SendTraceLog(TraceType.Error, exp);
            }
        }
        #endregion

        #region - イベントハンドラ -

        /// <summary>
        /// デバイス通信アクセス有無チェックボックス変更時
        /// </summary>
        void checkBoxAccess_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // There are three states. When the checkbox is disabled, the label is grey with
                // the not-connected text and black letters. When it is enabled and checked, the
                // label is green with the device TYPE and a receiving note. When it is enabled and
                // unchecked, the label is grey with the TYPE and a disconnected note.
                // m_deviceField is only read in the enabled branches.
                if (this.checkBoxAccess.Enabled == true)
                {
                    if (this.checkBoxAccess.Checked == true)
                    {
                        this.viewDeviceStatus.BackColor = Color.ForestGreen;
                        this.viewDeviceStatus.Text = string.Format("{0} 受信中", this.m_deviceField.TYPE);
                    }
                    else
                    {
                        this.viewDeviceStatus.BackColor = Color.Gray;
                        this.viewDeviceStatus.Text = string.Format("{0} 切断", this.m_deviceField.TYPE);
                    }
                    this.viewDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    this.viewDeviceStatus.BackColor = Color.Gray;
                    this.viewDeviceStatus.Text = "未接続";
                    this.viewDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception exp)
            {
                LogSender.SendTraceLog(TraceType.Error, exp);
            }
        }

        /// <summary>
        /// 風デバイスアクセスチェックボックス変更時
        /// </summary>
        void checkBoxWindAccess_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same three states as the field device, but reads m_deviceWind.TYPE. For
                // non-jump events ReadDevice sets m_deviceWind to null and disables the checkbox,
                // so only the branch that does not touch it runs.
                if (this.checkBoxWindAccess.Enabled == true)
                {
                    if (this.checkBoxWindAccess.Checked == true)
                    {
                        this.viewWindDeviceStatus.BackColor = Color.ForestGreen;
                        this.viewWindDeviceStatus.Text = string.Format("{0} 受信中", this.m_deviceWind.TYPE);
                    }
                    else
                    {
                        this.viewWindDeviceStatus.BackColor = Color.Gray;
                        this.viewWindDeviceStatus.Text = string.Format("{0} 切断", this.m_deviceWind.TYPE);
                    }
                    this.viewWindDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    this.viewWindDeviceStatus.BackColor = Color.Gray;
                    this.viewWindDeviceStatus.Text = "未接続";
                    this.viewWindDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception exp)
            {
                LogSender.SendTraceLog(TraceType.Error, exp);
            }
        }
        /// <summary>
        /// サブデバイスアクセスチェックボックス変更時
        /// </summary>
        void checkBoxSubDenkoAccess_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the colours change here, and the text comes from ReadDevice. The disabled
                // state uses LightGray rather than the Gray of the unchecked state.
                if (this.checkBoxSubDenkoAccess.Enabled == true)
                {
                    if (this.checkBoxSubDenkoAccess.Checked == true)
                    {
                        viewSubDenkoDeviceStatus.BackColor = Color.ForestGreen;
                    }
                    else
                    {
                        viewSubDenkoDeviceStatus.BackColor = Color.Gray;
                    }
                    viewSubDenkoDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    viewSubDenkoDeviceStatus.BackColor = Color.LightGray;
                    viewSubDenkoDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception exp)
            {
                LogSender.SendTraceLog(TraceType.Error, exp);
            }
        }
        /// <summary>
        /// 電光デバイスアクセスチェックボックス変更時
        /// </summary>
        void checkBoxDenkoAccess_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.checkBoxDenkoAccess.Enabled == true)
                {
                    if (this.checkBoxDenkoAccess.Checked == true)
                    {
                        this.viewDenkoDeviceStatus.BackColor = Color.ForestGreen;
                        // The checked and unchecked states show the same text, the ScoreBoard Type
                        // setting followed by a space, so only the colour tells them apart.
                        this.viewDenkoDeviceStatus.Text =
                            string.Format("{0} ", PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value);
                    }
                    else
                    {
                        this.viewDenkoDeviceStatus.BackColor = Color.Gray;
                        this.viewDenkoDeviceStatus.Text =
                            string.Format("{0} ", PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value);
                    }
                    this.viewDenkoDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    this.viewDenkoDeviceStatus.BackColor = Color.LightGray;
                    // When disabled, the label text is cleared instead of showing a not-connected
                    // note.
                    this.viewDenkoDeviceStatus.Text = string.Empty;
                    this.viewDenkoDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception exp)
            {
                LogSender.SendTraceLog(TraceType.Error, exp);
            }
        }


        #endregion

        #region デバイス設定値の読込みメソッド定義(ReadDevice)
        /// <summary>
        /// デバイス設定値を読込み
        /// </summary>
        private void ReadDevice()
        {
            // 開始形態別初期化

            string fType = string.Empty;
            string fPort = string.Empty;
            string dType = string.Empty;
            string subDType = string.Empty;
            string subDPort = string.Empty;
            try
            {
                this.cr.ReadIni();

                // The field device section depends on the event code, checking both the main and
                // the sub event code. JumpOfLength is tested first and uses JumpDistance, and
                // Throwing uses ThrowingDistance. Any other event leaves fType and fPort empty.
                if (this.m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code
                    || this.m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                {
                    // 競技場上デバイス情報取得
                    fType = PrimaryGears.MissionSettings["JumpDistance"]["Type"].Value;
                    fPort = PrimaryGears.MissionSettings["JumpDistance"]["ComPort"].Value;
                }
                else if (this.m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code
                    || this.m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
                {
                    fType = PrimaryGears.MissionSettings["ThrowingDistance"]["Type"].Value;
                    fPort = PrimaryGears.MissionSettings["ThrowingDistance"]["ComPort"].Value;
                }

                // For a VGA scoreboard, FDenkoSvr holds host and port separated by a colon. For
                // example, "host:5000" gives server "host" and port 5000. A value without a colon
                // or with a non-numeric port throws, and the catch below handles it.
                if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "VGA")
                {
                    // FDシステム間連携用IP取得
                    m_FDenkoSockServer = PrimaryGears.MissionSettings["ScoreBoard"]["FDenkoSvr"].Value.ToString().Split(':')[0];
                    m_FDenkoSockPort = System.Convert.ToInt32(PrimaryGears.MissionSettings["ScoreBoard"]["FDenkoSvr"].Value.ToString().Split(':')[1]);
                }
                else if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "MS138")
                {
                    try
                    {
                        // The MS138 instance is created once and then kept. If its layout fails to
                        // load, it is reset to null and the exception is dropped, so setup goes on
                        // and a later call tries again.
                        if (ms138 == null)
                        {
                            ms138 = new MS138.MS138();
                            ms138.Layout_Load(this.m_Data.SYUMOKUKUBUN);
                        }
                    }
                    catch
                    {
                        ms138 = null;
                    }
                }
                dType = PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value;
            }
            catch (Exception exp)
            {
                // Any failure while reading settings shows an error, logs it, returns to the
                // previous page and stops before any device object is created.
                PrimaryGears.ShowError("CM02900_MSG00", "iniファイルからデバイス設定の読込みに失敗しました。ログを確認してください。");
                LogSender.SendTraceLog(TraceType.Error, exp);
                PrimaryGears.BackToPrevious();
                return;
            }

            // 競技場上
            m_deviceField = new DeviceDataUnit(fType, dType, fPort);
            m_deviceSubDenko = new DeviceDataUnit(subDType, subDPort);

            // OpenDevice runs only for an enabled unit, but IsOpend is checked in every case, so a
            // disabled unit falls into the not-connected branch.
            if (m_deviceField.ENABLE == true)
            {
                this.m_deviceField.OpenDevice();
            }
            if (this.m_deviceField.IsOpend == true)
            {
                // When the port opens, the field device also serves as the scoreboard device,
                // because m_deviceDenko refers to the same object, and both access checkboxes
                // start checked.
                this.viewPortName.Text = fPort;
                this.checkBoxAccess.Enabled = true;
                this.checkBoxAccess.Checked = true;
                this.checkBoxDenkoAccess.Checked = true;
                this.m_deviceDenko = this.m_deviceField;
            }
            else
            {
                // When it does not open, there is no scoreboard device and panelDenko is disabled.
                // A successful NMS803 start further down can enable the panel again.
                this.viewPortName.Text = "未接続";
                this.checkBoxAccess.Enabled = false;
                this.checkBoxAccess.Checked = false;
                this.m_deviceDenko = null;

                this.panelDenko.Enabled = false;
            }
            // 表示更新
            checkBoxAccess_CheckedChanged(this, new System.EventArgs());
            // This call and the one before it run the handlers directly so both status labels
            // match the checkbox state just set.
            checkBoxDenkoAccess_CheckedChanged(this, new System.EventArgs());

            // 跳躍競技の場合は風速計を取得
            if (this.m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code
                || this.m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
            {
                // 競技場風速計デバイス情報取得
                try
                {
                    // The wind settings have their own error handling. A failure here also returns
                    // to the previous page, even though the field device may already be open.
                    fType = PrimaryGears.MissionSettings["FieldWind"]["Type"].Value;
                    fPort = PrimaryGears.MissionSettings["FieldWind"]["ComPort"].Value;
                }
                catch (Exception exp)
                {
                    PrimaryGears.ShowError("CM02300_MSG00", "iniファイルからデバイス設定の読込みに失敗しました。ログを確認してください。");
                    LogSender.SendTraceLog(TraceType.Error, exp);
                    PrimaryGears.BackToPrevious();
                    return;
                }
                // The wind unit reuses fType and fPort, so viewWindPortName shows the wind gauge's
                // port and not the field device's.
                this.m_deviceWind = new DeviceDataUnit(fType, fPort);
                if (this.m_deviceWind.ENABLE == true)
                {
                    this.m_deviceWind.OpenDevice();
                }
                if (this.m_deviceWind.IsOpend == true)
                {
                    this.viewWindPortName.Text = fPort;
                    this.checkBoxWindAccess.Enabled = true;
                    this.checkBoxWindAccess.Checked = true;
                }
                else
                {
                    this.viewWindPortName.Text = "未接続";
                    this.checkBoxWindAccess.Enabled = false;
                    this.checkBoxWindAccess.Checked = false;
                }
                // 表示更新
                checkBoxWindAccess_CheckedChanged(this, new System.EventArgs());
            }
            else
            {
                // Events that are not jumps have no wind gauge, so the wind checkbox stays
                // disabled and unchecked.
                this.m_deviceWind = null;
                this.viewWindPortName.Text = "未接続";
                this.checkBoxWindAccess.Enabled = false;
                this.checkBoxWindAccess.Checked = false;
            }

            // サブ表示有無
            if (PrimaryGears.MissionSettings.ContainsSection("SubScoreBoard") && PrimaryGears.MissionSettings["SubScoreBoard"]["Type"].Value.ToString() == "NMS803")
            {
                //サブ表示のデバイス情報取得
                try
                {
                    // This part runs only when a SubScoreBoard section exists and its Type is
                    // NMS803. The section is checked first so a missing section is never indexed.
                    subDType = PrimaryGears.MissionSettings["SubScoreBoard"]["Type"].Value;
                    subDPort = PrimaryGears.MissionSettings["SubScoreBoard"]["ComPort"].Value;

                    // The NMS803 instance is created once. START runs only if OPEN succeeds. On
                    // success the checkbox is enabled, panelDenko is turned on and the record list
                    // m_RekidaiList is handed over. On failure the instance is dropped so a later
                    // call retries.
                    if (nms803 == null)
                    {
                        nms803 = new NMS803.NMS803();
                        nms803.ReadLayout(this.m_Data.SYUMOKUKUBUN);
                        if (nms803.OPEN(subDPort) && nms803.START())
                        {
                            this.checkBoxSubDenkoAccess.Enabled = true;
                            this.checkBoxSubDenkoAccess.Checked = true;
                            if (!panelDenko.Enabled)
                            {
                                panelDenko.Enabled = true;
                            }
                            nms803.SetRekidaikiroku(this.m_RekidaiList);
                        }
                        else
                        {
                            this.checkBoxSubDenkoAccess.Enabled = false;
                            this.checkBoxSubDenkoAccess.Checked = false;
                            nms803 = null;
                        }
                    }
                    // SubDenko_Type and the label text are set even if the instance already
                    // existed or failed to open.
                    SubDenko_Type = subDType;

                    //画面反映処理
                    this.viewSubDenkoDeviceStatus.Text = subDType + "(" + subDPort + ")";
                    checkBoxSubDenkoAccess_CheckedChanged(this, new System.EventArgs());
                }
                catch
                {
                    // Any exception here drops the instance without showing an error, and the
                    // label update is skipped.
                    nms803 = null;
                }
            }
            else
            {
                // Without an NMS803 sub scoreboard, the sub panel is hidden instead of disabled.
                PanelSubDenko.Visible = false;
            }
        }
    }
    #endregion


}
