/*
 * Handles the output side of a field-event results screen: it sends framed text to a field display
 * server over TCP, closes and checks the external serial devices, and turns the current heat into
 * report sheets. The three print entry points share one path. Each reloads print settings, passes
 * the sub-event code to the CM01900 dialog through shared data and reads back the reprint and
 * revision flags. It then chooses a sheet builder from the event code, the round and, for mixed
 * events, the sub-event code. Each builder fills a request object from m_Taikaino, m_Data and the
 * grid's sort column, attaches a DataSet from its matching CreateDataSet method and hands it to
 * MakeExcelIFClass.Output. The device fields are shared class state that CloseDevice and
 * CloseSubDenko release and CheckDevice inspects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.CustomControl;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.MS138;
using MiteVio.DRADEBEX.NMS803;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.ResultRegistration;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.CM02300
{
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient
    {
        /// <summary>
        /// Sends one message to the field display server, opening a new TCP connection for each
        /// call and closing it once the write is done. Socket failures are logged, shown to the
        /// user and clear m_deviceFDenko. Other exceptions are logged and shown but leave that flag
        /// as it is.
        /// </summary>
        private void SendFDenko(string strParamDenbun)
        {
            try
            {
                // A negative port marks the field display as unavailable and returns before any
                // connection attempt.
                if (m_FDenkoSockPort < 0)
                {
                    m_deviceFDenko = false;
                    return;
                }

                // The TcpClient constructor connects synchronously to the configured host and
                // port, so a refused or timed-out connection surfaces here as a SocketException
                // handled below.
                using (var tcp = new TcpClient(m_FDenkoSockServer, m_FDenkoSockPort))
                {
                    using (var stream = tcp.GetStream())
                    {
                        // The frame is STX (0x02), then the Shift-JIS bytes of the text, then ETX
                        // (0x03); for example the text "A" goes out as the three bytes 02 41 03.
                        var data = new List<byte>();
                        data.Add((byte)0x02);
                        // If the runtime cannot supply the Shift-JIS encoding, GetEncoding throws
                        // and the general catch below reports it.
                        data.AddRange(System.Text.Encoding.GetEncoding("shift-jis").GetBytes(strParamDenbun));
                        data.Add((byte)0x03);

                        var sendBytes = data.ToArray();
                        // The whole frame goes out in one Write and nothing is read back, so no
                        // reply from the server is awaited.
                        stream.Write(sendBytes, 0, sendBytes.Length);
                    }

                }
            }
            catch (SocketException tcpEx)
            {
                // Every socket failure is logged before the user sees a message.
                LogSender.SendTraceLog(TraceType.Error, tcpEx);

                // The socket error code picks one of three messages, and all three branches clear
                // m_deviceFDenko, so the display stays marked off until something sets the flag
                // again.
                if (tcpEx.ErrorCode == SOCKET_ERROR_10060)
                {
                    // Message text: there is no response from the field display server, and the
                    // INI read button reconnects.
                    PrimaryGears.ShowError(String.Empty, "フィールド電光サーバからの応答がありません。\r\n\r\n再度フィールド電光に接続するには、「INI読込ボタン」を押して下さい。");
                    m_deviceFDenko = false;
                }
                else if (tcpEx.ErrorCode == SOCKET_ERROR_10061)
                {
                    // Message text: the field display host name is not set and the ini file should
                    // be checked.
                    PrimaryGears.ShowError(String.Empty, "フィールド電光ホスト名が設定されていません。\r\niniファイルを確認してください。");
                    m_deviceFDenko = false;
                }
                else
                {
                    // Any other socket error gets the general communication-failure message with
                    // the same reconnect hint.
                    PrimaryGears.ShowError(String.Empty, "フィールド電光サーバとの通信に失敗しました。\r\n\r\n再度フィールド電光に接続するには、「INI読込ボタン」を押して下さい。");
                    m_deviceFDenko = false;
                }
            }
            catch (Exception ex)
            {
                // Non-socket failures, such as an encoding error, are reported but do not clear
                // m_deviceFDenko.
                LogSender.SendTraceLog(TraceType.Error, ex);
                PrimaryGears.ShowError(String.Empty, "フィールド電光サーバとの通信に失敗しました。");
            }
        }

        /// <summary>
        /// Closes the main display, field and wind devices when they are open, then clears all
        /// three references. ms138 is only dropped, with no close call on it. The sub display is
        /// left to CloseSubDenko.
        /// </summary>
        private void CloseDevice()
        {
            if (m_deviceDenko != null && m_deviceDenko.IsOpend)
                m_deviceDenko.CloseDevice();

            if (m_deviceField != null && m_deviceField.IsOpend)
                m_deviceField.CloseDevice();

            if (ms138 != null)
                ms138 = null;

            if (m_deviceWind != null && m_deviceWind.IsOpend)
                m_deviceWind.CloseDevice();

            // References are cleared even for devices that were never opened, so a device that
            // failed to open is discarded as well.
            m_deviceDenko = null;
            m_deviceField = null;
            m_deviceWind = null;
        }

        /// <summary>
        /// Closes the sub display device if it is open, then closes and releases nms803. Unlike
        /// CloseDevice, this keeps the m_deviceSubDenko reference after closing it.
        /// </summary>
        private void CloseSubDenko()
        {
            if (m_deviceSubDenko != null && m_deviceSubDenko.IsOpend)
                m_deviceSubDenko.CloseDevice();

            if (nms803 != null)
            {
                // CLOSE runs before the reference is dropped, so the object is shut down while it
                // can still be reached.
                nms803.CLOSE();
                nms803 = null;
            }
        }

        /// <summary>
        /// Shows a single warning when any enabled device is not open; a device that is null or
        /// disabled never triggers it. Exceptions, such as a failed code lookup, are logged and not
        /// shown.
        /// </summary>
        private void CheckDevice()
        {
            try
            {
                // Either the event code or the sub-event code may match, so a mixed event whose
                // sub-event is a jump also checks the wind device.
                if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code ||
                    m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                {
                    // Each clause is true only for a device that exists, is enabled and is not
                    // open; for example, an enabled but unopened wind device is enough on its own
                    // to raise the warning.
                    if ((m_deviceDenko != null && !m_deviceDenko.IsOpend && m_deviceDenko.ENABLE)
                          || (m_deviceSubDenko != null && !m_deviceSubDenko.IsOpend && m_deviceSubDenko.ENABLE)
                          || (m_deviceField != null && !m_deviceField.IsOpend && m_deviceField.ENABLE)
                          || (m_deviceWind != null && !m_deviceWind.IsOpend && m_deviceWind.ENABLE))
                    {
                        PrimaryGears.ShowWarning("CM02300_MSG00", "シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。");
                    }
                }
                else
                {
                    // Same test without the wind device, which is not checked for other events.
                    if ((m_deviceDenko != null && !m_deviceDenko.IsOpend && m_deviceDenko.ENABLE)
                          || (m_deviceSubDenko != null && !m_deviceSubDenko.IsOpend && m_deviceSubDenko.ENABLE)
                          || (m_deviceField != null && !m_deviceField.IsOpend && m_deviceField.ENABLE))
                    {
                        PrimaryGears.ShowWarning("CM02300_MSG00", "シリアルポート初期化失敗：指定された外部デバイスの設定は読み込まれていません。");
                    }
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// Excel output with the workbook visible. It uses the same dialog and dispatch as
        /// OnClickButtonPrint and differs only in passing ExcelVisible. Any exception, including
        /// one from the dialog or a sheet builder, is logged and swallowed.
        /// </summary>
        private void OnClickButtonExcel()
        {
            try
            {

                // Print settings are reread from file on every click, so changes to that file take
                // effect on the next output.
                PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
                SharedData sd = PrimaryGears.GetSharedData("CM01900");
                // The dialog reads its event code from shared data, so it must be set before
                // ShowDialog; the sub-event code is passed even for events that are not mixed.
                sd.Volatilly.SetValue("SYUMOKUKUBUN", m_Data.SUBSYUMOKUKUBUN);
                bool blnReprint = false; //強制再出力フラグ
                bool blnRevision = false;//訂正者付記フラグ
                DialogResult res =
                    PrimaryGears.ShowDialog("CM01900");
                // Only OK and Cancel are handled: Cancel aborts, and any other result falls
                // through with both flags still false, so the sheet is still produced.
                switch (res)
                {
                    case DialogResult.OK:
                        // Convert.ToInt32 turns a null entry into 0, which maps to false below.
                        int reprint = Convert.ToInt32(sd.Volatilly["REPRINT"]);
                        int revision = Convert.ToInt32(sd.Volatilly["REVISION"]);
                        // Only exactly 1 turns a flag on; 0, 2 or any other number leaves it off.
                        blnReprint = (reprint == 1 ? true : false);	//１：強制再出力有効  0:強制再出力無効
                        blnRevision = (revision == 1 ? true : false);	//１：訂正者付記有効  0:訂正者付記無効
                        break;
                    case DialogResult.Cancel:
                        return;
                }

                // The event code chooses the sheet family: a non-final round gets the preliminary
                // sheet and the final round gets the full sheet. An event code that matches none
                // of the three branches produces nothing and shows no message.
                if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                {
                    if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                        ChohyoTyoyakuPreliminary(BaseInfo.prFlgItem.ExcelVisible, blnRevision, blnReprint);
                    else
                        ChohyoTyoyaku(BaseInfo.prFlgItem.ExcelVisible, blnRevision, blnReprint);
                }
                else if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
                {
                    if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                        ChohyoTotekiPreliminary(BaseInfo.prFlgItem.ExcelVisible, blnRevision, blnReprint);
                    else
                        ChohyoToteki(BaseInfo.prFlgItem.ExcelVisible, blnRevision, blnReprint);
                }
                else if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                {
                    // Mixed events choose by sub-event code and have no separate preliminary
                    // sheet; a sub-event that is neither jump nor throw produces nothing.
                    if (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                        ChohyoKonseiTyoyaku(BaseInfo.prFlgItem.ExcelVisible, blnRevision, blnReprint);
                    else if (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
                        ChohyoKonseiToteki(BaseInfo.prFlgItem.ExcelVisible, blnRevision, blnReprint);
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// Same flow as OnClickButtonExcel, but with the PrintOnly output mode.
        /// </summary>
        private void OnClickButtonPrint()
        {
            try
            {

                PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
                SharedData sd = PrimaryGears.GetSharedData("CM01900");
                sd.Volatilly.SetValue("SYUMOKUKUBUN", m_Data.SUBSYUMOKUKUBUN);
                bool blnReprint = false; //強制再出力フラグ
                bool blnRevision = false;//訂正者付記フラグ
                DialogResult res =
                    PrimaryGears.ShowDialog("CM01900");
                switch (res)
                {
                    case DialogResult.OK:
                        int reprint = Convert.ToInt32(sd.Volatilly["REPRINT"]);
                        int revision = Convert.ToInt32(sd.Volatilly["REVISION"]);
                        blnReprint = (reprint == 1 ? true : false);	//１：強制再出力有効  0:強制再出力無効
                        blnRevision = (revision == 1 ? true : false);	//１：訂正者付記有効  0:訂正者付記無効
                        break;
                    case DialogResult.Cancel:
                        return;
                }


                if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                {
                    if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                        ChohyoTyoyakuPreliminary(BaseInfo.prFlgItem.PrintOnly, blnRevision, blnReprint);
                    else
                        ChohyoTyoyaku(BaseInfo.prFlgItem.PrintOnly, blnRevision, blnReprint);
                }
                else if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
                {
                    if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                        ChohyoTotekiPreliminary(BaseInfo.prFlgItem.PrintOnly, blnRevision, blnReprint);
                    else
                        ChohyoToteki(BaseInfo.prFlgItem.PrintOnly, blnRevision, blnReprint);
                }
                else if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                {
                    if (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                        ChohyoKonseiTyoyaku(BaseInfo.prFlgItem.PrintOnly, blnRevision, blnReprint);
                    else if (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
                        ChohyoKonseiToteki(BaseInfo.prFlgItem.PrintOnly, blnRevision, blnReprint);
                }

            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// Produces ExtraImage output through the same dialog and dispatch. Unlike the two button
        /// handlers it has no try block, so exceptions reach its caller. It also changes the view
        /// mode and the cursor around the work.
        /// </summary>
        private void ExecutePrintWatch()
        {
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
            SharedData sd = PrimaryGears.GetSharedData("CM01900");
            sd.Volatilly.SetValue("SYUMOKUKUBUN", m_Data.SUBSYUMOKUKUBUN);
            bool blnReprint = false; //強制再出力フラグ
            bool blnRevision = false;//訂正者付記フラグ
            DialogResult res =
                PrimaryGears.ShowDialog("CM01900");
            // The TOP8 view mode is reset to 通常 right after the dialog closes and before the
            // Cancel check, so the reset happens even when the user cancels.
            if (comboBoxViewMode.Text == "TOP8")
            {
                comboBoxViewMode.Text = "通常";
            }
            switch (res)
            {
                case DialogResult.OK:
                    int reprint = Convert.ToInt32(sd.Volatilly["REPRINT"]);
                    int revision = Convert.ToInt32(sd.Volatilly["REVISION"]);
                    blnReprint = (reprint == 1 ? true : false);	//１：強制再出力有効  0:強制再出力無効
                    blnRevision = (revision == 1 ? true : false);	//１：訂正者付記有効  0:訂正者付記無効
                    break;
                case DialogResult.Cancel:
                    return;
            }

            // The wait cursor is set only after the dialog, so it covers just the sheet
            // generation.
            this.Cursor = Cursors.WaitCursor;

            // ExtraImage also forces SortFlg to 2 in every builder, whatever column the grid is
            // sorted on.
            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
            {
                if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    ChohyoTyoyakuPreliminary(BaseInfo.prFlgItem.ExtraImage, blnRevision, blnReprint);
                else
                    ChohyoTyoyaku(BaseInfo.prFlgItem.ExtraImage, blnRevision, blnReprint);
            }
            else if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
            {
                if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
                    ChohyoTotekiPreliminary(BaseInfo.prFlgItem.ExtraImage, blnRevision, blnReprint);
                else
                    ChohyoToteki(BaseInfo.prFlgItem.ExtraImage, blnRevision, blnReprint);
            }
            else if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
            {
                if (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                    ChohyoKonseiTyoyaku(BaseInfo.prFlgItem.ExtraImage, blnRevision, blnReprint);
                else if (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code)
                    ChohyoKonseiToteki(BaseInfo.prFlgItem.ExtraImage, blnRevision, blnReprint);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds the preliminary-round jump sheet. It copies the meet, event, sub, round and heat
        /// keys and the two flags into a C090301 request, attaches the data set and passes the
        /// request to Output.
        /// </summary>
        private void ChohyoTyoyakuPreliminary(BaseInfo.prFlgItem flg, bool isRevision, bool isReprint)
        {
            C090301 cls = new C090301();
            cls.prflg = flg;
            cls.TAIKAINO = m_Taikaino;
            cls.KYOGINO = m_Data.KYOGINO;
            cls.SUBNO = m_Data.SUBNO;
            cls.ROUNDNO = m_Data.ROUNDNO;
            cls.KAITEI = isRevision;
            cls.SAIHAKKOU = isReprint;
            cls.KUMI = m_Data.KUMINO;
            // SortFlg is 2 for ExtraImage; otherwise it is 1 when the grid is sorted by column
            // index 1 and 2 for any other column. For example, Excel output sorted on column 1
            // gives 1, and sorted on column 3 gives 2. For any mode other than ExtraImage,
            // dataGridMain needs a sorted column, because SortedColumn is read directly.
            cls.SortFlg = (flg == BaseInfo.prFlgItem.ExtraImage) ? 2 : (dataGridMain.SortedColumn.Index == 1) ? 1 : 2;
            // The data set is built from the current m_List and m_Data, so it reflects the
            // screen's state at the moment of output.
            cls.ResultSet = CreateDataSetTyoyakuPreliminary();

            // A new MakeExcelIFClass is created for each output and receives the fully populated
            // request.
            MakeExcelIFClass wb = new MakeExcelIFClass();
            wb.Output(cls);
        }

        /// <summary>
        /// Final-round jump sheet: fills the same fields as the preliminary one on a C090302, plus
        /// the top-eight setting taken from m_Best8.
        /// </summary>
        private void ChohyoTyoyaku(BaseInfo.prFlgItem flg, bool isRevision, bool isReprint)
        {
            C090302 cls = new C090302();
            cls.prflg = flg;
            cls.TAIKAINO = m_Taikaino;
            cls.KYOGINO = m_Data.KYOGINO;
            cls.SUBNO = m_Data.SUBNO;
            cls.ROUNDNO = m_Data.ROUNDNO;
            cls.KAITEI = isRevision;
            cls.SAIHAKKOU = isReprint;
            cls.KUMI = m_Data.KUMINO;
            cls.SortFlg = (flg == BaseInfo.prFlgItem.ExtraImage) ? 2 : (dataGridMain.SortedColumn.Index == 1) ? 1 : 2;
            cls.ResultSet = CreateDataSetTyoyaku();

            // m_Best8 selects the top-eight mode on final sheets: 0 none, 1 top eight after attempt
            // 3, 2 after attempt 5. Any other value leaves Top8DistanceResult at the object's default.
            if (m_Best8 == 0)
            {
                cls.Top8DistanceResult = BaseInfo.Ini_Top8.Nashi;
            }
            else if (m_Best8 == 1)
            {
                cls.Top8DistanceResult = BaseInfo.Ini_Top8.Best3Kaime;
            }
            else if (m_Best8 == 2)
            {
                cls.Top8DistanceResult = BaseInfo.Ini_Top8.Best5Kaime;
            }

            MakeExcelIFClass wb = new MakeExcelIFClass();
            wb.Output(cls);
        }

        /// <summary>
        /// Preliminary-round throw sheet on a C090401, filled exactly like the jump preliminary
        /// sheet but with the throw data set.
        /// </summary>
        private void ChohyoTotekiPreliminary(BaseInfo.prFlgItem flg, bool isRevision, bool isReprint)
        {
            C090401 cls = new C090401();
            cls.prflg = flg;
            cls.TAIKAINO = m_Taikaino;
            cls.KYOGINO = m_Data.KYOGINO;
            cls.SUBNO = m_Data.SUBNO;
            cls.ROUNDNO = m_Data.ROUNDNO;
            cls.KAITEI = isRevision;
            cls.SAIHAKKOU = isReprint;
            cls.KUMI = m_Data.KUMINO;
            cls.SortFlg = (flg == BaseInfo.prFlgItem.ExtraImage) ? 2 : (dataGridMain.SortedColumn.Index == 1) ? 1 : 2;
            cls.ResultSet = CreateDataSetTotekiPreliminary();

            MakeExcelIFClass wb = new MakeExcelIFClass();
            wb.Output(cls);
        }

        /// <summary>
        /// Final-round throw sheet on a C090402, with the top-eight setting applied as on the jump
        /// final sheet.
        /// </summary>
        private void ChohyoToteki(BaseInfo.prFlgItem flg, bool isRevision, bool isReprint)
        {
            C090402 cls = new C090402();
            cls.prflg = flg;
            cls.TAIKAINO = m_Taikaino;
            cls.KYOGINO = m_Data.KYOGINO;
            cls.SUBNO = m_Data.SUBNO;
            cls.ROUNDNO = m_Data.ROUNDNO;
            cls.KAITEI = isRevision;
            cls.SAIHAKKOU = isReprint;
            cls.KUMI = m_Data.KUMINO;
            cls.SortFlg = (flg == BaseInfo.prFlgItem.ExtraImage) ? 2 : (dataGridMain.SortedColumn.Index == 1) ? 1 : 2;
            cls.ResultSet = CreateDataSetToteki();
            // Same m_Best8 mapping as the jump final sheet, written to Top8ThrowResult; a value
            // outside 0 to 2 leaves the property at the object's default.
            if (m_Best8 == 0)
            {
                cls.Top8ThrowResult = BaseInfo.Ini_Top8.Nashi;
            }
            else if (m_Best8 == 1)
            {
                cls.Top8ThrowResult = BaseInfo.Ini_Top8.Best3Kaime;
            }
            else if (m_Best8 == 2)
            {
                cls.Top8ThrowResult = BaseInfo.Ini_Top8.Best5Kaime;
            }

            MakeExcelIFClass wb = new MakeExcelIFClass();
            wb.Output(cls);
        }

        /// <summary>
        /// Mixed-event jump sheet on a C090503; it has no top-eight setting, and the round number
        /// is passed through unchanged.
        /// </summary>
        private void ChohyoKonseiTyoyaku(BaseInfo.prFlgItem flg, bool isRevision, bool isReprint)
        {
            C090503 cls = new C090503();
            cls.prflg = flg;
            cls.TAIKAINO = m_Taikaino;
            cls.KYOGINO = m_Data.KYOGINO;
            cls.SUBNO = m_Data.SUBNO;
            cls.ROUNDNO = m_Data.ROUNDNO;
            cls.KAITEI = isRevision;
            cls.SAIHAKKOU = isReprint;
            cls.KUMI = m_Data.KUMINO;
            cls.SortFlg = (flg == BaseInfo.prFlgItem.ExtraImage) ? 2 : (dataGridMain.SortedColumn.Index == 1) ? 1 : 2;
            cls.ResultSet = CreateDataSetKonseiTyoyaku();

            MakeExcelIFClass wb = new MakeExcelIFClass();
            wb.Output(cls);
        }

        /// <summary>
        /// Mixed-event throw sheet on a C090504, built the same way as the mixed jump sheet.
        /// </summary>
        private void ChohyoKonseiToteki(BaseInfo.prFlgItem flg, bool isRevision, bool isReprint)
        {
            C090504 cls = new C090504();
            cls.prflg = flg;
            cls.TAIKAINO = m_Taikaino;
            cls.KYOGINO = m_Data.KYOGINO;
            cls.SUBNO = m_Data.SUBNO;
            cls.ROUNDNO = m_Data.ROUNDNO;
            cls.KAITEI = isRevision;
            cls.SAIHAKKOU = isReprint;
            cls.KUMI = m_Data.KUMINO;
            cls.SortFlg = (flg == BaseInfo.prFlgItem.ExtraImage) ? 2 : (dataGridMain.SortedColumn.Index == 1) ? 1 : 2;
            cls.ResultSet = CreateDataSetKonseiToteki();

            MakeExcelIFClass wb = new MakeExcelIFClass();
            wb.Output(cls);
        }

        /// <summary>
        /// Builds the two-table data set for the preliminary jump sheet: one row per competitor
        /// carrying a ranking key, then one row per attempt. Row values are positional, so their
        /// order and count must match the columns that CreateDataTableTyoyakuPreliminary and
        /// CreateDataTableTyoyakuSigiPreliminary define.
        /// </summary>
        private DataSet CreateDataSetTyoyakuPreliminary()
        {
            DataSet dstTemp = new DataSet();

            #region "Data"
            DataTable dtTemp = CreateDataTableTyoyakuPreliminary();

            for (int i = 0; i < m_List.Count; i++)
            {
                var p = new List<object>();
                // goukakuKbn replaces the rank with a code near int.MaxValue in four special
                // cases, tested in this order. An absent competitor gets 2147483647, OPENFLG 1
                // with KIROKU 0 gets 2147483646, OPENFLG 0 with KIROKU 0 gets 2147483645, and
                // OPENFLG 1 with KIROKU above 0 gets 2147483644. Everything else keeps JYUNI. Any
                // rank below 2147483644 therefore sorts ahead of these codes in ascending order.
                int goukakuKbn = 0;
                // Absence is tested first, so an absent competitor gets int.MaxValue whatever
                // OPENFLG and KIROKU hold.
                if (m_List[i].SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    goukakuKbn = int.MaxValue;
                }
                else if (m_List[i].OPENFLG == 1 && m_List[i].KIROKU == 0)
                {
                    goukakuKbn = 2147483646;
                }
                else if (m_List[i].OPENFLG == 0 && m_List[i].KIROKU == 0)
                {
                    goukakuKbn = 2147483645;
                }
                else if (m_List[i].OPENFLG == 1 && m_List[i].KIROKU > 0)
                {
                    goukakuKbn = 2147483644;
                }
                else
                {
                    // OPENFLG 0 with a positive mark, a negative KIROKU, or an OPENFLG other than
                    // 0 or 1 all fall through to the stored rank.
                    goukakuKbn = m_List[i].JYUNI;
                }

                #region "Data"
                // Eighteen values in column order; the heat number and the event, record-type and
                // passing-mark values come from m_Data and repeat on every row.
                p.Add(m_Data.KUMINO);
                p.Add(goukakuKbn);
                p.Add(m_List[i].LANE);
                p.Add(m_List[i].NUMBER1 + m_List[i].NUMBER2);
                p.Add(m_List[i].KYOGISYAMEI);
                p.Add(m_List[i].GAKUNEN);
                p.Add(m_List[i].SEINEN);
                p.Add(m_List[i].KYOGISYAKANA);
                p.Add(m_List[i].KOJINSYOZOKUTIMEI);
                p.Add(m_List[i].SYOZOKUMEI);
                p.Add(m_List[i].KIROKU);
                p.Add(m_List[i].KAZE);
                p.Add(m_Data.SYUMOKUKUBUN);
                p.Add(m_Data.KIROKUKUBUN);
                // The fifteenth column always gets 0 on this sheet.
                p.Add(0);
                p.Add(m_Data.TUKAKIROKU);
                p.Add(m_List[i].PLUS);
                p.Add(m_List[i].COMMENT);
                // Each competitor's comment is also written to the trace listeners under a jump
                // label.
                Trace.WriteLine("跳躍：　" + m_List[i].COMMENT);

                #endregion

                // Rows.Add takes the values by position and throws if there are more values than
                // columns or if a value cannot convert to its column's type.
                dtTemp.Rows.Add(p.ToArray());
            }

            // With no competitors, a single placeholder row keeps the sheet printable for the
            // heat. It passes the same 18 values as a full row, so it must stay in step with the
            // table schema.
            if (dtTemp.Rows.Count == 0)
            {
                //構成員いない場合は空行作る
                dtTemp.Rows.Add(m_Data.KUMINO,
                                0,
                                0,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                0,
                                string.Empty,
                                m_Data.SYUMOKUKUBUN,
                                m_Data.KIROKUKUBUN,
                                0,
                                m_Data.TUKAKIROKU,
                                0,
                                string.Empty
                                );
            }

            // The main table is added first, so it is the first table in the set and the attempts
            // table is the second.
            dstTemp.Tables.Add(dtTemp);

            #endregion

            #region "Sigi"
            // Attempts table: three rows per competitor, keyed by round name and lane.
            DataTable dtTempSigi = CreateDataTableTyoyakuSigiPreliminary();

            for (int i = 0; i < m_List.Count; i++)
            {
                // Only the first three attempts go on the preliminary sheet. Each competitor's
                // SIGILIST must hold at least three entries, because indexes 0 to 2 are read
                // directly. For example, two competitors give six rows.
                for (int j = 0; j < 3; j++)
                {
                    var p = new List<object>();
                    #region "Data"
                    p.Add(m_Data.ROUNDMEI); //ラウンド名
                    p.Add(m_List[i].LANE); //レーン
                    p.Add(m_List[i].SIGILIST[j].SIGINO);
                    p.Add(m_List[i].SIGILIST[j].KIROKU);
                    p.Add(m_List[i].SIGILIST[j].KAZE);
                    #endregion
                    dtTempSigi.Rows.Add(p.ToArray());
                }
            }

            // This table is empty only when m_List is empty; then one five-value row carrying the
            // round name keeps the table from being empty.
            if (dtTempSigi.Rows.Count == 0)
            {
                //データがなかったら空行追加
                dtTempSigi.Rows.Add(m_Data.ROUNDMEI,
                                    0,
                                    0,
                                    0,
                                    string.Empty
                                    );
            }

            dstTemp.Tables.Add(dtTempSigi);

            #endregion

            // The returned set becomes the request's ResultSet in the calling builder.
            return dstTemp;
        }
    }
}
