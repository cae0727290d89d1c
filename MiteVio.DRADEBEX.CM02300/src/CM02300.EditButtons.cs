/*
 * Button handlers for the record entry and correction screen. Most of them find the athlete for
 * the selected grid row in m_List, using the athlete number in column 0 as the key, and do nothing
 * for absent athletes. They then change that in-memory data unit, write the change inside
 * TransactionHelper.Scope, call DataAccessClient.Commit and redraw with DispMain. Deleting an
 * attempt recomputes the athlete's best mark, wind, ranks and record comments before saving them.
 * Rank and point correction send values to a dialog through shared data and read the result back
 * on OK. The TOP8 selection and release handlers refuse to run once a later attempt holds a mark,
 * then switch m_Best8 and the visible panel: 0 shows panelNormal, 1 shows panelTop8_3 and 2 shows
 * panelTop8_5.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using QueryEvaluators = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;

namespace MiteVio.DRADEBEX.CM02300 {
    /// <summary>
    /// 記録入力＆修正
    /// </summary>
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient {
        #region ボタン押下時処理

        /// <summary>
        /// ボタン押下時処理(抹消)
        /// </summary>
        private void OnClickButtonDeleteKiroku(object sender, EventArgs e) {
            try {
                // With nothing selected the handler returns without a message.
                if (dataGridMain.SelectedCells.Count == 0) {
                    return;
                }

                // Only the row of the first selected cell is used, while the attempt column is
                // taken from CurrentCell below.
                int row = dataGridMain.SelectedCells[0].RowIndex;

                // 対象行のデータを取得する
                int selectKyogisyano = Convert.ToInt32(dataGridMain.Rows[row].Cells[0].Value);
                // Find returns the first unit with that athlete number, or null when the grid row
                // has no matching unit in m_List.
                CM02300DataUnit data = m_List.Find(delegate(CM02300DataUnit n) { return n.KYOGISYANO == selectKyogisyano; });
                if (data == null) {
                    PrimaryGears.ShowError("CM02300_MSG00", "選択されている競技者は不正データです");
                    return;
                }

                // 欠場者なら何も出来ないね
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code) {
                    // Absent athletes are left alone without any message.
                    return;
                }

                // 抹消する記録の試技記録のインデックスを求める
                int dex = -1;
                // Grid columns map to attempt slots: 5, 6 and 7 to attempts 0 to 2, 9 and 10 to
                // attempts 3 and 4, and 12 to attempt 5. Columns 8 and 11, and any other column,
                // are rejected with a warning.
                if (dataGridMain.CurrentCell.ColumnIndex == 5) {
                    dex = 0;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 6) {
                    dex = 1;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 7) {
                    dex = 2;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 9) {
                    dex = 3;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 10) {
                    dex = 4;
                }
                else if (dataGridMain.CurrentCell.ColumnIndex == 12) {
                    dex = 5;
                }
                else {
                    PrimaryGears.ShowWarning("CM02300_MSG00", "試技列を選択してください");
                    return;
                }

                // Every in-memory change and database write below shares one transaction. An
                // exception before Commit leaves the database unchanged, and the catch below
                // reloads m_List from it.
                using (TransactionHelper.Scope) {

                    // 選択された記録を抹消する
                    bool f_Jump = false;
                    // A mark of 0 means an empty attempt. The TOP8 handlers below test for this
                    // same value when they check whether later attempts are filled.
                    data.SIGILIST[dex].KIROKU = 0;
                    // Both branches clear the wind. The event or sub-event test only decides
                    // f_Jump, and f_Jump turns on the wind-aware search for the best mark.
                    if ((m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code) ||
                        (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)) {
                        data.SIGILIST[dex].KAZE = string.Empty;
                        f_Jump = true;
                    }
                    else {
                        data.SIGILIST[dex].KAZE = string.Empty;
                    }

                    // 最高記録を更新する
                    decimal top = 0;
                    string topkaze = string.Empty;
                    // 設定上の遠近判定用と、全体の記録判定用の記録と風
                    decimal top_good = 0;
                    string topkaze_good = string.Empty;
                    // 記録復活
                    if (f_Jump == true) {
                        // The setting is read once per deletion. A value of 1 chooses the branch
                        // after the loop that compares top with top_good. Any other value turns on
                        // the tie-breaking on wind inside the loop.
                        int kirokuSetting = Convert.ToInt32(PrimaryGears.MissionSettings["RecordJudgment"]["JumpOfLength"].Value);
                        for (int i = 0; i < data.SIGILIST.Count; i++) {
                            // Marks of -1, -2 and -3 are skipped, so they never become a best
                            // mark. A cleared attempt (0) can never beat a running best that
                            // starts at 0.
                            if ((data.SIGILIST[i].KIROKU == -2) || (data.SIGILIST[i].KIROKU == -1) || (data.SIGILIST[i].KIROKU == -3)) {
                                continue;
                            }
                            // top_good tracks the best mark among attempts whose wind is 2.0 or
                            // less, beside the overall best in top. A blank wind on a counted
                            // attempt here would make Convert.ToDecimal throw, and the whole
                            // deletion is then not committed: the user is told and the list is
                            // reloaded.
                            if ((top_good < data.SIGILIST[i].KIROKU) && (Convert.ToDecimal(data.SIGILIST[i].KAZE) <= (decimal)2.0)) {
                                top_good = data.SIGILIST[i].KIROKU;
                                topkaze_good = data.SIGILIST[i].KAZE;
                            }
                            else if (top_good == data.SIGILIST[i].KIROKU) {
                                // 設定が記録を維持が「する」「しない」になると上記判定では復活できない為調整する
                                if ((m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code) ||
                                    (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)) {

                                    if (kirokuSetting != 1) {
                                        // Winds are turned into whole thousandths so they can be
                                        // compared: null becomes int.MaxValue, an empty string
                                        // becomes 0, and "1.2" becomes 1200.
                                        decimal? f_i = data.SIGILIST[i].KAZE == null ? int.MaxValue : data.SIGILIST[i].KAZE == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(data.SIGILIST[i].KAZE) * 1000);
                                        decimal? f_i2 = topkaze == null ? int.MaxValue : topkaze == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(topkaze) * 1000);
                                        // 抹消後のiが順位に影響を与えない事が分かって、iとiより前にある
                                        // 同記録同風の部分のうち一番最初に出てきた(全て順位に影響を与えない)
                                        if (f_i2 > f_i) {
                                            top_good = data.SIGILIST[i].KIROKU;
                                            topkaze_good = data.SIGILIST[i].KAZE;
                                        }
                                    }
                                }
                            }

                            // top is the overall best mark, whatever the wind. A strictly greater
                            // mark always replaces it, along with its wind.
                            if (top < data.SIGILIST[i].KIROKU) {
                                top = data.SIGILIST[i].KIROKU;
                                topkaze = data.SIGILIST[i].KAZE;
                            }
                            else if (top == data.SIGILIST[i].KIROKU) {
                                if ((m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code) ||
                                    (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)) {

                                    // Example with a setting other than 1: attempt 1 is 7.50 with
                                    // wind "1.2" and attempt 3 is 7.50 with wind "0.8". For
                                    // attempt 3, f_i is 800 and f_i2 is 1200, so attempt 3's wind
                                    // becomes topkaze.
                                    if (kirokuSetting != 1) {
                                        decimal? f_i = data.SIGILIST[i].KAZE == null ? int.MaxValue : data.SIGILIST[i].KAZE == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(data.SIGILIST[i].KAZE) * 1000);
                                        decimal? f_i2 = topkaze == null ? int.MaxValue : topkaze == string.Empty ? 0 : Convert.ToInt32(Convert.ToDecimal(topkaze) * 1000);
                                        // 抹消後のiが順位に影響を与えない事が分かって、iとiより前にある
                                        // 同記録同風の部分のうち一番最初に出てきた(全て順位に影響を与えない)
                                        if (f_i2 > f_i) {
                                            top = data.SIGILIST[i].KIROKU;
                                            topkaze = data.SIGILIST[i].KAZE;
                                        }
                                    }
                                }
                            }
                        }
                        // 記録維持設定が「する」「しない」の場合、条件を満たさない記録を採用しないように調整する
                        if (kirokuSetting == 1) {
                            if (top_good == top) {
                                data.KIROKU = top_good;
                                // A best of 0 always gets an empty wind, so no wind is kept for an
                                // athlete with no valid mark.
                                data.KAZE = top_good == 0 ? string.Empty : topkaze_good;
                            }
                            else {
                                data.KIROKU = top;
                                data.KAZE = top == 0 ? string.Empty : topkaze;
                            }
                        }
                        // 記録維持設定が「する」「しない」以外の場合
                        else {
                            data.KIROKU = top;
                            data.KAZE = top == 0 ? string.Empty : topkaze;
                        }
                    }
                    else {
                        // Events without wind rules: the first strictly greater mark wins, so on a
                        // tie the earlier attempt's wind is kept.
                        for (int i = 0; i < data.SIGILIST.Count; i++) {
                            if ((data.SIGILIST[i].KIROKU == -2) || (data.SIGILIST[i].KIROKU == -1) || (data.SIGILIST[i].KIROKU == -3)) {
                                continue;
                            }
                            if (top < data.SIGILIST[i].KIROKU) {
                                top = data.SIGILIST[i].KIROKU;
                                topkaze = data.SIGILIST[i].KAZE;
                            }
                        }
                        data.KIROKU = top;
                        data.KAZE = top == 0 ? string.Empty : topkaze;
                    }
                    if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code) {
                        // SetKonsei2 is called only for the Mixed event, after KIROKU and KAZE
                        // have been recomputed for this athlete.
                        SetKonsei2(data);
                    }

                    // 順位を更新する
                    SetJyuni();

                    // コメントデータ更新
                    string comment = data.COMMENT;
                    // The full and short comments are copied into locals. They pass by ref through
                    // the remove and make steps below and are written back to data only after all
                    // those steps.
                    string commentRyaku = data.COMMENTRYAKU;
                    // GATTAIFLG 2 selects the combined-team variants, which also take the athlete
                    // number.
                    if (m_Data.GATTAIFLG == 2) {
                        // 混成団体
                        RemoveRekidaiCommentForCombine(data.KYOGISYANO, ref comment, ref commentRyaku);
                    }
                    else {
                        RemoveRekidaiComment(ref comment, ref commentRyaku);
                    }
                    // The comment with the record note removed is saved before the code decides
                    // whether a note should be added back for the new best.
                    UpdateResultComment(data.LANE, comment);

                    // isUpd means a record note is built from the stored best. topKiroku means it
                    // is built from top_good instead. Outside the wind-rule events isUpd stays
                    // true and topKiroku stays false.
                    bool isUpd = true;
                    bool topKiroku = false;
                    if ((m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code) ||
                        (m_Data.SUBSYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)) {
                        // For wind-rule events, an empty wind or a wind over 2.0 blocks a note for
                        // the stored best. For example, "2.1" makes isUpd false and topKiroku
                        // true, while "" leaves both false.
                        if (string.IsNullOrEmpty(data.KAZE)) {
                            isUpd = false;
                        }
                        else if (Convert.ToDecimal(data.KAZE) > (decimal)2.0) {
                            isUpd = false;
                        }
                        // The emptiness check comes before Convert.ToDecimal, so an empty wind
                        // never reaches the conversion.
                        if (!string.IsNullOrEmpty(data.KAZE) && (Convert.ToDecimal(data.KAZE) > (decimal)2.0)) {
                            topKiroku = true;
                        }
                    }
                    // オープン参加者はコメント更新しない
                    if (data.OPENFLG == 1) {
                        // オープン参加者
                        isUpd = false;
                        // Open participants get no record note from either path.
                        topKiroku = false;
                    }
                    // The make methods return true only when they changed the comment. Only then
                    // is the comment saved again for the lane.
                    if (isUpd) {
                        // 連大出力データ更新
                        if (m_Data.GATTAIFLG == 2) {
                            // 混成団体
                            if (MakeRekidaiCommentForCombine(data.KYOGISYANO, data.KIROKU, ref comment, ref commentRyaku, data)) {
                                // 連大対象はコメントを更新する
                                UpdateResultComment(data.LANE, comment);
                            }
                        }
                        else {
                            // The note is built from data.KIROKU, which is the best mark
                            // recomputed above.
                            if (MakeRekidaiComment(data.KIROKU, ref comment, ref commentRyaku, data)) {
                                // 連大対象はコメントを更新する
                                UpdateResultComment(data.LANE, comment);
                            }
                        }
                    }
                    // This path passes top_good, the best mark whose wind was 2.0 or less, when
                    // the stored best was set with a wind over 2.0.
                    if (topKiroku) {
                        // 連大出力データ更新
                        if (m_Data.GATTAIFLG == 2) {
                            // 混成団体
                            if (MakeRekidaiCommentForCombine(data.KYOGISYANO, top_good, ref comment, ref commentRyaku, data)) {
                                // 連大対象はコメントを更新する
                                UpdateResultComment(data.LANE, comment);
                            }
                        }
                        else {
                            // The same ref locals are passed on, so a note added by the isUpd
                            // path, if any, is the starting point here.
                            if (MakeRekidaiComment(top_good, ref comment, ref commentRyaku, data)) {
                                // 連大対象はコメントを更新する
                                UpdateResultComment(data.LANE, comment);
                            }
                        }
                    }
                    // Only now does data hold the final comment texts; the database copy was
                    // written by UpdateResultComment.
                    data.COMMENT = comment;
                    data.COMMENTRYAKU = commentRyaku;

                    // ＤＢを更新する
                    UpdateResultSigiKiroku(data.LANE, data.SIGILIST[dex].SIGINO,
                                                      data.SIGILIST[dex].KIROKU,
                                                      data.SIGILIST[dex].KAZE);
                    // After the cleared attempt is written, the athlete's result row is saved with
                    // the recomputed rank, best mark and wind, together with the current TOKUTEN
                    // and manual-input flag.
                    UpdateResultKiroku(data.LANE, data.JYUNI,
                                                  data.KIROKU,
                                                  data.KAZE,
                                                  data.TOKUTEN,
                                                  data.IsManualInputTOKUTEN);
                    // ④同着で上の順位のときは、順位を変える
                    if (m_Data.ROUNDNO != GenericCodeMap.GroupOf("RoundCode").GetValue("Final").Code && // 決勝以外において、
                        data.KIROKU < m_Data.TUKAKIROKU                                              && // 通過記録に届かないとき
                        data.OPENFLG == 0                                                            && // オープン参加者以外において、
                        data.PLUS == GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code) {   // 順位で決定するとき
                        // Outside the final, a non-open athlete who advanced by rank but now falls
                        // below TUKAKIROKU loses that advancement code. The 0 is saved for the
                        // lane.
                        data.PLUS = 0;
                        UpdatePlus(data.LANE, data.PLUS);
                    }

                    // 他レーンのデータを更新する
                    for (int i = 0; i < m_List.Count; i++) {
                        // Every other athlete with a nonzero rank has that rank rewritten, so the
                        // stored ranks follow the in-memory list after SetJyuni. Rank 0 rows are
                        // not written.
                        if (m_List[i].KYOGISYANO != data.KYOGISYANO && m_List[i].JYUNI != 0) {
                            UpdateResultJyuni(m_List[i].LANE, m_List[i].JYUNI);
                        }
                    }
                    // Commit comes after every write, so the cleared attempt, best mark, comments,
                    // advancement code and other ranks are committed together.
                    DataAccessClient.Commit();
                }

                // The screen is redrawn after a successful commit, and after a failure from the
                // reloaded list.
                DispMain();
            }
            catch (Exception ex) {
                // On failure the error is logged and shown. Then the list is reloaded and redrawn.
                // If the reload fails too, that error is only logged.
                LogSender.SendTraceLog(TraceType.Error, ex);
                PrimaryGears.ShowError("CM02300_MSG00", "記録の抹消に失敗しました");
                try {
                    GetMainData();
                    DispMain();
                }
                catch (Exception ex2) {
                    LogSender.SendTraceLog(TraceType.Error, ex2);
                }
            }
        }

        /// <summary>
        /// ボタン押下時処理(順位訂正)
        /// </summary>
        private void OnClickButtonEditJyuni(object sender, EventArgs e) {
            // Opens the rank correction dialog and saves the rank it returns. Exceptions are only
            // logged, with no message to the user and no reload.
            try {
                if (dataGridMain.SelectedCells.Count == 0) {
                    return;
                }

                int row = dataGridMain.SelectedCells[0].RowIndex;

                // 対象行のデータを取得する
                int selectKyogisyano = Convert.ToInt32(dataGridMain.Rows[row].Cells[0].Value);
                CM02300DataUnit data = m_List.Find(delegate(CM02300DataUnit n) { return n.KYOGISYANO == selectKyogisyano; });
                if (data == null) {
                    PrimaryGears.ShowError("CM02300_MSG00", "選択されている競技者は不正データです");
                    return;
                }

                // 欠場者なら何も出来ないね
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code) {
                    return;
                }

                // オープン競技者は何も出来ないね
                if (data.OPENFLG == 1) {
                    // Unlike absent athletes, open participants get a warning explaining why the
                    // rank cannot be edited.
                    PrimaryGears.ShowWarning("CM02300_MSG00", "オープン参加者のため順位編集は行えません");
                    return;
                }

                // 順位データを渡す
                SharedData param = PrimaryGears.GetSharedData("CM02500");
                if ((data.JYUNI != int.MinValue) && (data.JYUNI != 0)) {
                    // int.MinValue and 0 both count as no rank here, so the current rank is sent
                    // to the dialog only when it is a real position.
                    param.Volatilly.SetValue("JYUNI", data.JYUNI);
                }

                // 順位訂正画面へ遷移する
                DialogResult result = PrimaryGears.ShowDialog("CM02500");
                // Only OK and Cancel are handled. Any other dialog result does nothing.
                switch (result) {
                    case DialogResult.OK:
                        // 画面遷移データを取得する
                        SharedData retdata = PrimaryGears.GetSharedData("CM02500");
                        int jyuni = Convert.ToInt32(retdata.Volatilly["JYUNI"]);

                        // トランザクション開始
                        using (TransactionHelper.Scope) {
                            // ＤＢを更新する
                            int ret = UpdateResultJyuni(data.LANE, jyuni);
                            // The update returns the number of rows changed. When it is 0, a
                            // result row is inserted with the new rank instead.
                            if (ret == 0) {
                                // 更新した件数が0件の場合は、DBに存在しないのでinsertを
                                // 行う。起こり得ないかと思ってたのだが、件数が0になる。
                                InsertResultJyuni(data.LANE, jyuni);
                            }
                            data.JYUNI = jyuni;

                            // 協議フラグを更新する
                            UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);

                            // The new rank and the event state set to UnderDiscussion are
                            // committed together.
                            DataAccessClient.Commit();
                        }

                        data.JYUNI = jyuni;
                        DispMain();
                        break;
                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (Exception ex) {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ボタン押下時処理(ポイント訂正)
        /// </summary>
        private void OnClickButtonEditPoint(object sender, System.EventArgs e) {
            try {
                if (dataGridMain.SelectedCells.Count == 0) {
                    return;
                }

                int row = dataGridMain.SelectedCells[0].RowIndex;

                // 対象行のデータを取得する
                int selectKyogisyano = Convert.ToInt32(dataGridMain.Rows[row].Cells[0].Value);
                CM02300DataUnit data = m_List.Find(delegate(CM02300DataUnit n) { return n.KYOGISYANO == selectKyogisyano; });
                if (data == null) {
                    // Opens the point correction dialog with the current points and saves what it
                    // returns, along with a manual-input marker.
                    PrimaryGears.ShowError("CM02900_MSG00", "選択されている競技者は不正データです");
                    return;
                }

                // 欠場者なら何も出来ないね
                if (data.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code) {
                    return;
                }

                // ポイントデータを渡す
                SharedData param = PrimaryGears.GetSharedData("CM01000");
                // The dialog gets the Score recording unit, so it treats the value as points
                // rather than a mark.
                param.Volatilly.SetValue("KIROKUTANI", GenericCodeMap.GroupOf("RecordingUnits")["Score"].Code);
                param.Volatilly.SetValue("KIROKU", data.TOKUTEN);

                // ポイント訂正画面へ遷移する
                DialogResult result = PrimaryGears.ShowDialog("CM01000");
                switch (result) {
                    case DialogResult.OK:
                        // 画面遷移データを取得する
                        SharedData retdata = PrimaryGears.GetSharedData("CM01000");
                        // Despite its name, kiroku holds the points returned from the dialog.
                        int kiroku = Convert.ToInt32(retdata.Volatilly["KIROKU"]);
                        string manualTokuten = string.Empty;
                        string manualTokutenPattern = string.Empty;
                        // 得点を手入力しているかどうかを判定する
                        // 得点を変更していること
                        if ((data.KIROKU > 0) || (kiroku > 0)) {
                            // These strings fill EXTEND3 and EXTEND4 in SQL_UPD0603. If that
                            // update changes no row, InsertResultTokuten adds the row with the
                            // lane, best mark and points.
                            manualTokuten = kiroku.ToString();
                            manualTokutenPattern = "1";
                        }

                        // トランザクション開始
                        using (TransactionHelper.Scope) {
                            // EXTEND3とEXTEND4のみを更新する
                            if (ResultRegistration.ExecuteSQL_UPD0603(new QueryEvaluators.SQL_UPD0603Parameters() {
                                TAIKAINO = m_Taikaino,
                                KYOGINO = m_Data.KYOGINO,
                                SUBNO = m_Data.SUBNO,
                                ROUNDNO = m_Data.ROUNDNO,
                                KUMINO = m_Data.KUMINO,
                                LANE = data.LANE,
                                EXTEND3 = manualTokuten,
                                EXTEND4 = manualTokutenPattern
                            }) == 0) {
                                // 更新した件数が0件の場合は、DBに存在しないのでinsertを
                                // 行う。起こり得ないかと思ってたのだが、件数が0になる。
                                InsertResultTokuten(data.LANE, data.KIROKU, kiroku);
                            }

                            // 協議フラグを更新する
                            UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);

                            // The points and the UnderDiscussion event state are committed
                            // together.
                            DataAccessClient.Commit();
                        }
                        // The in-memory points and flag change only after a successful commit. On
                        // an exception they keep their old values and the error is only logged.
                        data.TOKUTEN = kiroku;
                        if (string.IsNullOrEmpty(manualTokutenPattern)) {
                            // The in-memory flag follows the pattern string: empty gives 0 and "1"
                            // gives 1.
                            data.IsManualInputTOKUTEN = 0;
                        }
                        else {
                            data.IsManualInputTOKUTEN = 1;
                        }
                        
                        DispMain();
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (Exception ex) {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ボタン押下時処理(TOP8解除 第五試技)
        /// </summary>
        private void OnClickButtonTop8_5Release(object sender, EventArgs e) {
            try {
                // 試技6回目に記録がある場合は解除不可能
                bool f_Result = false;
                // Every athlete's SIGILIST must hold at least six attempts, because index 5 is
                // read for each one. Any nonzero mark at index 5 blocks the release.
                for (int i = 0; i < m_List.Count; i++) {
                    if (m_List[i].SIGILIST[5].KIROKU != 0) {
                        f_Result = true;
                        break;
                    }
                }

                if (f_Result) {
                    PrimaryGears.ShowWarning("CM02300_MSG00", "試技6回目の記録が登録されているため解除できません");
                    return;
                }

                using (TransactionHelper.Scope) {
                    // 試技録データを更新する
                    for (int i = 0; i < m_List.Count; i++) {
                        // The fifth-attempt TOP8 mark, order and wind are reset for every athlete,
                        // and order 0 is written for each lane in one transaction.
                        m_List[i].TOP8KIROKU5 = 0;
                        m_List[i].TOP8SIGIJYUN5 = 0;
                        m_List[i].TOP8KAZE5 = string.Empty;

                        // DB更新
                        UpdateTop8_5Sigijun(m_List[i].LANE, 0);
                    }
                    DataAccessClient.Commit();
                }

                // 画面再表示
                m_Best8 = 1;
                // Mode goes back to 1, so only the third-attempt TOP8 panel is visible.
                panelNormal.Visible = false;
                panelTop8_3.Visible = true;
                panelTop8_5.Visible = false;

                // Assigning an unchanged SelectedIndex raises no SelectedIndexChanged event. At
                // index 0 the index is moved to 1, and at index 1 the handler is called directly.
                if (comboBoxViewMode.SelectedIndex == 0) {
                    comboBoxViewMode.SelectedIndex = 1;
                }else if (comboBoxViewMode.SelectedIndex == 1) {
                    OnSelectedIndexChangedComboBoxViewMode(comboBoxViewMode, new EventArgs());
                }
                if (dataGridMain.SelectedCells.Count > 0 && dataGridMain.SelectedCells[0].ColumnIndex == 11) {
                    // When column 11 was selected, the cell one column to the left in the same row
                    // is selected.
                    dataGridMain.Rows[dataGridMain.SelectedCells[0].RowIndex].Cells[dataGridMain.SelectedCells[0].ColumnIndex - 1].Selected = true;
                }
            }
            catch (Exception ex) {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ボタン押下時処理(TOP8解除 第三試技)
        /// </summary>
        private void OnClickButtonTop8_3Release(object sender, EventArgs e) {
            try {
                // 試技4回目以降に記録がある場合は解除不可能
                bool f_Result = false;
                for (int i = 0; i < m_List.Count; i++) {
                    // Any nonzero mark in attempts 4 to 6 (indexes 3 to 5) blocks the release, so
                    // each SIGILIST must hold at least six entries.
                    if (m_List[i].SIGILIST[3].KIROKU != 0 ||
                        m_List[i].SIGILIST[4].KIROKU != 0 ||
                        m_List[i].SIGILIST[5].KIROKU != 0) {
                        f_Result = true;
                        break;
                    }
                }

                if (f_Result) {
                    PrimaryGears.ShowWarning("CM02300_MSG00", "試技4回目以降の記録が登録されているため解除できません");
                    return;
                }

                using (TransactionHelper.Scope) {
                    // 試技録データを更新する
                    for (int i = 0; i < m_List.Count; i++) {
                        // The third-attempt TOP8 mark, order and wind are reset for every athlete,
                        // and order 0 is written for each lane.
                        m_List[i].TOP8KIROKU3 = 0;
                        m_List[i].TOP8SIGIJYUN3 = 0;
                        m_List[i].TOP8KAZE3 = string.Empty;

                        // DB更新
                        UpdateTop8_3Sigijun(m_List[i].LANE, 0);
                    }
                    DataAccessClient.Commit();
                }

                // 画面再表示
                m_Best8 = 0;
                // Mode 0 shows only panelNormal.
                panelNormal.Visible = true;
                panelTop8_3.Visible = false;
                panelTop8_5.Visible = false;

                // This mirrors the fifth-attempt release: at index 0 the handler is called
                // directly, and at index 1 the index is moved to 0.
                if (comboBoxViewMode.SelectedIndex == 0) {
                    OnSelectedIndexChangedComboBoxViewMode(comboBoxViewMode, new EventArgs());
                }else if(comboBoxViewMode.SelectedIndex == 1){
                    comboBoxViewMode.SelectedIndex = 0;
                }
                if (dataGridMain.SelectedCells.Count > 0 && dataGridMain.SelectedCells[0].ColumnIndex == 8) {
                    // When column 8 was selected, the cell one column to the left in the same row
                    // is selected.
                    dataGridMain.Rows[dataGridMain.SelectedCells[0].RowIndex].Cells[dataGridMain.SelectedCells[0].ColumnIndex - 1].Selected = true;
                }
            }
            catch (Exception ex) {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ボタン押下時処理(TOP8選出 第五試技)
        /// </summary>
        private void OnClickButtonTop8_5Election(object sender, EventArgs e) {
            try {
                // 試技6回目に記録がある場合は選出不可能
                bool f_Result = false;
                for (int i = 0; i < m_List.Count; i++) {
                    // As in the release handler, a nonzero sixth attempt for any athlete blocks
                    // the selection.
                    if (m_List[i].SIGILIST[5].KIROKU != 0) {
                        f_Result = true;
                        break;
                    }
                }

                if (f_Result) {
                    PrimaryGears.ShowWarning("CM02300_MSG00", "試技6回目の記録が登録されているため選出はできません");
                    return;
                }

                // プロパティデータを渡す
                SharedData param = PrimaryGears.GetSharedData("CM02800");
                // The dialog gets m_List itself, along with the event and record kinds and the
                // current mode.
                param.Volatilly.SetValue("LIST", m_List);
                param.Volatilly.SetValue("SYUMOKUKUBUN", m_Data.SYUMOKUKUBUN);
                param.Volatilly.SetValue("KIROKUKUBUN", m_Data.KIROKUKUBUN);
                param.Volatilly.SetValue("MODE", m_Best8);

                // TOP8第五試技選出画面へ遷移する
                DialogResult result = PrimaryGears.ShowDialog("CM02800");
                switch (result) {
                    case DialogResult.OK:
                        // 画面遷移データを取得する
                        SharedData retdata = PrimaryGears.GetSharedData("CM02800");
                        // On OK, m_List is replaced by the list the dialog returns, and that
                        // list's TOP8SIGIJYUN5 values are what get saved.
                        m_List = retdata.Volatilly["LIST"] as List<CM02300DataUnit>;
                        using (TransactionHelper.Scope) {
                            for (int i = 0; i < m_List.Count; i++) {
                                // Each lane's fifth-attempt order is written with an update only:
                                // no insert if the row is missing, and no event-state change.
                                UpdateTop8_5Sigijun(m_List[i].LANE, m_List[i].TOP8SIGIJYUN5);
                            }
                            DataAccessClient.Commit();
                        }

                        // 画面再表示
                        m_Best8 = 2;
                        // Mode 2 shows only the fifth-attempt TOP8 panel.
                        panelNormal.Visible = false;
                        panelTop8_3.Visible = false;
                        panelTop8_5.Visible = true;

                        // At index 0 the index is moved to 1; at index 1 the handler is called
                        // directly, since the index does not change.
                        if (comboBoxViewMode.SelectedIndex == 0) {
                            comboBoxViewMode.SelectedIndex = 1;
                        }else if (comboBoxViewMode.SelectedIndex == 1) {
                            OnSelectedIndexChangedComboBoxViewMode(comboBoxViewMode, new EventArgs());
                        }
                        break;
                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (Exception ex) {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// ボタン押下時処理(TOP8選出 第三試技)
        /// </summary>
        private void OnClickButtonTop8_3Election(object sender, EventArgs e) {
            try {
                // 試技4回目以降に記録がある場合は選出不可能
                bool f_Result = false;
                for (int i = 0; i < m_List.Count; i++) {
                    // Any nonzero mark in attempts 4 to 6 blocks a third-attempt selection.
                    if (m_List[i].SIGILIST[3].KIROKU != 0 ||
                        m_List[i].SIGILIST[4].KIROKU != 0 ||
                        m_List[i].SIGILIST[5].KIROKU != 0) {
                        f_Result = true;
                        break;
                    }
                }

                if (f_Result) {
                    PrimaryGears.ShowWarning("CM02300_MSG00", "試技4回目以降の記録が登録されているため選出はできません");
                    return;
                }

                // プロパティデータを渡す
                SharedData param = PrimaryGears.GetSharedData("CM02800");
                param.Volatilly.SetValue("LIST", m_List);
                param.Volatilly.SetValue("SYUMOKUKUBUN", m_Data.SYUMOKUKUBUN);
                param.Volatilly.SetValue("KIROKUKUBUN", m_Data.KIROKUKUBUN);
                param.Volatilly.SetValue("MODE", m_Best8);

                // TOP8第三試技選出画面へ遷移する
                DialogResult result = PrimaryGears.ShowDialog("CM02800");
                switch (result) {
                    case DialogResult.OK:
                        SharedData retdata = PrimaryGears.GetSharedData("CM02800");
                        // m_List becomes the list returned by the dialog before its third-attempt
                        // orders are saved.
                        m_List = retdata.Volatilly["LIST"] as List<CM02300DataUnit>;
                        using (TransactionHelper.Scope) {
                            for (int i = 0; i < m_List.Count; i++) {
                                // If the update changes no row for a lane, the order is inserted
                                // instead.
                                if (UpdateTop8_3Sigijun(m_List[i].LANE, m_List[i].TOP8SIGIJYUN3) == 0) {
                                    InsertResultTop8_3Sigijun(m_List[i].LANE, m_List[i].TOP8SIGIJYUN3);
                                }
                            }
                            // 協議フラグを更新する
                            UpdateKyogiFlg(GenericCodeMap.GroupOf("EventState").GetValue("UnderDiscussion").Code);
                            // The orders and the UnderDiscussion event state are committed
                            // together.
                            DataAccessClient.Commit();

                            // ExecutePress for Best8 runs after the commit, still inside the
                            // transaction scope.
                            ExecutePress(PressType.Best8, -1);
                        }

                        // 画面再表示
                        m_Best8 = 1;
                        // Mode 1 shows only the third-attempt TOP8 panel.
                        panelNormal.Visible = false;
                        panelTop8_5.Visible = false;
                        panelTop8_3.Visible = true;

                        // At index 0 the index is moved to 1; at index 1 the handler is called
                        // directly, since the index does not change.
                        if (comboBoxViewMode.SelectedIndex == 0) {
                            comboBoxViewMode.SelectedIndex = 1;
                        }else if (comboBoxViewMode.SelectedIndex == 1) {
                            OnSelectedIndexChangedComboBoxViewMode(comboBoxViewMode, new EventArgs());
                        }
                        break;
                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (Exception ex) {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion
    }
}
