/*
 * Handles the button actions of a field-event result-entry screen: marking the event as under
 * discussion, showing past-record dialogs, editing a judge comment, toggling a competitor's
 * attendance and entering an attempt mark. The per-competitor handlers share one pattern: take the
 * competitor number from column 0 of the row of the first selected grid cell, find it in m_List,
 * pass values to a dialog through its SharedData.Volatilly store, and on OK write the database
 * inside TransactionHelper.Scope ending with DataAccessClient.Commit, then update m_List and
 * redraw with DispMain. Event-wide keys come from m_Data and m_Taikaino, and mixed events take
 * extra branches that touch sub-event data. Every handler catches all exceptions and only sends a
 * warning trace log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.CM02300
{
    /// <summary>
    /// 成績登録-成績記録入力(高飛び)。
    /// </summary>
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient
    {
        /// <summary>協議中</summary>
        private void OnClickDiscussion()
        {
            // The state is written first and navigation back only happens if that write succeeds,
            // because an exception skips BackToPrevious and lands in the catch.
            try
            {
                // Unlike the other handlers in this class, this state update runs without its own
                // TransactionHelper.Scope or Commit call.
                UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);

                // 終了、戻るボタンを押したのと同じ
                PrimaryGears.BackToPrevious();
            }
            catch (Exception ex)
            {
                // Failures are only traced as warnings; the user sees no message and stays on the
                // screen.
                LogSender.SendTraceLog(TraceType.Warning, ex);
            }
        }

        /// <summary>歴代記録ボタン押下処理</summary>
        /// <param name="sender">イベントの発生元コントロール</param>
        /// <param name="e">EventArgs</param>
        private void OnClickButtonRekidai(object sender, EventArgs e)
        {
            // Picks the past-record dialog by GATTAIFLG: value 2 opens CM02601 with one list per
            // event name, any other value opens CM02600 with the single list m_RekidaiList.
            try
            {
                // 既録画面
                if (m_Data.GATTAIFLG == 2)
                {
                    // 既録画面(複合用)
                    SharedData shdt = PrimaryGears.GetSharedData("CM02601");
                    // Keys are the KYOGIMEI values of m_RekidaiListEx; Dictionary.Add throws on a
                    // repeated name, which is caught below and leaves the dialog unopened.
                    Dictionary<String, List<CM02600DataUnit>> DicHolder = new Dictionary<string, List<CM02600DataUnit>>();
                    foreach (SetRekidaiKirokuData n in m_RekidaiListEx)
                    {
                        DicHolder.Add(n.KYOGIMEI, n.LIST);
                    }
                    // In the combined branch the main KIROKUKUBUN is passed as is, with no
                    // substitution for mixed events.
                    int Kirokukubun = m_Data.KIROKUKUBUN;

                    // Both values must be stored before ShowDialog, since the dialog reads its
                    // input from this shared data.
                    shdt.Volatilly.SetValue("KIROKUKUBUN", Kirokukubun);
                    shdt.Volatilly.SetValue("LIST", DicHolder);
                    PrimaryGears.ShowDialog("CM02601");
                }
                else
                {
                    // 既録画面
                    SharedData shdt = PrimaryGears.GetSharedData("CM02600");
                    // The list reference itself is handed over, not a copy made here.
                    shdt.Volatilly.SetValue("LIST", m_RekidaiList);
                    int Kirokukubun = m_Data.KIROKUKUBUN;
                    // For a mixed event the sub-event's record class is sent instead of the main
                    // one, so the dialog compares against the sub-event's past records.
                    if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                    {
                        Kirokukubun = m_Data.SUBKIROKUKUBUN;
                    }
                    shdt.Volatilly.SetValue("KIROKUKUBUN", Kirokukubun);

                    PrimaryGears.ShowDialog("CM02600");
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Warning, ex);
            }
        }

        /// <summary>判定コメント追加・編集ボタン押下処理</summary>
        /// <param name="sender">イベントの発生元コントロール</param>
        /// <param name="e">EventArgs</param>
        private void OnClickButtonInputComment(object sender, EventArgs e)
        {
            try
            {
                // With no selected cell the handler returns quietly and nothing is shown.
                if (dataGridMain.SelectedCells.Count == 0)
                {
                    return;
                }
                // Only the first selected cell matters; its row's column 0 holds the competitor
                // number, and Convert.ToInt32 turns a null cell into 0, which then normally
                // matches no entry.
                int SelectedRowIndex = dataGridMain.SelectedCells[0].RowIndex;
                int selectKyogisyano = Convert.ToInt32(dataGridMain.Rows[SelectedRowIndex].Cells[0].Value);
                // Find returns the first entry with that competitor number, or null when none
                // matches.
                CM02300DataUnit data = m_List.Find(new Predicate<CM02300DataUnit>(n => n.KYOGISYANO == selectKyogisyano));
                if (data == null)
                {
                    PrimaryGears.ShowError("CM02300_MSG00", "選択されている競技者は不正データです");
                    return;
                }

                // 判定コメント編集
                SharedData shdt = PrimaryGears.GetSharedData("CM02400");
                // Seeds the comment dialog with the stored full comment so the user edits rather
                // than retypes it.
                shdt.Volatilly.SetValue("COMMENT", data.COMMENT);
                DialogResult result = PrimaryGears.ShowDialog("CM02400");
                // Only OK and Cancel are handled; any other dialog result falls through with no
                // change.
                switch (result)
                {
                    case DialogResult.OK:
                        SharedData shdtIn = PrimaryGears.GetSharedData("CM02400");
                        // The dialog returns both the full comment and an abbreviated one; only
                        // the full text goes to the database here, while the abbreviated text is
                        // kept in memory for display.
                        string comment = Convert.ToString(shdtIn.Volatilly["COMMENT"]);
                        string commentRyaku = Convert.ToString(shdtIn.Volatilly["COMMENTSTR"]);

                        // Commit is the last step in the scope, so the result-row comment and the
                        // event state change are committed together.
                        using (TransactionHelper.Scope)
                        {
                            // 結果テーブルに該当レーンがない場合は結果テーブルを作る
                            if (UpdateResultComment(data.LANE, comment) == 0)
                            {
                                // UpdateResultComment returning 0 means no result row exists yet
                                // for this lane, so one is inserted carrying the comment.
                                InsertResult_Comment(data.LANE, comment);
                            }

                            // The in-memory row is changed only after the database writes in this
                            // scope have run without throwing.
                            data.COMMENT = comment;
                            data.COMMENTRYAKU = commentRyaku;
                            // Editing a comment also puts the whole event back into the
                            // under-discussion state.
                            UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);
                            DataAccessClient.Commit();
                        }

                        // Redraws the grid from m_List so the new comment appears.
                        DispMain();
                        break;
                    case DialogResult.Cancel:
                        // 何もしない
                        break;
                }
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Warning, ex);
            }
        }

        /// <summary>欠場・出場変更ボタン押下処理</summary>
        /// <param name="sender">イベントの発生元コントロール</param>
        /// <param name="e">EventArgs</param>
        private void OnClickButtonRollCall(object sender, EventArgs e)
        {
            // Toggles the selected competitor between present and absent, refusing the switch to
            // absent once a mark or a finished attempt exists.
            try
            {
                if (dataGridMain.SelectedCells.Count == 0)
                {
                    return;
                }
                int SelectedRowIndex = dataGridMain.SelectedCells[0].RowIndex;
                // Same lookup as in the comment handler: column 0 of the first selected cell's row
                // is the competitor number.
                int selectKyogisyano = Convert.ToInt32(dataGridMain.Rows[SelectedRowIndex].Cells[0].Value);

                CM02300DataUnit data = m_List.Find(new Predicate<CM02300DataUnit>(n => n.KYOGISYANO == selectKyogisyano));
                if (data == null)
                {
                    PrimaryGears.ShowError("CM02300_MSG00", "選択されている競技者は不正データです");
                    return;
                }

                // 出場欠場変更前に、記録や判定変更が入っていないかのチェックを行う
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Presence"].Code)
                {
                    // && binds tighter than ||, so this reads (KIROKU is neither 0 nor MinValue)
                    // || IsEndSigi(SIGILIST); e.g. KIROKU 1.85 blocks the change, while KIROKU
                    // MinValue with no ended attempts allows it.
                    if (data.KIROKU != 0M && data.KIROKU != decimal.MinValue || IsEndSigi(data.SIGILIST))
                    {
                        PrimaryGears.ShowWarning("CM02300_MSG00", "記録が登録されています\r\n欠場にできません");
                        return;
                    }
                }

                using (TransactionHelper.Scope)
                {
                    // 成績記録テーブルを作る
                    SQL_UPD0608Parameters pUPD0608 = new SQL_UPD0608Parameters();
                    pUPD0608.TAIKAINO = m_Taikaino;
                    pUPD0608.KYOGINO = m_Data.KYOGINO;
                    pUPD0608.SUBNO = m_Data.SUBNO;
                    pUPD0608.ROUNDNO = m_Data.ROUNDNO;
                    pUPD0608.KUMINO = m_Data.KUMINO;
                    pUPD0608.LANE = data.LANE;
                    // The new value is the opposite of the current one: anything other than
                    // Presence becomes Presence, and Presence becomes Absence.
                    pUPD0608.SYUKKETU = (data.SYUKKETU != GenericCodeMap.GroupOf("Attendance")["Presence"].Code) ? GenericCodeMap.GroupOf("Attendance")["Presence"].Code : GenericCodeMap.GroupOf("Attendance")["Absence"].Code;
                    // data.SYUKKETU still holds the old value after this call, so the Presence
                    // check that follows means the competitor is being made absent, and in that
                    // case the lane's mixed-event overall row is reset to record 0, rank 0 and
                    // empty extension fields.
                    ResultRegistration.ExecuteSQL_UPD0608(pUPD0608);

                    // 欠場をしたとき混成全体の結果のクリア
                    if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Presence"].Code)
                    {
                        // SQL_UPD061aParameters　成績記録混成全体テーブル更新
                        ResultRegistration.ExecuteSQL_UPD061a(new SQL_UPD061aParameters()
                        {
                            TAIKAINO = m_Taikaino,
                            KYOGINO = m_Data.KYOGINO,
                            SUBNO = m_Data.SUBNO,
                            ROUNDNO = m_Data.ROUNDNO,
                            KUMINO = m_Data.KUMINO,
                            LANE = data.LANE,
                            KIROKU = 0,
                            JYUNI = 0,
                            EXTEND1 = string.Empty,
                            EXTEND2 = string.Empty,
                            EXTEND3 = string.Empty,
                            EXTEND4 = string.Empty,
                            EXTEND5 = string.Empty
                        });
                    }

                    // 欠場のとき混成点に反映させる
                    if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                    {
                        // The competitor number is copied out because the roll-call updates below
                        // are keyed by competitor, not by lane.
                        int kyogiInfoKai = data.KYOGISYANO;

                        SQL_SEL1202Parameters p = new SQL_SEL1202Parameters();
                        p.TAIKAINO = m_Taikaino;
                        p.KYOGINO = m_Data.KYOGINO;
                        // SEL1202 lists the sub-events of the mixed event, and the loop relies on
                        // the order in which they are returned.
                        SQL_SEL1202 result = MixedTotal.ExecuteSQL_SEL1202(p);
                        // triger turns true on the row whose SYUMOKUNO equals the current SUBNO,
                        // and only rows after it get the new attendance; e.g. sub-events 1, 2, 3,
                        // 4 with SUBNO 2 update 3 and 4 only, and if SUBNO is never found nothing
                        // is updated.
                        bool triger = false;
                        foreach (SQL_SEL1202Unit n in result)
                        {
                            if (!triger)
                            {
                                if (n.SYUMOKUNO == m_Data.SUBNO)
                                {
                                    triger = true;
                                }
                            }
                            else
                            {
                                // SQL_UPD0408Parameters 出欠表. 出欠データ更新
                                RollCall.ExecuteSQL_UPD0408(new SQL_UPD0408Parameters()
                                {
                                    TAIKAINO = m_Taikaino,
                                    KYOGINO = m_Data.KYOGINO,
                                    SUBNO = n.SYUMOKUNO,
                                    ROUNDNO = m_Data.ROUNDNO,
                                    KYOGISYANO = kyogiInfoKai,
                                    SYUKKETU = pUPD0608.SYUKKETU
                                });
                            }
                        }
                    }
                    // All attendance writes, including the mixed-event ones, are committed
                    // together here.
                    DataAccessClient.Commit();
                }

                // Mirrors the value written to the database, using the inverse comparison, which
                // gives the same result.
                data.SYUKKETU = (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Presence"].Code) ? GenericCodeMap.GroupOf("Attendance")["Absence"].Code : GenericCodeMap.GroupOf("Attendance")["Presence"].Code;
                // Rank and points are cleared in memory for either direction, so the redraw shows
                // no rank until ranks are computed again.
                data.JYUNI = 0;
                data.TOKUTEN = 0;
                data.IsManualInputTOKUTEN = 0;
                DispMain();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Warning, ex);
            }
        }

        /// <summary>記録修正ボタン押下処理</summary>
        /// <param name="sender">イベントの発生元コントロール</param>
        /// <param name="e">EventArgs</param>
        private void OnClickButtonEditKiroku(object sender, EventArgs e)
        {
            // Records one attempt mark for the selected competitor, recomputes the best mark,
            // rank, qualification and record comments, saves them in one transaction and moves to
            // the next competitor.
            try
            {
                if (dataGridMain.SelectedCells.Count == 0)
                {
                    return;
                }
                int SelectedRowIndex = dataGridMain.SelectedCells[0].RowIndex;
                int selectKyogisyano = Convert.ToInt32(dataGridMain.Rows[SelectedRowIndex].Cells[0].Value);

                CM02300DataUnit data = m_List.Find(new Predicate<CM02300DataUnit>(n => n.KYOGISYANO == selectKyogisyano));
                if (data == null)
                {
                    PrimaryGears.ShowError("CM02300_MSG00", "選択されている競技者は不正データです");
                    return;
                }

                // 欠場の場合は処理しない
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    // Absent competitors are ignored without a message.
                    return;
                }

                // 試技Noのチェック
                int selectedColNo = -1;
                // Maps the current cell's grid column to a zero-based attempt index: columns 5, 6,
                // 7 give attempts 0 to 2, columns 9 and 10 give 3 and 4, column 12 gives 5;
                // columns 8, 11 and any others get a warning.
                if (dataGridMain.CurrentCell.ColumnIndex == 5)
                {
                    selectedColNo = 0;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 6)
                {
                    selectedColNo = 1;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 7)
                {
                    selectedColNo = 2;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 9)
                {
                    selectedColNo = 3;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 10)
                {
                    selectedColNo = 4;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 12)
                {
                    selectedColNo = 5;
                }
                else
                {
                    PrimaryGears.ShowWarning("CM02300_MSG00", "試技列を選択してください");
                    return;
                }

                // 前の試技が終わっていなければ不可能
                for (int i = 0; i < m_Sigisu; i++)
                {
                    // For each attempt before the selected one, a mark of -3 or, when m_Best8 is
                    // nonzero, a third attempt with TOP8SIGIJYUN3 of 0 ends the handler silently;
                    // e.g. selecting attempt index 3 when index 2 holds -3 opens nothing. SIGILIST
                    // needs at least m_Sigisu entries here.
                    if (data.SIGILIST[i].KIROKU == -3 && i < selectedColNo)
                    {
                        // 前の記録がスキップであったらメニューを出さない
                        return ;
                    }
                    else if (m_Best8 != 0 && i == 2 && data.TOP8SIGIJYUN3 == 0 && i < selectedColNo)
                    {
                        // ベスト8に残っていなければメニューを出さない
                        return;
                    }
                }


                // 記録
                // 「不成」「欠場」「無効」チェックが追加される場合は、まず「不成」「欠場」「無効」チェックをすること
                SharedData shdt = PrimaryGears.GetSharedData("CM02700");
                // When the overall mark is MinValue the dialog starts at 0 rather than at the
                // attempt's stored mark.
                if (data.KIROKU != decimal.MinValue)
                {
                    shdt.Volatilly.SetValue("KIROKU", data.SIGILIST[selectedColNo].KIROKU);
                }
                else
                {
                    shdt.Volatilly.SetValue("KIROKU", 0);
                }

                // 風速
                bool kazeflg = false;
                // Wind is entered only when the main or sub event is JumpOfLength; in that case
                // the wind device setting comes from its checkbox, otherwise it is forced off.
                if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code ||
                    m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                {
                    shdt.Volatilly.SetValue("KAZE", data.SIGILIST[selectedColNo].KAZE);
                    kazeflg = true;
                    // 風速装置の通信設定
                    shdt.Volatilly.SetValue("WINDDEVICE", checkBoxWindAccess.Checked);
                }
                else
                {
                    shdt.Volatilly.SetValue("WINDDEVICE", false);
                }
                // kazeflg is also reused after the dialog to decide whether the returned wind is
                // read and how the best mark is chosen.
                shdt.Volatilly.SetValue("KAZEFLG", kazeflg);

                shdt.Volatilly.SetValue("AUTO", checkBoxAutoDevice.Checked);
                shdt.Volatilly.SetValue("DEVICE", checkBoxAccess.Checked);

                // 試技回数
                shdt.Volatilly.SetValue("SIGISU", selectedColNo + 1);

                // ゼッケンNo
                string number2Str = data.NUMBER2.ToString();
                // The NUMBER value keeps at most the first four characters, e.g. 12345 becomes
                // "1234", while NUMBER_DISPINFO below joins NUMBER1 with the untrimmed NUMBER2.
                if (number2Str.Length > 4)
                {
                    number2Str = number2Str.Substring(0, 4);
                }
                shdt.Volatilly.SetValue("NUMBER", number2Str);
                string number = data.NUMBER1;
                number += data.NUMBER2.ToString();
                shdt.Volatilly.SetValue("NUMBER_DISPINFO", number);

                // 競技者氏名
                shdt.Volatilly.SetValue("KYOGISYAMEI_DISPINFO", data.KYOGISYAMEI);

                // レーンNo
                shdt.Volatilly.SetValue("LANE_DISPINFO", data.LANE.ToString());
                // Lane is right-aligned to width 4, e.g. lane 7 becomes three spaces then "7".
                shdt.Volatilly.SetValue("LANE", data.LANE.ToString().PadLeft(4));

                // VGA・MS138関係
                if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "VGA" ||
                    PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "MS138")
                {
                    // VGA and MS138 board types also receive the whole list, the event data and
                    // the device object.
                    shdt.Volatilly.SetValue("MLIST", m_List);
                    shdt.Volatilly.SetValue("MDATA", m_Data);
                    shdt.Volatilly.SetValue("KYOGISYANO", data.KYOGISYANO);
                    shdt.Volatilly.SetValue("DEVICEFDECKO", m_deviceFDenko);
                }

                // OMEGA関係
                if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() == "FD-4")
                {
                    // データグリッドビューを送る
                    shdt.Volatilly.SetValue("DGV_DATAROW", this.dataGridMain.CurrentRow);
                    // 氏名カナを送る
                    shdt.Volatilly.SetValue("KYOGISYAMEI", data.KYOGISYAKANA);
                }

                // 競技会情報OFF
                if (checkBoxAutoDevice.Checked)
                {
                    // With automatic device input on, F6 is sent first unless the board type is
                    // VGA, and F1 is always sent after it.
                    if (PrimaryGears.MissionSettings["ScoreBoard"]["Type"].Value.ToString() != "VGA")
                    {
                        // F6(競技会情報OFF)
                        SendDenko(SendType.F6);
                    }
                    // F1 スタンバイ
                    SendDenko(SendType.F1);
                }

                //種目情報
                shdt.Volatilly.SetValue("SYUMOKUKUBUN", (m_Data.SYUMOKUKUBUN != ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code ? m_Data.SYUMOKUKUBUN : m_Data.SUBSYUMOKUKUBUN));

                // 通信ポートを閉じる
                CloseDevice();

                // 記録測定画面を開く
                DialogResult result = PrimaryGears.ShowDialog("CM02700");

                // 通信ポートを開く
                ReadDevice();

                // The device port is closed before the dialog opens and reopened once it returns,
                // whatever the result, so the dialog can use the port meanwhile.
                switch (result)
                {
                    case DialogResult.OK:
                        using (TransactionHelper.Scope)
                        {
                            SharedData shdtIn = PrimaryGears.GetSharedData("CM02700");

                            // Marks -1, -2 and -3 stand for attempts without a measurable mark and
                            // 0 for a failed attempt; only positive values count toward the best
                            // mark.
                            decimal kiroku = Convert.ToDecimal(shdtIn.Volatilly["KIROKU"]);
                            string kaze = string.Empty;
                            // The returned wind is kept only for positive marks; for 0, -1, -2 and
                            // -3 it is forced to an empty string.
                            if (kazeflg)
                            {
                                kaze = Convert.ToString(shdtIn.Volatilly["KAZE"]);
                                // 獲得できない記録はnull固定
                                if (kiroku == -2 || kiroku == -1 || kiroku == -3)
                                {
                                    kaze = string.Empty;
                                }
                                // 不成功の場合はnull固定
                                else if (kiroku == 0)
                                {
                                    kaze = string.Empty;
                                }
                            }
                            // The attempt is stored in memory before the best-mark scan so the
                            // scan includes it.
                            data.SIGILIST[selectedColNo].KIROKU = kiroku;
                            data.SIGILIST[selectedColNo].KAZE = kaze;

                            // max and maxkaze track the best mark overall, max2 and maxkaze2 the
                            // best mark whose wind is at most 2.0; starting at 0 means only
                            // positive marks can replace them.
                            decimal max    = 0;
                            string  maxkaze = string.Empty;
                            decimal max2   = 0;
                            string maxkaze2 = string.Empty;

                            // 風速ありのとき
                            if (kazeflg)
                            {
                                // 最高記録を求めるときのもの
                                int knttyp = Convert.ToInt32(PrimaryGears.MissionSettings["RecordJudgment"]["JumpOfLength"].Value);

                                for (int i = 0; i < data.SIGILIST.Count; i++)
                                {
                                    // Special codes are skipped so they never become the best mark
                                    // or feed a wind comparison.
                                    if (data.SIGILIST[i].KIROKU == -2 || data.SIGILIST[i].KIROKU == -1 || data.SIGILIST[i].KIROKU == -3)
                                    {
                                        continue;
                                    }

                                    // 上位規定(最大記録を優先)
                                    if ((max2 < data.SIGILIST[i].KIROKU) && Convert.ToDecimal(data.SIGILIST[i].KAZE) <= 2.0M)
                                    {
                                        max2 = data.SIGILIST[i].KIROKU;
                                        maxkaze2 = data.SIGILIST[i].KAZE;
                                    }
                                    // 同記録であった場合
                                    else if (max2 == data.SIGILIST[i].KIROKU)
                                    {
                                        // 上位規定(最大記録を優先)かつ上位規定(順位付風)以外
                                        if (kazeflg && knttyp != 1)
                                        {
                                            // 最高記録を求める(小数点以下の風があるのは記録あり)
                                            string kazes1 = data.SIGILIST[i].KAZE;
                                            string kazes2 = maxkaze;

                                            // Winds are compared as thousandths, e.g. "1.5" gives
                                            // 1500 and "-0.3" gives -300; a null wind counts as
                                            // int.MaxValue and an empty one as 0.
                                            int kaze1 = kazes1 == null ? int.MaxValue : kazes1 == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazes1) * 1000);
                                            int kaze2 = kazes2 == null ? int.MaxValue : kazes2 == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazes2) * 1000);

                                            if (kaze2 > kaze1)
                                            {
                                                // 風の弱い記録を採用
                                                max2 = data.SIGILIST[i].KIROKU;
                                                maxkaze2 = data.SIGILIST[i].KAZE;
                                            }
                                        }
                                    }

                                    // 最大記録
                                    if (max < data.SIGILIST[i].KIROKU)
                                    {
                                        max = data.SIGILIST[i].KIROKU;
                                        maxkaze = data.SIGILIST[i].KAZE;
                                    }
                                    // 同記録であった場合
                                    else if (max == data.SIGILIST[i].KIROKU)
                                    {
                                        // 上位規定(最大記録を優先)かつ上位規定(順位付風)以外
                                        if (kazeflg && knttyp != 1)
                                        {
                                            // 最高記録を求める(小数点以下の風があるのは記録あり)
                                            string kazes1 = data.SIGILIST[i].KAZE;
                                            string kazes2 = maxkaze;

                                            // On equal marks the one with the lower wind wins,
                                            // e.g. 7.50 at +1.8 then 7.50 at +0.9 gives 1800 >
                                            // 900, so the +0.9 attempt becomes the best.
                                            int kaze1 = kazes1 == null ? int.MaxValue : kazes1 == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazes1) * 1000);
                                            int kaze2 = kazes2 == null ? int.MaxValue : kazes2 == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(kazes2) * 1000);

                                            if (kaze2 > kaze1)
                                            {
                                                // 風の弱い記録を採用
                                                max = data.SIGILIST[i].KIROKU;
                                                maxkaze = data.SIGILIST[i].KAZE;
                                            }
                                        }
                                    }
                                }

                                // 上位規定(順位付風)以外なら
                                if (knttyp != 1)
                                {
                                    // 最大記録を設定
                                    data.KIROKU = max;
                                    data.KAZE = maxkaze;
                                }
                                else
                                {
                                    // 記録と記録以下の風が一致していればその記録を採用
                                    if (max2 == max)
                                    {
                                        // 上位規定(順位付風)の記録を設定
                                        data.KIROKU = max2;
                                        data.KAZE = maxkaze2;
                                    }
                                    else
                                    {
                                        // 最大記録を設定
                                        data.KIROKU = max;
                                        data.KAZE = maxkaze;
                                    }
                                }
                            }
                            else
                            {
                                // Without wind the highest positive mark wins, and on a tie the
                                // earlier attempt's wind stays.
                                for (int i = 0; i < data.SIGILIST.Count; i++)
                                {
                                    if (data.SIGILIST[i].KIROKU == -2 || data.SIGILIST[i].KIROKU == -1 || data.SIGILIST[i].KIROKU == -3)
                                    {
                                        continue;
                                    }

                                    // 最高記録を求める(Not:小数点以下の風があるのは記録あり)
                                    if (max < data.SIGILIST[i].KIROKU)
                                    {
                                        max = data.SIGILIST[i].KIROKU;
                                        maxkaze = data.SIGILIST[i].KAZE;
                                    }
                                }

                                // If no attempt has a positive mark, the best becomes 0 with an
                                // empty wind.
                                data.KIROKU = max;
                                data.KAZE = maxkaze;
                            }

                            // 混成種目より
                            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                            {
                                // 混成総合テーブルに順位と得点を保存
                                SetKonsei(data);
                            }

                            // 競技者の順位をセットする
                            SetJyuni();

                            // 結果記録テーブルに該当するレーン、試技のデータがない場合は結果記録テーブルを作る
                            if (UpdateResultSigiKiroku(data.LANE, data.SIGILIST[selectedColNo].SIGINO, data.SIGILIST[selectedColNo].KIROKU, data.SIGILIST[selectedColNo].KAZE) == 0)
                            {
                                // 結果テーブルに該当レーンがない場合は結果テーブルを作る
                                if (!IsExistResult(data.LANE))
                                {
                                    // Reached when no stored attempt row matched this lane and
                                    // attempt number; the lane's result row is created if missing
                                    // before the attempt row is inserted. Ranks and mixed-event
                                    // points were already recomputed above, so UpdateResultKiroku
                                    // below writes current values.
                                    InsertResult(data.LANE);
                                }
                                // レーン情報インサート
                                InsertResultSigi(data.LANE, data.SIGILIST[selectedColNo].SIGINO, data.SIGILIST[selectedColNo].KIROKU, data.SIGILIST[selectedColNo].KAZE);
                            }
                            // レーン情報アップデート
                            UpdateResultKiroku(data.LANE, data.JYUNI, data.KIROKU, data.KAZE, data.TOKUTEN, data.IsManualInputTOKUTEN);

                            // 決勝以外なら通過フラグを設定
                            if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode").GetValue("Final").Code)
                            {
                                // Outside the final round a competitor qualifies by mark when the
                                // best mark reaches TUKAKIROKU and the entry is not open; e.g.
                                // 7.85 against 7.80 sets PLUS to the RankedByOrder code, anything
                                // else sets 0.
                                if (data.KIROKU >= m_Data.TUKAKIROKU && data.OPENFLG == 0)
                                {
                                    data.PLUS = GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code;
                                }
                                else
                                {
                                    data.PLUS = 0;
                                }
                                UpdatePlus(data.LANE, data.PLUS);
                            }

                            // 既録コメントの装飾クリア
                            string comment = data.COMMENT;
                            // The comment copies are stripped of past-record decoration and saved,
                            // so record comments from an earlier best mark do not survive the new
                            // one.
                            string commentRyaku = data.COMMENTRYAKU;

                            // 既録コメントの装飾クリア
                            if (m_Data.GATTAIFLG == 2)
                            {
                                RemoveRekidaiCommentForCombine(data.KYOGISYANO, ref comment, ref commentRyaku);

                            }
                            else
                            {
                                RemoveRekidaiComment(ref comment, ref commentRyaku);
                            }

                            // 結果テーブルに該当レーンがない場合は結果テーブルを作る
                            UpdateResultComment(data.LANE, comment);

                            // 歴代コメントをセットしなおす

                            // 歴代記録の判定を行うか
                            bool saitaiflg = true;
                            // saitaiflg judges records on the best mark; saitaiflg2 judges them on
                            // the legal-wind mark max2 instead. E.g. wind "2.3" turns the first
                            // off and the second on, an empty wind turns both off, and events
                            // without wind keep only the first on.
                            bool saitaiflg2 = false;

                            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code ||
                                m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                            {
                                // 風が設定されていない場合は処理なし
                                if (string.IsNullOrEmpty(data.KAZE))
                                {
                                    saitaiflg = false;
                                }
                                // 追風2.0m超のとき
                                else if (Convert.ToDecimal(data.KAZE) > 2.0M)
                                {
                                    saitaiflg = false;
                                }

                                // 追風参考の場合は公認記録で判定する
                                if (!string.IsNullOrEmpty(data.KAZE) && Convert.ToDecimal(data.KAZE) > 2.0M)
                                {
                                    saitaiflg2 = true;
                                }
                            }

                            // オープン参加の場合
                            if (data.OPENFLG == 1)
                            {
                                // 判定しない
                                saitaiflg = false;
                                // Open entries are never judged for records.
                                saitaiflg2 = false;
                            }

                            if (saitaiflg)
                            {
                                if (m_Data.GATTAIFLG == 2)
                                {
                                    // The Make methods return true when they changed the comment,
                                    // and only then is the result row rewritten.
                                    if (MakeRekidaiCommentForCombine(data.KYOGISYANO, data.KIROKU, ref comment, ref commentRyaku, data))
                                    {
                                        UpdateResultComment(data.LANE, comment);
                                    }
                                }
                                else
                                {
                                    if (MakeRekidaiComment(data.KIROKU, ref comment, ref commentRyaku, data))
                                    {
                                        UpdateResultComment(data.LANE, comment);
                                    }
                                }
                            }

                            // 公認記録でのコメント
                            if (saitaiflg2)
                            {
                                if (m_Data.GATTAIFLG == 2)
                                {
                                    // max2 is the best mark with wind at most 2.0, so a wind-aided
                                    // best is judged by its legal mark.
                                    if (MakeRekidaiCommentForCombine(data.KYOGISYANO, max2, ref comment, ref commentRyaku, data))
                                    {
                                        UpdateResultComment(data.LANE, comment);
                                    }
                                }
                                else
                                {
                                    if (MakeRekidaiComment(max2, ref comment, ref commentRyaku, data))
                                    {
                                        UpdateResultComment(data.LANE, comment);
                                    }
                                }
                            }
                            
                            // The final comment texts are copied back so the redraw shows them.
                            data.COMMENT = comment;
                            data.COMMENTRYAKU = commentRyaku;

                            // SetJyuni may have moved other competitors' ranks, so every other
                            // competitor with a nonzero rank is rewritten; this competitor's rank
                            // was already saved with UpdateResultKiroku.
                            for (int i = 0; i < m_List.Count; i++)
                            {
                                if (m_List[i].KYOGISYANO != data.KYOGISYANO)
                                {
                                    if (m_List[i].JYUNI != 0)
                                    {
                                        UpdateResultJyuni(m_List[i].LANE, m_List[i].JYUNI);
                                    }
                                }
                            }
                            // Entering a mark also puts the whole event back into the
                            // under-discussion state.
                            UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);

                            // Attempt, best mark, rank, qualification, comments and event state
                            // are committed together here.
                            DataAccessClient.Commit();

                            // ディスプレイ自動入力
                            if (checkBoxAutoDevice.Checked)
                            {
                                // Board signals go out only after the commit: -1 sends F3, a
                                // positive mark sends F4, both then send F5, and 0, -2 or -3 send
                                // nothing.
                                if (kiroku == -1)
                                {
                                    // F3 記録無効
                                    SendDenko(SendType.F3);
                                }
                                else if (kiroku > 0)
                                {
                                    // F4 記録表示
                                    SendDenko(SendType.F4);
                                }
                                if (kiroku == -1 || kiroku > 0)
                                {
                                    // F5
                                    SendDenko(SendType.F5);
                                }
                                // The flag is set whenever automatic input is on, whatever the
                                // mark.
                                m_AutoTurnFlg = true;
                            }

                            //ディスプレイ色変え
                            ExecutePress(PressType.BeforeRegist, data.KYOGISYANO);
                        }
                        // Redraw and the move to the next competitor run only after OK, outside
                        // the transaction.
                        DispMain();

                        // 次選手へ
                        MoveNext();
                        break;
                    // On Cancel nothing is saved; the port has already been reopened above.
                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one before Commit, is only traced; the redraw and move
                // to the next competitor are then skipped.
                LogSender.SendTraceLog(TraceType.Warning, ex);
            }
        }
    }
}
