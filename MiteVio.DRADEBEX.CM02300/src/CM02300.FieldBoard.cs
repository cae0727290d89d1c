/*
 * Turns one scoreboard action (hide, ○, ×, record, turn or clear) for the attempt in the grid's
 * selected cell into device messages and sends them. The selected column fixes the attempt number.
 * Column 0 of the row gives the competitor number, which is looked up in m_List. The configured
 * ScoreBoard type picks the format: a short D-frame for MS132, VGA and MS800, a fixed-width
 * L-frame for FD-4, or a comma-separated line for MS138. A VGA type with m_AutoTurnFlg set, and
 * separately an NMS803 SubDenko_Type, each add a further CSV message, after which a configured
 * wait follows and any exception is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using System.Windows.Forms.Layout;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.MS138;
using MiteVio.DRADEBEX.NMS803;



namespace MiteVio.DRADEBEX.CM02300
{
    /// <summary>
    /// CM02300 記録審判員画面
    /// </summary>
    public partial class CM02300 : System.Windows.Forms.UserControl, IPage, IHostFunctionClient
    {
        /// <summary>
        /// 送信種別
        /// </summary>
        private enum SendType
        { 
            //送信
            F1,//NET非表示
            F2,//○送信
            F3,//×送信
            F4,//記録送信
            //送信以外
            F5,//ターン送信
            /// <summary>
            /// F5 and F6 carry no competitor data in any format; each format maps them to its own
            /// fixed turn and clear messages.
            /// </summary>
            F6,//データ削除
        }

        #region 非同期電光表　送信関連
        /// <summary>
        /// 非同期電光表送信機能
        /// </summary>
        /// <param name="stpParamSendType"></param>
        private void SendDenko(SendType stpParamSendType)
        {
            //送信機能
            try
            {
                // Maps the selected grid column to a zero-based attempt index, which also indexes
                // SIGILIST. Attempts sit in columns 5, 6, 7, 9, 10 and 12, so columns 8, 11 and
                // every other column end the call with nothing sent and no wait. For example
                // column 9 gives i = 3, so kaisu below is 4.
                int i = -1;
                if (dataGridMain.CurrentCell.ColumnIndex == 5)
                { i = 0; }
                else if (dataGridMain.CurrentCell.ColumnIndex == 6)
                { i = 1; }
                else if (dataGridMain.CurrentCell.ColumnIndex == 7)
                { i = 2; }
                else if (dataGridMain.CurrentCell.ColumnIndex == 9)
                { i = 3; }
                else if (dataGridMain.CurrentCell.ColumnIndex == 10)
                { i = 4; }
                else if (dataGridMain.CurrentCell.ColumnIndex == 12)
                { i = 5; }
                else
                { return; }

                //回数はセルの位置と一致する
                int kaisu = i + 1;

                // Holds the message text for whichever format runs; each branch resets or rebuilds
                // it before use.
                String senddata = string.Empty;
                // Without the main scoreboard device none of the MS132, VGA, MS800, FD-4 or MS138
                // branches run, but the VGA real-time block and the NMS803 block below are still
                // checked.
                if (m_deviceDenko != null)
                {
                    // The adapter obtained here is shared by the D-frame, FD-4 and MS138 branches;
                    // the VGA real-time and NMS803 blocks send through other paths.
                    TransmissionAdapter transmissionAdapter = m_deviceDenko.GetTransmissionAdapter();
                    // MS132, VGA and MS800 share the short D-frame format built below; a VGA
                    // setting also reaches the real-time block after this if-chain.
                    if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "MS132"
                        || PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "VGA"
                        || PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "MS800")
                    {
                        //非同期電光表・MS132時
                        //念のため発信条件チェック
                        if (m_deviceDenko == null) { return; }
                        // Sending needs the device port opened and the scoreboard panel enabled;
                        // either failing returns before anything is sent and also skips the
                        // configured wait.
                        if (!m_deviceDenko.IsOpend) { return; }
                        if (!this.panelDenko.Enabled) { return; }
                        if (dataGridMain.CurrentCell == null) { return; }
                        //選択されている競技者情報取得
                        Int32 intKyogisyaNo = Convert.ToInt32(dataGridMain[0, dataGridMain.CurrentCell.RowIndex].Value);
                        // The competitor is matched on KYOGISYANO taken from column 0 of the
                        // selected row; List.Find returns the first match, and no match ends the
                        // call without sending even turn or clear.
                        CM02300DataUnit unitTemp = m_List.Find(n => n.KYOGISYANO == intKyogisyaNo);
                        if (unitTemp == null) { return; }

                            senddata = string.Empty;

                            //送信文字列取得
                            Int32 intSetNo = unitTemp.NUMBER2;
                            String strNo = intSetNo.ToString();
                            // The competitor number is cut to its first four characters, so 12345
                            // becomes "1234"; shorter numbers are left-padded to four later, for
                            // example 7 becomes "   7".
                            strNo = strNo.Length > 4 ? strNo.Substring(0, 4) : strNo;

                            string strNdisp = string.Empty;
                            // If the NumberDisp setting cannot be read the display falls back to
                            // "0", which selects the competitor-number layout; only the exact
                            // value "1" selects the lane layout.
                            try  ////コンフィグの存在チェックがされていない場合の暫定対応
                            { strNdisp = PrimaryGears.MissionSettings["ScoreBoard"]["NumberDisp"].Value.ToString(); }
                            catch
                            { strNdisp = "0"; }

                            if (strNdisp == "1")
                            {
                                // レーン表示; 
                                //電光データ作成処理
                                switch (stpParamSendType)
                                {
                                    //NET非表示送信を行った場合、送信文字列　＝　小型Dの4桁
                                    case SendType.F1:
                                        // For lane 3 on attempt 2 this gives "D2" + "   3" + five
                                        // spaces, an 11-character frame with no mark or record;
                                        // LANE is padded but never cut, so a lane over four digits
                                        // lengthens the frame.
                                        senddata = 'D' + kaisu.ToString() + unitTemp.LANE.ToString().PadLeft(4, ' ') + "     ";
                                        break;

                                    //○送信を行った場合、送信文字列　＝　小型D＋LNo+　　　　　+　○　
                                    case SendType.F2:

                                        // Four spaces plus one mark character keep the frame at
                                        // the same 11 characters as the F1 frame; the mark is
                                        // produced from its character code rather than written as
                                        // a literal.
                                        senddata = 'D' + kaisu.ToString()
                                            + unitTemp.LANE.ToString().PadLeft(4, ' ')
                                            + "    "
                                            + Convert.ToChar(0x004F);
                                        break;

                                    //×送信を行った場合、送信文字列　＝　小型D＋LNo+　　　　　+　×　
                                    case SendType.F3:
                                        // Same layout as the ○ frame, differing only in the final
                                        // mark character.
                                        senddata = 'D' + kaisu.ToString()
                                            + unitTemp.LANE.ToString().PadLeft(4, ' ')
                                            + "    "
                                            + Convert.ToChar(0x0058);
                                        break;

                                    //記録送信を行った場合
                                    case SendType.F4:
                                        // The stored record of the selected attempt is split
                                        // through the metres unit code into a string array;
                                        // element 0 is used as metres and element 1 as
                                        // centimetres.
                                        String[] strKiroku = RecordConverter.ConvertToStringArray(
                                          GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                        );
                                        // An empty metres part becomes "00"; PadLeft only widens,
                                        // so a two-character value stays as is and a one-character
                                        // value gains a leading space.
                                        String strM = string.IsNullOrEmpty(strKiroku[0]) ? "00" : strKiroku[0];

                                        strM = strM.PadLeft(2, ' ');

                                        String strCm = string.IsNullOrEmpty(strKiroku[1]) ? "00" : strKiroku[1];
                                        // Centimetres are zero-padded: if the converter yields "7"
                                        // and "5", strM is " 7" and strCm is "05", and the frame
                                        // for lane 3, attempt 2 reads "D2   3 705" followed by the
                                        // mark.
                                        strCm = strCm.PadLeft(2, '0');

                                        //送信文字列　＝　小型D＋LNo＋ｍ＋ｃｍ＋○
                                        senddata = 'D' + kaisu.ToString()
                                            + unitTemp.LANE.ToString().PadLeft(4, ' ')
                                            + strM
                                            + strCm
                                            + Convert.ToChar(0x004F);
                                        break;

                                    //ターン送信を行った場合、送信文字列　＝　T
                                    case SendType.F5:
                                        // Turn and clear frames carry no competitor data, though
                                        // the competitor lookup above must still succeed before
                                        // they are sent.
                                        senddata = "T";
                                        break;

                                    //データ削除を行った場合、送信文字列　＝　B
                                    case SendType.F6:
                                        senddata = "B";
                                        break;
                                }

                            }
                            else
                            {	// Ｎｏ表示; 
                                //電光データ作成処理
                                switch (stpParamSendType)
                                {
                                    //NET非表示送信を行った場合、送信文字列　＝　小型Dの4桁
                                    case SendType.F1:
                                        // Same 11-character frames as the lane layout, with the
                                        // truncated competitor number strNo in place of the lane;
                                        // number 12345 on attempt 1 gives "D11234" plus five
                                        // spaces.
                                        senddata = 'D' + kaisu.ToString() + strNo.PadLeft(4, ' ') + "     ";
                                        break;

                                    //○送信を行った場合、送信文字列　＝　小型D＋競技者No+　　　　　+　○　
                                    case SendType.F2:

                                        senddata = 'D' + kaisu.ToString()
                                            + strNo.PadLeft(4, ' ')
                                            + "    "
                                            + Convert.ToChar(0x004F);
                                        break;

                                    //×送信を行った場合、送信文字列　＝　小型D＋競技者No+　　　　　+　×　
                                    case SendType.F3:
                                        senddata = 'D' + kaisu.ToString()
                                            + strNo.PadLeft(4, ' ')
                                            + "    "
                                            + Convert.ToChar(0x0058);
                                        break;

                                    //記録送信を行った場合
                                    case SendType.F4:
                                        // Record handling matches the lane layout; only the
                                        // four-character identifier differs.
                                        String[] strKiroku = RecordConverter.ConvertToStringArray(
                                          GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                        );
                                        String strM = string.IsNullOrEmpty(strKiroku[0]) ? "00" : strKiroku[0];

                                        strM = strM.PadLeft(2, ' ');
                                        String strCm = string.IsNullOrEmpty(strKiroku[1]) ? "00" : strKiroku[1];
                                        strCm = strCm.PadLeft(2, '0');

                                        //送信文字列　＝　小型D＋競技者Ｎｏ＋ｍ＋ｃｍ＋○
                                        senddata = 'D' + kaisu.ToString()
                                            + strNo.PadLeft(4, ' ')
                                            + strM
                                            + strCm
                                            + Convert.ToChar(0x004F);
                                        break;

                                    //ターン送信を行った場合、送信文字列　＝　T
                                    case SendType.F5:
                                        senddata = "T";
                                        break;

                                    //データ削除を行った場合、送信文字列　＝　B
                                    case SendType.F6:
                                        // Clear is "B" in this family, whereas the FD-4 branch
                                        // below sends "E".
                                        senddata = "B";
                                        break;
                                }
                            }

                        //送信データセット
                        transmissionAdapter.SetBodyData("Data", senddata);
                        //送信
                        transmissionAdapter.Send();

                    }
                    else if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "FD-4")
                    {
                        //FD-4方式の場合
                        //念のため発信条件チェック
                        if (m_deviceDenko == null) { return; }
                        // FD-4 repeats the device and panel checks but looks up the competitor
                        // only for F1 and F4, so ○, ×, turn and clear send without needing a
                        // matching row in m_List.
                        if (!m_deviceDenko.IsOpend) { return; }
                        if (!this.panelDenko.Enabled) { return; }
                        if (dataGridMain.CurrentCell == null) { return; }

                        switch (stpParamSendType)
                        {
                            // ○ and × are single-letter FD-4 commands carrying no lane, attempt or
                            // record.
                            case SendType.F2:
                                senddata = "O";
                                break;

                            case SendType.F3:
                                senddata = "X";
                                break;

                            // F1 and F4 both build the full fixed-width L-frame; they differ only
                            // in the record section.
                            case SendType.F1:
                            case SendType.F4:
                                //選択されている競技者情報取得
                                Int32 intKyogisyaNo = Convert.ToInt32(dataGridMain[0, dataGridMain.CurrentCell.RowIndex].Value);

                                //競技者情報取得
                                CM02300DataUnit unitTemp = m_List.Find(n => n.KYOGISYANO == intKyogisyaNo);
                                if (unitTemp == null) { return; }
                                // Layout: "L", one attempt digit, 2-character lane, 5-character
                                // number, 20-character name, six 5-character record slots and five
                                // trailing spaces, 64 characters in all when every record slot
                                // fits its five characters.
                                senddata = "L";
                                senddata += Convert.ToString(kaisu);
                                // レーン番号
                                String strLane = unitTemp.LANE.ToString();
                                if (strLane.Length > 2)
                                {
                                    // Longer lanes keep their last two characters, so 123 becomes
                                    // "23"; shorter ones are right-aligned, so 4 becomes " 4".
                                    strLane = strLane.Remove(0, strLane.Length - 2);
                                }
                                else
                                {
                                    strLane = strLane.PadLeft(2, ' ');
                                }
                                senddata += strLane;
                                // 選手番号
                                String strNo = unitTemp.NUMBER2.ToString();
                                if (strNo.Length > 5)
                                {
                                    // Same rule with five characters: 1234567 keeps "34567", while
                                    // 89 becomes "   89".
                                    strNo = strNo.Remove(0, strNo.Length - 5);
                                }
                                else
                                {
                                    strNo = strNo.PadLeft(5, ' ');
                                }
                                senddata += strNo;
                                // 選手名
                                String strKanaName = unitTemp.KYOGISYAKANA;
                                if (strKanaName.Length > 20)
                                {
                                    // The kana name keeps its last twenty characters when longer
                                    // and is padded on the right when shorter, so the record slots
                                    // start at a fixed offset of 29 characters.
                                    strKanaName = strKanaName.Remove(0, strKanaName.Length - 20);
                                }
                                else
                                {
                                    strKanaName = strKanaName.PadRight(20, ' ');
                                }
                                senddata += strKanaName;
                                // 記録
                                String strRecordSetting = string.Empty;
                                // Only F4 fills the six record slots; F1 sends thirty spaces in
                                // their place.
                                if (stpParamSendType == SendType.F4)
                                {
                                    // j runs over attempts 1 to 6, one five-character slot each,
                                    // matching the colSigi1 to colSigi6 grid columns.
                                    for (Int32 j = 1; j < 7; j++)
                                    {
                                        // The selected attempt takes its value from the stored
                                        // KIROKU through the converter, while the other attempts
                                        // are read from the grid cells' displayed text.
                                        if (j == kaisu)
                                        {
                                            // 選択されているセルは入力された記録を使う
                                            String[] strKiroku = RecordConverter.ConvertToStringArray(
                                              GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                            );
                                            // With no metres the slot starts as three spaces; with
                                            // metres it is right-aligned to three characters.
                                            String strM = string.IsNullOrEmpty(strKiroku[0]) ? "   " : strKiroku[0];
                                            strM = strM.PadLeft(3, ' ');
                                            String strCm = string.IsNullOrEmpty(strKiroku[1]) ? "00" : strKiroku[1];
                                            // Empty metres with cm "00" gives a blank five-space
                                            // slot; empty metres with other cm gives the cm
                                            // right-aligned with a space instead of a zero;
                                            // otherwise cm is zero-padded, so "6" and "5" become "
                                            // 605".
                                            if (strM == "   ")
                                            {
                                                if (strCm == "00")
                                                {
                                                    strCm = "  ";
                                                }
                                                else
                                                {
                                                    strCm = strCm.PadLeft(2, ' ');
                                                }
                                            }
                                            else
                                            {
                                                strCm = strCm.PadLeft(2, '0');
                                            }

                                            strRecordSetting += strM + strCm;
                                        }
                                        else if (dataGridMain.CurrentRow.Cells["colSigi" + Convert.ToString(j)].Visible && Convert.ToString(dataGridMain.CurrentRow.Cells["colSigi" + Convert.ToString(j)].Value) != String.Empty)
                                        {
                                            // 選択されているセル以外は、記録があれば入力されている記録を使う
                                            String strSigi = Convert.ToString(dataGridMain.CurrentRow.Cells["colSigi" + Convert.ToString(j)].Value).Split(new string[] { "\r\n" }, StringSplitOptions.None)[0];
                                            // Only the first line of a multi-line cell is compared
                                            // with the AttemptResult titles; failure shows as "*"
                                            // and abstention or pass as "-", each padded to five
                                            // characters.
                                            if (strSigi == GenericCodeMap.GroupOf("AttemptResult")["Failure"].Title)
                                            {
                                                strRecordSetting += "*    ";
                                            }
                                            else if (strSigi == GenericCodeMap.GroupOf("AttemptResult")["Abstention"].Title)
                                            {
                                                strRecordSetting += "-    ";
                                            }
                                            else if (strSigi == GenericCodeMap.GroupOf("AttemptResult")["Pass"].Title)
                                            {
                                                strRecordSetting += "-    ";
                                            }
                                            else
                                            {
                                                // Any other text is treated as a distance: removing
                                                // every "m" turns a cell reading "6m45" into "645",
                                                // right-aligned as "  645".
                                                strRecordSetting += strSigi.Replace("m", String.Empty).PadLeft(5, ' ');
                                            }
                                        }
                                        else
                                        {
                                            // データ無し
                                            strRecordSetting += "     ";
                                        }
                                    }

                                }
                                else
                                {
                                    // 入力値送信の時は、記録は送信しない
                                    strRecordSetting += "                              ";
                                }
                                // The five trailing spaces close every F1 and F4 frame.
                                senddata += strRecordSetting + "     ";
                                break;

                            case SendType.F5:
                                senddata = "T";
                                break;

                            case SendType.F6:
                                // Clear is "E" for FD-4; turn is "T" as in the D-frame family.
                                senddata = "E";
                                break;
                        }

                        //送信データセット
                        transmissionAdapter.SetBodyData("Data", senddata);
                        //送信
                        transmissionAdapter.Send();
                    }
                    else if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "MS138")
                    {
                        //MS138電光表送信可能ではない場合処理しない
                        if (m_deviceFDenko != true) { return; }

                        //競技者触っていない場合等処理しない
                        if (dataGridMain.CurrentCell == null) { return; }

                        //選択されている競技者情報取得
                        Int32 intKyogisyaNo = Convert.ToInt32(dataGridMain[0, dataGridMain.CurrentCell.RowIndex].Value);
                        //競技者情報取得
                        CM02300DataUnit unitTemp = m_List.Find(n => n.KYOGISYANO == intKyogisyaNo);
                        // MS138 depends on m_deviceFDenko being true instead of the port and panel
                        // checks above, and still requires a competitor match before building even
                        // the turn or clear data.
                        if (unitTemp == null) { return; }

                        //送信文字列の作成
                        senddata = string.Empty;
                        // Filled by one of the ms138 builders; the send below is skipped while it
                        // is null.
                        byte[] byWriteData = null;
                        //種別ごとに文字列を作成
                        switch (stpParamSendType)
                        {
                            case SendType.F1:
                            case SendType.F2:
                            case SendType.F3:
                            case SendType.F4:
                                //競技名
                                senddata += m_Data.KYOGIMEI + ",";
                                // The empty field keeps the column positions of the
                                // comma-separated line; removing it would shift every later field.
                                senddata += ",";                  //競技コードは使わない
                                //種目名
                                senddata += m_Data.ROUNDMEI + ",";
                                //組数
                                senddata += m_Data.KUMINO + ",";
                                // A second empty field after the group number; like the one above,
                                // it holds later fields in their positions.
                                senddata += ",";    //2017/08/10_書式間違い修正
                                //通過記録
                                senddata += RecordConverter.ConvertToString(GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, m_Data.TUKAKIROKU) + ",";
                                //レーン順番
                                senddata += unitTemp.NUMBER1.ToString() + ",";
                                //競技者番号
                                senddata += unitTemp.NUMBER2.ToString() + ",";
                                //競技者略称名
                                senddata += unitTemp.KYOGISYARYAKU + ",";
                                //競技者氏名ｶﾅ名
                                senddata += unitTemp.KYOGISYAKANA + ",";
                                //所属名
                                senddata += unitTemp.SYOZOKUMEI + ",";
                                //個人所属略称名(現状出力なし)
                                senddata += unitTemp.KOJINSYOZOKUTIMEI + ",";
                                //レーン番号
                                senddata += unitTemp.LANE.ToString() + ",";
                                //回数
                                senddata += kaisu.ToString() + ",";

                                //種別ごとに項目生成の分岐
                                switch (stpParamSendType)
                                {
                                    // The null-coalescing expression on a literal appends nothing,
                                    // so F1 leaves the mark field empty.
                                    case SendType.F1:
                                        //○×なし
                                        senddata += "" ?? "";
                                        break;
                                    case SendType.F2:
                                        //○送信
                                        senddata += "○";
                                        break;
                                    case SendType.F3:
                                        //×送信
                                        senddata += "×";
                                        break;
                                    // KIROKU above zero is sent as ○, exactly -1 as ×, and any
                                    // other value such as 0 leaves the mark empty.
                                    case SendType.F4:
                                        //記録送信
                                        if (unitTemp.SIGILIST[i].KIROKU > 0)
                                        { senddata += "○"; }
                                        else if (unitTemp.SIGILIST[i].KIROKU == -1)
                                        { senddata += "×"; }
                                        break;
                                }
                                // This comma closes the mark field whichever branch ran, including
                                // when nothing was appended.
                                senddata += ",";

                                //競技記録
                                if (stpParamSendType == SendType.F4 && unitTemp.SIGILIST[i].KIROKU > 0)
                                {
                                    // An F4 with a positive record sends metres, "m" and two-digit
                                    // centimetres, so "6" and "5" become "6m05"; F1 sends the
                                    // competitor's overall KIROKU in the same form; every other
                                    // case leaves the field empty.
                                    String[] strKiroku = RecordConverter.ConvertToStringArray(
                                        GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                    );
                                    senddata += strKiroku[0] + "m" + strKiroku[1].PadLeft(2, '0') + ",";
                                }
                                else if (stpParamSendType == SendType.F1)
                                {
                                    String[] strKiroku = RecordConverter.ConvertToStringArray(
                                        GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.KIROKU
                                    );
                                    senddata += strKiroku[0] + "m" + strKiroku[1].PadLeft(2, '0') + ",";
                                }
                                else
                                { 
                                    //記録が0以下記録空白送信
                                    senddata += ",";
                                }

                                //風速
                                senddata += unitTemp.KAZE + ",";

                                //順位
                                senddata += unitTemp.JYUNI + ",";

                                //UDユニバーサル用文字
                                senddata += ",";

                                //備考
                                senddata += "\r\n";
                                //送信データ作成
                                Int32 intNo = 0;    //通常送信は0
                                // The message number passed to MakeData is 1 for ○, × and record
                                // sends and stays 0 for F1.
                                switch (stpParamSendType)
                                {
                                    case SendType.F2:
                                    case SendType.F3:
                                    case SendType.F4:
                                        intNo = 1;  //○、×、記録の時はNo1とする
                                        break;
                                }

                                // The ms138 helper frames the CSV line into bytes, using the
                                // second argument 1 and the message number chosen above.
                                byWriteData = ms138.MakeData(senddata, 1, intNo);
                                break;

                            case SendType.F5:
                                //ターン送信
                                byWriteData = ms138.MakeTurnData();
                                break;
                            case SendType.F6:
                                //クリア送信
                                byWriteData = ms138.MakeDeleteData();
                                break;
                        }
                        //送信
                        if (byWriteData != null)
                        {
                            // Bytes go out through the adapter of the main scoreboard device, so
                            // this branch needs m_deviceDenko as well as m_deviceFDenko.
                            transmissionAdapter.SendB(byWriteData);
                        }
                    }
                }
                //●2017/04/13_追加_電光リアル表示対応
                if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "VGA" && m_AutoTurnFlg)
                {
                
                    // This block runs after the if-chain above, so with a VGA type and
                    // m_AutoTurnFlg set one action can produce both the D-frame and this CSV
                    // message; a return here still skips the wait.
                    if (m_deviceFDenko != true) { return; }
                    if (dataGridMain.CurrentCell == null) { return; }

                    //競技者情報取得
                    Int32 intKyogisyaNo = Convert.ToInt32(dataGridMain[0, dataGridMain.CurrentCell.RowIndex].Value);
                    // The competitor is looked up again because the earlier lookups are scoped to
                    // their own branches.
                    CM02300DataUnit unitTemp = m_List.Find(n => n.KYOGISYANO == intKyogisyaNo);
                    if (unitTemp == null) { return; }

                    //送信文字列の作成
                    senddata = string.Empty;
                    //種別ごとに文字列を作成
                    switch (stpParamSendType)
                    {
                        case SendType.F1:
                        case SendType.F2:
                        case SendType.F3:
                        case SendType.F4:
                            //競技名
                            senddata += m_Data.KYOGIMEI + ","; 
                            senddata += ",";                  //競技コードは使わない
                            //種目名
                            senddata += m_Data.ROUNDMEI + ",";
                            //組数
                            senddata += m_Data.KUMINO + ",";
                            senddata += ",";    //2017/08/10_書式間違い修正
                            //通過記録
                            senddata += RecordConverter.ConvertToString(GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, m_Data.TUKAKIROKU) + ",";
                            //競技者コード
                            senddata += unitTemp.KYOGISYANO + ",";      //20170113修正
                            //競技者番号
                            senddata += unitTemp.NUMBER2.ToString() + ",";
                            //競技者略称名
                            senddata += unitTemp.KYOGISYARYAKU + ",";
                            //競技者氏名ｶﾅ名
                            senddata += unitTemp.KYOGISYAKANA + ",";
                            //所属名
                            senddata += unitTemp.SYOZOKUMEI + ",";
                            //個人所属略称名(現状出力なし)
                            senddata += unitTemp.KOJINSYOZOKUTIMEI + ",";
                            //レーン番号
                            senddata += unitTemp.LANE.ToString() + ",";
                            //回数
                            senddata += kaisu.ToString() + ",";

                            //種別ごとに項目生成の分岐
                            switch (stpParamSendType)
                            {
                                case SendType.F1:
                                    //○×なし
                                    senddata += "" ?? "";
                                    break;
                                case SendType.F2:
                                    //○送信
                                    senddata += "○";
                                    break;
                                case SendType.F3:
                                    //×送信
                                    senddata += "×";
                                    break;
                                case SendType.F4:
                                    //記録送信
                                    if (unitTemp.SIGILIST[i].KIROKU > 0)
                                    { senddata += "○"; }
                                    else if (unitTemp.SIGILIST[i].KIROKU == -1)
                                    { senddata += "×"; }
                                    break;
                            }
                            senddata += ",";

                            //競技記録
                            if (stpParamSendType == SendType.F4 && unitTemp.SIGILIST[i].KIROKU > 0)
                            {
                                String[] strKiroku = RecordConverter.ConvertToStringArray(
                                    GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                );
                                senddata += strKiroku[0] + "m" + strKiroku[1].PadLeft(2, '0') + ",";
                            }
                            else if (stpParamSendType == SendType.F1)
                            {
                                String[] strKiroku = RecordConverter.ConvertToStringArray(
                                    GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.KIROKU
                                );
                                senddata += strKiroku[0] + "m" + strKiroku[1].PadLeft(2, '0') + ",";
                            }
                            else
                            { 
                                // For ○ and × the selected attempt's stored record is still
                                // converted and sent here, rather than the empty field the MS138
                                // line uses.
                                String[] strKiroku = RecordConverter.ConvertToStringArray(
                                    GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                );
                                senddata += strKiroku[0] + "m" + strKiroku[1].PadLeft(2, '0') + ",";
                            }
                            

                            //風速
                            senddata += unitTemp.KAZE + ",";

                            //順位
                            senddata += unitTemp.JYUNI + ",";
                            
                            //歴代記録コメントの判定
                            var chk = false;
                            //競技合体時は競技者の競技番号から歴代記録を取得
                            var taikai = 0;
                            // For combined events (GATTAIFLG 2) the event number is resolved per
                            // competitor and m_RekidaiList is reloaded for it before matching;
                            // otherwise the list as already loaded is used.
                            if (m_Data.GATTAIFLG == 2)
                            {
                                taikai = GetKyogiNoForKyogiGattai(m_Taikaino, m_Data.KYOGINO, unitTemp.KYOGISYANO);
                                SetRekidaiDataByKyogiNo(taikai);
                            }
                            
                            // The history comment is considered only when the competitor's
                            // COMMENTRYAKU contains at least one entry's COMMENTRYAKU; the loop
                            // stops at the first match.
                            for (int j = 0; j < m_RekidaiList.Count; j++)
                            {
                                if (unitTemp.COMMENTRYAKU.Contains(m_RekidaiList[j].COMMENTRYAKU))
                                {
                                    chk = true;
                                    break;
                                }
                            }
                            
                            var flag = false;
                            if (chk)
                            {
                               
                                    //風速2.0以下の時のみ表示
                                    if (stpParamSendType == SendType.F2 && unitTemp.SIGILIST[i].KIROKU > 0 || stpParamSendType == SendType.F4 && unitTemp.SIGILIST[i].KIROKU > 0)
                                    {                       
                                        
                                        // Wind is compared as a decimal: "1.8" or "2.0" qualifies,
                                        // "2.1" does not, and empty text does not; text that is
                                        // not a number throws and ends the call through the outer
                                        // catch.
                                        if (!string.IsNullOrEmpty(unitTemp.SIGILIST[i].KAZE) && Convert.ToDecimal(unitTemp.SIGILIST[i].KAZE) <= Convert.ToDecimal("2.0"))
                                        {
                                            flag = true;
                                        }
                                    }
                                    else if (stpParamSendType == SendType.F1 && !string.IsNullOrEmpty(unitTemp.KAZE) && Convert.ToDecimal(unitTemp.KAZE) <= Convert.ToDecimal("2.0"))
                                    {
                                        flag = true;
                                    }
                                  
                            }                             
                            
                            // When qualified, the text from GetRekidaiCommentVGA takes the place
                            // of the empty comment field, built from the attempt record for ○ or
                            // record sends and from the overall record for F1.
                            if (flag)
                            { 
                                if (stpParamSendType == SendType.F2 && unitTemp.SIGILIST[i].KIROKU > 0 || stpParamSendType == SendType.F4 && unitTemp.SIGILIST[i].KIROKU > 0)
                                { senddata += GetRekidaiCommentVGA(unitTemp, unitTemp.SIGILIST[i].KIROKU); }
                                else if (stpParamSendType == SendType.F1)
                                { senddata += GetRekidaiCommentVGA(unitTemp, unitTemp.KIROKU); }
                                else
                                { senddata += ","; }
                                
                            }
                            else
                            { 
                                senddata += ","; 
                            }
                            
                           
                            //備考
                            senddata += "\r\n";
                            //送信データ作成
                            //文字数データ作成
                            var mojisu = string.Empty;
                            // The prefix is "10" for F1 and "11" for ○, × and record sends.
                            switch (stpParamSendType)
                            {
                                case SendType.F1:
                                    mojisu = "10";
                                    break;
                                case SendType.F2:
                                case SendType.F3:
                                case SendType.F4:
                                    mojisu = "11";
                                    break;
                            }

                            // The length field counts the Shift-JIS byte length of the body plus
                            // the two prefix characters, zero-padded to four digits; a 120-byte
                            // body with prefix "10" becomes "10" + "0122" + body. The four length
                            // digits themselves are not counted.
                            senddata = mojisu + Convert.ToString(Encoding.GetEncoding("shift-jis").GetBytes(senddata).Length + mojisu.Length).PadLeft(4, '0') + senddata;
                            break;

                        case SendType.F5:
                            //ターン送信
                            senddata = "920000";
                            break;
                        case SendType.F6:
                            senddata = "910000";
                            break;
                    }
                    //送信
                    SendFDenko(senddata);
                    
                }


                //専用電光表(NMS803)用処理
                if (this.SubDenko_Type == "NMS803") { 

                    //電光表送信可能ではない場合処理しない
                    if (m_deviceFDenko != true) { return; }
                    // nms803 is cleared after a failed send, so once a send fails this block does
                    // nothing until nms803 is assigned again.
                    if (nms803 == null) { return; }

                    //競技者触っていない場合等処理しない
                    if (dataGridMain.CurrentCell == null) { return; }

                    //競技者情報取得
                    int kyogisyano = Convert.ToInt32(dataGridMain[0, dataGridMain.CurrentCell.RowIndex].Value);
                    CM02300DataUnit unitTemp = m_List.Find(n => n.KYOGISYANO == kyogisyano);
                    if (unitTemp == null) { return; }

                    //送信文字列の作成
                    senddata = string.Empty;

                    //種別ごとに文字列を作成
                    switch (stpParamSendType)
                    {
                        // Only F1, F4 and F6 produce an NMS803 message; ○, × and turn have no case
                        // here and send nothing to this board.
                        case SendType.F1:
                        case SendType.F4:
                            //競技名
                            senddata += m_Data.KYOGIMEI + ","; 
                            // Empty field in the same position as the unused event-code field of
                            // the other CSV formats.
                            senddata += ",";                  
                            //種目名
                            senddata += m_Data.ROUNDMEI + ",";
                            //組数
                            senddata += m_Data.KUMINO + ",";
                            senddata += ",";    
                            //通過記録
                            senddata += RecordConverter.ConvertToString(GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, m_Data.TUKAKIROKU) + ",";
                            //レーン順番
                            senddata += unitTemp.NUMBER1.ToString() + ",";
                            //競技者番号
                            senddata += unitTemp.NUMBER2.ToString() + ",";
                            //競技者名
                            senddata += unitTemp.KYOGISYAMEI + ",";
                            //競技者氏名ｶﾅ名
                            senddata += unitTemp.KYOGISYAKANA + ",";
                            //競技者氏名略称
                            senddata += unitTemp.KYOGISYARYAKU + ",";
                            //所属名
                            senddata += unitTemp.SYOZOKUMEI + ",";
                            //個人所属略称名(現状出力なし)
                            senddata += unitTemp.KOJINSYOZOKUTIMEI + ",";
                            //レーン番号
                            senddata += unitTemp.LANE.ToString() + ",";
                            //回数
                            senddata += kaisu.ToString() + ",";

                            //種別ごとに項目生成の分岐
                            switch (stpParamSendType)
                            {
                                case SendType.F1:
                                    //○×なし
                                    senddata += "" ?? "";
                                    break;
                                case SendType.F2:
                                    //○送信
                                    senddata += "○";
                                    break;
                                case SendType.F3:
                                    //×送信
                                    senddata += "×";
                                    break;
                                case SendType.F4:
                                    //記録送信
                                    if (unitTemp.SIGILIST[i].KIROKU > 0)
                                    { senddata += "○"; }
                                    else if (unitTemp.SIGILIST[i].KIROKU == -1)
                                    { senddata += "×"; }
                                    break;
                            }
                            senddata += ",";

                            //競技記録 記録0以下の時は空白
                            if (stpParamSendType == SendType.F4 && unitTemp.SIGILIST[i].KIROKU > 0)
                            {
                                // The attempt record, like the attempt wind below, is sent only
                                // for F4 with a positive record; F1 leaves both fields empty.
                                String[] strKiroku = RecordConverter.ConvertToStringArray(
                                    GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.SIGILIST[i].KIROKU
                                );
                                senddata += strKiroku[0] + "m" + strKiroku[1].PadLeft(2, '0') + ",";
                            }
                            else
                            {
                                senddata += ",";
                            }


                            //風速 記録0以下の時は空白
                            if (stpParamSendType == SendType.F4 && unitTemp.SIGILIST[i].KIROKU > 0)
                            {
                                senddata += unitTemp.SIGILIST[i].KAZE + ",";
                            }
                            else
                            {
                                senddata += ",";
                            }



                                        //順位
                                        senddata += unitTemp.JYUNI + ",";

                            //規格外文字
                            senddata += ",";

                            //競技者記録
                            String[] strKiroku2 = RecordConverter.ConvertToStringArray(
                                                    GenericCodeMap.GroupOf("RecordingUnits")["Meters"].Code, 0, unitTemp.KIROKU
                                                );
                            // The competitor's overall record and its wind are appended for both
                            // F1 and F4, after the attempt fields.
                            senddata += strKiroku2[0] + "m" + strKiroku2[1].PadLeft(2, '0') + ",";

                            //競技者記録の風速
                            senddata += unitTemp.KAZE + ",";



                            //備考
                            senddata += "\r\n";
                        

                        //送信データ作成
                        int SendmojiSu = 0;    //通常送信は0

                        // The first argument to SendDenbun is 1 for record sends and 0 for F1.
                        switch (stpParamSendType)
                        {

                            case SendType.F4 :
                                SendmojiSu = 1;  //記録の時はNo1とする
                                break;
                        }

                        // A false result from SendDenbun discards nms803, and the null check above
                        // then skips this board on later calls.
                        if (nms803.SendDenbun(SendmojiSu, 1, m_Data.SYUMOKUKUBUN, senddata)) { }
                        else { nms803 = null; }           



                             break;

                     //データ削除
                        case SendType.F6:
                        // Clear follows the same rule: a failed SendDelete discards nms803.
                        if(nms803.SendDelete()){ }
                        else{ nms803 = null; }
                        break;

                    }


                }

                Int32 intTime = 0;
                try  ////コンフィグの存在チェックがされていない場合の暫定対応
                {                   
                    // WaitTime is read as milliseconds for Thread.Sleep, pausing the calling
                    // thread after the sends; a missing or non-numeric setting throws inside this
                    // try and is swallowed, so no pause happens.
                    intTime = Convert.ToInt32(PrimaryGears.MissionSettings["ScoreBoard"]["WaitTime"].Value.ToString());
                    Thread.Sleep(intTime);
                }
                catch
                { ;}

            }
            catch (Exception ex)
            {
                // Any exception, such as a missing ScoreBoard Type setting, is logged as an error
                // and not rethrown, so the caller sees no failure and any message not yet sent is
                // simply dropped.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion
    }
}
