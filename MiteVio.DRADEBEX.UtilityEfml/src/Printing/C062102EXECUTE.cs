/*
 * Builds the team roll-call list in Excel, one workbook job per round. EXECUTE reads track rows
 * sorted by round, group and lane. A row counter passed by reference through ExecuteRound,
 * ExecuteKUMI and OutputROUNDKUMI lets each level stop where the next round or group starts. An
 * Excel row index, also passed by reference, grows as round titles, group headings, lane blocks
 * and spacer rows are written. OutputBanhen collects remark codes into m_HanreiCommnetList, which
 * ExecuteRound turns into the footer legend, and EXECUTE must create Attendance and RecordingUnits
 * before any rows are written.
 */
using System;
using System.Data;
using System.Resources;
using System.Collections.Generic;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

using MiteVio.DRADEBEX.UtilityEfml;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// ロールコールリスト
    /// </summary>
    internal class C062102EXECUTE : UtilityEfml.Printing.BaseExecute
    {
        #region 記 録 表 示 フ ラ グ に つ い て　(→　5の5の6　記録文字列作成　にて掲載)
        /// <summary>
        /// 記録の値をExcelから計算で取得する場合に使用する。
        /// EXECUTEにて初期化　し、記録取得時に使用し、処理終わりに破棄。
        /// </summary>
        protected RecordingUnits RecordingUnits;
        /// <summary>
        /// 出欠の値をExcelから計算で取得する場合に使用する。
        /// EXECUTEにて初期化　し、出欠取得時に使用し、処理終わりに破棄。
        /// </summary>
        protected Attendance Attendance;

        #endregion

        /// <summary>
        /// Fixes the inherited report flags when the object is built, with RollCallCyohyo on and
        /// ProgramCyohyo off, so they are already set when EXECUTE runs.
        /// </summary>
        internal C062102EXECUTE()
        {
            RollCallCyohyo = true;
            ProgramCyohyo = false;
        }

        /// <summary>
        /// Group numbers, as strings, in the order OutputROUNDKUMI writes the groups. ExecuteRound
        /// reads the first and last entries to name the sheet, so the order of this list decides
        /// the sheet name.
        /// </summary>
        private List<string> mKumiNoList = new List<string>();

        internal void EXECUTE()
        {
            // Right-most Excel column of the layout. It bounds the print area and matches the
            // column 20 that OutputKumiHeader, Write_BrankLane and OutputBanhen draw their lines
            // to, so all of these must change together.
            const int DEFINE_EXCEL_RIGHT_MERGE_END_COLUMN_INDEX = 20;

            int intCounter = 0;

            DataView dtvParamTrackInf = null;

            // Both helpers are created before any row is read. OutputBanhen uses Attendance for
            // the check column, and the title builders use RecordingUnits when they format a
            // passing record.
            Attendance = new Attendance();

            RecordingUnits = new RecordingUnits();

            try
            {
                // The view comes sorted by ROUNDNO, KUMINO, LANE, and every loop below depends on
                // the rows of one round and one group being adjacent.
                dtvParamTrackInf = SQLMain();

                // Loaded once up front. ExecuteRound walks this list to decide which legend
                // entries go into each footer and in what order.
                m_BikoCommentSortList = GetBikoCommentSortList();

                // intCounter is never advanced in this loop itself. ExecuteRound moves it past the
                // rows of the round it prints, so each pass handles one round and one output job.
                while (intCounter < dtvParamTrackInf.Count)
                {
                    // intCounter points at the first row of a round here, so this is that round's
                    // number.
                    int intRoundNo = MyParse.TO_Int(dtvParamTrackInf[intCounter].Row["ROUNDNO"]);

                    // 前回ラウンドの記録登録があるかどうか
                    m_blnExistsPreRound = ExistsPreviusRound(this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, intRoundNo);

                    // Processes the round that starts at intCounter and returns with intCounter on
                    // the first row of the next round, or at Count when the rows run out.
                    ExecuteRound(dtvParamTrackInf, ref intCounter, DEFINE_EXCEL_RIGHT_MERGE_END_COLUMN_INDEX);
                }
            }
            finally
            {
                // Only RecordingUnits is released here, and this also happens when a round throws,
                // since the exception still leaves EXECUTE through this block.
                RecordingUnits = null;
            }
        }

        /// <summary>
        /// Distinct remark strings seen on any team row, filled by OutputBanhen from the
        /// comma-separated remark text. ExecuteRound checks it to decide which legend lines go into
        /// the footer.
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        /// <summary>
        /// ラウンド単位の処理
        /// </summary>
        /// <param name="dtvParamTrackInf"></param>
        /// <param name="intParamShoriCount"></param>
        /// <param name="intParamExcelRightEndColumnIndex"></param>
        private void ExecuteRound(DataView dtvParamTrackInf, ref int intParamShoriCount, int intParamExcelRightEndColumnIndex)
        {
            int intRoundNo = int.MinValue;
            int intRoundNo_Old = int.MinValue;

            string Sheets_Header = string.Empty;
            string Sheets_Footer = string.Empty;

            int intTakaiNo = 0;
            int intKyogiNo = 0;
            int intSubNo = 0;

            int intCurrentRowIndex = 0;

            int intExcelRowIndex_Old = 0;

            // A new workbook is opened from the roll-call template for every round, and the
            // finally block below disposes it even when writing fails.
            ExcelExClass exlOutputFile = new ExcelExClass(
                ValueOutputFlg,
                GetTempletePath("\\Printing\\062102ロールコールリスト(チームスタートリスト).xls"),
                GetOutPath("\\Printing\\062102ロールコールリスト(チームスタートリスト).xls")
            );
            
            try
            {
                // エクセル初期化
                exlOutputFile.Open();

                // トラック情報より各値取得
                intTakaiNo = MyParse.TO_Int(dtvParamTrackInf[intParamShoriCount].Row["TAIKAINO"]);
                intKyogiNo = MyParse.TO_Int(dtvParamTrackInf[intParamShoriCount].Row["KYOGINO"]);
                intSubNo = MyParse.TO_Int(dtvParamTrackInf[intParamShoriCount].Row["SUBNO"]);
                // These four values come from the round's first row and are only used to format
                // the sheet name after all groups are written.
                intRoundNo = MyParse.TO_Int(dtvParamTrackInf[intParamShoriCount].Row["ROUNDNO"]);

                // Sheet 1 is the template, and the header goes onto it first so that the copy
                // ExecuteKUMI makes with SheetCopy(1) already carries the header. DeleteSheet(1)
                // removes the template once the round is done.
                exlOutputFile.SheetsSelect(1);

                // 開始列取得
                intCurrentRowIndex = Output_Header3(intParamExcelRightEndColumnIndex, exlOutputFile);

                // Data starts on the row below the one Output_Header3 returns. For example, a
                // returned 5 puts the round title on row 6.
                intExcelRowIndex_Old = intCurrentRowIndex + 1;

                // ラウンドが同じ間ラウンド内の組を処理
                while (intParamShoriCount < dtvParamTrackInf.Count)
                {
                    // Stops at the first row whose round differs from the one read above. Each
                    // ExecuteKUMI call advances intParamShoriCount past one group's rows.
                    intRoundNo_Old = MyParse.TO_Int(dtvParamTrackInf[intParamShoriCount].Row["ROUNDNO"]);

                    if (intRoundNo != intRoundNo_Old)
                        break;

                    ExecuteKUMI(dtvParamTrackInf, ref intParamShoriCount, exlOutputFile, ref intExcelRowIndex_Old, intParamExcelRightEndColumnIndex);
                }

                // ExecuteKUMI leaves one spacer row after every group, and stepping back drops the
                // spacer after the last group. For example, with the last lane block ending on row
                // 17, the index is 19 after ExecuteKUMI and 18 after this step, which becomes the
                // print area's last row and the final print line.
                intExcelRowIndex_Old--;

                // 印刷範囲設定
                exlOutputFile.SetPrintArea(1, intCurrentRowIndex, intCurrentRowIndex + 1, 1, intExcelRowIndex_Old, intParamExcelRightEndColumnIndex);
                // ページが変わるときにPrintLineSetを出すため最終行だけ手動でPrintLineSetする
                exlOutputFile.SetPrintLine(intExcelRowIndex_Old);
                // ラウンド着取
                exlOutputFile.InsertRoundTyakudoriMei();
                
                // 組があればシート名を組名で設定する
                if (mKumiNoList.Count > 0)
                {
                    // With one group the sheet is named from that group alone. GetKumiMeiToFormat
                    // sets an out flag that GetKumiMeiToSheetMeiFormat takes as input when shaping
                    // the sheet name.
                    if (mKumiNoList.Count == 1)
                    {
                        bool blnIsEditKumiComnt;
                        // 組名が一個ならシート名を「組名」組で整形
                        string Sheets_KumiMei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(intTakaiNo, intKyogiNo, intSubNo, intRoundNo, MyParse.TO_Int(mKumiNoList[0]), out blnIsEditKumiComnt);
                        Sheets_KumiMei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(MyParse.TO_Int(mKumiNoList[0]), Sheets_KumiMei, blnIsEditKumiComnt);
                        exlOutputFile.SetSheetMei(Sheets_KumiMei);
                    }
                    else
                    {
                        // With several groups only the first and last entries of mKumiNoList are
                        // formatted and joined as first～last. The out flag is reused, so each
                        // GetKumiMeiToSheetMeiFormat call takes the flag from the
                        // GetKumiMeiToFormat call just before it.
                        bool blnIsEditKumiComnt;
                        // シートの名前に組名の最初と最後を「組名」～「組名」組で整形
                        string Sheets_KumiMei1 = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(intTakaiNo, intKyogiNo, intSubNo, intRoundNo, MyParse.TO_Int(mKumiNoList[0]), out blnIsEditKumiComnt);
                        Sheets_KumiMei1 = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(MyParse.TO_Int(mKumiNoList[0]), Sheets_KumiMei1, blnIsEditKumiComnt);
                        string Sheets_KumiMei2 = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(intTakaiNo, intKyogiNo, intSubNo, intRoundNo, MyParse.TO_Int(mKumiNoList[mKumiNoList.Count - 1]), out blnIsEditKumiComnt);
                        Sheets_KumiMei2 = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(MyParse.TO_Int(mKumiNoList[mKumiNoList.Count - 1]), Sheets_KumiMei2, blnIsEditKumiComnt);
                        exlOutputFile.SetSheetMei("{0}～{1}", Sheets_KumiMei1, Sheets_KumiMei2);
                    }
                }

                // 余分なシートを削除
                exlOutputFile.DeleteSheet(1);
                // Footer legend text. It stays empty unless a remark collected by OutputBanhen
                // matches one of the two handled codes.
                string strFooter = string.Empty;
                // Looping over the sort list, not over m_HanreiCommnetList, fixes the order of the
                // legend entries. A code seen on the sheet but absent from the sort list gets no
                // legend.
                foreach (string Biko in m_BikoCommentSortList)
                {
                    // ここで(Y)や（L）の凡例追加
                    if (Biko.Equals(CS_YELLOW_CARD_COMMENT_DISP))
                    {
                        if (m_HanreiCommnetList.Contains(Biko))
                        {
                            if (string.IsNullOrEmpty(strFooter))
                            {
                                // Only the first entry carries the legend heading and the &07
                                // prefix, which in Excel header and footer codes sets a 7-point
                                // font for the text after it. Later entries are appended after a
                                // full-width space, so with both codes present the yellow-card
                                // text and the lane text follow one heading in sort-list order.
                                strFooter = "&07凡例　(YC)：警告累積1回";
                            }
                            else
                            {
                                strFooter += "　(YC)：警告累積1回";
                            }
                        }
                    }
                    if (Biko.Equals("(L)"))
                    {
                        if (m_HanreiCommnetList.Contains(Biko))
                        {
                            if (string.IsNullOrEmpty(strFooter))
                            {
                                strFooter = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                            }
                            else
                            {
                                strFooter += "　(L)：以前のラウンドでレーン侵害1回目";
                            }
                        }
                    }
                }

                // With no matching remarks the footer is left as the template has it.
                if(!string.IsNullOrEmpty(strFooter))
                {
                    exlOutputFile.PageLeftFooder(strFooter);
                }

                exlOutputFile.AllSheetPrintOn();

                exlOutputFile.EndJob(base.ValueCyohyoID);
            }
            finally
            {
                // Runs on success and on failure. An exception from any step above still
                // propagates out of EXECUTE after the workbook is disposed.
                exlOutputFile.Dispose();
                exlOutputFile = null;
            }

        }

        /// <summary>
        /// 組の処理
        /// </summary>
        /// <param name="dtvParamTrackInf">SQLで処理したDataView</param>
        /// <param name="intParamShoriCount">処理レコードインデックス</param>
        /// <param name="exlParamExcelFile">出力先Excelファイル</param>
        /// <param name="intParamExcelRowIndex">出力用列番号</param>
        /// <param name="intParamExcelRightEndColumnIndex">右端列番号</param>
        private void ExecuteKUMI(DataView dtvParamTrackInf, ref int intParamShoriCount, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, int intParamExcelRightEndColumnIndex)
        {
            int intExcelSheetIndex = 0;

            string strRoundmei = string.Empty;
            string roundmei = string.Empty;

            DataRow dtrTrackInf = null;

            List<string> strKumimei = new List<string>();

            // Reads the first row of the group about to be printed. intParamShoriCount is not
            // moved here but inside OutputROUNDKUMI.
            dtrTrackInf = dtvParamTrackInf[intParamShoriCount].Row;

            int intROUNDNO = MyParse.TO_Int(dtrTrackInf["ROUNDNO"]);
            string strROUNDMEI = MyParse.TO_Char(dtrTrackInf["ROUNDMEI"]);

            int intKUMINO = MyParse.TO_Int(dtrTrackInf["KUMINO"]);

            // 該当ラウンドの初めの組のシートを生成し、着取表示追加
            if (intParamShoriCount == 0 || MyParse.TO_Int(dtvParamTrackInf[intParamShoriCount - 1].Row["ROUNDNO"]) != intROUNDNO)
            {
                // The condition above is true only for the first group of a round, which is also
                // the first group each ExecuteRound call handles. So every round's workbook gets
                // one copy of the template sheet, and the round title sits above its first group.
                intExcelSheetIndex = exlParamExcelFile.SheetCopy(1);

                exlParamExcelFile.SheetsSelect(intExcelSheetIndex);

                // Writes the round title at column 1 of the current row. Flag true makes it use
                // the KUMISUU, TYAKUDORI and PLUS columns.
                OutputTyakudori(dtrTrackInf, intParamExcelRowIndex, 1, exlParamExcelFile, true);

                // Moves two rows, for the title row plus one blank row before the group heading.
                // For example, a title on row 6 puts OutputKumi2 on row 8.
                intParamExcelRowIndex += 2;
            }

            // 組着取用の文字列を先に作っておく
            strRoundmei = GetRoundTyakudoriStr(dtrTrackInf, true);
            // (ライン)→ラウンド着取用の中身作成
            exlParamExcelFile.AddPageBreakPoint(intParamExcelRowIndex);
            // Each group registers its first row as a page break point, together with the round
            // title string built just above. ExecuteRound calls InsertRoundTyakudoriMei only after
            // every group of the round has been registered.
            exlParamExcelFile.AddPageBreakPointRoundmei(strRoundmei);

            // Writes the whole group and moves both the row counter and the Excel row index past
            // it.
            strKumimei.Add(OutputROUNDKUMI(ref intParamShoriCount, dtvParamTrackInf, exlParamExcelFile, ref intParamExcelRowIndex, intParamExcelRightEndColumnIndex));

            // Leaves one spacer row between groups, and ExecuteRound takes back the one after the
            // last group.
            intParamExcelRowIndex += 1;
        }

        /// <summary>
        /// 組で行う処理
        /// </summary>
        /// <param name="dtvParamTrackInf">SQLで処理したDataView</param>
        /// <param name="intParamShoriCount">処理レコードインデックス</param>
        /// <param name="exlParamExcelFile">出力先Excelファイル</param>
        /// <param name="intParamExcelRowIndex">出力用列番号</param>
        /// <returns>組名</returns>
        /// <param name="intParamExcelRightEndColumnIndex">右端列番号</param>
        private string OutputROUNDKUMI(ref int intParamShoriCount, DataView dtvParamTrackInf,
            ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, int intParamExcelRightEndColumnIndex)
        {
            bool blnNoNmemberDisp = false;

            int intROUND_No = int.MinValue;
            int intKUMINO = int.MinValue;
            int intCurROUND_No = int.MinValue;
            int intCurKUMINO = int.MinValue;
            int intLANE = int.MinValue;

            int intLane_Index = 0;
            int intLane_EndIndex = 0;

            // ラウンド名
            string strROUNDMEI = string.Empty;

            DataRow dtrTrackInf = null;

            ExcelWriteFormat fmtExcelOutputFormat = new ExcelWriteFormat();

            try
            {
                // The first row of the group fixes the round and group number that every later row
                // is compared with.
                dtrTrackInf = dtvParamTrackInf[intParamShoriCount].Row;

                intROUND_No = MyParse.TO_Int(dtrTrackInf["ROUNDNO"]);
                strROUNDMEI = MyParse.TO_Char(dtrTrackInf["ROUNDMEI"]);

                intKUMINO = MyParse.TO_Int(dtrTrackInf["KUMINO"]);

                // Writes the group heading on the current row, then the index moves on to the
                // column-heading row.
                OutputKumi2(intROUND_No, intKUMINO, intParamExcelRowIndex, 1, exlParamExcelFile);

                intParamExcelRowIndex += 1;

                // Recorded for the sheet name that ExecuteRound builds after all groups are
                // written.
                mKumiNoList.Add(intKUMINO.ToString());

                /* 組着取を正直に生成するとライン間の文字列が取り残されるなどの問題が起こり非常に生成が困難*/
                // これらの問題等をカバーするためExcelのページ機能で同じページに着取を表示させる

                // 各項目名を書いて

                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, fmtExcelOutputFormat);

                // Writes the column headings, whose columns line up with the cells OutputBanhen
                // fills for each team, so both methods must change together.
                OutputKumiHeader(intROUND_No, intParamExcelRowIndex, exlParamExcelFile);

                intParamExcelRowIndex += 1;

                //選手を生成する
                while (intParamShoriCount < dtvParamTrackInf.Count)
                {
                    dtrTrackInf = dtvParamTrackInf[intParamShoriCount].Row;

                    intCurROUND_No = MyParse.TO_Int(dtrTrackInf["ROUNDNO"]);
                    intCurKUMINO = MyParse.TO_Int(dtrTrackInf["KUMINO"]);
                    intLANE = MyParse.TO_Int(dtrTrackInf["LANE"]);

                    intLane_Index = 0;
                    intLane_EndIndex = 0;

                    // Gets the first lane and a second value for the round, and the loop below
                    // treats that second value as a lane count. For example, a start of 1 and a
                    // value of 8 give lanes 1 to 8.
                    XmlCov.RoundChkLane(intCurROUND_No, out intLane_Index, out intLane_EndIndex);

                    // 未組分けの生成
                    if (intLANE == int.MinValue)
                    {
                        // A row whose LANE parses to int.MinValue is treated as a group without
                        // lane assignments. All lanes are printed blank, that single row is
                        // consumed and the group ends.
                        OutputMikumiwake(ref intParamExcelRowIndex, exlParamExcelFile, intLane_Index, intLane_EndIndex);
                        intParamShoriCount++;
                        break;
                    }

                    // Walks every lane slot in order and pairs it with the current row. Because
                    // rows are sorted by LANE, a row is consumed only when its lane equals the
                    // slot, and slots without a matching row get a blank block. For example, lanes
                    // 1 to 4 with rows for lanes 2 and 4 print blank, team, blank, team.
                    for (int intLane = intLane_Index; intLane < intLane_Index + intLane_EndIndex; intLane++)
                    {
                        blnNoNmemberDisp = false;

                        if (intParamShoriCount < dtvParamTrackInf.Count)
                        {
                            blnNoNmemberDisp = false;

                            dtrTrackInf = dtvParamTrackInf[intParamShoriCount].Row;
                            intCurROUND_No = MyParse.TO_Int(dtrTrackInf["ROUNDNO"]);
                            intCurKUMINO = MyParse.TO_Int(dtrTrackInf["KUMINO"]);
                            intLANE = MyParse.TO_Int(dtrTrackInf["LANE"]);

                            // 該当組の処理の場合
                            if (intROUND_No == intCurROUND_No && intKUMINO == intCurKUMINO)
                            {
                                // A row whose lane lies before the round's first lane is consumed
                                // without output. The continue also advances the lane slot, so
                                // that slot is neither printed nor blanked.
                                if (intLANE < intLane_Index)
                                {
                                    intParamShoriCount++;

                                    continue;
                                }
                                else if (intLane == intLANE)
                                {
                                    // OutputBanhen leaves the row index on the last row of the
                                    // team block, and the increment below moves to the first row
                                    // of the next block.
                                    OutputBanhen(dtrTrackInf, ref intParamExcelRowIndex, exlParamExcelFile);

                                    intParamShoriCount++;

                                    intParamExcelRowIndex += 1;
                                }
                                else
                                {
                                    blnNoNmemberDisp = true;
                                }
                            }
                            else
                            {
                                // A row from another group or round stays unconsumed, so
                                // ExecuteRound or the next ExecuteKUMI call can pick it up, and
                                // this slot is blanked.
                                blnNoNmemberDisp = true;
                            }
                        }
                        else
                        {
                            // The rows ran out before the last lane slot, so the remaining slots
                            // are blanked.
                            blnNoNmemberDisp = true;
                        }

                        if (blnNoNmemberDisp)
                        {
                            Write_BrankLane(intLane, ref intParamExcelRowIndex, exlParamExcelFile);
                        }
                    }

                    for (int i = intParamShoriCount; i < dtvParamTrackInf.Count; i++)
                    {
                        if (intROUND_No != intCurROUND_No || intKUMINO != intCurKUMINO)
                        {
                            break;
                        }
                    }
                    // The outer while body always ends with a break, either here or in the
                    // unassigned-lane branch, so one call handles a single group and returns.
                    break;
                }
                // Builds the group name from the round name and group number. For example, a
                // ROUNDMEI of 予選 and a KUMINO of 2 return 予選2組.
                return strROUNDMEI + intKUMINO + "組";
            }
            finally
            {
                fmtExcelOutputFormat = null;
            }
        }

        /// <summary>
        /// ラウンド着取の作成
        /// </summary>
        /// <param name="dtrParamTrackInf">組の情報</param>
        /// <param name="intParamRowIndex">行番号(番号指定は1が最上行)</param>
        /// <param name="intParamColumnIndex">列番号(番号指定は1が最左列)</param>
        /// <param name="exlParamExcelFile">出力先のExcelファイル</param>
        protected void OutputTyakudori(DataRow dtrParamTrackInf, int intParamRowIndex, int intParamColumnIndex
           , ExcelExClass exlParamExcelFile, bool blnParamChakudoriFlag)
        {
            int intROUND_No = int.MinValue;
            int intKUMISUU = int.MinValue;
            int intROUND_INPUT = int.MinValue;
            int intPLUSSU = int.MinValue;

            //記録取得用
            decimal decKiroku = -1M;
            string strConvKiroku = string.Empty;
            string strRoundmei = string.Empty;

            //3.ExcelWriteFormat を オブジェクトとして生成します。（各列のフォーマット作成用）
            ExcelWriteFormat fmtExcelOutputFormat = new ExcelWriteFormat();

            try
            {
                intROUND_No = MyParse.TO_Int(dtrParamTrackInf["ROUNDNO"]);
                strRoundmei = MyParse.TO_Char(dtrParamTrackInf["ROUNDMEI"]);

                if (blnParamChakudoriFlag)
                {
                    // Flag true builds the title from the KUMISUU, TYAKUDORI and PLUS columns.
                    // Flag false uses TUKAKIROKU instead, which needs RecordingUnits to be set, as
                    // it is while EXECUTE runs.
                    intKUMISUU = MyParse.TO_Int(dtrParamTrackInf["KUMISUU"]);
                    intROUND_INPUT = MyParse.TO_Int(dtrParamTrackInf["TYAKUDORI"]);
                    intPLUSSU = MyParse.TO_Int(dtrParamTrackInf["PLUS"]);
                    // ラウンドタイトル変換
                    strRoundmei = RoundTitle(strRoundmei, intKUMISUU, intROUND_INPUT, intPLUSSU, string.Empty, XmlCov.LastRoundCheck(intROUND_No));
                }
                else
                {
                    decKiroku = MyParse.TO_Decimal(dtrParamTrackInf["TUKAKIROKU"]);
                    // 通過記録の表示変換
                    strConvKiroku = RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, decKiroku);
                    // ラウンドタイトル変換
                    strRoundmei = RoundTitle(strRoundmei, strConvKiroku, XmlCov.LastRoundCheck(intROUND_No));
                }

                // The round title is written in 12-point bold, left aligned, on a row of height
                // 15.
                fmtExcelOutputFormat.SetFontSize = 12;
                fmtExcelOutputFormat.SetFontBold = true;

                fmtExcelOutputFormat.SetYokoIchi = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;

                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strRoundmei, fmtExcelOutputFormat);

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, fmtExcelOutputFormat);
            }
            finally
            {
                fmtExcelOutputFormat = null;
            }
        }

        /// <summary>
        /// ラウンド着取の文字列の作成
        /// </summary>
        /// <param name="dtrParamTrackInf">組の情報</param>
        /// <returns>組着取の文字列</returns>
        protected string GetRoundTyakudoriStr(DataRow dtrParamTrackInf, bool blnParamChakudoriFlag)
        {
            int intKUMISUU = int.MinValue;
            int intROUND_INPUT = int.MinValue;
            int intROUND_No = int.MinValue;
            int intPLUSSU = int.MinValue;

            decimal decKiroku = -1M;
            string strConvKiroku = string.Empty;
            string strRoundmei = string.Empty;

            // Uses the same title logic as OutputTyakudori but returns the text instead of writing
            // it. Both must stay in step, because ExecuteKUMI writes one and registers the other
            // with the page breaks.
            intROUND_No = MyParse.TO_Int(dtrParamTrackInf["ROUNDNO"]);
            strRoundmei = MyParse.TO_Char(dtrParamTrackInf["ROUNDMEI"]);

            if (blnParamChakudoriFlag)
            {
                intKUMISUU = MyParse.TO_Int(dtrParamTrackInf["KUMISUU"]);
                intROUND_INPUT = MyParse.TO_Int(dtrParamTrackInf["TYAKUDORI"]);
                intPLUSSU = MyParse.TO_Int(dtrParamTrackInf["PLUS"]);
                // ラウンドタイトル変換
                strRoundmei = RoundTitle(strRoundmei, intKUMISUU, intROUND_INPUT, intPLUSSU, string.Empty, XmlCov.LastRoundCheck(intROUND_No));
            }
            else
            {
                decKiroku = MyParse.TO_Decimal(dtrParamTrackInf["TUKAKIROKU"]);
                // 通過記録の表示変換
                strConvKiroku = RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decKiroku);
                // ラウンドタイトル変換
                strRoundmei = RoundTitle(strRoundmei, strConvKiroku, XmlCov.LastRoundCheck(intROUND_No));
            }
            return strRoundmei;
        }

        /// <summary>
        /// 組名を記述
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRowIndex">行番号</param>
        /// <param name="exlParamExcelFile">出力先のエクセルファイル</param>
        private void OutputKumiHeader(int intParamRoundNo, int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            //LANE
            exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.LeanTitle(), Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);

            // Headings sit on the same columns that OutputBanhen writes its data to, so moving a
            // column here means moving it there too.
            exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾁｰﾑ名", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 5, XmlCov.BeforeKirokuTitle(intParamRoundNo), Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);
            //見出し「着」→「確認」に修正        
            exlParamExcelFile.Write4(intParamRowIndex, 7, "確認", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
            //備考追加
            exlParamExcelFile.Write4(intParamRowIndex, 8, "備考", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);

            //見出し「オ」→「ｵｰﾀﾞｰ」に変更
            exlParamExcelFile.Write4(intParamRowIndex, 10, "ｵｰﾀﾞｰ", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex, 12, "ﾅﾝﾊﾞｰ", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex, 14, "氏名", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 16, "ｶﾅ", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
            //所属
            if (IniCov.Visible_Syozokuchi)
            {
                // The two affiliation columns are written only when enabled in IniCov, and
                // OutputBanhen checks the same flags for its data cells.
                exlParamExcelFile.Write4(intParamRowIndex, 18, "所属地", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 20, "所属", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
            }

            // Underlines the heading row across columns 1 to 20.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 20);
        }

        /// <summary>
        /// 未組分け
        /// </summary>
        /// <param name="intParamExcelRowIndex">行番号</param>
        /// <param name="exlParamExcelFile">出力先エクセルファイル</param>
        private void OutputMikumiwake(ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, int intParamLane_Start, int intParamLaneSuu)
        {
            // Prints one blank block per lane, starting at the first lane and covering the given
            // number of lanes. For example, a start of 1 and a count of 8 print lanes 1 to 8, each
            // four rows tall.
            for (int i = intParamLane_Start; i < intParamLane_Start + intParamLaneSuu; i++)
            {
                Write_BrankLane(i, ref intParamExcelRowIndex, exlParamExcelFile);
            }
        }

        /// <summary>
        /// ブランク
        /// </summary>
        /// <param name="intParamExcelRowIndex">行番号</param>
        /// <param name="exlParamExcelFile">>出力先エクセルファイル</param>
        private void Write_BrankLane(int intParamLane, ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat fmtExcelOutputFormat = new ExcelWriteFormat();
            try
            {
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, fmtExcelOutputFormat);

                // Only the lane number goes into the first row of the block.
                exlParamExcelFile.Write4(intParamExcelRowIndex, 1, intParamLane.ToString(), Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                // Steps four times and ends on the row after the block. From row r the block
                // covers r to r+3, the line goes under r+3 and the index returns as r+4, so the
                // next block starts directly below. This matches the height of a team block with
                // up to four members.
                for (int i = 1; i <= 4; i++)
                {
                    intParamExcelRowIndex += 1;
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, fmtExcelOutputFormat);
                }

                exlParamExcelFile.Line(intParamExcelRowIndex - 1, 1, intParamExcelRowIndex - 1, 20);
            }
            finally
            {
                fmtExcelOutputFormat = null;
            }
        }

        /// <summary>
        /// 選手情報の出力
        /// </summary>
        /// <param name="dtrParamTrackInf"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputBanhen(DataRow dtrParamTrackInf, ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            int intROUND_No = int.MinValue;

            int intSANKAKYOGI_KIROKUFLG = int.MinValue;

            decimal decSANKAKYOGI_KIROKU = -1m;

            string strKiroku = string.Empty;
            DataView dtvSyosai = null;

            //出力先エクセルファイルの設定を管理するクラス。
            ExcelWriteFormat fmtExcelOutputFormat = new ExcelWriteFormat();
            SQL_SELa736Parameters prmSQL_SELa736 = new SQL_SELa736Parameters();
            SQL_SELa736 SQL_SELa736sResult = null;

            try
            {

                // ロールコールのみの処理
                dtvSyosai = SQLKyogisya();
                // SQLKyogisya fetches every competitor of the event on each call. The filter
                // narrows them to this row's round, group and lane, and sorting by SOUJUN puts the
                // members in order.
                dtvSyosai.RowFilter = "ROUNDNO = " + dtrParamTrackInf["ROUNDNO"] +
                    " AND KUMINO = " + dtrParamTrackInf["KUMINO"] +
                    " AND LANE = " + dtrParamTrackInf["LANE"];

                dtvSyosai.Sort = "SOUJUN";

                //4.行の高さを定義
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, fmtExcelOutputFormat);

                // The team's first row r holds the lane, team name, record, check and remarks, and
                // the kana of the team name goes one row below in column 3.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, MyParse.TO_Char(MyParse.TO_Int(dtrParamTrackInf["LANE"])), fmtExcelOutputFormat);

                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, MyParse.TO_Char(dtrParamTrackInf["KYOGISYAMEI"]), fmtExcelOutputFormat);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 3);

                prmSQL_SELa736.TAIKAINO = Convert.ToInt32(dtrParamTrackInf["TAIKAINO"]);
                prmSQL_SELa736.KYOGISYANO = Convert.ToInt32(dtrParamTrackInf["KYOGISYANO"]);

                SQL_SELa736sResult = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa736(prmSQL_SELa736);

                // Exactly one result is required. No result or several results stop the print with
                // an exception, which leaves ExecuteRound through its finally block.
                if (SQL_SELa736sResult == null || SQL_SELa736sResult.Items.Length != 1)
                {
                    throw new Exception("チーム名カナを取得できませんでした。");
                }

                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(SQL_SELa736sResult[0].KYOGISYAKANA), fmtExcelOutputFormat);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 3);

                intROUND_No = MyParse.TO_Int(dtrParamTrackInf["ROUNDNO"]);

                // When the round equals XmlCov.RoundCodeByFirstYosen, the SANKAKYOGI_KIROKU value
                // and its flag are formatted. Any other round takes its record text from
                // GetKirokuBf.
                if (intROUND_No == XmlCov.RoundCodeByFirstYosen)
                {
                    decSANKAKYOGI_KIROKU = MyParse.TO_Decimal(dtrParamTrackInf["SANKAKYOGI_KIROKU"]);
                    intSANKAKYOGI_KIROKUFLG = MyParse.TO_Int(dtrParamTrackInf["SANKAKYOGI_KIROKUFLG"]);

                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, decSANKAKYOGI_KIROKU, intSANKAKYOGI_KIROKUFLG);
                }
                else
                {
                    strKiroku = GetKirokuBf(dtrParamTrackInf);
                }

                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, strKiroku, fmtExcelOutputFormat);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);

                //着見出し「着」→「確認」に修正
                exlParamExcelFile.Write2(intParamExcelRowIndex, 7, Attendance.TitleSelect(MyParse.TO_Int(dtrParamTrackInf["SYUKKETU"])), fmtExcelOutputFormat);

                //備考追加
                string strBiko = GetBikoStrting(ValueKYOGINO, MyParse.TO_Int(dtrParamTrackInf["SUBNO"]), MyParse.TO_Int(dtrParamTrackInf["ROUNDNO"]), MyParse.TO_Char(dtrParamTrackInf["EXTEND7"]), MyParse.TO_Char(dtrParamTrackInf["EXTEND8"]));
                if(!string.IsNullOrEmpty(strBiko))
                {
                    // Remarks are comma-separated, and each distinct item is remembered in
                    // m_HanreiCommnetList for the footer legend. For example, (L) appearing on two
                    // teams is stored once.
                    string[] BikoGyo = strBiko.Split(new char[]{','});
                    foreach(string Biko in BikoGyo)
                    {
                        if(!m_HanreiCommnetList.Contains(Biko))
                        {
                            m_HanreiCommnetList.Add(Biko);
                        }
                    }
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 8, strBiko, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 8);
                }

                //選手の取得
                if (dtvSyosai.Count > 0 && dtvSyosai[0]["SOUJUN"].ToString() != string.Empty)
                {
                    // Writes one row per member starting on the team row, so the first member
                    // shares row r with the lane and team name.
                    for (int i = 0; i < dtvSyosai.Count; i++)
                    {
                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, fmtExcelOutputFormat);

                        exlParamExcelFile.Write2(intParamExcelRowIndex, 10, MyParse.TO_Char(dtvSyosai[i]["SOUJUN"]), fmtExcelOutputFormat);

                        exlParamExcelFile.Write2(intParamExcelRowIndex, 12, Write_KyogisyaNumber(MyParse.TO_Char(dtvSyosai[i]["NUMBER1"]), MyParse.TO_Int(dtvSyosai[i]["NUMBER2"])), fmtExcelOutputFormat);

                        //学年が毎年変化するため生年月日を足す方式で学年と読み替える 学年　+ " / " +  生年月日
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 14, IniCov.Write_Shimei(MyParse.TO_Char(dtvSyosai[i]["KYOGISYAMEI"]), MyParse.TO_Char(dtvSyosai[i]["GAKUNEN"]),MyParse.TO_Char(dtvSyosai[i]["SEINEN"])), fmtExcelOutputFormat);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 14);

                        exlParamExcelFile.Write2(intParamExcelRowIndex, 16, MyParse.TO_Char(dtvSyosai[i]["KYOGISYAKANA"]), fmtExcelOutputFormat);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 16);

                        if (IniCov.Visible_Syozokuchi)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex, 18, MyParse.TO_Char(dtvSyosai[i]["KOJINSYOZOKUTIMEI"]), fmtExcelOutputFormat);
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 18);
                        }

                        if (IniCov.Visible_Syozoku)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex, 20, MyParse.TO_Char(dtvSyosai[i]["SYOZOKUMEI"]), fmtExcelOutputFormat);
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 20);
                        }

                        intParamExcelRowIndex += 1;
                    }

                    // Pads the block to at least four rows. With n members the index is r+n after
                    // the loop: below four members it moves to r+3, otherwise back to r+n-1. For
                    // example, two members turn r+2 into r+3, and five members turn r+5 into r+4.
                    if (dtvSyosai.Count < 4)
                    {
                        intParamExcelRowIndex += (3 - dtvSyosai.Count);
                    }
                    else
                    {
                        intParamExcelRowIndex = intParamExcelRowIndex - 1;
                    }
                }
                else
                {
                    //テーブルに存在しない場合は欠番を生成

                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, fmtExcelOutputFormat);
                    // Reached when there are no member rows or the first SOUJUN is empty. Order
                    // slots 1 to 4 are printed without names, so the block keeps the four-row
                    // height of Write_BrankLane.
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 10, "1", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + 1, 1, 15, fmtExcelOutputFormat);
                    exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 10, "2", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + 2, 1, 15, fmtExcelOutputFormat);
                    exlParamExcelFile.Write4(intParamExcelRowIndex + 2, 10, "3", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + 3, 1, 15, fmtExcelOutputFormat);
                    exlParamExcelFile.Write4(intParamExcelRowIndex + 3, 10, "4", Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight);

                    // The index ends on r+3, the block's last row, the same as in the member
                    // branch.
                    intParamExcelRowIndex += 3;
                }

                // Draws the line under the block's last row, and OutputROUNDKUMI then adds one to
                // reach the next block.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 20);
            }
            finally
            {
                fmtExcelOutputFormat = null;
                prmSQL_SELa736 = null;
                SQL_SELa736sResult = null;
            }



        }

        /// <summary>
        /// メインの処理を行う大会・競技・種目番号をもとにトラック情報セットを取得する
        /// </summary>
        /// <returns>トラック情報ビュー</returns>
        protected DataView SQLMain()
        {
            DataView dtvParamTrackInf = null;

            SQL_SELb780Parameters sql_param = new SQL_SELb780Parameters();

            SQL_SELb780 SQL_SELb780s_result = null;

            try
            {
                sql_param.TAIKAINO = this.ValueTAIKAINO;
                sql_param.KYOGINO = this.ValueKYOGINO;
                sql_param.SUBNO = this.ValueSubNo;

                SQL_SELb780s_result = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELb780(sql_param);

                dtvParamTrackInf = new DataView(SQL_SELb780s_result.ResultSet.Tables[0]);

                dtvParamTrackInf.RowFilter = this.ValueRowFilter0;
                // The round and group boundaries in EXECUTE, ExecuteRound and OutputROUNDKUMI are
                // found by comparing adjacent rows, and lane slots are matched in ascending order,
                // so this sort is required.
                dtvParamTrackInf.Sort = "ROUNDNO, KUMINO, LANE";
            }
            finally
            {
                sql_param = null;
            }

            return dtvParamTrackInf;
        }

        /// <summary>
        /// 大会競技者の情報の取得
        /// </summary>
        /// <returns></returns>
        protected DataView SQLKyogisya()
        {
            DataView dtvSyosai = null;

            SQL_SELa72cParameters sql_param = new SQL_SELa72cParameters();

            SQL_SELa72c SQL_SELa72cs_result = null;

            try
            {
                sql_param.TAIKAINO = this.ValueTAIKAINO;
                sql_param.KYOGINO = this.ValueKYOGINO;
                sql_param.SUBNO = this.ValueSubNo;

                SQL_SELa72cs_result = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa72c(sql_param);

                // Returns every competitor row for the tournament, event and sub number without
                // filter or sort. OutputBanhen applies both, and since it calls this once per
                // team, each team runs a fresh query.
                dtvSyosai = new DataView(SQL_SELa72cs_result.ResultSet.Tables[0]);
            }
            finally
            {
                sql_param = null;
            }

            return dtvSyosai;
        }
    }
}
