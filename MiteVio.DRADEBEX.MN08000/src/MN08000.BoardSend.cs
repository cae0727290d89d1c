/*
 * Turns the selected row of DgvFieldDenkoData into scoreboard frames and sends them.
 * SendDenko_TakasaTyoyaku and SendDenko are the two entry points, and each takes a SendType from
 * F1 to F6. Both read the row's seven cells into strings and pick a frame layout from the
 * ScoreBoard Type setting: MS132, VGA or MS800, FD-4, and in SendDenko_TakasaTyoyaku also MS138.
 * They send that frame through the TransmissionAdapter of mDeviceFieldDenko. For VGA they then
 * build a comma-separated frame for SendFDenko, which writes it over a short-lived TCP connection
 * and clears the shared mDeviceFDenkoFlg on a socket error; SendDenko_TakasaTyoyaku can also feed
 * the NMS803 board. CheckString backs every digit check, a failed check shows a warning and
 * returns at once, and a pass that reaches the end pauses for the configured WaitTime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.OuterDeviceControl;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.NMS803;
using MiteVio.DRADEBEX.MS138;

namespace MiteVio.DRADEBEX.MN08000
{
    public partial class MN08000 : UserControl, IPage, IHostFunctionClient
    {
        #region データ送信

        /// <summary>
        /// 墜落点(高さ調)結果送信処理
        /// </summary>
        /// <param name="type">SendType</param>
        private void SendDenko_TakasaTyoyaku(SendType type)
        {
            // Everything after this point, from grid access to settings lookup to each send, runs
            // inside this try, so an exception ends the whole call in the final catch and no later
            // board receives anything.
            try
            {
                // フィールド電光通信気
                if (mDeviceFieldDenko == null) { return; }
                // Both guards return silently, with no message and no WaitTime pause, so the grid
                // is never read unless the field device exists and reports itself open.
                if (!mDeviceFieldDenko.IsOpend) { return; }

                // SendData is shared by every board block below; each block resets or overwrites
                // it before building its own frame, so nothing from the serial frame leaks into
                // the TCP or NMS803 frame.
                string SendData = string.Empty;

                //表示中の選手の表から人数、エントリーNO、名前、記録、動画時間、成否、種目を取り出す	
                int i = DgvFieldDenkoData.CurrentRow.Index;

                // The seven values start empty, so a null cell leaves its field empty rather than
                // throwing. Cells 0 to 6 of the current row map in order to these variables, and
                // every frame below reads only these copies, not the grid.
                string NumberOfPeople = string.Empty;
                string PlayerNo = string.Empty;
                string PlayerName = string.Empty;
                string Kiroku = string.Empty;
                string Jikan = string.Empty;
                string Seihi = string.Empty;
                string Shumoku = string.Empty;

                //選手表示のセルに値が無ければナル参照で表を止める
                if (DgvFieldDenkoData.Rows[i].Cells[0].Value != null)
                {
                    // Cell 0 is the value checked under the trial-order warning and shown in the
                    // four-wide field when NumberDisp is "1".
                    NumberOfPeople = DgvFieldDenkoData.Rows[i].Cells[0].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[1].Value != null)
                {
                    // Cell 1 is appended straight after the leading "D", "H" or "L" in the
                    // fixed-width frames, so its length decides where every later field starts.
                    PlayerNo = DgvFieldDenkoData.Rows[i].Cells[1].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[2].Value != null)
                {
                    // Cell 2 is cut or padded differently per board: last four characters here for
                    // MS132, first five for FD-4, but sent whole in the comma-separated frames.
                    PlayerName = DgvFieldDenkoData.Rows[i].Cells[2].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[3].Value != null)
                {
                    // Cell 3 goes into a fixed 20-wide field for FD-4 and unchanged into the
                    // comma-separated frames.
                    Kiroku = DgvFieldDenkoData.Rows[i].Cells[3].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[4].Value != null)
                {
                    Jikan = DgvFieldDenkoData.Rows[i].Cells[4].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[5].Value != null)
                {
                    // Cell 5 is only used by the comma-separated frames, where it must pass the
                    // digit check under the rank warning before being appended.
                    Seihi = DgvFieldDenkoData.Rows[i].Cells[5].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[6].Value != null)
                {
                    // Cell 6 is appended after the name or trial-order field; it is padded to four
                    // only in the MS132 layout of this method.
                    Shumoku = DgvFieldDenkoData.Rows[i].Cells[6].Value.ToString();
                }

                #region MS132
                // This value selects at most one of the three serial blocks that follow. The VGA
                // and NMS803 blocks further down are separate if statements, so they are checked
                // whatever was matched here.
                string ScoreBoardType = PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString();
                //ヘッダーとフッター(バイト配列)
                TransmissionAdapter objTa = mDeviceFieldDenko.GetTransmissionAdapter();

                // VGA and MS800 share the MS132 single-line layout. For VGA this serial frame goes
                // out first, and the TCP frame built further down follows it in the same call.
                if (ScoreBoardType == "MS132" || ScoreBoardType == "VGA" || ScoreBoardType == "MS800")
                {
                    string strNum = string.Empty;
                    try
                    {
                        strNum = PrimaryGears.MissionSettings["ScoreBoard"]["NumberDisp"].Value.ToString();
                    }
                    catch
                    {
                        strNum = "0";
                    }
                    // NumberDisp "1" shows the trial order in the four-wide field, any other value
                    // shows the name. A missing or unreadable setting counts as "0".
                    if (strNum == "1")
                    {
                        // F1 to F3 validate the row and build a data line, while F5 and F6 send
                        // one-letter commands that ignore the row values read above.
                        switch (type)
                        {
                            case SendType.F1:
                            case SendType.F2:
                            case SendType.F3:
                                // Each check shows a warning and returns before anything is sent,
                                // so a bad value leaves the board unchanged. An empty string
                                // passes, since the pattern finds no non-digit.
                                if (CheckString(NumberOfPeople))
                                {
                                    MessageBox.Show("試技順は半角数字を入力してください", "WARNING",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                if (CheckString(PlayerNo))
                                {
                                    MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                // This inner switch on the same type only chooses the closing
                                // character: a space for F1, 'O' for F2 and 'X' for F3. The fields
                                // before it are identical for all three.
                                switch (type)
                                {
                                    case SendType.F1:
                                        // The field after "D" is only checked to be digits, not
                                        // fixed in width, so the positions of the later fields
                                        // shift with its length.
                                        SendData = "D" + PlayerNo + NumberOfPeople.PadLeft(4, ' ') + Shumoku.PadLeft(4, ' ') + " ";
                                        break;
                                    case SendType.F2:
                                        // 0x4F and 0x58 are the characters 'O' and 'X'; they mark
                                        // a success and a failure in the last position of the
                                        // frame.
                                        SendData = "D" + PlayerNo + NumberOfPeople.PadLeft(4, ' ') + Shumoku.PadLeft(4, ' ') + Convert.ToChar(0x4F);
                                        break;
                                    case SendType.F3:
                                        SendData = "D" + PlayerNo + NumberOfPeople.PadLeft(4, ' ') + Shumoku.PadLeft(4, ' ') + Convert.ToChar(0x58);
                                        break;
                                }
                                break;
                            case SendType.F5:
                                // No digit checks run for F5 and F6, so these commands go out even
                                // when the row holds invalid values.
                                SendData = "T";
                                break;
                            case SendType.F6:
                                SendData = "B";
                                break;
                        }
                    }
                    else
                    {
                        switch (type)
                        {
                            case SendType.F1:
                            case SendType.F2:
                            case SendType.F3:
                                // In this branch NumberOfPeople is not part of the frame, so only
                                // PlayerNo is checked before building.
                                if (CheckString(PlayerNo))
                                {
                                    MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                // A name over four characters keeps its last four, so the
                                // four-wide field holds the tail of the value; shorter names are
                                // left-padded with PadLeft below.
                                if (4 < PlayerName.Length)
                                {
                                    // 4桁以上は文字列の後ろ4桁のみ表示
                                    PlayerName = PlayerName.Substring(PlayerName.Length - 4, 4);
                                }
                                switch (type)
                                {
                                    case SendType.F1:
                                        // Example: PlayerNo "1", PlayerName "ABCDEF" cut to "CDEF"
                                        // and Shumoku "2.00" give "D1CDEF2.00 ". A name such as
                                        // "AB" becomes "  AB" instead.
                                        SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + Shumoku.PadLeft(4, ' ') + " ";
                                        break;
                                    case SendType.F2:
                                        SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + Shumoku.PadLeft(4, ' ') + Convert.ToChar(0x4F);
                                        break;
                                    case SendType.F3:
                                        SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + Shumoku.PadLeft(4, ' ') + Convert.ToChar(0x58);
                                        break;
                                }
                                break;
                            case SendType.F5:
                                SendData = "T";
                                break;
                            case SendType.F6:
                                SendData = "B";
                                break;
                        }

                    }
                    // Types outside this switch, such as F4 here, leave SendData empty, and an
                    // empty body is still sent.
                    objTa.SetBodyData("Data", SendData);
                    // The serial frame is sent here, before any TCP or NMS803 frame built later in
                    // this method, so a later validation failure cannot stop it.
                    objTa.Send();
                }
                #endregion
                #region FD-4
                else if (ScoreBoardType == "FD-4")
                {
                    // FD-4 builds a full record only for F1. F2 and F3 send "O" and "X", F5 and F6
                    // send "T" and "E", and F4 has no case, so an empty body is sent.
                    switch (type)
                    {
                        case SendType.F1:
                            SendData = "H";//ヘッダ
                            // The record opens with "H" and the block number " 1"; the fields that
                            // follow are appended in this fixed order.
                            SendData += " 1";  //ブロック番号

                            // The checks come after SendData has been started, but returning
                            // discards the partial string, so nothing reaches the board on a bad
                            // value.
                            if (CheckString(PlayerNo))
                            {
                                MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // PlayerNo is appended with no padding, so a two-digit value moves
                            // every later field one position right.
                            SendData += PlayerNo;

                            if (CheckString(NumberOfPeople))
                            {
                                MessageBox.Show("試技順は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // NumberOfPeople is also appended unpadded, right after PlayerNo, so
                            // the two run together: "3" and "12" give "312".
                            SendData += NumberOfPeople;

                            // Here a name longer than five keeps the first five characters, unlike
                            // SendDenko, which keeps the last five.
                            if (5 < PlayerName.Length)
                            {
                                PlayerName = PlayerName.Substring(0, 5);
                            }
                            else
                            {
                                // A name of five or fewer characters is padded on the left, so
                                // "AB" becomes "   AB"; the field is always five wide.
                                PlayerName = PlayerName.PadLeft(5, ' ');
                            }
                            SendData += PlayerName;

                            // Padding first and then trimming gives exactly 20 characters: short
                            // values are right-padded, long ones are cut to their first 20.
                            Kiroku = Kiroku.PadRight(20, ' ');

                            if (20 < Kiroku.Length)
                            {
                                Kiroku = Kiroku.Remove(20);
                            }
                            SendData += Kiroku;

                            // Shumoku is appended with no width control, unlike the fields before
                            // it, so the trailing blocks shift with its length.
                            SendData += Shumoku;
                            // Three blocks of spaces close the record after Shumoku.
                            SendData += "                                                                     ";
                            SendData += "   ";
                            SendData += "                                                         ";
                            break;
                        case SendType.F2:
                            SendData = "O";//応答
                            break;
                        case SendType.F3:
                            SendData = "X";
                            break;
                        case SendType.F5:
                            SendData = "T";//試合開始
                            break;
                        case SendType.F6:
                            SendData = "E";//消去
                            break;
                    }
                    // The FD-4 record or command goes through the same SetBodyData and Send pair
                    // as the other serial layouts.
                    objTa.SetBodyData("Data", SendData);
                    objTa.Send();
                }
                #endregion
                #region MS138
                else if (ScoreBoardType == "MS138")
                {
                    // MS138 builds a comma-separated line, then mMS138 turns it into bytes that
                    // are sent with SendB instead of the SetBodyData and Send pair.
                    SendData = string.Empty;

                    switch (type)
                    {
                        case SendType.F1:
                        case SendType.F2:
                        case SendType.F3:
                        case SendType.F4:
                            // The line starts with txtKyogiMei, an empty field, cmbRound, cmbKumi,
                            // an empty field and txtTukaKiroku, then the row values. Any comma
                            // inside a text box value adds a field and shifts the rest.
                            SendData += txtKyogiMei.Text + ",";
                            SendData += ",";
                            // SelectedItem is null when nothing is chosen; ToString then throws,
                            // and the outer catch logs the error and nothing is sent.
                            SendData += cmbRound.SelectedItem.ToString() + ",";
                            SendData += cmbKumi.SelectedItem.ToString() + ",";
                            SendData += ",";
                            SendData += txtTukaKiroku.Text + ",";
                            SendData += ",";
                            SendData += PlayerName + ",";
                            SendData += Kiroku + ",";
                            SendData += ",";
                            SendData += Jikan + ",";
                            SendData += ",";

                            // A failed check returns after part of the line is built; the partial
                            // line is dropped and neither the frame nor the wait happens.
                            if (CheckString(NumberOfPeople))
                            {
                                MessageBox.Show("試技順は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += NumberOfPeople + ",";

                            if (CheckString(PlayerNo))
                            {
                                MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += PlayerNo + ",";

                            switch (type)
                            {
                                case SendType.F1:
                                case SendType.F4:
                                    // For F1 and F4 the mark field stays empty, but the comma
                                    // after the switch still keeps its position in the line.
                                    SendData += string.Empty;
                                    break;
                                case SendType.F2:
                                    // F2 writes the success mark "○" and F3 the failure mark "×",
                                    // both full-width characters.
                                    SendData += "○";
                                    break;
                                case SendType.F3:
                                    SendData += "×";
                                    break;
                            }
                            SendData += ",";
                            SendData += Shumoku + ",";
                            SendData += ",";

                            // Seihi is validated last, so a row whose other values pass can still
                            // be rejected here by a non-digit rank.
                            if (CheckString(Seihi))
                            {
                                MessageBox.Show("順位は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += Seihi + ",";
                            SendData += ",";
                            // The CRLF is part of the text given to MakeData, not added by the
                            // transport.
                            SendData += "\r\n";

                            // x is 1 for frames that carry a result (F2, F3, F4) and 0 for F1; it
                            // is passed to MakeData as its third argument.
                            int x = 0;
                            switch (type)
                            {
                                case SendType.F2:
                                case SendType.F3:
                                case SendType.F4:
                                    x = 1;
                                    break;
                            }

                            // MakeData receives the whole line with its CRLF, a second argument of
                            // 1 in every case, and x as worked out above.
                            byte[] denbunData = mMS138.MakeData(SendData, 1, x);

                            objTa.SendB(denbunData);

                            break;

                        case SendType.F5:
                            // F5 and F6 need no row data; mMS138 supplies complete byte frames for
                            // them.
                            byte[] senbun = mMS138.MakeTurnData();

                            objTa.SendB(senbun);

                            break;

                        case SendType.F6:
                            byte[] senbun1 = mMS138.MakeDeleteData();

                            objTa.SendB(senbun1);

                            break;
                    }
                }
                #endregion

                /******************************
                 * フィールド電光追加 ここから
                 * ***************************/
                #region フィールド電光送信
                if (ScoreBoardType == "VGA" && mDeviceFDenkoFlg)
                {
                    // 選手順位データ作成
                    SendData = string.Empty;

                    // This block runs after the serial frame whenever the board is VGA and TCP is
                    // still enabled. F1 to F4 build a comma-separated line that is then prefixed
                    // with a code and a length; F5 and F6 send fixed frames.
                    switch (type)
                    {
                        case SendType.F1:
                        case SendType.F2:
                        case SendType.F3:
                        case SendType.F4:
                            SendData += txtKyogiMei.Text + ",";
                            SendData += ",";
                            // SelectedItem.ToString throws when no round or group is chosen; the
                            // serial frame has already gone out, so only the TCP frame and the
                            // wait are lost.
                            SendData += cmbRound.SelectedItem.ToString() + ",";
                            SendData += cmbKumi.SelectedItem.ToString() + ",";
                            SendData += ",";
                            SendData += txtTukaKiroku.Text + ",";
                            SendData += ",";
                            SendData += PlayerName + ",";
                            SendData += Kiroku + ",";
                            SendData += ",";
                            SendData += Jikan + ",";
                            SendData += ",";

                            // For NumberDisp other than "1" the serial block did not check
                            // NumberOfPeople, so a bad value can return here after the serial
                            // frame was already sent.
                            if (CheckString(NumberOfPeople))
                            {
                                MessageBox.Show("試技順は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += NumberOfPeople + ",";
                            
                            if (CheckString(PlayerNo))
                            {
                                MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += PlayerNo + ",";

                            switch (type)
                            {
                                case SendType.F1:
                                case SendType.F4:
                                    SendData += string.Empty;
                                    break;
                                case SendType.F2:
                                    // The mark rule matches the MS138 line: empty for F1 and F4,
                                    // "○" for F2, "×" for F3.
                                    SendData += "○";
                                    break;
                                case SendType.F3:
                                    SendData += "×";
                                    break;
                            }
                            SendData += ",";
                            SendData += Shumoku + ",";
                            SendData += ",";

                            // A non-digit rank returns here as well, after the serial frame and
                            // before the TCP frame or the wait.
                            if (CheckString(Seihi))
                            {
                                MessageBox.Show("順位は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += Seihi + ",";
                            SendData += ",";
                            SendData += "\r\n";

                            string prefix = string.Empty;

                            switch (type)
                            {
                                case SendType.F1:
                                    // Prefix "10" marks the frame built for F1, and "11" the
                                    // frames for F2 to F4; the prefix sits in front of the length
                                    // field computed below.
                                    prefix = "10";
                                    break;
                                case SendType.F2:
                                case SendType.F3:
                                case SendType.F4:
                                    prefix = "11";
                                    break;
                            }

                            // The length field counts the prefix plus the Shift-JIS byte count of
                            // the body, zero-padded to four digits; it does not count its own four
                            // characters. Example: prefix "10" and a 100-byte body give "0102", so
                            // the frame is "10" + "0102" + body. Byte count, not character count,
                            // matters because full-width characters take two bytes in Shift-JIS.
                            SendData = prefix +
                                       Convert.ToString(Encoding.GetEncoding("shift-jis").GetBytes(SendData).Length + prefix.Length).PadLeft(4, '0') + 
                                       SendData;

                            break;
                        case SendType.F5:
                            // F5 and F6 use fixed six-character strings with no body and no length
                            // computation; SendFDenko still wraps them in STX and ETX.
                            SendData = "920000";
                            break;
                        case SendType.F6:
                            SendData = "910000";
                            break;
                    }

                    // SendFDenko opens its own connection. On a socket error it shows a message
                    // and clears mDeviceFDenkoFlg but does not throw, so this method goes on to
                    // the NMS803 block and the wait.
                    SendFDenko(SendData);
                }
                #endregion
                #region NMS803
                // This block depends on SubDenko_Type, not ScoreBoardType, so it can run in
                // addition to one of the board blocks above. F5 has no case here and sends
                // nothing.
                if (SubDenko_Type == "NMS803")
                {
                    SendData = string.Empty; ;

                    switch (type)
                    {
                        case SendType.F1:
                        case SendType.F2:
                        case SendType.F3:
                        case SendType.F4:
                            // The NMS803 line follows the same order as the VGA line up to Kiroku,
                            // but is sent through mNMS803 instead of TCP.
                            SendData += txtKyogiMei.Text + ",";
                            SendData += ",";
                            // Convert.ToString turns a null SelectedItem into an empty string, so
                            // here, unlike the MS138 and VGA blocks, no round or group selection
                            // leaves an empty field instead of throwing.
                            SendData += Convert.ToString(cmbRound.SelectedItem) + ",";
                            SendData += Convert.ToString(cmbKumi.SelectedItem) + ",";
                            SendData += ",";
                            SendData += txtTukaKiroku.Text + ",";
                            SendData += ",";
                            SendData += PlayerName + ",";
                            SendData += Kiroku + ",";
                            // Two empty fields follow Kiroku here, one more than in the VGA and
                            // MS138 lines, so Jikan and every later field sit one position further
                            // right.
                            SendData += ",";
                            SendData += ",";
                            SendData += Jikan + ",";
                            SendData += ",";

                            // These checks can return after the serial and TCP frames have already
                            // gone out in the same call.
                            if (CheckString(NumberOfPeople))
                            {
                                MessageBox.Show("試技順は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += NumberOfPeople + ",";
                            if (CheckString(PlayerNo))
                            {
                                MessageBox.Show("試技回数は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += PlayerNo + ",";

                            switch (type)
                            {
                                case SendType.F1:
                                case SendType.F4:
                                    SendData += string.Empty;
                                    break;
                                case SendType.F2:
                                    SendData += "○";
                                    break;
                                case SendType.F3:
                                    SendData += "×";
                                    break;
                            }
                            // Shumoku is also repeated near the end of the line.
                            SendData += ",";
                            SendData += Shumoku + ",";
                            SendData += ",";

                            if (CheckString(Seihi))
                            {
                                MessageBox.Show("順位は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += Seihi + ",";
                            SendData += ",";
                            SendData += Shumoku;
                            SendData += ",";
                            SendData += "\r\n";

                            // nTunk follows the same rule as x above: 1 for F2, F3 and F4, 0 for
                            // F1.
                            int nTunk = 0;
                            switch (type)
                            {
                                case SendType.F2:
                                case SendType.F3:
                                case SendType.F4:
                                    nTunk = 1;
                                    break;
                            }

                            // SendDenbun receives nTunk, the constants 1 and 5, and the full line
                            // with its CRLF.
                            mNMS803.SendDenbun(nTunk, 1, 5, SendData);
                            break;

                        case SendType.F6:
                            // F6 clears the NMS803 board with SendDelete and no row data.
                            mNMS803.SendDelete();
                            break;
                    }
                }
                #endregion
                /******************************
                 * フィールド電光追加 ここまで
                 * ***************************/

                // ウエイト処理
                try
                {
                    // A missing or non-numeric WaitTime throws, and the empty catch then skips the
                    // pause. A negative value other than -1 makes Sleep throw, and that is
                    // swallowed too. The pause runs only when no earlier validation returned.
                    int waitTime = Convert.ToInt32(PrimaryGears.MissionSettings["ScoreBoard"]["WaitTime"].Value.ToString());
                    // The value is in milliseconds: a setting of 500 blocks the calling thread for
                    // half a second, which spaces out consecutive sends.
                    System.Threading.Thread.Sleep(waitTime);
                }
                catch
                {
                }


            }
            catch (System.Exception ex)
            {
                // Any failure here, such as no current row giving a null CurrentRow, is only
                // logged; the user sees no message.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// TCP通信
        /// </summary>
        /// <param name="str"></param>
        private void SendFDenko(string str)
        {
            // Receives a finished frame; this method only adds STX and ETX and writes it to
            // mFDenkoSockServer on mFDenkoSockPort.
            try
            {
                // A negative port marks TCP as not configured. The flag is cleared so that
                // the VGA blocks of both send methods are skipped from then on.
                if (mFDenkoSockPort < 0)
                {
                    mDeviceFDenkoFlg = false;
                    return;
                }
                // A new connection is opened and closed for every message; the using blocks close
                // the stream and socket even when Write throws.
                using (TcpClient objTcp = new TcpClient(mFDenkoSockServer, mFDenkoSockPort))
                {
                    // The constructor above connects at once, so a refused or unanswered
                    // connection raises the SocketException before any stream is opened.
                    using (NetworkStream objNet = objTcp.GetStream())
                    {
                        // 送信データリスト
                        List<byte> lstSendData = new List<byte>();
                        // Each frame is wrapped in STX (0x02) and ETX (0x03) around the Shift-JIS
                        // body.
                        lstSendData.Add(0x02);
                        // Shift-JIS keeps ASCII as one byte each and full-width characters such as
                        // "○" as two, so "AB" becomes 02 41 42 03 on the wire.
                        lstSendData.AddRange(Encoding.GetEncoding("shift-jis").GetBytes(str));
                        lstSendData.Add(0x03);

                        // リストを配列化
                        byte[] SendDatas = lstSendData.ToArray();
                        // The whole frame goes out in one Write; nothing is read back, so no reply
                        // from the server is awaited before the connection closes.
                        objNet.Write(SendDatas, 0, SendDatas.Length);
                    }
                }
            }
            catch(SocketException e)
            {
                // The exception is logged before any message is shown, so every socket failure
                // leaves a trace entry even if the user dismisses the dialog.
                LogSender.SendTraceLog(TraceType.Error, e);
                // Whichever socket error occurs, mDeviceFDenkoFlg is cleared, so the user must
                // reload the settings to send over TCP again. Errors other than SocketException
                // are not caught here; they reach the caller's catch.
                if (e.ErrorCode == SOCKET_ERROR_10060)
                {
                    // The three branches differ only in the text given to PrimaryGears.ShowError;
                    // each ends by turning TCP sending off.
                    PrimaryGears.ShowError(string.Empty,
                        "フィールド電光サーバからの応答がありません。\r\n\r\n再度フィールド電光に接続するには、「INI読込ボタン」を押して下さい。");
                    mDeviceFDenkoFlg = false;
                }
                else if (e.ErrorCode == SOCKET_ERROR_10061)
                {
                    PrimaryGears.ShowError(string.Empty,
                        "フィールド電光ホスト名が設定されていません。\r\niniファイルを確認してください。");
                    mDeviceFDenkoFlg = false;
                }
                else
                {
                    PrimaryGears.ShowError(string.Empty,
                        "フィールド電光サーバとの通信に失敗しました。\r\n\r\n再度フィールド電光に接続するには、「INI読込ボタン」を押して下さい。");
                    mDeviceFDenkoFlg = false;
                }
            }
        }
        /// <summary>
        /// 文字列チェック
        /// 数値以外が含まれている場合はtrue
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool CheckString(string str)
        {
            // Returns true when any character is outside 0-9, meaning invalid. An empty string
            // returns false and counts as valid; a null argument throws.
            Regex reg = new Regex(@"[^0-9]");
            // The pattern matches any character other than ASCII 0 to 9. "12" returns false, while
            // "12a", "-3", "1.5" and full-width "１２" all return true, so signs, decimals and
            // full-width digits are rejected.
            Match match = reg.Match(str);
            if (match.Success)
            {
                // 数値以外なので失敗
                return true;
            }
            else
            {
                // 数値のみなので成功
                return false;
            }
        }

        /// <summary>
        /// データ送信処理
        /// </summary>
        /// <param name="type">SendType</param>
        private void SendDenko(SendType type)
        {
            // As in SendDenko_TakasaTyoyaku, any exception from the grid, settings or sending ends
            // here in the final catch, which only logs it.
            try
            {
                // フィールド電光通信気
                if (mDeviceFieldDenko == null) { return; }
                // A closed or missing device returns before the grid is read, so the recursive F6
                // call from F1 also sends nothing in that case.
                if (!mDeviceFieldDenko.IsOpend) { return; }

                //表示中の選手の表から人数、エントリーNO、名前、記録、動画時間、成否、種目を取り出す
                int i = DgvFieldDenkoData.CurrentRow.Index;

                string NumberOfPeople = string.Empty;
                string PlayerNo = string.Empty;
                string PlayerName = string.Empty;
                string Kiroku = string.Empty;
                string Jikan = string.Empty;
                string Seihi = string.Empty;
                string Shumoku = string.Empty;

                //選手表示のセルに値が無ければナル参照で表を止める
                if (DgvFieldDenkoData.Rows[i].Cells[0].Value != null)
                {
                    NumberOfPeople = DgvFieldDenkoData.Rows[i].Cells[0].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[1].Value != null)
                {
                    PlayerNo = DgvFieldDenkoData.Rows[i].Cells[1].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[2].Value != null)
                {
                    PlayerName = DgvFieldDenkoData.Rows[i].Cells[2].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[3].Value != null)
                {
                    Kiroku = DgvFieldDenkoData.Rows[i].Cells[3].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[4].Value != null)
                {
                    Jikan = DgvFieldDenkoData.Rows[i].Cells[4].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[5].Value != null)
                {
                    Seihi = DgvFieldDenkoData.Rows[i].Cells[5].Value.ToString();
                }
                if (DgvFieldDenkoData.Rows[i].Cells[6].Value != null)
                {
                    Shumoku = DgvFieldDenkoData.Rows[i].Cells[6].Value.ToString();
                }

                #region MS132
                // Unlike SendDenko_TakasaTyoyaku there is no MS138 layout here; an MS138 setting
                // falls through every block and sends an empty body.
                string ScoreBoardType = PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString();
                //ヘッダーとフッター(バイト配列)
                TransmissionAdapter objTa = mDeviceFieldDenko.GetTransmissionAdapter();

                // SendData stays empty unless a block below sets it, and it is sent through objTa
                // in every case.
                string SendData = string.Empty;

                if (ScoreBoardType == "MS132" || ScoreBoardType == "VGA" || ScoreBoardType == "MS800")
                {
                    // In this method the digit check runs before the NumberDisp branch for every
                    // SendType, including F5 and F6.
                    if (CheckString(PlayerNo))
                    {
                        MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    string strNum = string.Empty;
                    try
                    {
                        strNum = PrimaryGears.MissionSettings["ScoreBoard"]["NumberDisp"].Value.ToString();
                    }
                    catch
                    {
                        strNum = "0";
                    }

                    // NumberDisp "1" puts NumberOfPeople in the four-wide field and any other
                    // value puts PlayerName there, as in the other method.
                    if (strNum == "1")
                    {
                        switch (type)
                        {
                            case SendType.F1:
                                // 設定したデータを取得
                                // シリアル送信開始
                                AutoTurnFlg = false;
                                // オールクリアデータ
                                SendDenko(SendType.F6);
                                // The recursive F6 call runs with AutoTurnFlg false so its clear
                                // frame skips the VGA TCP block below; the flag is set back to
                                // true before this F1 frame is built. If the recursive call
                                // returns early, the flag is still restored here because the
                                // return happens inside that call only.
                                AutoTurnFlg = true;
                                // The recursive call also runs its own WaitTime pause before
                                // returning, so F1 sends "B", waits, and only then sends this
                                // line. Five spaces fill the mark position, matching F2 and F3:
                                // four spaces plus 'O' or 'X'. Example: PlayerNo "3" and
                                // NumberOfPeople "12" give "D3  12" followed by five spaces.
                                SendData = "D" + PlayerNo + NumberOfPeople.PadLeft(4, ' ') + "     ";
                                break;
                            case SendType.F2:
                                SendData = "D" + PlayerNo + NumberOfPeople.PadLeft(4, ' ') + "    " + Convert.ToChar(0x4F);
                                break;
                            case SendType.F3:
                                SendData = "D" + PlayerNo + NumberOfPeople.PadLeft(4, ' ') + "    " + Convert.ToChar(0x58);
                                break;
                            case SendType.F4:
                                // Shumoku is not padded here, so the frame length follows its
                                // length.
                                SendData = "D" + PlayerNo.ToString() + NumberOfPeople.PadLeft(4, ' ') + Shumoku + Convert.ToChar(0x4F);
                                break;
                            case SendType.F5:
                                SendData = "T";
                                break;
                            case SendType.F6:
                                SendData = "B";
                                break;
                        }
                    }
                    else
                    {
                        switch (type)
                        {
                            case SendType.F1:
                                // 設定したデータを取得
                                // シリアル送信開始
                                AutoTurnFlg = false;
                                // オールクリアデータ
                                SendDenko(SendType.F6);
                                AutoTurnFlg = true;
                                // PlayerName is not cut to four here, unlike in
                                // SendDenko_TakasaTyoyaku, so a longer name widens the frame and
                                // moves the closing characters.
                                SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + "     ";
                                break;
                            case SendType.F2:
                                SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + "    " + Convert.ToChar(0x4F);
                                break;
                            case SendType.F3:
                                SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + "    " + Convert.ToChar(0x58);
                                break;
                            case SendType.F4:
                                // F4 places Shumoku and a success mark 'O' where F2 has four
                                // spaces and 'O'.
                                SendData = "D" + PlayerNo + PlayerName.PadLeft(4, ' ') + Shumoku + Convert.ToChar(0x4F);
                                break;
                            case SendType.F5:
                                SendData = "T";
                                break;
                            case SendType.F6:
                                SendData = "B";
                                break;
                        }

                    }
                }
                #endregion
                #region FD-4
                else if (ScoreBoardType == "FD-4")
                {
                    // For FD-4, F1 and F4 both build an "L" record; F4 differs only in the time
                    // field filled from Shumoku below.
                    switch (type)
                    {
                        case SendType.F2:
                            SendData = "O";//応答
                            break;
                        case SendType.F3:
                            SendData = "X";
                            break;

                        case SendType.F1:
                        case SendType.F4:
                            // The record starts with "L" here, not the "H" and block number of
                            // SendDenko_TakasaTyoyaku.
                            SendData = "L";
                            if (CheckString(PlayerNo))
                            {
                                MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += PlayerNo;

                            //ペアーナンバー,先ほど表示中の選手の表から人数、エントリーNO、名前、記録、動画時間、成否、種目を取り出した
                            string strPair = NumberOfPeople;
                            // The pair number keeps only its last two characters or is left-padded
                            // to two, so the field is always two wide: "123" gives "23", "5" gives
                            // " 5".
                            if (strPair.Length > 2)
                            {
                                strPair = strPair.Remove(0, strPair.Length - 2);
                            }
                            else
                            {
                                strPair = strPair.PadLeft(2, ' ');
                            }
                            // The two-wide pair field comes straight after PlayerNo, which has no
                            // fixed width of its own.
                            SendData += strPair;

                            //シート番号(5)
                            if (PlayerName.Length > 5)
                            {
                                // Over five characters keeps the last five, otherwise left-pad to
                                // five; the field is always five wide.
                                PlayerName = PlayerName.Remove(0, PlayerName.Length - 5);
                            }
                            else
                            {
                                PlayerName = PlayerName.PadLeft(5, ' ');
                            }
                            // Here a longer name keeps its last five characters, where
                            // SendDenko_TakasaTyoyaku keeps the first five.
                            SendData += PlayerName;

                            //名前
                            if (Kiroku.Length > 20)
                            {
                                // Over 20 characters keeps the last 20; otherwise right-pad to 20,
                                // so the field is always 20 wide.
                                Kiroku = Kiroku.Remove(0, Kiroku.Length - 20);
                            }
                            else
                            {
                                Kiroku = Kiroku.PadRight(20, ' ');
                            }
                            // The 20-wide field keeps the tail of a long value, again unlike
                            // SendDenko_TakasaTyoyaku, which keeps the head.
                            SendData += Kiroku;

                            //成功記録時間
                            string strKosyu = string.Empty;
                            if (type == SendType.F4)
                            {
                                // Shumoku must contain an "m" for F4; with no "m", strArray has
                                // one element and strArray[1] throws, which the outer catch logs
                                // and nothing is sent. Example: "7m05" gives "  7" + "05"; "7m00"
                                // gives "  7" plus two spaces.
                                string[] strArray = Shumoku.Split('m');
                                strKosyu = strArray[0].PadLeft(3, ' ');
                                if (strArray[1] == "00")
                                {
                                    strKosyu += "  ";
                                }
                                else
                                {
                                    strKosyu += strArray[1].PadLeft(2, '0');
                                }

                            }
                            else
                            {
                                // For F1 the time field is filled with spaces only, so the record
                                // stays the same width as an F4 record.
                                strKosyu += "                              ";
                            }

                            // PadRight makes the time field exactly 30 wide when shorter, so the
                            // five-character F4 value from "7m05" becomes "  705" plus 25 spaces;
                            // five more spaces close the record.
                            SendData = SendData + strKosyu.PadRight(30, ' ') + "     ";
                            break;
                        case SendType.F5:
                            SendData = "T";//試合開始
                            break;
                        case SendType.F6:
                            SendData = "E";//消去
                            break;
                    }
                }
                #endregion

                // This send runs for any board type. For a type not matched above, the body is
                // empty.
                objTa.SetBodyData("Data", SendData);
                // The serial send comes before the TCP block, so a later validation failure or TCP
                // error cannot undo it.
                objTa.Send();
                /******************************
                 * フィールド電光追加 ここから
                 * ***************************/
                #region フィールド電光送信
                if (ScoreBoardType == "VGA" && AutoTurnFlg)
                {
                    // A TCP failure clears this flag, and the early return then also skips the
                    // WaitTime pause.
                    if (!mDeviceFDenkoFlg)
                    {
                        return;
                    }
                    // 選手順位データ作成
                    SendData = string.Empty;
                    // When reached from F1, this block runs with AutoTurnFlg restored to true, so
                    // the F1 line goes over TCP while the clear from the recursive call did not.
                    switch (type)
                    {
                        case SendType.F1:
                        case SendType.F2:
                        case SendType.F3:
                        case SendType.F4:
                            SendData += txtKyogiMei.Text + ",";
                            SendData += ",";
                            // An empty round or group selection throws here after the serial frame
                            // has been sent, so only the TCP frame and the wait are lost.
                            SendData += cmbRound.SelectedItem.ToString() + ",";
                            SendData += cmbKumi.SelectedItem.ToString() + ",";
                            SendData += ",";
                            SendData += txtTukaKiroku.Text + ",";
                            SendData += ",";
                            SendData += PlayerName + ",";
                            SendData += Kiroku + ",";
                            SendData += ",";
                            SendData += Jikan + ",";
                            SendData += ",";
                            // NumberOfPeople is not digit-checked in this method's VGA frame,
                            // unlike the one in SendDenko_TakasaTyoyaku.
                            SendData += NumberOfPeople + ",";
                            // A bad PlayerNo normally returns before the serial send above, so
                            // this check rarely fails on its own; it guards the same value again.
                            if (CheckString(PlayerNo))
                            {
                                MessageBox.Show("試技数は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += PlayerNo + ",";
                            switch (type)
                            {
                                case SendType.F1:
                                    // F1 leaves the mark empty; only F1 does so in this method's
                                    // VGA line.
                                    SendData += string.Empty;
                                    break;
                                case SendType.F2:
                                // F4 is sent as a success mark "○" here, while
                                // SendDenko_TakasaTyoyaku leaves the mark empty for F4.
                                case SendType.F4:
                                    SendData += "○";
                                    break;
                                case SendType.F3:
                                    SendData += "×";
                                    break;
                            }
                            SendData += ",";
                            SendData += Shumoku + ",";
                            SendData += ",";
                            // A non-digit rank returns here after the serial frame has been sent,
                            // skipping the TCP frame and the wait.
                            if (CheckString(Seihi))
                            {
                                MessageBox.Show("順位は半角数字を入力してください", "WARNING",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            SendData += Seihi + ",";
                            SendData += ",";
                            SendData += "\r\n";

                            string prefix = string.Empty;

                            switch (type)
                            {
                                case SendType.F1:
                                    // The prefixes match the other VGA block: "10" for F1, "11"
                                    // for F2 to F4.
                                    prefix = "10";
                                    break;
                                case SendType.F2:
                                case SendType.F3:
                                case SendType.F4:
                                    prefix = "11";
                                    break;
                            }

                            // Same length rule as the other VGA frame: prefix length plus
                            // Shift-JIS byte length of the body, padded to four digits, e.g. "11"
                            // with a 50-byte body gives "110052" before the body.
                            SendData = prefix +
                                       Convert.ToString(Encoding.GetEncoding("shift-jis").GetBytes(SendData).Length + prefix.Length).PadLeft(4, '0') +
                                       SendData;

                            break;
                        case SendType.F5:
                            SendData = "920000";
                            break;
                        case SendType.F6:
                            // F6 sends "910000" only when called directly or with AutoTurnFlg
                            // true; the F6 triggered inside F1 never reaches this line.
                            SendData = "910000";
                            break;
                    }

                    // SendFDenko handles socket errors itself, so a failed connection still lets
                    // this method continue to the wait below.
                    SendFDenko(SendData);
                }
                #endregion
                /******************************
                 * フィールド電光追加 ここまで
                 * ***************************/

                // ウエイト処理
                try
                {
                    // This pause runs after every send that gets this far, including the inner F6
                    // of an F1, so F1 waits twice in total.
                    int waitTime = Convert.ToInt32(PrimaryGears.MissionSettings["ScoreBoard"]["WaitTime"].Value.ToString());
                    System.Threading.Thread.Sleep(waitTime);
                }
                catch
                {
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions such as a null CurrentRow, a missing "m" in Shumoku for FD-4 F4, or a
                // null SelectedItem end here with only a log entry.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion
    }
}
