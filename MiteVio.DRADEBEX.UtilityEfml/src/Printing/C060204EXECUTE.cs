/*
 * Prints relay-event program lists to Excel. Each lane gets a block in a three-blocks-per-band
 * grid, showing the team line, an optional qualifying or previous record and up to six member
 * rows. Each heat ends with a blank results list. EXECUTE loads the team and member views and
 * chooses a path by PrintingFormFLG: one workbook for all rounds, one workbook per round with a
 * three-second pause between print-only jobs, or a copied sheet in a combined program file. Every
 * path walks the round and heat pairs, filters the shared team view and hands each heat to
 * OutputROUNDKUMI. Grid position lives in the inherited fields PosCol, PosDefaltRow, PosNextRow
 * and RecordCount, and the row index must pass through the SetPosition helpers in order.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

#endregion

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// Uses the base class's output helpers, settings and position fields. The three instance
    /// fields below keep their state across every heat that one instance prints.
    /// </summary>
    class C060204EXECUTE : C060202EXECUTE
    {
        /// <summary>
        /// Round heading text from GetRoundTyakudoriStr for the round being printed. It is set
        /// again for each heat and passed to AddPageBreakPointRoundmei with every page break point.
        /// </summary>
        private string m_strRoundTyakudoriMei = string.Empty;

        /// <summary>
        /// Becomes true the first time a round's first team has LANE reading as int.MinValue. It is
        /// never set back to false here, so SetPageBreakLine is called at most once per instance.
        /// </summary>
        private bool m_blnMikumiwakeFlg = false;

        /// <summary>
        /// Distinct remark tokens that OutputTeamList saw on printed teams. The legend loops use it
        /// so that only remarks actually printed get a legend entry. Nothing in this class clears
        /// it, so in calendar mode it still holds remarks from earlier rounds.
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        /// <summary>
        /// Loads both data views once and passes them to the path chosen by PrintingFormFLG; a
        /// value matching none of the three cases prints nothing. mRecordingUnits is created before
        /// and set to null after, so it is only non-null during the run.
        /// </summary>
        internal void EXECUTE()
        {
            //XML
            mRecordingUnits = new RecordingUnits();

            // Team rows and member rows are read once. Every path then narrows these same views
            // with RowFilter by round, heat and lane.
            DataView dtvRelayTeamInf = this.SQLRelayTeam();
            DataView dtvRelayKyogisyaInf = this.SQLRelayKyogisya();

            // The remark order used by the footer legend. It must be loaded before any path runs.
            m_BikoCommentSortList = GetBikoCommentSortList();

            // Column 26 (Z) is the right edge of the print area. The third block of a band starts
            // at column 19, and its member columns reach 19 + 7 = 26.
            int intRightEndColumnIndex = 26;    //20150521 A→Z対応

            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    this.ExecuteCalendaer(dtvRelayTeamInf, dtvRelayKyogisyaInf, intRightEndColumnIndex);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    this.ExecuteAll(dtvRelayTeamInf, dtvRelayKyogisyaInf, intRightEndColumnIndex);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    this.ExecuteAllProgramResult(dtvRelayTeamInf, dtvRelayKyogisyaInf, intRightEndColumnIndex);
                    break;
            }

            mRecordingUnits = null;
        }

        //総合プログラム用
        private void ExecuteAllProgramResult(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyogisyaInf,
                                             int intParamRightEndColumnIndex)
        {
            ExcelExClass excelOutPut = null;
            try
            {
                // Chooses which template sheet of the combined program workbook this event uses.
                ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060204;
                string savePath = Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();

                // Template and output path are the same file, so this event's sheet is added into
                // the combined workbook.
                excelOutPut = new ExcelExClass(base.ValueOutputFlg, savePath, savePath);
                excelOutPut.Open();
                excelOutPut.SheetsSelect((int)ValueAllProgramListSeetIndex);

                //シートコピー
                int targetSheetNo = excelOutPut.SheetCopy((int)ValueAllProgramListSeetIndex);
                // Writes go to the copy, selected by the sheet number that SheetCopy returns.
                excelOutPut.SheetsSelect(targetSheetNo);

                int intRoundNo;
                int intKumiNo;
                //シート名称（H30.12 京技番号対応）
                excelOutPut.SetSheetMei(ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out intRoundNo, out intKumiNo));

                // Output_Header3 returns the row the table starts from, and the rows below are
                // placed relative to it.
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelOutPut);

                List<string> lisSyukei = new List<string>();

                int intTargetRowIndex = intRowIndex;
                // ToTable with distinct set to true gives one row per round and heat pair. Sorting
                // by ROUNDNO then KUMINO prints heats in order.
                DataTable disRoundKumiTable = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dvwRoundKumi = new DataView(disRoundKumiTable);
                dvwRoundKumi.Sort = "ROUNDNO,KUMINO";

                // Starts at the first round so the round-change test below is false on the first
                // pass; i == 0 forces the round heading there instead. With no team rows the loop
                // never runs.
                int intSaveRoundNo = int.MinValue;
                if (0 < dvwRoundKumi.Count)
                {
                    intSaveRoundNo = MyParse.TO_Int(dvwRoundKumi[0].Row["ROUNDNO"]);
                }
                // Moves one row below the header and resets the three-column grid.
                SetPositionFirst(ref intTargetRowIndex);

                DataRow drwFirstTyakudori;
                DataTable disTarget;
                DataView dvwTarget;
                DataRow drwTarget;
                int intTargetRoundNo;

                for (int i = 0; i < dvwRoundKumi.Count; ++i)
                {
                    drwTarget = dvwRoundKumi[i].Row;
                    intTargetRoundNo = MyParse.TO_Int(drwTarget["ROUNDNO"]);
                    int intTargetKumiNo = MyParse.TO_Int(drwTarget["KUMINO"]);

                    // RowFilter is set on the caller's view, so that view stays filtered to the
                    // last heat afterwards. ToTable copies the filtered rows into a new view that
                    // keeps the same sort.
                    dtvParamRelayTeamInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intTargetRoundNo, intTargetKumiNo);
                    disTarget = dtvParamRelayTeamInf.ToTable();
                    dvwTarget = new DataView(disTarget);
                    dvwTarget.Sort = dtvParamRelayTeamInf.Sort;

                    // Reads the first row through the filtered caller view, so it relies on the
                    // filter just set. The pair came from the same rows, so the heat is never
                    // empty.
                    DataRow ffirstTyakudori = dtvParamRelayTeamInf[0].Row;
                    m_strRoundTyakudoriMei = GetRoundTyakudoriStr(ffirstTyakudori, true);
                    
                    // A new round gets a page break point, the round heading row and a 6-point
                    // spacer row. Later heats of the same round only get a page break point with
                    // the round name.
                    if (i == 0 || intSaveRoundNo != intTargetRoundNo)
                    {
                        excelOutPut.AddPageBreakPoint(intTargetRowIndex);
                        excelOutPut.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                        #region 見送り区分の判定
                        // Only checked on the first heat of a round, and only until found once. A
                        // first team with LANE reading as int.MinValue marks a heat without lanes,
                        // and a page break line is set at the current row.
                        if (!m_blnMikumiwakeFlg)
                        {
                            DataRow ffirstKumi = dvwTarget[0].Row;
                            int intLane = MyParse.TO_Int(ffirstKumi["LANE"]);
                            if (intLane == int.MinValue)
                            {
                                excelOutPut.SetPageBreakLine(intTargetRowIndex); //2016/09/24 R16対応
                                m_blnMikumiwakeFlg = true;
                            }
                        } 
                        #endregion

                        intSaveRoundNo = intTargetRoundNo;
                        drwFirstTyakudori = dvwTarget[0].Row;
                        // Writes the round heading at column 1 of the current row; the next row
                        // then becomes a 6-point spacer.
                        OutputTyakudori2(drwFirstTyakudori, intTargetRowIndex, 1, excelOutPut, true);

                        intTargetRowIndex += 1;

                        excelOutPut.SetRowHeight(intTargetRowIndex, 1, 6, typWriteFormat);

                        // SetPositionFirst adds one more row, so the first heat heading starts two
                        // rows below the round heading.
                        this.SetPositionFirst(ref intTargetRowIndex);
                    }
                    else
                    {
                        excelOutPut.AddPageBreakPoint(intTargetRowIndex);
                        excelOutPut.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);
                    }

                    //ラウンド組単位のデータ出力
                    this.OutputROUNDKUMI(dvwTarget, dtvParamRelayKyogisyaInf, excelOutPut, ref intTargetRowIndex);
                }

                // Moves the row index to PosNextRow, the lowest row reached by any block in the
                // last band.
                this.SetPositionFinal(ref intTargetRowIndex);

                // The print area runs from the header rows down to the last written row and across
                // to the right-end column.
                excelOutPut.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1
                                                       , intTargetRowIndex - 1, intParamRightEndColumnIndex);

                excelOutPut.SetPrintLine(intTargetRowIndex - 1);

                // Runs after every page break point and its round name have been added by the
                // loop.
                excelOutPut.InsertRoundTyakudoriMei();

                //総合結果のみ最終シートにしか見出しを印刷しないようにする
                if (ValueAllProgramResultOutputLast)
                {
                    // Counts down from sheet 28 to sheet 1, so each call uses an index that an
                    // earlier deletion in this loop has not shifted.
                    for (int i = 28; i > 0; i--)
                    {
                        excelOutPut.DeleteSheet(i);
                    }
                }

                // Turns printing on for all sheets before EndJob finishes the job for this report
                // ID.
                excelOutPut.AllSheetPrintOn();
                excelOutPut.EndJob(this.ValueCyohyoID);

                excelOutPut = null;
            }
            catch (Exception e)
            {
                // On any failure the Excel wrapper is disposed before the exception is thrown on
                // to the caller.
                if (excelOutPut != null)
                {
                    excelOutPut.Dispose();
                }
                excelOutPut = null;

                throw e;
            }
        }

        /// <summary>
        /// 全データ出力
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyogisyaInf"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteAll(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyogisyaInf, int intParamRightEndColumnIndex)
        {
            //出力先
            ExcelExClass excelOutPut = null;

            try
            {
                // Opens the relay three-column template and writes to the matching output path.
                // Unlike the combined-program path, no sheet is copied or renamed.
                excelOutPut = new ExcelExClass(base.ValueOutputFlg, GetTempletePath(@"\Printing\060204プログラムリスト（リレー３列ふりがな無）.xls"), GetOutPath(@"\Printing\060204プログラムリスト（リレー３列ふりがな無）.xls"));
                excelOutPut.Open();

                ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();

                //＜ヘッダ出力＞
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelOutPut);

                //集計
                List<string> lisSyukei = new List<string>();

                int intTargetRowIndex = intRowIndex;
                DataTable disRoundKumiTable = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dvwRoundKumi = new DataView(disRoundKumiTable);
                dvwRoundKumi.Sort = "ROUNDNO,KUMINO";

                //変数初期化
                int intSaveRoundNo = int.MinValue;
                if (0 < dvwRoundKumi.Count)
                {
                    intSaveRoundNo = MyParse.TO_Int(dvwRoundKumi[0].Row["ROUNDNO"]);
                }
                SetPositionFirst(ref intTargetRowIndex);

                DataRow drwRoundKumi;
                DataRow drwFirstTyakudori;
                DataTable disTargetTable;
                DataView dtvTarget;
                DataRow rowTarget;
                int intRoundNo;
                int intKumiNo;
                for (int i = 0; i < dvwRoundKumi.Count; ++i)
                {
                    drwRoundKumi = dvwRoundKumi[i].Row;
                    intRoundNo = MyParse.TO_Int(drwRoundKumi["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(drwRoundKumi["KUMINO"]);

                    // Filters the caller's view to one heat; the copy keeps its sort order for the
                    // team loop in OutputROUNDKUMI.
                    dtvParamRelayTeamInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    disTargetTable = dtvParamRelayTeamInf.ToTable();
                    dtvTarget = new DataView(disTargetTable);
                    dtvTarget.Sort = dtvParamRelayTeamInf.Sort;

                    // First row of the filtered caller view, which is the first team of this heat.
                    rowTarget = dtvParamRelayTeamInf[0].Row;
                    m_strRoundTyakudoriMei = GetRoundTyakudoriStr(rowTarget, true);

                    // Same round-change rule as the combined-program path: a new round gets the
                    // heading row, the spacer and, once per instance, the no-lane page break line.
                    if (i == 0 || intSaveRoundNo != intRoundNo)
                    {
                        excelOutPut.AddPageBreakPoint(intTargetRowIndex);
                        excelOutPut.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                        #region 見送り区分の判定
                        if (!m_blnMikumiwakeFlg)
                        {
                            DataRow ffirstKumi = dtvTarget[0].Row;
                            int intLane = MyParse.TO_Int(ffirstKumi["LANE"]);
                            if (intLane == int.MinValue)
                            {
                                excelOutPut.SetPageBreakLine(intTargetRowIndex); //2016/09/24 R16対応
                                m_blnMikumiwakeFlg = true;
                            }
                        }
                        #endregion

                        intSaveRoundNo = intRoundNo;
                        // Checks whether an earlier round exists for this event, sub number and
                        // round. The result is kept in m_blnExistsPreRound for the output helpers
                        // that run for the rest of this round.
                        m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);
                        drwFirstTyakudori = dtvTarget[0].Row;
                        OutputTyakudori2(drwFirstTyakudori, intTargetRowIndex, 1, excelOutPut, true);

                        intTargetRowIndex += 1;

                        excelOutPut.SetRowHeight(intTargetRowIndex, 1, 6, typWriteFormat);

                        this.SetPositionFirst(ref intTargetRowIndex);
                    }
                    else
                    {
                        excelOutPut.AddPageBreakPoint(intTargetRowIndex);
                        excelOutPut.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);
                    }

                    //ラウンド組単位のデータ出力
                    this.OutputROUNDKUMI(dtvTarget, dtvParamRelayKyogisyaInf, excelOutPut, ref intTargetRowIndex);
                }

                // Moves to PosNextRow so the print area and print line end below the deepest
                // block.
                this.SetPositionFinal(ref intTargetRowIndex); 

                //凡例
                string strHanrei = string.Empty;
                // Builds the footer legend in m_BikoCommentSortList order. Only the yellow-card
                // and (L) remarks that OutputTeamList saw get an entry. The first entry starts
                // with &07, the Excel header/footer code for a 7-point font, followed by the
                // heading word; later entries are appended after a full-width space.
                foreach (string strBikoComment in m_BikoCommentSortList)
                {
                    if (strBikoComment.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strBikoComment))
                    {
                        if (string.IsNullOrEmpty(strHanrei)) { strHanrei = "&07凡例　(YC)：警告累積1回"; }
                        else { strHanrei += "　(YC)：警告累積1回"; }
                    }
                    if (strBikoComment.Equals("(L)") && m_HanreiCommnetList.Contains(strBikoComment))
                    {
                        if (string.IsNullOrEmpty(strHanrei)) { strHanrei = "&07凡例　(L)：以前のラウンドでレーン侵害1回目"; }
                        else { strHanrei += "　(L)：以前のラウンドでレーン侵害1回目"; }
                    }
                }
                // With no matching remark the left footer is not written.
                if (!string.IsNullOrEmpty(strHanrei))
                {
                    excelOutPut.PageLeftFooder(strHanrei);
                }

                excelOutPut.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1
                                                       , intTargetRowIndex - 1, intParamRightEndColumnIndex);

                // The print line goes one row above the final row index, as on the
                // combined-program path.
                excelOutPut.SetPrintLine(intTargetRowIndex - 1);

                excelOutPut.InsertRoundTyakudoriMei();
                excelOutPut.AllSheetPrintOn();
                excelOutPut.EndJob(ValueCyohyoID);

                excelOutPut = null;
                //====================================================
            }
            catch (Exception ex)
            {
                if (excelOutPut != null)
                {
                    excelOutPut.Dispose();
                }
                excelOutPut = null;
                throw ex;
            }
        }

        /// <summary>
        /// カレンダー出力指定時
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyogisyaInf"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteCalendaer(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyogisyaInf, int intParamRightEndColumnIndex)
        {
            //ラウンド抽出
            DataTable disRoundTable = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO");
            // Distinct ROUNDNO values, sorted, give one workbook and one print job per round.
            DataView dtvRound = new DataView(disRoundTable);
            dtvRound.Sort = "ROUNDNO";

            DataTable disTargetTable;
            DataView dtvTarget;
            int intTargetRoundNo;
            for (int i = 0; i < dtvRound.Count; ++i)
            {
                // When only printing, waits three seconds before every job after the first; the
                // first round starts at once.
                if (i != 0 && base.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    System.Threading.Thread.Sleep(3000);
                }

                intTargetRoundNo = MyParse.TO_Int(dtvRound[i].Row["ROUNDNO"]);

                //全体データのラウンドNoで絞込み
                dtvParamRelayTeamInf.RowFilter = string.Format("ROUNDNO = {0}", intTargetRoundNo);
                // The filtered rows are copied so ExecuteRound gets a view of just this round. The
                // caller's view keeps this filter afterwards.
                disTargetTable = dtvParamRelayTeamInf.ToTable();
                dtvTarget = new DataView(disTargetTable);
                dtvTarget.Sort = dtvParamRelayTeamInf.Sort;

                // Set before ExecuteRound because the round's output helpers run inside it.
                m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intTargetRoundNo);

                //ラウンド単位のデータ出力
                ExecuteRound(dtvTarget, dtvParamRelayKyogisyaInf, intTargetRoundNo, intParamRightEndColumnIndex);
            }
        }

        /// <summary>
        /// ラウンド単位の出力
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyogisyaInf"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteRound(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyogisyaInf, int intParamRoundNo, int intParamRightEndColumnIndex)
        {
            //出力先
            ExcelExClass excelOutPut = null;

            // Writes one round to its own workbook: header, round heading, every heat in KUMINO
            // order, legend and print settings, then EndJob. AllSheetPrintOn is not called on this
            // path.
            try
            {
                excelOutPut = new ExcelExClass(base.ValueOutputFlg, GetTempletePath(@"\Printing\060204プログラムリスト（リレー３列ふりがな無）.xls"), GetOutPath(@"\Printing\060204プログラムリスト（リレー３列ふりがな無）.xls"));
                excelOutPut.Open();

                ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();

                //＜ヘッダ出力＞
                excelOutPut.SheetsSelect(1);
                // Sheet 1 is selected first, so the header and all rows go there.
                int intHeaderIndex = Output_Header3(intParamRightEndColumnIndex, excelOutPut);

                // ポジション制御変数
                int intRowIndex = intHeaderIndex;

                //ラウンド組抽出
                DataTable disRoundKumiTable = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dvwRoundKumi = new DataView(disRoundKumiTable);
                dvwRoundKumi.Sort = "ROUNDNO,KUMINO";

                List<string> lisSyukei = new List<string>();

                // Leaves one row after the header; the round heading goes there.
                int intTargetRowIndex = intRowIndex + 1;

                //一旦仮対応！
                DataRow drwRoundfFirstRow = dtvParamRelayTeamInf[0].Row;
                // The round heading comes from the round's first row. An empty view would throw
                // here, but ExecuteCalendaer only passes rounds taken from the same rows.
                m_strRoundTyakudoriMei = GetRoundTyakudoriStr(drwRoundfFirstRow, true);
                OutputTyakudori2(drwRoundfFirstRow, intTargetRowIndex, 1, excelOutPut, true);
                // Heading row, then a 6-point spacer row, then the first heat heading two rows
                // below the round heading.
                intTargetRowIndex += 1;

                excelOutPut.SetRowHeight(intTargetRowIndex, 1, 6, typWriteFormat);

                intTargetRowIndex += 1;

                int intTargetKumiNo;
                DataTable disTargetTable;
                DataView dtvTarget;
                for (int i = 0; i < dvwRoundKumi.Count; ++i)//組数分くり返し
                {
                    intTargetKumiNo = MyParse.TO_Int(dvwRoundKumi[i].Row["KUMINO"]);

                    //dtvParamRelayTeamInfで該当ラウンド及び組に絞込む。
                    dtvParamRelayTeamInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intTargetKumiNo);
                    // Filters by the round passed in rather than by the pair's ROUNDNO. All pairs
                    // share that round because the view was already limited to it.
                    disTargetTable = dtvParamRelayTeamInf.ToTable();
                    dtvTarget = new DataView(disTargetTable);
                    dtvTarget.Sort = dtvParamRelayTeamInf.Sort;

                    // Each heat gets a page break point carrying the round name, with no separate
                    // heading per round since the workbook holds one round.
                    excelOutPut.AddPageBreakPoint(intTargetRowIndex);
                    excelOutPut.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                    this.OutputROUNDKUMI(dtvTarget, dtvParamRelayKyogisyaInf, excelOutPut, ref intTargetRowIndex);
                }

                this.SetPositionFinal(ref intTargetRowIndex);

                //「※」の凡例
                string strHanrei = string.Empty;
                // Same legend as the single-workbook path. m_HanreiCommnetList may also hold
                // remarks from earlier rounds of this instance.
                foreach (string strBikoComment in m_BikoCommentSortList)
                {
                    if (strBikoComment.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strBikoComment))
                    {
                        if (string.IsNullOrEmpty(strHanrei)) { strHanrei = "&07凡例　(YC)：警告累積1回"; }
                        else { strHanrei += "　(YC)：警告累積1回"; }
                    }
                    if (strBikoComment.Equals("(L)") && m_HanreiCommnetList.Contains(strBikoComment))
                    {
                        if (string.IsNullOrEmpty(strHanrei)) { strHanrei = "&07凡例　(L)：以前のラウンドでレーン侵害1回目"; }
                        else { strHanrei += "　(L)：以前のラウンドでレーン侵害1回目"; }
                    }
                }

                if (!string.IsNullOrEmpty(strHanrei))
                {
                    excelOutPut.PageLeftFooder(strHanrei);
                }

                //印刷範囲設定
                excelOutPut.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1
                                                       , intTargetRowIndex - 1, intParamRightEndColumnIndex);

                // The print line goes at intTargetRowIndex here, one row lower than on the other
                // two paths.
                excelOutPut.SetPrintLine(intTargetRowIndex);

                excelOutPut.InsertRoundTyakudoriMei();
                excelOutPut.EndJob(ValueCyohyoID);

                excelOutPut = null;
                //====================================================
            }
            catch (Exception ex)
            {
                if (excelOutPut != null)
                {
                    excelOutPut.Dispose();
                }
                excelOutPut = null;
                throw ex;
            }
        }

        /// <summary>
        /// Starts a new band of three blocks one row down. It sets column 1, puts the band top and
        /// the lowest row both at the new row, and sets RecordCount to 1 for the first slot.
        /// </summary>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            PosCol = 1;
            intParamRowIndex = intParamRowIndex + 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// Moves to the next of three slots after a block ends at intParamRowIndex, with
        /// RecordCount mod 3 picking the case. A remainder of 1 moves to column 10 and 2 to column
        /// 19, both back at the band top. A remainder of 0 starts a new band one row below the
        /// deepest block. Example: band top 10 and 8-row blocks ending at 18 give columns 10, 19,
        /// then row 19 at column 1.
        /// </summary>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            int intWork;
            // RecordCount starts at 1 and only grows, so the remainder is 0, 1 or 2 and one case
            // always runs.
            Math.DivRem(RecordCount, 3, out intWork);
            switch (intWork)
            {
                case 1:
                    // Raises PosNextRow to the block's end row, so the band's depth is that of its
                    // tallest block.
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }

                    intParamRowIndex = PosDefaltRow;
                    PosCol = 10;
                    break;
                case 2:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }

                    intParamRowIndex = PosDefaltRow;
                    PosCol = 19;
                    break;
                case 0:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }

                    // Leaves one empty row under the band; OutputROUNDKUMI shrinks that row to 6
                    // points.
                    intParamRowIndex = PosNextRow + 1;
                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;
                    PosCol = 1;
                    break;
            }

            RecordCount += 1;
        }

        /// <summary>
        /// Closes the grid. If the row index is above the band's deepest row it moves one row below
        /// it, otherwise it stays. The slot counter and column go back to the first slot, while
        /// PosDefaltRow and PosNextRow are left as they are.
        /// </summary>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            if (intParamRowIndex < PosNextRow)
            {
                intParamRowIndex = PosNextRow + 1; //R110
            }

            RecordCount = 1;
            PosCol = 1;
        }

        /// <summary>
        /// Every remainder sets the row index to PosNextRow, the deepest row reached in the current
        /// band.
        /// </summary>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            int intWork;
            Math.DivRem(RecordCount, 3, out intWork);

            switch (intWork)
            {
                case 1:
                    intParamRowIndex = PosNextRow;
                    break;
                case 0:
                case 2:
                    intParamRowIndex = PosNextRow; //R110
                    break;
            }
        }

        /// <summary>
        /// ラウンド組単位のデータ出力
        /// </summary>
        /// <remarks></remarks>
        private void OutputROUNDKUMI(DataView dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay,
                                     ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            //ヘッダ出力
            ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();
            // Writes one heat: its heading, a grid block for each lane from the round's first lane
            // (filled with a team or left blank), then a blank results list. Round and heat come
            // from the first team row, so the view must not be empty. It leaves the row index
            // below the heat, with a 6-point spacer above.
            DataRow drwTeamInf = dtvParamTeamInf[0].Row;
            int intRoundNo = MyParse.TO_Int(drwTeamInf["ROUNDNO"]);
            int intKumiNo = MyParse.TO_Int(drwTeamInf["KUMINO"]);

            // 組Header
            OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, PosCol, exlParamExcelFile); //組見だし

            // The heat heading uses the current PosCol; SetPositionFirst then starts the grid on
            // the next row.
            SetPositionFirst(ref intParamRowIndex);

            int intTargetLane = MyParse.TO_Int(drwTeamInf["LANE"]);
            int intFirstLane;
            int intLaneSuu;
            // RoundChkLane gives the round's first lane and lane count. The count drives both the
            // no-lane form and the trailing blank lanes.
            XmlCov.RoundChkLane(intRoundNo, out intFirstLane, out intLaneSuu);

            // When the count equals LaneMax, Lane_Num from the settings is used if it parses. A
            // value read as int.MinValue keeps LaneMax.
            if (intLaneSuu == LaneMax)
            {
                //レーン設定を変更する機能を追加した為、設定値が取得できない場合の緊急対応
                //LaneMaxがレーン数となっているが、これだと都大会仕様の場合10となってしまう。
                //出力するときには以下を参照する。
                if (MyParse.TO_Int(PrivateProFile.Lane_Num) == int.MinValue) { intLaneSuu = LaneMax; }
                else { intLaneSuu = MyParse.TO_Int(PrivateProFile.Lane_Num); }
            }

            // A first team whose LANE reads as int.MinValue means lanes are not assigned. The
            // method then prints a blank entry form with one numbered row per lane and returns
            // without team blocks or the results list. Example: first lane 1 and count 8 give rows
            // for lanes 1 to 8.
            if (intTargetLane == int.MinValue)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, PosCol, 12, typWriteFormat);
                exlParamExcelFile.Write(intParamRowIndex, PosCol + 2, "ﾚｰﾝ", 8, false
                                      , Excel.XlHAlign.xlHAlignRight);

                exlParamExcelFile.Write(intParamRowIndex, PosCol + 4, "ﾁｰﾑ名", 8, false
                                      , Excel.XlHAlign.xlHAlignLeft);

                exlParamExcelFile.Write(intParamRowIndex, PosCol + 9, "順位", 8, false
                                      , Excel.XlHAlign.xlHAlignCenter);

                exlParamExcelFile.Write(intParamRowIndex, PosCol + 11, "記録", 8, false
                                      , Excel.XlHAlign.xlHAlignLeft);

                exlParamExcelFile.Write(intParamRowIndex, PosCol + 16, "ｵｰﾀﾞｰ", 8, false
                                      , Excel.XlHAlign.xlHAlignLeft);

                // Underlines the titles across the lane-to-record columns and across the order
                // columns.
                exlParamExcelFile.Line(intParamRowIndex, PosCol + 1, intParamRowIndex, PosCol + 13);
                exlParamExcelFile.Line(intParamRowIndex, PosCol + 15, intParamRowIndex, PosCol + 24);

                intParamRowIndex += 1;
                for (int i = intFirstLane; i < intFirstLane + intLaneSuu; ++i)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, PosCol, 16, typWriteFormat);
                    exlParamExcelFile.Write(intParamRowIndex, PosCol + 2, i.ToString(), 8, false
                                          , Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 7);
                    exlParamExcelFile.Write(intParamRowIndex, PosCol + 9, "(   )", 8, false
                                          , Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 9, intParamRowIndex, PosCol + 9);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 11, intParamRowIndex, PosCol + 13);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 16, intParamRowIndex, PosCol + 24);

                    intParamRowIndex += 1;
                }

                // Moves one row below the form and resets to column 1 for the next heat.
                if (PosNextRow < intParamRowIndex) { PosNextRow = intParamRowIndex; }
                intParamRowIndex = PosNextRow + 1;
                PosDefaltRow = intParamRowIndex;
                PosNextRow = intParamRowIndex;
                PosCol = 1;

                return;
            }

            DataRow drwTeama;
            DataTable disTargetTeam;
            DataView dtvTargetTeam;
            int intTmpLane;
            for (int i = 0; i < dtvParamTeamInf.Count; ++i)
            {
                // Before the first team, blank blocks fill lanes from the first lane up to the
                // team's lane, end excluded. First lane 1 and team lane 3 give lanes 1 and 2.
                if (i == 0 && intFirstLane < intTargetLane)
                {
                    OutputAkiLane(intRoundNo, intFirstLane, intTargetLane, ref intParamRowIndex, exlParamExcelFile);
                }

                drwTeama = dtvParamTeamInf[i].Row;
                intTargetLane = MyParse.TO_Int(drwTeama["LANE"]);
                int intOpenFlag = MyParse.TO_Int(drwTeama["OPENFLG"]); //2016/04/05 R16-OPEN対応
                // LaneHeader writes the lane label and the column titles on two rows;
                // OutputTeamList then fills from the same start row.
                LaneHeader(intRoundNo, intTargetLane, intParamRowIndex, PosCol, exlParamExcelFile, intOpenFlag);

                // OutputTeamList reads members through this filtered view, so the filter must be
                // set first. The view keeps the last lane's filter afterwards.
                dtvParamKyogisyaInf_Relay.RowFilter = string.Format(@"ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intRoundNo, intKumiNo, intTargetLane);
                disTargetTeam = dtvParamKyogisyaInf_Relay.ToTable();
                dtvTargetTeam = new DataView(disTargetTeam);
                dtvTargetTeam.Sort = dtvParamKyogisyaInf_Relay.Sort;

                intParamRowIndex = OutputTeamList(drwTeama, dtvParamKyogisyaInf_Relay, intParamRowIndex, PosCol, exlParamExcelFile);

                // The block ended at the row OutputTeamList returned; SetPositionNext moves to the
                // next slot.
                SetPositionNext(ref intParamRowIndex);

                // PosCol 1 here means a new band just started, and the empty row above it is
                // shrunk to 6 points.
                if (PosCol == 1)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex - 1, PosCol, 6, typWriteFormat);
                }

                if (dtvParamTeamInf.Count != i + 1)
                {
                    int intTmpNextLane = MyParse.TO_Int(dtvParamTeamInf[i + 1].Row["LANE"]);
                    // Lanes are assumed to increase with the sort order. A gap of any size other
                    // than 1 adds one blank lane block for each empty lane up to the next team.
                    intTmpLane = Math.Abs(intTmpNextLane - intTargetLane);
                    // A gap of 0 or a lower next lane gives a start lane not below the end, so
                    // OutputAkiLane writes nothing. Example: lanes 3 then 6 add blocks for lanes 4
                    // and 5.
                    if (intTmpLane != 1)
                    {
                        OutputAkiLane(intRoundNo, intTargetLane + 1, intTmpNextLane, ref intParamRowIndex, exlParamExcelFile);
                    }
                    continue;
                }

                if (dtvParamTeamInf.Count == i + 1)
                {
                    // After the last team, blank blocks run up to the round's last lane, first
                    // lane + count - 1, capped at 9. Example: first lane 1, count 8 and last team
                    // in lane 6 give blocks for lanes 7 and 8.
                    int intToLane = intFirstLane + intLaneSuu - 1;
                    if (intToLane > 9) { intToLane = 9; }
                    intTmpLane = Math.Abs(intToLane - intTargetLane);

                    if (intTmpLane > 0)
                    {
                        for (int k = 1; k < intTmpLane + 1; ++k)
                        {
                            // Each call covers exactly one lane, since OutputAkiLane's end lane is
                            // exclusive.
                            OutputAkiLane(intRoundNo, intTargetLane + k, intTargetLane + k + 1, ref intParamRowIndex, exlParamExcelFile);
                        }
                    }
                    break;
                }

            }

            // Moves below the deepest block of the last band and back to column 1; the row above
            // becomes a 6-point spacer.
            SetPositionRound(ref intParamRowIndex);

            exlParamExcelFile.SetRowHeight(intParamRowIndex - 1, PosCol, 6, typWriteFormat);

            // One more row down, so OutputKirokuBrankList can put its title row one row above the
            // row it receives.
            SetPositionFirst(ref intParamRowIndex);

            OutputKirokuBrankList(ref intParamRowIndex, dtvParamTeamInf.Count, exlParamExcelFile);

            // With RecordCount 1 from SetPositionFirst, SetPositionNext records the list's end row
            // in PosNextRow. SetPositionRound then moves one row below it, and the row above is
            // shrunk to 6 points.
            SetPositionNext(ref intParamRowIndex);
            SetPositionRound(ref intParamRowIndex);

            exlParamExcelFile.SetRowHeight(intParamRowIndex - 1, PosCol, 6, typWriteFormat);
        }

        private void LaneHeader(int intParamRoundNo, int intParamLaneSuu, int intParamRowIndex, int intParamStartColIndex,
                                ExcelExClass exlParamExcelFile, int intParamOpenFlag)
        {
            // Writes a lane block's two title rows at the given start column. The first holds
            // intParamLaneSuu with the lane suffix, plus merged cells to its right. The second
            // holds the titles for order, number, name and affiliation, with a line under them.
            ExcelWriteFormat typwriteFormat = new ExcelWriteFormat();

            typwriteFormat.SetFontSize = 10;
            typwriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            typwriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColIndex, intParamLaneSuu.ToString() + "ﾚｰﾝ", typwriteFormat);

            // Only the leftmost block of a band sets the row height.
            if (intParamStartColIndex == 1)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamStartColIndex, 12, typwriteFormat);
            }

            // Merges the cells where OutputTeamList later writes the team line.
            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColIndex + 2, intParamRowIndex, intParamStartColIndex + 4, string.Empty);

            // Clear resets the format before the smaller title font is set.
            typwriteFormat.Clear();
            typwriteFormat.SetFontSize = 8;

            typwriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColIndex, "ｵｰﾀﾞｰ", typwriteFormat);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColIndex + 2, "ﾅﾝﾊﾞｰ", typwriteFormat);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColIndex + 4, "氏名", typwriteFormat);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColIndex + 7, "所属", typwriteFormat);

            // Setting 3 blanks the affiliation title. For the same value OutputTeamList writes no
            // affiliation.
            if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 3)
            {
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColIndex + 7, string.Empty, typwriteFormat);
            }

            if (intParamStartColIndex == 1)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 12, typwriteFormat);
            }

            exlParamExcelFile.Line(intParamRowIndex + 1, intParamStartColIndex, intParamRowIndex + 1, intParamStartColIndex + 7);
        }

        private int OutputTeamList(DataRow drwTeamInf, DataView dtvParamKyogisyaInf_Relay,
                                   int intParamRowIndex, int intParamStartColIndex,
                                   ExcelExClass exlParamExcelFile)
        {
            // Fills one team block from the lane label row and returns the row after it. The team
            // line is followed, two rows down, by one row per member, padded with blank rows to at
            // least six. A team with up to six members returns start + 8; one with eight returns
            // start + 10.
            decimal decKiroku;
            int intKirokuFlg;
            string strKiroku;

            ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();

            // PrintShikakuKiroku 1 narrows the name merge to columns +2 to +5 so a record fits at
            // column +7. Other values merge through column +7.
            int intShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
            if (intShikakuKiroku == 1)
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamStartColIndex + 2, intParamRowIndex,
                                          intParamStartColIndex + 5); //名前の隣のBIKO記号が※のとき、名前が隣の文ぶん被るのを対応した
            }
            else
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamStartColIndex + 2,
                                    intParamRowIndex, intParamStartColIndex + 7);
            }

            // Remarks come as one comma-separated string. Each token is recorded once in
            // m_HanreiCommnetList for the footer legend, and the whole string is appended to the
            // team line.
            string strBiko = GetBikoStrting(this.ValueKYOGINO, MyParse.TO_Int(drwTeamInf["SUBNO"]), MyParse.TO_Int(drwTeamInf["ROUNDNO"]), MyParse.TO_Char(drwTeamInf["EXTEND7"]), MyParse.TO_Char(drwTeamInf["EXTEND8"]));
            if (!string.IsNullOrEmpty(strBiko))
            {
                string[] strBikoCnts = strBiko.Split(',');
                foreach (string strBikoText in strBikoCnts)
                {
                    if (!m_HanreiCommnetList.Contains(strBikoText)) { m_HanreiCommnetList.Add(strBikoText); }
                }
            }
            typWriteFormat.SetFontSize = 9;
            typWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            typWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            string strTmp;

            // Team line: name, then (place) when PrintTeamSyozokuchi is 1, then OP for OPENFLG 1,
            // then the remarks. Name X with place Y, open, and remark (L) gives X(Y) OP (L).
            strTmp = MyParse.TO_Char(drwTeamInf["KYOGISYAMEI"]);

            int intTmp = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            if (intTmp == 1)
            {
                string strSyozokuchi = MyParse.TO_Char(drwTeamInf["SYOZOKUTIMEI"]);
                strTmp = strTmp + "(" + strSyozokuchi + ")";
            }
            //2016/04/05 R16-OPEN対応--------------------
            int intOpenFlag = MyParse.TO_Int(drwTeamInf["OPENFLG"]);
            if (intOpenFlag == 1)
            {
                strTmp = strTmp + " OP";
            }
            //-------------------------------------------
            if (!string.IsNullOrEmpty(strBiko))
            {
                strTmp = strTmp + " " + strBiko; //BIKOを付記した
            }

            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColIndex + 2, strTmp, typWriteFormat);

            if (intShikakuKiroku == 1)
            {
                string strRecord = string.Empty;
                int intRoundNo = MyParse.TO_Int(drwTeamInf["ROUNDNO"]);

                // In the round coded RoundCodeByFirstYosen, the entry record from
                // SANKAKYOGI_KIROKU and its flag is formatted by Write_Kiroku. In other rounds
                // GetKirokuBf supplies the previous record. Nothing is written when the text is
                // empty.
                if (intRoundNo == XmlCov.RoundCodeByFirstYosen) 
                {
                    strRecord = "資格記録 ";
                    decKiroku = MyParse.TO_Decimal(drwTeamInf["SANKAKYOGI_KIROKU"]);  //2016/10/06 R16対応 SANKAKYOGI_KIROKUをセットするように変更した
                    intKirokuFlg = MyParse.TO_Int(drwTeamInf["SANKAKYOGI_KIROKUFLG"]);//2016/10/06 R16対応 SANKAKYOGI_KIROKUFLGをセットするように変更した
                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, decKiroku,intKirokuFlg);//2016/10/06 R16対応
                }
                else
                {
                    strRecord = "前記録 ";
                    strKiroku = GetKirokuBf(drwTeamInf);
                }

                if (!string.IsNullOrEmpty(strKiroku))
                {
                    typWriteFormat.Clear();
                    typWriteFormat.SetFontSize = 8;
                    typWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    typWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

                    exlParamExcelFile.Write2(intParamRowIndex, intParamStartColIndex + 7, strRecord + strKiroku, typWriteFormat);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColIndex + 7);
                }
            }

            // Skips the team line and the title row that LaneHeader wrote.
            intParamRowIndex += 2;

            bool isBlank = false;
            // A lane with no member rows, or with one row whose TEAMID is zero or less, gets six
            // blank rows instead of names.
            if (dtvParamKyogisyaInf_Relay.Count == 0)
            {
                isBlank = true;
            }
            else if ((1 == dtvParamKyogisyaInf_Relay.Count) && MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["TEAMID"]) <= 0)
            {
                    isBlank = true;
            }

            DataRow drwTarget;

            if (!isBlank)
            {
                int intRows;
                // Each member row has an empty order slot, the number built from NUMBER1 and
                // NUMBER2, the name from IniCov.Write_Shimei in merged columns +4 to +5, and the
                // affiliation at +7.
                for (intRows = 0; intRows < dtvParamKyogisyaInf_Relay.Count; intRows++)
                {
                    drwTarget = dtvParamKyogisyaInf_Relay[intRows].Row;
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColIndex, "(   )");
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColIndex + 2,
                                            Write_KyogisyaNumber(MyParse.TO_Char(drwTarget["NUMBER1"]),
                                                                 MyParse.TO_Int(drwTarget["NUMBER2"])));
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColIndex + 2); //2016/04/05 R16-OPEN対応--または間の横幅を自動調整する(スプレッドは自動調整される)

                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColIndex + 4,
                                                        intParamRowIndex, intParamStartColIndex + 5,
                                                        IniCov.Write_Shimei(
                                                            MyParse.TO_Char(drwTarget["KYOGISYAMEI"]),
                                                            MyParse.TO_Char(drwTarget["GAKUNEN"]),
                                                            MyParse.TO_Char(drwTarget["SEINEN"])));
                    string strSyozoku_s = string.Empty;
                    string strSyozoku = string.Empty;
                    // PrintRelaySyozoku 3 leaves both affiliation parts empty; 1 adds
                    // KOJINSYOZOKUTIMEI in front of SYOZOKUMEI.
                    if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3) //所属なしでない場合
                    {
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                        {
                            strSyozoku_s = MyParse.TO_Char(drwTarget["KOJINSYOZOKUTIMEI"]);
                        }
                        strSyozoku = MyParse.TO_Char(drwTarget["SYOZOKUMEI"]);
                    }

                    //最終出力時のフォーマットを整える 2021/03/22
                    string strSyozoku3 = string.Empty;
                    // Both parts are joined with a middle dot, and SYOZOKUMEI alone prints by
                    // itself. KOJINSYOZOKUTIMEI without SYOZOKUMEI prints nothing.
                    if(!string.IsNullOrEmpty(strSyozoku_s) && !string.IsNullOrEmpty(strSyozoku)) { strSyozoku3 = strSyozoku_s + "・" + strSyozoku; }
                    else if (!string.IsNullOrEmpty(strSyozoku)) { strSyozoku3 = strSyozoku; }
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColIndex + 7, strSyozoku3);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColIndex + 7);//R6_2Excel

                    intParamRowIndex++;
                }

                // Continues from the member count, so a lane with four members gets two blank
                // rows. Seven or more members get none and the block grows, which SetPositionNext
                // takes in through PosNextRow.
                for (; intRows < 6; intRows++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColIndex, "(   )");
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                    intParamRowIndex += 1;
                }
            }
            else
            {
                for (int intRows = 0; intRows < 6; intRows++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColIndex, "(   )");
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                    intParamRowIndex += 1;
                }
            }

            return intParamRowIndex;
        }

        private void BrankTeam(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes four rows numbered 1 to 4 at PosCol, with blank lines for number, name and
            // affiliation, and advances the row index by four.
            ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();
            typWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            for (int intRows = 1; intRows <= 4; intRows++)
            {
                exlParamExcelFile.Write2(intParamRowIndex, PosCol, intRows.ToString(), typWriteFormat);

                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                intParamRowIndex += 1;
            }
        }

        private void OutputAkiLane(int intParamRoundNo, int intParamStartLane, int intParamLaneSuu,
                                   ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes one blank lane block for each lane from intParamStartLane up to
            // intParamLaneSuu, end excluded. Each takes a grid slot like a team: LaneHeader with
            // open flag 0, six blank member rows, then SetPositionNext. Start 4 and end 6 give
            // lanes 4 and 5; a start not below the end writes nothing.
            for (int i = intParamStartLane; i < intParamLaneSuu; ++i)
            {
                LaneHeader(intParamRoundNo, i, intParamRowIndex, PosCol, exlParamExcelFile, 0);
                intParamRowIndex += 2;

                for (int k = 0; k < 6; k++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, PosCol, "(   )");
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                    intParamRowIndex += 1;
                }

                SetPositionNext(ref intParamRowIndex);
            }
        }

        private void OutputKirokuBrankList(ref int intParamRowIndex, int intParamTeamSuu, ExcelExClass exlParamExcelFile)
        {
            // Draws the blank results list for a heat. Rows are numbered 1 up to the team count in
            // blocks of three, set side by side nine columns apart. Each block sits under a rank,
            // team and record title row placed one row above the row passed in.
            ExcelWriteFormat typWriteFormat = new ExcelWriteFormat();

            // The title row goes on the row left empty by the caller's SetPositionFirst.
            int intStartRowIndex = intParamRowIndex - 1;

            // 1レーンあたりのチーム数算出
            int intParamLaneTeamSuu = intParamTeamSuu / 3;
            int intCheckTeamSuu = intParamTeamSuu % 3;

            if (0 < intCheckTeamSuu)
            {
                intParamLaneTeamSuu += 1;
            }
            //-----------------------------------

            bool blnFlg = false;
            int intRecordNo = 1;
            int intStartCol = 1;

            //各レーン開始の列位置を算出
            for (int intBlock = 0; intBlock < intParamLaneTeamSuu; intBlock++)
            {
                //項目名
                typWriteFormat.Clear();
                typWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                typWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

                exlParamExcelFile.Write2(intStartRowIndex, intStartCol, "順位", typWriteFormat);

                typWriteFormat.Clear();
                typWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                typWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

                exlParamExcelFile.Write2(intStartRowIndex, intStartCol + 2, "ﾁｰﾑ名", typWriteFormat);
                exlParamExcelFile.Write2(intStartRowIndex, intStartCol + 7, "記録", typWriteFormat);

                exlParamExcelFile.Line(intStartRowIndex, intStartCol, intStartRowIndex, intStartCol + 7);

                //1行進める
                intStartRowIndex = intStartRowIndex + 1;
                typWriteFormat.Clear();
                typWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                //1レーンのチーム数分枠を設ける
                for (int intTeam = 0; intTeam < 3; intTeam++)
                {
                    // Stops once the number passes the team count. Only the last block can stop
                    // early, and blnFlg then ends the outer loop.
                    if (intParamTeamSuu < intRecordNo)
                    {
                        blnFlg = true;
                        break;
                    }
                    else
                    {
                        exlParamExcelFile.SetRowHeight(intStartRowIndex, intStartCol, 13, typWriteFormat);
                        exlParamExcelFile.Write2(intStartRowIndex, intStartCol, intRecordNo.ToString(), typWriteFormat);

                        exlParamExcelFile.Line3(intStartRowIndex, intStartCol + 2, intStartRowIndex, intStartCol + 5);
                        exlParamExcelFile.Line3(intStartRowIndex, intStartCol + 7, intStartRowIndex, intStartCol + 7);
                    }

                    intRecordNo += 1;
                    intStartRowIndex += 1;
                }

                if (blnFlg)
                {
                    break;
                }

                // Blocks start at columns 1, 10 and 19; a fourth block, from ten teams on, would
                // start at column 28.
                intStartCol = intStartCol + 9;        //次のレーンは縦移動
                intStartRowIndex = intStartRowIndex - 4;    //スタートのレーンは項目名分＋順位１番～３番の４列分戻す

            }

            // intDef brings the index to three rows below the row passed in, for every team count.
            // With remainder r the last block stops r rows below that row and 3 - r is added. With
            // no remainder, or no teams, the index is back on the title row and 4 is added.
            // Example: 8 teams stop at start + 2, and adding 1 gives start + 3.
            int intDef = 0;

            if (intCheckTeamSuu == 0)
            {
                //3チームだった時
                intDef = 4;
            }
            else
            {
                //3チームでない時
                intDef = 3 - intCheckTeamSuu;
            }

            intParamRowIndex = intStartRowIndex + intDef;
        }
    }
}
