/*
 * Drives the settings side of the recording-device page: it fills each device panel from
 * PrimaryGears.MissionSettings, runs the connect/disconnect toggles of the throwing-distance unit
 * and the field scoreboard, and routes scoreboard key buttons to the sender methods.
 * setKyogikaiIniSettingsInfo decides, device by device, whether its controls are usable, based on
 * whether both Type and ComPort are configured. A connect click first asks CheckConnectedPortNo
 * whether another panel already holds the same port. It then opens the device and sets the
 * toggle's Checked only on success, and CheckedChanged repaints the button and status label from
 * that state. The throwing-distance unit lives in the shared field mDeviceToteki, which is created
 * on connect, feeds OnTotekiReceive while open, and is set back to null on close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using MiteVio.DRADEBEX.MS138;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;


namespace MiteVio.DRADEBEX.MN08000
{
    /// <summary>
    /// 記録装置(MN08000)ページクラス
    /// </summary>
    public partial class MN08000 : UserControl, IPage, IHostFunctionClient
    {
        #region ボタンイベント

        /// <summary>
        /// One handler serves all six scoreboard buttons. The sender is compared with each button
        /// field and mapped to SendType F1 to F6, so a sender that is none of them sends nothing.
        /// The chosen key then goes through DeviceFieldDenko_KeyDown, which picks the sending
        /// routine from cmbSyumoku.
        /// </summary>
        private void btnFieldDenko_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender.Equals(btnFieldDenkoF1))
                {
                    //打切信号処理
                    DeviceFieldDenko_KeyDown(SendType.F1);
                }
                else if (sender.Equals(btnFieldDenkoF2))
                {
                    //正式記録処理
                    DeviceFieldDenko_KeyDown(SendType.F2);
                }
                else if (sender.Equals(btnFieldDenkoF3))
                {
                    //中止処理
                    DeviceFieldDenko_KeyDown(SendType.F3);
                }
                else if (sender.Equals(btnFieldDenkoF4))
                {
                    //リプレイ処理
                    DeviceFieldDenko_KeyDown(SendType.F4);
                }
                else if (sender.Equals(btnFieldDenkoF5))
                {
                    //抹消処理
                    DeviceFieldDenko_KeyDown(SendType.F5);
                }
                else if (sender.Equals(btnFieldDenkoF6))
                {
                    //ダミー処理
                    DeviceFieldDenko_KeyDown(SendType.F6);
                }
            }
            catch (Exception oe)
            {
                // Errors from the send path are only logged, so a failed send leaves the page as
                // it was and shows the user no message.
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }
        #endregion

        #region キー操作

        private void MN08000_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Keeps F4 in step with cmbSyumoku. Index 0 turns F4 off, and every other index, including
        /// -1 when nothing is selected, turns it back on. This lines up with
        /// DeviceFieldDenko_KeyDown, which sends index 0 through SendDenko_TakasaTyoyaku instead of
        /// SendDenko.
        /// </summary>
        private void cmbSyumoku_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbSyumoku.SelectedIndex == 0)
                {
                    //ファンクションキーF4は使用しない
                    btnFieldDenkoF4.Enabled = false;
                }
                else
                {
                    btnFieldDenkoF4.Enabled = true;
                }
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        #endregion

        #region コントロール情報設定関数
        /// <summary>
        /// 競技場ごとの設定情報を書き込む
        /// </summary>
        private void setKyogikaiIniSettingsInfo()
        {
            // Each device section below follows the same pattern. bEnable starts true, and an
            // empty Type or ComPort setting shows "未使用" and clears it. The status label is reset
            // to gray "未接続", and the section's inputs are then enabled or locked from bEnable.
            // Grids are cleared before rows are added, so a repeated call does not stack rows.
            try
            {
                //記録装置：写真判定
                bool bEnable = true;
                // Null and empty both count as not configured; otherwise the label shows the raw
                // setting text.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["Track"]["Type"].Value))
                {
                    lblSyahanSettingType.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblSyahanSettingType.Text = PrimaryGears.MissionSettings["Track"]["Type"].Value;
                }

                // A type without a port, or a port without a type, still locks the section: both
                // must be present for bEnable to stay true.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["Track"]["ComPort"].Value))
                {
                    lblSyahanSettingPort.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblSyahanSettingPort.Text = PrimaryGears.MissionSettings["Track"]["ComPort"].Value;
                }
                // Setting index 0 needs the combo to hold at least one item. An empty list throws,
                // the catch logs it, and every later section is left unconfigured.
                cbxKirokuKubun.SelectedIndex = 0;

                lblSyahanDeviceStatus.BackColor = Color.LightGray;
                lblSyahanDeviceStatus.Text = "未接続";
                lblSyahanDeviceStatus.ForeColor = Color.Black;

                // The wind text and the photo-finish grid are emptied whether or not the section
                // ends up enabled.
                txtSyahanKaze.Text = string.Empty;
                DgvSyahanKiroku.Rows.Clear();

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    tglSyahanConnect.Enabled = false;
                    txtSyahanKaze.ReadOnly = true;
                    btnSyahanKazeClear.Enabled = false;
                    DgvSyahanKiroku.BackgroundColor = Color.LightGray;
                    btnSyahanKirokuClear.Enabled = false;
                    cbxKirokuKubun.Enabled = false;
                }
                else
                {
                    tglSyahanConnect.Enabled = true;
                    txtSyahanKaze.ReadOnly = false;
                    btnSyahanKazeClear.Enabled = true;
                    DgvSyahanKiroku.BackgroundColor = System.Drawing.SystemColors.Window;
                    btnSyahanKirokuClear.Enabled = true;
                    cbxKirokuKubun.Enabled = true;
                }
                //-----

                //記録装置：フライング検出
                bEnable = true;
                // Convert.ToInt32 turns a null value into 0, but an empty or non-numeric string
                // throws, which skips all remaining sections through the catch below.
                int iUse = Convert.ToInt32(PrimaryGears.MissionSettings["FalseStart"]["Use"].Value);
                lblFalseStartSettingUse.Text = "使用する";
                // Any value above zero shows "使用しない" and locks the connect toggle; zero or a
                // negative value keeps "使用する" and leaves the toggle usable. Example: Use "1" gives
                // "使用しない" with tglFalseStartConnect disabled.
                if (iUse > 0)
                {
                    lblFalseStartSettingUse.Text = "使用しない";
                    bEnable = false;
                }

                // Unlike the other sections, the port here comes from the "Port" key rather than
                // "ComPort". It is shown as is, with no "未使用" substitution, and it does not affect
                // bEnable.
                lblFalseStartSettingPort.Text = PrimaryGears.MissionSettings["FalseStart"]["Port"].Value;
                lblFalseStartDeviceStatus.BackColor = Color.LightGray;
                lblFalseStartDeviceStatus.Text = "未接続";
                lblFalseStartDeviceStatus.ForeColor = Color.Black;

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    tglFalseStartConnect.Enabled = false;
                }
                else
                {
                    tglFalseStartConnect.Enabled = true;
                }
                //-----

                //記録装置：走路風
                bEnable = true;
                // Same Type/ComPort rule as the photo-finish section, read from the "TrackWind"
                // group.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["TrackWind"]["Type"].Value))
                {
                    lblTrackKazeSettingType.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblTrackKazeSettingType.Text = PrimaryGears.MissionSettings["TrackWind"]["Type"].Value;
                }

                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["TrackWind"]["ComPort"].Value))
                {
                    lblTrackKazeSettingPort.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblTrackKazeSettingPort.Text = PrimaryGears.MissionSettings["TrackWind"]["ComPort"].Value;
                }

                lblTrackKazeDeviceStatus.BackColor = Color.LightGray;
                lblTrackKazeDeviceStatus.Text = "未接続";
                lblTrackKazeDeviceStatus.ForeColor = Color.Black;

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    tglTrackKazeConnect.Enabled = false;
                    txtTrackKazeData.ReadOnly = true;
                    btnTrackKazeClear.Enabled = false;
                }
                else
                {
                    tglTrackKazeConnect.Enabled = true;
                    txtTrackKazeData.ReadOnly = false;
                    btnTrackKazeClear.Enabled = true;
                }
                //-----

                //記録装置：跳距離計測
                bEnable = true;
                // Same rule for the "JumpDistance" group; only the meters box and its clear button
                // follow bEnable here.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["JumpDistance"]["Type"].Value))
                {
                    lblTyoyakuSettingType.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblTyoyakuSettingType.Text = PrimaryGears.MissionSettings["JumpDistance"]["Type"].Value;
                }

                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["JumpDistance"]["ComPort"].Value))
                {
                    lblTyoyakuSettingPort.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblTyoyakuSettingPort.Text = PrimaryGears.MissionSettings["JumpDistance"]["ComPort"].Value;
                }

                lblTyoyakuDeviceStatus.BackColor = Color.LightGray;
                lblTyoyakuDeviceStatus.Text = "未接続";
                lblTyoyakuDeviceStatus.ForeColor = Color.Black;

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    tgltyoyakuConnect.Enabled = false;

                    txtTyoyakuKirokuM.ReadOnly = true;
                    btnTyoyakuKirokuClear.Enabled = false;
                }
                else
                {
                    tgltyoyakuConnect.Enabled = true;

                    txtTyoyakuKirokuM.ReadOnly = false;
                    btnTyoyakuKirokuClear.Enabled = true;
                }
                //-----

                //記録装置：投擲計測
                bEnable = true;
                // Same rule for the "ThrowingDistance" group. ReadTotekiDevice later reads these
                // same two keys to build the device, so a connect click uses the values shown
                // here.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["ThrowingDistance"]["Type"].Value))
                {
                    lblTotekiSettingType.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblTotekiSettingType.Text = PrimaryGears.MissionSettings["ThrowingDistance"]["Type"].Value;
                }

                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["ThrowingDistance"]["ComPort"].Value))
                {
                    lblTotekiSettingPort.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblTotekiSettingPort.Text = PrimaryGears.MissionSettings["ThrowingDistance"]["ComPort"].Value;
                }

                lblTotekiDeviceStatus.BackColor = Color.LightGray;
                lblTotekiDeviceStatus.Text = "未接続";
                lblTotekiDeviceStatus.ForeColor = Color.Black;

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    tglTotekiConnect.Enabled = false;

                    txtTotekiKirokuM.ReadOnly = true;
                    btnTotekiKirokuClear.Enabled = false;
                }
                else
                {
                    tglTotekiConnect.Enabled = true;

                    txtTotekiKirokuM.ReadOnly = false;

                    btnTotekiKirokuClear.Enabled = true;
                }
                //-----

                //記録装置：フィールド風
                bEnable = true;
                // Same Type/ComPort rule for the "FieldWind" group.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["FieldWind"]["Type"].Value))
                {
                    lblFieldKazeSettingType.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblFieldKazeSettingType.Text = PrimaryGears.MissionSettings["FieldWind"]["Type"].Value;
                }

                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["FieldWind"]["ComPort"].Value))
                {
                    lblFieldKazeSettingPort.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblFieldKazeSettingPort.Text = PrimaryGears.MissionSettings["FieldWind"]["ComPort"].Value;
                }

                lblFieldKazeDeviceStatus.BackColor = Color.LightGray;
                lblFieldKazeDeviceStatus.Text = "未接続";
                lblFieldKazeDeviceStatus.ForeColor = Color.Black;

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    tglFieldKazeConnect.Enabled = false;
                    txtFieldKazeData.ReadOnly = true;
                    btnFieldKazeDataClear.Enabled = false;
                }
                else
                {
                    tglFieldKazeConnect.Enabled = true;
                    txtFieldKazeData.ReadOnly = false;
                    btnFieldKazeDataClear.Enabled = true;
                }
                //-----

                //記録装置：フィールド電光掲示板
                bEnable = true;
                
                // lblKyogiMei through txtTukaKiroku start hidden and are shown further down only
                // for certain scoreboard types, so a later call with another type hides them
                // again.
                lblKyogiMei.Visible = false;
                txtKyogiMei.Visible = false;
                lblRound.Visible = false;
                cmbRound.Visible = false;
                lblKumi.Visible = false;
                cmbKumi.Visible = false;
                lblTukaKiroku.Visible = false;
                txtTukaKiroku.Visible = false;

                // The check that follows compares the label text, which at that point holds
                // exactly the setting value stored here.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value))
                {
                    lblFieldDenkoSettingType.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblFieldDenkoSettingType.Text = PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value;

                    // Only the exact types "MS138" and "VGA" reveal the extra inputs and reset
                    // cmbRound and cmbKumi to index 0; any other non-empty type keeps them hidden.
                    if (lblFieldDenkoSettingType.Text.CompareTo("MS138") == 0 ||
                        lblFieldDenkoSettingType.Text.CompareTo("VGA") == 0)
                    {
                        lblKyogiMei.Visible = true;
                        txtKyogiMei.Visible = true;
                        lblRound.Visible = true;
                        cmbRound.Visible = true;
                        cmbRound.SelectedIndex = 0;
                        lblKumi.Visible = true;
                        cmbKumi.Visible = true;
                        cmbKumi.SelectedIndex = 0;
                        lblTukaKiroku.Visible = true;
                        txtTukaKiroku.Visible = true;
                    }
                }

                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["ScoreBoard"]["ComPort"].Value))
                {
                    lblFieldDenkoSettingPort.Text = "未使用";
                    bEnable = false;
                }
                else
                {
                    lblFieldDenkoSettingPort.Text = PrimaryGears.MissionSettings["ScoreBoard"]["ComPort"].Value;
                }

                // The "FDenkoSvr" value is only displayed. An empty value shows "未使用", but unlike
                // Type and ComPort it never clears bEnable.
                if (string.IsNullOrEmpty(PrimaryGears.MissionSettings["ScoreBoard"]["FDenkoSvr"].Value))
                {
                    lblFieldDenkoSettingSrv.Text = "未使用";
                }
                else
                {
                    lblFieldDenkoSettingSrv.Text = PrimaryGears.MissionSettings["ScoreBoard"]["FDenkoSvr"].Value;
                }

                lblFieldDenkoSettingDisp.Text = "ナンバー";
                // Same Convert.ToInt32 rule as "Use" above: null reads as 0 and keeps "ナンバー", any
                // positive value shows "試順", and a non-numeric string throws into the catch.
                int iScoreBoardNumberDispFlg = Convert.ToInt32(PrimaryGears.MissionSettings["ScoreBoard"]["NumberDisp"].Value);
                if (iScoreBoardNumberDispFlg > 0)
                {
                    lblFieldDenkoSettingDisp.Text = "試順";
                }
				
                // WaitTime is shown as raw text, with no parsing or default.
                lblFieldDenkoSettingWaitTime.Text = PrimaryGears.MissionSettings["ScoreBoard"]["WaitTime"].Value;
                lblFieldDenkoDeviceStatus.BackColor = Color.LightGray;
                lblFieldDenkoDeviceStatus.Text = "未接続";
                lblFieldDenkoDeviceStatus.ForeColor = Color.Black;

                // Cleared before the branch, so a locked section ends with an empty grid and an
                // enabled one gets exactly eight fresh rows.
                DgvFieldDenkoData.Rows.Clear();

                //選択機種が利用不可なら全ての項目を入力不可にする。
                if (bEnable == false)
                {
                    DgvFieldDenkoData.BackgroundColor = System.Drawing.Color.LightGray;
                    tglFieldDenkoConnect.Enabled = false;
                    btnFieldDenkoF1.Enabled = false;
                    btnFieldDenkoF2.Enabled = false;
                    btnFieldDenkoF3.Enabled = false;
                    btnFieldDenkoF4.Enabled = false;
                    btnFieldDenkoF5.Enabled = false;
                    btnFieldDenkoF6.Enabled = false;
                    cmbSyumoku.Enabled = false;
                }
                else
                {
                    // Eight rows are always added when the section is enabled; the count does not
                    // come from any setting.
                    for (int iCnt = 0; iCnt < 8; iCnt++)
                    {
                        DgvFieldDenkoData.Rows.Add();
                    }

                    // Only row 0 gets preset values, written as literal strings into cells 1, 2
                    // and 6; the other seven rows stay empty.
                    DgvFieldDenkoData.Rows[0].Cells[1].Value = "8";
                    DgvFieldDenkoData.Rows[0].Cells[2].Value = "8888";
                    DgvFieldDenkoData.Rows[0].Cells[6].Value = "8888";

                    DgvFieldDenkoData.BackgroundColor = System.Drawing.SystemColors.Window;
                    tglFieldDenkoConnect.Enabled = true;
                    btnFieldDenkoF1.Enabled = true;
                    btnFieldDenkoF2.Enabled = true;
                    btnFieldDenkoF3.Enabled = true;
                    btnFieldDenkoF4.Enabled = false;
                    btnFieldDenkoF5.Enabled = true;
                    btnFieldDenkoF6.Enabled = true;
                   
                    cmbSyumoku.Enabled = true;
                    // Item 0 has no F4, so F4 starts disabled; SelectedIndexChanged fires only when
                    // the index actually changes.
                    cmbSyumoku.SelectedIndex = 0;
                }
                //-----
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }
        #endregion

        #region 接続ポート重複

        //対象のポート番号(タグ１が設定されている)コントロール以外にて、接続中・ポート番号が同一であるかどうかをチェックする
        /// <summary>
        /// 接続ポート番号が重複しているか確認する
        /// </summary>
        /// <param name="lblParamTarget">対象ポート番号(ラベル)</param>
        /// <returns>True:ポートの重複なし、False:ポートの重複あり</returns>
        private bool CheckConnectedPortNo(Label lblParamTarget)
        {
            // Starts as no conflict, and only a matching panel turns it false. Only Panel controls
            // sitting directly on this page are scanned, skipping the panel that holds the target
            // label, and nested panels are not searched. A panel conflicts only when its Tag-1
            // checkbox is checked and its Tag-2 label text equals the target's port. Example:
            // target "COM3" against a panel whose Tag-1 box is checked and whose port label reads
            // "COM3 " matches after TrimEnd, so the result is false.
            bool returnValue = true;
            string strOrgTargetNo;

            strOrgTargetNo = lblParamTarget.Text;

            //対象のパネル内のコントロールを結果が出る迄ループさせる
            foreach (Control ctlParamOri in this.Controls)
            {
                //親のコントロールがパネルの場合のみ対象とする
                if (ctlParamOri is Panel)
                {
                    //表示対象のポート情報ラベルが、設定したパネル内に無い情報であるか確認する
                    if (lblParamTarget.Parent != ctlParamOri)
                    {
                        //チェックボックスから、接続先の判断
                        if (CheckPortConnectedInControlCollection(ctlParamOri.Controls))
                        {
                            //ポート番号が重複しているか確認する
                            if (CheckPortNoInControlCollection(strOrgTargetNo, ctlParamOri.Controls))
                            {
                                //重複ありの為Falseをセット
                                returnValue = false;
                                // The first conflicting panel settles the answer, so the remaining
                                // panels are not checked.
                                break;
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        //コントロールのチェック状態を返す
        /// <summary>
        /// 指定したコントロールが何かに接続しているか確認する
        /// </summary>
        /// <param name="ccnParam">設定内容格納済みのコントロールコレクション</param>
        /// <returns>True:接続済み、False:未接続</returns>
        private bool CheckPortConnectedInControlCollection(Control.ControlCollection ccnParam)
        {
            // Reports the Checked state of the first CheckBox whose Tag parses to 1 as the panel's
            // connected flag. Tags that are null or not integers are skipped, and a panel with no
            // such checkbox reads as not connected.
            bool returnValue = false;
            int intTypeCheck = 0;

            foreach (Control ctlParamOri in ccnParam)
            {
                //タグ情報が入っている、且つコントロールがチェックボックスか確認する
                if (ctlParamOri is CheckBox && ctlParamOri.Tag != null)
                {
                    //タグ情報が数値か確認する
                    if (int.TryParse(ctlParamOri.Tag.ToString(), out intTypeCheck))
                    {
                        //データ内容がチェックボックス１（測定接続チェックボックス）であるか確認する
                        if (intTypeCheck == 1)
                        {
                            // Stops at the first Tag-1 checkbox, so a second one in the same panel
                            // is ignored.
                            returnValue = ((CheckBox)ctlParamOri).Checked;
                            break;
                        }
                    }
                }
            }

            return returnValue;
        }

        //注目ポート番号を一致させるかチェックし、一致の場合はTrueを返す
        /// <summary>
        /// 指定したコントロールの設定ポート番号と一致するか確認する
        /// </summary>
        /// <param name="strParamPortNo">注目ポート番号</param>
        /// <param name="ccnParam">設定内容格納済みのコントロールコレクション</param>
        /// <returns>True:一致、False:不一致</returns>
        private bool CheckPortNoInControlCollection(string strParamPortNo, Control.ControlCollection ccnParam)
        {
            // Finds the first Label whose Tag parses to 2 and compares its text with the given
            // port after trimming trailing whitespace on both; leading spaces and letter case
            // still count. A collection without such a label returns false.
            bool returnValue = false;
            int intTypeCheck = 0;
            string strPortNo;

            //引数よりポート番号情報を複製する
            strPortNo = strParamPortNo;

            foreach (Control ctlParamOri in ccnParam)
            {
                //タグ情報が入っている、且つコントロールがポート番号内容ラベルか確認する
                if (ctlParamOri is Label && ctlParamOri.Tag != null)
                {
                    //タグ情報が数値か確認する
                    if (int.TryParse(ctlParamOri.Tag.ToString(), out intTypeCheck))
                    {
                        //データ内容が２（ポート番号）であるか確認する
                        if (intTypeCheck == 2)
                        {
                            //注目ポート番号と一致するか否か確認する
                            if (strPortNo.TrimEnd() == ((Label)ctlParamOri).Text.TrimEnd())
                            {
                                returnValue = true;
                                break;
                            }
                            else
                            {
                                // A non-matching Tag-2 label also ends the search, so later Tag-2
                                // labels in the same panel are never compared.
                                break;
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region イベント

        #region 投擲計測
        /// <summary>
        /// 投擲計測の接続・切断
        /// </summary>
        private void tglTotekiConnect_MouseClick(object sender, MouseEventArgs e)
        {
            string strTargetDeviceNameLabel;

            strTargetDeviceNameLabel = string.Empty;

            try
            {
                // Checked is read as the current connection state: checked means connected, so
                // this branch offers to disconnect.
                if (tglTotekiConnect.Checked == true)
                {
                    //真の場合は、機種との通信を停止し接続・切断ボタンをOFFにする。
                    //ラベル内容「[ XXX ]との接続を終了しますか？」のような形式で確認メッセージを表示する。
                    strTargetDeviceNameLabel = this.lblTotekiSettingType.Text;
                    // Declining the dialog changes nothing; the device stays open and the toggle
                    // stays checked.
                    DialogResult oDialogResult = System.Windows.Forms.MessageBox.Show("[ " + strTargetDeviceNameLabel + " ]との接続を終了しますか？", "INFORMATION", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (oDialogResult == DialogResult.Yes)
                    {
                        // The device is closed before Checked is cleared, so CheckedChanged
                        // repaints to "未接続" only after CloseTotekiDevice has run.
                        CloseTotekiDevice();
                        //[ ボタンタイトル ]表示
                        this.tglTotekiConnect.Checked = false;
                    }

                }
                else
                {
                    //偽の場合は、機種との通信を開始し接続・切断ボタンをONにする。

                    //対象ポート内容が複数のコントロールから参照される問題点を検討した結果、
                    //ポート内容は一つ（固定パネル内のみ）であると決定したので、呼出元によるインスタンスとの分離はしない。

                    //ポートの設定が重複しているか確認し機器通信の開始を許可するか判定する
                    if (CheckConnectedPortNo(lblTotekiSettingPort) == false)
                    {
                        // The conflict check runs before ReadTotekiDevice, so no port is opened
                        // when another connected panel already shows the same port text.
                        System.Windows.Forms.MessageBox.Show("他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。", "INFORMATION", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // ReadTotekiDevice logs its own errors instead of throwing, so whether the
                        // toggle turns on is decided only by CheckTotekiDevice below.
                        ReadTotekiDevice();

                        // Checked is set only when the check passes. On failure the toggle stays
                        // off, and CheckTotekiDevice has already shown its warning where one
                        // applies.
                        if (CheckTotekiDevice())
                        {
                            //接続・切断ボタンをONにする。
                            this.tglTotekiConnect.Checked = true;
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        /// <summary>
        /// 投擲計測接続・切断ボタンの値変化イベント
        /// </summary>
        private void tglTotekiConnect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Display only: this handler restyles the toggle and status label from Checked and
                // never opens or closes the device, so setting Checked elsewhere is what drives
                // it.
                if (this.tglTotekiConnect.Checked == true)
                {
                    //ボタンタイトル「切断」表示
                    this.tglTotekiConnect.Text = "切 断";
                    this.tglTotekiConnect.ForeColor = Color.Red;
                    this.tglTotekiConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));

                    this.lblTotekiDeviceStatus.BackColor = Color.ForestGreen;
                    this.lblTotekiDeviceStatus.Text = "接続中";
                    this.lblTotekiDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    //ボタンタイトル「接続」表示
                    this.tglTotekiConnect.Text = "接 続";
                    this.tglTotekiConnect.ForeColor = Color.Black;
                    this.tglTotekiConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));

                    this.lblTotekiDeviceStatus.BackColor = Color.LightGray;
                    this.lblTotekiDeviceStatus.Text = "未接続";
                    this.lblTotekiDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        /// <summary>
        /// イベント受信
        /// </summary>
        /// <param name="r">イベント引数</param>
        private void OnTotekiReceive(ReceptionHelper r)
        {
            try
            {
                #region 測定記録登録

                // A missing or empty "Meters" field is shown as "0" rather than left blank.
                // Example: Meters "52" with Centis empty gives 52 and 0.
                if (string.IsNullOrEmpty(r.GetBodyData("Meters")) == true)
                {
                    this.txtTotekiKirokuM.Text = "0";
                }
                else
                {
                    this.txtTotekiKirokuM.Text = r.GetBodyData("Meters");
                }

                // Centis is handled separately from Meters, so a message carrying only one field
                // still writes both boxes.
                if (string.IsNullOrEmpty(r.GetBodyData("Centis")) == true)
                {
                    this.txtTotekiKirokuCM.Text = "0";
                }
                else
                {
                    this.txtTotekiKirokuCM.Text = r.GetBodyData("Centis");
                }
                #endregion

            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        /// <summary>
        /// Clears both the meters and centimeter boxes and leaves the device connection untouched.
        /// </summary>
        private void btnTotekiKirokuClear_Click(object sender, EventArgs e)
        {
            this.txtTotekiKirokuM.Text = string.Empty;
            this.txtTotekiKirokuCM.Text = string.Empty;
        }

        /// <summary>
        /// 投擲計測器を接続し、受信デリゲートを設定するメソッド。
        /// </summary>
        private void ReadTotekiDevice()
        {
            try
            {
                // The device is built from the current ThrowingDistance settings, not from the
                // label texts that setKyogikaiIniSettingsInfo filled.
                string strTarget = PrimaryGears.MissionSettings["ThrowingDistance"]["Type"].Value;
                string strPort = PrimaryGears.MissionSettings["ThrowingDistance"]["ComPort"].Value;

                // Each call assigns a newly constructed unit to mDeviceToteki, the field that
                // CheckTotekiDevice and CloseTotekiDevice read.
                mDeviceToteki = new DeviceTotekiDataUnit(strTarget, strPort);
                // The port is opened only when the unit reports ENABLE; otherwise the object
                // exists but stays closed.
                if (mDeviceToteki.ENABLE == true)
                {
                    mDeviceToteki.OpenDevice();
                }

                if (mDeviceToteki.IsOpend == true)
                {
                    // The receive handler is attached only to an opened unit, so OnTotekiReceive
                    // is fed only by a unit that opened.
                    mDeviceToteki.Receive += new DataReceivedEventHandler(OnTotekiReceive);
                }
            }
            catch (Exception oe)
            {
                // Failures are logged, not rethrown; mDeviceToteki may then hold a closed unit,
                // which CheckTotekiDevice evaluates next.
                LogSender.SendTraceLog(TraceType.Error, oe);
            }

        }

        /// <summary>
        /// 測距装置のコネクションを確認するメソッド
        /// </summary>
        /// <returns>True:接続済み、False:未接続</returns>
        private bool CheckTotekiDevice()
        {
            try
            {
                // A null field means no unit was assigned, for example when the constructor threw,
                // or that the device was closed; either way it reads as not connected.
                if (mDeviceToteki == null)
                {
                    return false;
                }

                // The warning appears only for an enabled unit that failed to open. A unit whose
                // ENABLE is false skips this test and returns true.
                if (mDeviceToteki.IsOpend == false && mDeviceToteki.ENABLE == true)
                {
                    System.Windows.Forms.MessageBox.Show("シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
                // An exception during the check counts as not connected, so the toggle stays off.
                return false;
            }
        }

        /// <summary>
        /// 機器を閉じるメソッド
        /// </summary>
        private void CloseTotekiDevice()
        {
            try
            {
                if (mDeviceToteki == null)
                {
                    return;
                }

                // CloseDevice is called only on an open unit, and the field is then set to null,
                // so the next connect builds a fresh unit.
                if (mDeviceToteki.IsOpend)
                {
                    mDeviceToteki.CloseDevice();
                }
                mDeviceToteki = null;
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        #endregion 投擲計測

        #region フィールド電光掲示板

        
        private void tglFieldDenkoConnect_MouseClick(object sender, MouseEventArgs e)
        {
            string strTargetDeviceNameLabel;

            strTargetDeviceNameLabel = string.Empty;

            try
            {
                // Same connect/disconnect flow as the throwing-distance toggle, using the
                // scoreboard's type label, port label and device methods.
                if (tglFieldDenkoConnect.Checked == true)
                {
                    //真の場合は、機種との通信を停止し接続・切断ボタンをOFFにする。
                    //ラベル内容「[ XXX ]との接続を終了しますか？」のような形式で確認メッセージを表示する。
                    strTargetDeviceNameLabel = this.lblFieldDenkoSettingType.Text;
                    DialogResult oDialogResult = System.Windows.Forms.MessageBox.Show("[ " + strTargetDeviceNameLabel + " ]との接続を終了しますか？", "INFORMATION", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (oDialogResult == DialogResult.Yes)
                    {
                        //初期化データ送信session後接続解除
                        DeviceFieldDenko_KeyDown(SendType.F6);
                        // F6 is sent before CloseFieldDenkoDevice so the send happens while the
                        // device is still open. It takes the same routing through cmbSyumoku as a
                        // button press.
                        CloseFieldDenkoDevice();

                        //[ ボタンタイトル ]表示
                        this.tglFieldDenkoConnect.Checked = false;
                    }
                }
                else
                {
                    //偽の場合は、機種との通信を開始し接続・切断ボタンをONにする。

                    //対象ポート内容が複数のコントロールから参照される問題点を検討した結果、
                    //ポート内容は一つ（固定パネル内のみ）であると決定したので、呼出元によるインスタンスとの分離はしない。

                    //ポートの設定が重複しているか確認し機器通信の開始を許可するか判定する
                    if (CheckConnectedPortNo(lblFieldDenkoSettingPort) == false)
                    {
                        System.Windows.Forms.MessageBox.Show("他の接続機器で既に使用中のポートが存在しているため実行出来ません。ポート名あるいはポート番号の確認をしてください。", "INFORMATION", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Opening and checking are split as for the throwing unit: only a passing
                        // CheckFieldDenkoDevice sets Checked.
                        ReadFieldDenkoDevice();

                        if (CheckFieldDenkoDevice())
                        {
                            //接続・切断ボタンをONにする。
                            this.tglFieldDenkoConnect.Checked = true;
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        /// <summary>
        /// フィールド電光掲示板接続・切断ボタンの値変化イベント
        /// </summary>
        private void tglFieldDenkoConnect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors tglTotekiConnect_CheckedChanged: it restyles the toggle and status label
                // only and makes no device calls.
                if (this.tglFieldDenkoConnect.Checked == true)
                {
                    //ボタンタイトル「切断」表示
                    this.tglFieldDenkoConnect.Text = "切 断";
                    this.tglFieldDenkoConnect.ForeColor = Color.Red;
                    this.tglFieldDenkoConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));

                    this.lblFieldDenkoDeviceStatus.BackColor = Color.ForestGreen;
                    this.lblFieldDenkoDeviceStatus.Text = "接続中";
                    this.lblFieldDenkoDeviceStatus.ForeColor = Color.White;
                }
                else
                {
                    //ボタンタイトル「接続」表示
                    this.tglFieldDenkoConnect.Text = "接 続";
                    this.tglFieldDenkoConnect.ForeColor = Color.Black;
                    this.tglFieldDenkoConnect.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));

                    this.lblFieldDenkoDeviceStatus.BackColor = Color.LightGray;
                    this.lblFieldDenkoDeviceStatus.Text = "未接続";
                    this.lblFieldDenkoDeviceStatus.ForeColor = Color.Black;
                }
            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }

        private void btnFieldDenkoKirokuClear_Click(object sender, EventArgs e)
        {

        }

        #endregion フィールド電光掲示板

        /// <summary>
        /// フィールド電光掲示板処理
        /// </summary>
        /// <param name="type">キーコード</param>
        private void DeviceFieldDenko_KeyDown(SendType type)
        {
            try
            {

                // Index 0 routes every key to SendDenko_TakasaTyoyaku, and is also the selection
                // that disables F4 in cmbSyumoku_SelectedIndexChanged. An index of -1 or above 0
                // goes to SendDenko.
                if (cmbSyumoku.SelectedIndex == 0)
                {
                    //跳高・跳躍処理
                    this.SendDenko_TakasaTyoyaku(type);
                }
                else
                {
                    // Both the six buttons and the disconnect path reach the scoreboard through
                    // this method, so a change to the routing affects all of them.
                    this.SendDenko(type);
                }

            }
            catch (Exception oe)
            {
                LogSender.SendTraceLog(TraceType.Error, oe);
            }
        }
        #endregion イベント

    }
}
