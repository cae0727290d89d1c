/*
 * Lays out track result lists in Excel from competitor rows, placing each KUMINO group of each
 * round into a two-column grid under a round heading, with an optional lap table, a time-race
 * top-eight table and a legend footer. EXECUTE loads the data once and, by PrintingFormFLG, writes
 * one workbook per round, one workbook holding every round, or a named sheet copied into a shared
 * result workbook. OutputROUNDKUMI writes each group through OutputKumiHeader, OutputMainList and
 * OutputBanhen. SetPositionNext then moves the shared cursor (PosCol, PosNextRow, PosDefaltRow,
 * RecordCount) to the next slot. Print areas are set only after SetPositionFinal has fixed the
 * last row.
 */
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// PosCol, PosNextRow, PosDefaltRow, RecordCount, LaneMax, the Value* settings and the SQL and
    /// Output helpers used below are not declared here and come through C060902EXECUTE.
    /// </summary>
    internal class C060903EXECUTE : C060902EXECUTE
    {
        /// <summary>
        /// Row count of the lap view from SQL_LapView; it keeps its previous value when that view
        /// is null.
        /// </summary>
        private int m_LapCount;
        /// <summary>
        /// Round heading text of the group being laid out; it is recomputed from the group's first
        /// row before breaks are registered, so AddPageBreakPointRoundmei pairs each break with a
        /// round name.
        /// </summary>
        private string m_RoundTyakudoriMei = string.Empty;

        internal C060903EXECUTE()
        {
            // Clears the inherited ProgramCyohyo flag for this report before any output method
            // runs.
            ProgramCyohyo = false;
        }

        internal void EXECUTE()
        {
            // The three helpers are created fresh per run; mAthleticEvents is read by
            // OutputMainList, BrankKUMI, OutputTimeraceTotal and the lap-table checks, so output
            // must not start before these assignments.
            this.mRecordingUnits = new RecordingUnits();
            this.mAdvancingType = new AdvancingType();
            this.mAthleticEvents = new AthleticEvents();

            // 全課目取得
            DataView dtvKyougishaInf = SQLTrack();
            // Rightmost column of the print area; it is passed by ref into OutputLapHyo, which may
            // change it before SetPrintArea reads it.
            int intRightEndColumnIndex = 31;

            // ラップ情報
            DataView dtvLap = this.SQL_LapView();
            DataView dtvLapResult = this.SQL_LapResultView();
            // With no lap view the count is left alone, and the null view itself is still passed
            // on to the output methods.
            if (dtvLap != null)
            {
                m_LapCount = dtvLap.Count;
            }

            this.GetRoundInfo();

            // Only these three forms produce output; any other PrintingFormFLG value ends EXECUTE
            // with nothing written.
            switch (PrintingFormFLG)
            {
                //カレンダー用
                case (BaseInfo.PrintingForm.Calendar):
                    ExecuteCalendaer(dtvKyougishaInf, intRightEndColumnIndex, dtvLap, dtvLapResult);
                    break;

                //プログラム用（全て１枚の紙に印刷する）
                case (BaseInfo.PrintingForm.Competition):
                    ExecuteAll(dtvKyougishaInf, intRightEndColumnIndex, dtvLap, dtvLapResult);
                    break;
                //記録速報(トラック)
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColumnIndex, dtvLap, dtvLapResult);
                    break;
            }

            // The helpers are dropped after output, so a later run must go through EXECUTE again
            // rather than calling an output method directly.
            mRecordingUnits = null;
            mAdvancingType = null;
            mAthleticEvents = null;
        }

        /// <summary>
        /// 記録速報(トラック)情報を出力する
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapResultInf"></param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf,
            int intParamRightEndColumnIndex,
            DataView dtvParamLapInf,
            DataView dtvParamLapResultInf)
        {
            // 速報用Excel出力先のファイルを開始し、速報のテンプレートを取得する
            ExcelExClass excelFile = null;

            // 処理開始
            try
            {
                // Chooses which template sheet of the result workbook is copied for this report.
                ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C060903;
                var path = Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                // The same path is both the source workbook and the save target, so each run adds
                // its sheet to the workbook already stored under AllProgramResultSavePath.
                excelFile = new ExcelExClass(ValueOutputFlg, path, path);
                excelFile.Open();

                // 行の高さ
                ExcelWriteFormat ewfLineHeight = new ExcelWriteFormat();

                //シートをコピー
                int intPage2 = excelFile.SheetCopy((int) ValueAllResultListSeetIndex);
                // All writes below go to the selected copy, which leaves the template sheet
                // unchanged for later copies.
                excelFile.SheetsSelect(intPage2);

                //***シート名*****************************************
                int intMaxKumi, intMaxKumiSUucou;
                // The sheet is named from the event number and the name returned by SQL_Kyogimei;
                // the group counts it also returns are not needed here.
                excelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out intMaxKumi, out intMaxKumiSUucou), new string[0]);

                // ヘッダ
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelFile);

                List<LapRow> lstLapRow = new List<LapRow>();

                int intPosRowIndex = intRowIndex;

                // ソート
                DataTable dtbRoundList = dtvParamKyougishaInf.ToTable(true, new[] { "ROUNDNO", "KUMINO" });
                DataView dtvSort = new DataView(dtbRoundList);
                dtvSort.Sort = "ROUNDNO,KUMINO";

                DataRow dtrKyougishaInf;
                DataTable dtbRoundInf;
                DataView dtv = null;
                DataRow drKyougisya;
                int intOldRoundNo, intRoundNo, intKumiNo;
                // Seeding with the first round means no round change is seen at i = 0; the first
                // heading is written by the i == 0 test instead. With no rows at all the
                // int.MinValue seed never equals 7, so no top-eight table is added.
                intOldRoundNo = int.MinValue;
                if (0 < dtvSort.Count)
                {
                    intOldRoundNo = MyParse.TO_Int(dtvSort[0].Row["ROUNDNO"]);
                }

                bool pagebreak;
                // Set when a round has just changed. The break it leads to is registered at
                // intPosRowIndex - 2, which is the new round's heading row: heading at H, spacer H
                // + 1, first pair top H + 2, and after the first group the cursor is back at H +
                // 2.
                bool blnBreak = false;
                // 初期行位置
                SetPositionFirst(ref intPosRowIndex);

                for (int i = 0; i < dtvSort.Count; i++)
                {
                    dtrKyougishaInf = dtvSort[i].Row;
                    intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrKyougishaInf["KUMINO"]);
                    // The filter is set on the caller's view and copied out with ToTable, so dtv
                    // is a snapshot that later filter changes do not touch; copying Sort keeps the
                    // competitor order the caller chose.
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    dtbRoundInf = dtvParamKyougishaInf.ToTable();
                    dtv = new DataView(dtbRoundInf);
                    dtv.Sort = dtvParamKyougishaInf.Sort;
                    // Index 0 exists because the pair was taken from these same rows, so the
                    // filtered table holds at least one row.
                    drKyougisya = dtv[0].Row;
                    m_RoundTyakudoriMei = GetRoundTyakudoriStr(drKyougisya, true);

                    pagebreak = false;
                    int k;
                    // RecordCount is odd exactly when the next group goes into the left column of
                    // a fresh pair of rows: 1 after SetPositionFirst (left), 2 after one group
                    // (right), 3 after two (left again).
                    Math.DivRem(RecordCount, 2, out k);
                    if (k == 1)
                    {
                        pagebreak = true;
                    }
                    // A pending round break takes precedence and is consumed here; otherwise a
                    // break is registered at every left-column start.
                    if (blnBreak)
                    {
                        excelFile.AddPageBreakPoint(intPosRowIndex - 2);
                        excelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        blnBreak = false;
                    }
                    else
                    {
                        if (pagebreak)
                        {
                            excelFile.AddPageBreakPoint(intPosRowIndex);
                            excelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        }
                    }
                    // A new round never begins in the right column: SetPositionRound closes a
                    // half-filled pair and moves below it first.
                    if (intOldRoundNo != intRoundNo)
                    {
                        SetPositionRound(ref intPosRowIndex);
                        blnBreak = true;
                    }

                    // The heading (OutputTyakudori2) takes one row and a spacer row of height 6
                    // follows; SetPositionFirst then moves one row further and resets the grid to
                    // the left column with RecordCount 1.
                    if (i == 0 || intOldRoundNo != intRoundNo)
                    {
                        intOldRoundNo = intRoundNo;
                        OutputTyakudori2(drKyougisya, intPosRowIndex, 1, excelFile, true);
                        m_RoundTyakudoriMei = GetRoundTyakudoriStr(drKyougisya, true);
                        intPosRowIndex++;
                        excelFile.SetRowHeight(intPosRowIndex, 1, 6, ewfLineHeight);
                        SetPositionFirst(ref intPosRowIndex);
                    }

                    // OutputROUNDKUMI writes the group at PosCol and already advances the cursor
                    // through SetPositionNext, so the loop must not move it again.
                    lstLapRow.Add(this.OutputROUNDKUMI(dtv, excelFile, ref intPosRowIndex));
                    // For round 6 the pending round break is registered straight after the round's
                    // first group instead of on the next iteration.
                    if (intRoundNo == 6)
                    {
                        if (blnBreak)
                        {
                            excelFile.AddPageBreakPoint(intPosRowIndex - 2);
                            excelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                            blnBreak = false;
                        }                        
                    }
                }

                // intOldRoundNo holds the last round handled; only when it is 7 is the time-race
                // top-eight table appended after its own break and followed by SetPositionNext
                // like a group.
                if (intOldRoundNo == 7)
                {
                    excelFile.AddPageBreakPoint(intPosRowIndex);
                    this.OutputTimeraceTotal(ref intPosRowIndex, PosCol, excelFile);
                    SetPositionNext(ref intPosRowIndex);

                }


                // 次の行位置
                SetPositionFinal(ref intPosRowIndex);
                // The lap table starts on its own break with an empty round name and receives the
                // LapRow of every group collected in the loop.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo)
                {
                    excelFile.AddPageBreakPoint(intPosRowIndex);
                    excelFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo(dtvParamLapInf, dtvParamLapResultInf, lstLapRow, ref intPosRowIndex, ref intParamRightEndColumnIndex, excelFile);
                }

                // The print area ends at intPosRowIndex - 1, so it depends on SetPositionFinal and
                // any lap table having already moved the cursor past the last written row.
                excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intPosRowIndex - 1, intParamRightEndColumnIndex);
                excelFile.SetPrintLine(intPosRowIndex);

                //フォーカス行の設定
                this.SetAdjustRowForLaneHendo(intPosRowIndex, excelFile);
                // Called after every AddPageBreakPointRoundmei, so all round names collected for
                // the breaks are in place.
                excelFile.InsertRoundTyakudoriMei();



                // フッターの表紙
                string footertext =CommentCov.FooterText();
                // Footer text is used only when it differs from the bare "凡例 " label; the "&07"
                // prefix is the Excel header/footer code for a two-digit font size, here 7.
                if (footertext.CompareTo("凡例 ") != 0)
                {
                    excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    excelFile.PageLeftFooder(string.Empty);
                }

                // Cleared only after FooterText has been read for this footer.
                CommentCov.ListClear();

                if (ValueAllProgramResultOutputLast)
                {
                    // Deleting from index 35 down to 1 keeps the indices of sheets not yet deleted
                    // stable, which a forward loop would shift after each deletion.
                    for (int j = 35; j > 0; j--)
                    {
                        excelFile.DeleteSheet(j);
                    }
                }

                // 全シート印刷OK
                excelFile.AllSheetPrintOn();

                // 終了処理
                excelFile.EndJob(ValueCyohyoID);
                excelFile = null;
            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed before the exception goes back to the
                // caller; on success EndJob finishes it and the reference is simply dropped.
                if (excelFile != null)
                {
                    excelFile.Dispose();
                    excelFile = null;
                }

                // 上記までのエラーは呼び出し元にスロー
                throw ex;
            }
        }

        /// <summary>
        /// リザルトリスト表全体を出力する
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapResultInf"></param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapResultInf)
        {
          
            ExcelExClass excelFile = null;
            try
            {
                string strSaveFilename = string.Empty;
                // A save name is built only for visible Excel output with a configured folder: the
                // event file name checked by SheetMeiCheck plus "_リザルトリスト.xls". HTML output uses
                // ValueHtmlOutputPath, and any other flag leaves the name empty.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                    {
                        int intMaxKumi, intMaxKumiSUucou;
                        var sql = SQL_Kyogimei(out intMaxKumi, out intMaxKumiSUucou);
                        strSaveFilename = GetFileNameForKyougiPrint();
                        SheetMeiCheck(ref strSaveFilename);
                        strSaveFilename = strSaveFilename + "_リザルトリスト.xls";
                        strSaveFilename = Path.Combine(ValueExcelOutputSavePath, strSaveFilename);
                    }
                }
                else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
                { 
                    strSaveFilename = ValueHtmlOutputPath;
                }

                // Unlike ExecuteAllProgramResult, this opens the fixed two-column template and
                // writes to the sheet it is loaded with, with no sheet copy, naming or deletion.
                excelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060903リザルトリスト（トラック２列ふりがな無）.xls"), strSaveFilename);
                excelFile.Open();

                // 行の高さ
                ExcelWriteFormat ewfLineHeight = new ExcelWriteFormat();

                // ヘッダ
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelFile);

                List<LapRow> lstLapRow = new List<LapRow>();

                int intPosRowIndex = intRowIndex;

                // ソート
                DataTable dtbRoundList = dtvParamKyougishaInf.ToTable(true, new[] { "ROUNDNO", "KUMINO" });
                DataView dtvSort = new DataView(dtbRoundList);
                dtvSort.Sort = "ROUNDNO,KUMINO";

                DataRow dtrKyougishaInf;
                DataTable dtbRoundInf;
                DataView dtv = null;
                DataRow drKyougisya;
                int intOldRoundNo, intRoundNo, intKumiNo;
                intOldRoundNo = int.MinValue;
                if (0 < dtvSort.Count)
                {
                    intOldRoundNo = MyParse.TO_Int(dtvSort[0].Row["ROUNDNO"]);
                }

                bool pagebreak;
                bool blnBreak = false;
                // 初期行位置
                SetPositionFirst(ref intPosRowIndex);

                for (int i = 0; i < dtvSort.Count; i++)
                {
                    dtrKyougishaInf = dtvSort[i].Row;
                    intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrKyougishaInf["KUMINO"]);
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    dtbRoundInf = dtvParamKyougishaInf.ToTable();
                    dtv = new DataView(dtbRoundInf);
                    dtv.Sort = dtvParamKyougishaInf.Sort;
                    drKyougisya = dtv[0].Row;
                    m_RoundTyakudoriMei = GetRoundTyakudoriStr(drKyougisya, true);

                    pagebreak = false;
                    int k;
                    Math.DivRem(RecordCount, 2, out k);
                    if (k == 1)
                    {
                        pagebreak = true;
                    }
                    // Same rule as the result-sheet path: a pending round break lands on the
                    // heading row two above the cursor, otherwise every left-column start gets a
                    // break.
                    if (blnBreak)
                    {
                        excelFile.AddPageBreakPoint(intPosRowIndex - 2);
                        excelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        blnBreak = false;
                    }
                    else
                    {
                        if (pagebreak)
                        {
                            excelFile.AddPageBreakPoint(intPosRowIndex);
                            excelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        }
                    }
                    if (intOldRoundNo != intRoundNo)
                    {
                        SetPositionRound(ref intPosRowIndex);
                        blnBreak = true;
                    }

                    if (i == 0 || intOldRoundNo != intRoundNo)
                    {
                        intOldRoundNo = intRoundNo;
                        OutputTyakudori2(drKyougisya, intPosRowIndex, 1, excelFile, true);
                        m_RoundTyakudoriMei = GetRoundTyakudoriStr(drKyougisya, true);
                        intPosRowIndex++;
                        excelFile.SetRowHeight(intPosRowIndex, 1, 6, ewfLineHeight);
                        SetPositionFirst(ref intPosRowIndex);
                    }

                    lstLapRow.Add(this.OutputROUNDKUMI(dtv, excelFile, ref intPosRowIndex));

                    if (intRoundNo == 6)
                    {
                        if (blnBreak)
                        {
                            excelFile.AddPageBreakPoint(intPosRowIndex - 2);
                            excelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                            blnBreak = false;
                        }
                    }
                }
                // Same round-7 top-eight table as in ExecuteAllProgramResult.
                if (intOldRoundNo == 7)
                {
                     excelFile.AddPageBreakPoint(intPosRowIndex);
                     this.OutputTimeraceTotal(ref intPosRowIndex, PosCol, excelFile);
                     SetPositionNext(ref intPosRowIndex);
                }
                // 次の行位置
                SetPositionFinal(ref intPosRowIndex);
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo)
                {
                    excelFile.AddPageBreakPoint(intPosRowIndex);
                    excelFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo(dtvParamLapInf, dtvParamLapResultInf, lstLapRow, ref intPosRowIndex, ref intParamRightEndColumnIndex, excelFile);
                }

                excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intPosRowIndex - 1, intParamRightEndColumnIndex);
                excelFile.SetPrintLine(intPosRowIndex);

                //フォーカス行の設定
                this.SetAdjustRowForLaneHendo(intPosRowIndex, excelFile);

                excelFile.InsertRoundTyakudoriMei();
                // フッターの表紙
                string footertext =CommentCov.FooterText();
                if (footertext.CompareTo("凡例 ") != 0)
                {
                    excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    excelFile.PageLeftFooder(string.Empty);
                }

                CommentCov.ListClear();

                // 全シート印刷OK
                excelFile.AllSheetPrintOn();

                // 終了処理
                excelFile.EndJob(ValueCyohyoID);
                excelFile = null;
            }
            catch (Exception ex)
            {
                if (excelFile != null)
                {
                    excelFile.Dispose();
                    excelFile = null;
                }

                // 上記までのエラーは呼び出し元にスロー
                throw ex;
            }
        }
        #region カレンダー

        /// <summary>
        /// カレンダー（ラウンド毎の出力）
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapResultInf"></param>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapResultInf)
        {
            // One workbook per round: distinct round numbers sorted ascending, each passed as its
            // own filtered copy to ExecuteRound.
            DataTable dtbRoundList = dtvParamKyougishaInf.ToTable(true, new[] { "ROUNDNO" });
            DataView dtvSort = new DataView(dtbRoundList);
            dtvSort.Sort = "ROUNDNO";

            
            DataTable dtbRoundInf;
            DataView dtv = null;
            for (int i = 0; i < dtvSort.Count; i++)
            {
                // ファイルが書き込み状態になる前に次の処理が走るのを防止する。
                if (i != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    // For print-only output a 3-second pause separates one round's job from the
                    // next; the first round is not delayed.
                    Thread.Sleep(3000);
                }
                int intRoundNo = MyParse.TO_Int(dtvSort[i].Row["ROUNDNO"]);

                // Each iteration replaces the filter on the caller's view, and ToTable copies the
                // round out, so the view handed to ExecuteRound is unaffected by later filters.
                dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", intRoundNo);
                dtbRoundInf = dtvParamKyougishaInf.ToTable();
                dtv = new DataView(dtbRoundInf);
                dtv.Sort = dtvParamKyougishaInf.Sort;

                // ExecuteRound filters its own copy further, never the caller's view.
                ExecuteRound(dtv, intRoundNo, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapResultInf);
            }
        }

        /// <summary>
        /// リザルトリスト表全体を出力する
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapResultInf"></param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapResultInf)
        {
            ExcelExClass excelFile = null;
            try
            {
                // Template and output come from the same template name, with the output location
                // resolved by GetOutPath.
                excelFile = new ExcelExClass(ValueOutputFlg,
                                             GetTempletePath("\\Printing\\060903リザルトリスト（トラック２列ふりがな無）.xls"),
                                             GetOutPath("\\Printing\\060903リザルトリスト（トラック２列ふりがな無）.xls"));
                excelFile.Open();
                
                // 行の高さ
                ExcelWriteFormat ewfLineHeight = new ExcelWriteFormat();

                // ヘッダ
                excelFile.SheetsSelect(1);
                // The header goes on sheet 1 of the freshly opened template.
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelFile);

                DataTable dtbKumiList = dtvParamKyougishaInf.ToTable(true, new[] { "ROUNDNO", "KUMINO" });
                DataView dtvSort = new DataView(dtbKumiList);
                dtvSort.Sort = "ROUNDNO,KUMINO";

                DataTable dtbKumiInf;
                DataView dtvKumiInf;
                DataRow drKyougisya;
                int intKumiNo;

                List<LapRow> lstLapRow = new List<LapRow>();

                // The grid starts one row below the header, with a break at that row so each
                // round's workbook begins its heading on a new page.
                int intPosRowIndex = intRowIndex + 1;

                //ページ区切り
                excelFile.AddPageBreakPoint(intPosRowIndex);

                //取得した着取り表を作成する
                drKyougisya = dtvParamKyougishaInf[0].Row;

                // ExecuteCalendaer passes only rounds taken from existing rows, so index 0 exists;
                // every row here belongs to one round, so the first row gives the heading.
                OutputTyakudori2(drKyougisya, intPosRowIndex, 1, excelFile, true);
                intPosRowIndex++;

                excelFile.SetRowHeight(intPosRowIndex, 1, 6, ewfLineHeight);

                // SetPositionFirst runs once for the whole round; the round never changes inside
                // this method, so no SetPositionRound is needed.
                SetPositionFirst(ref intPosRowIndex);

                for (int i = 0; i < dtvSort.Count; i++)
                {
                    intKumiNo = MyParse.TO_Int(dtvSort[i].Row["KUMINO"]);

                    // ラウンド番号で絞り込んでから組番号で絞り込み
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);
                    dtbKumiInf = dtvParamKyougishaInf.ToTable();
                    dtvKumiInf = new DataView(dtbKumiInf);
                    dtvKumiInf.Sort = dtvParamKyougishaInf.Sort;

                    int a;
                    // Here the group index i takes the place of RecordCount: an even i > 0 means
                    // the group opens a new left-column pair, so groups 0 and 1 share the first
                    // pair, a break comes before group 2, and groups 2 and 3 share the next.
                    Math.DivRem(i, 2, out a);
                    if (i > 0)
                    {
                        if (a == 0)
                        {
                            //ページ区切り挿入
                            excelFile.AddPageBreakPoint(intPosRowIndex);                               
                        }
                    }
                    lstLapRow.Add(this.OutputROUNDKUMI(dtvKumiInf, excelFile, ref intPosRowIndex));
                }


                // 次の行位置
                SetPositionFinal(ref intPosRowIndex);

                //ラップ表を出力するタイミングに関しては上と変わらない
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo)
                {
                    // The lap table gets a break but no round name, and this path calls neither
                    // InsertRoundTyakudoriMei, SetAdjustRowForLaneHendo nor AllSheetPrintOn.
                    excelFile.AddPageBreakPoint(intPosRowIndex);
                    OutputLapHyo(dtvParamLapInf, dtvParamLapResultInf, lstLapRow, ref intPosRowIndex, ref intParamRightEndColumnIndex, excelFile);
                }
                // フッターの表紙
                string footertext =CommentCov.FooterText();
                if (footertext.CompareTo("凡例 ") != 0)
                {
                    excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    excelFile.PageLeftFooder(string.Empty);
                }
                CommentCov.ListClear();

                // The footer is set before the print area here; the print area still ends one row
                // above the final cursor.
                excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intPosRowIndex - 1, intParamRightEndColumnIndex);

                excelFile.SetPrintLine(intPosRowIndex);

                // 終了処理
                excelFile.EndJob(ValueCyohyoID);
                excelFile = null;
            }
            catch (Exception ex)
            {
                if (excelFile != null)
                {
                    excelFile.Dispose();
                    excelFile = null;
                }

                // 上記までのエラーは呼び出し元にスロー
                throw ex;
            }
        }

        #endregion
        

        /// <summary>
        /// 組ヘッダ(組名、レーン順、組名称、風力等)を出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        private LapRow OutputROUNDKUMI(DataView dtvParamKyougishaInf,
            ExcelExClass exlParamExcelFile,
            ref int intParamRowIndex)
        {
            // The group title, wind and LapRow all come from the first row of the view, so the
            // view must hold a single group of a single round.
            DataRow dtrKyougisya = dtvParamKyougishaInf[0].Row;
            int intRoundNo;
            int intKyougiNo = MyParse.TO_Int(dtrKyougisya["KYOGINO"]);
            int intSubNo = MyParse.TO_Int(dtrKyougisya["SUBNO"]);
             intRoundNo = MyParse.TO_Int(dtrKyougisya["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(dtrKyougisya["ROUNDMEI"]);
                int intKumiNo2 = MyParse.TO_Int(dtrKyougisya["KUMINO"]);
                int intKumiSuu = MyParse.TO_Int(dtrKyougisya["KUMISUU"]);
                int intLane = MyParse.TO_Int(dtrKyougisya["LANE"]);


            // LapRow is filled field by field without new, which the language allows only for a
            // struct whose fields are all assigned before use; a field added to LapRow must also
            // be set here before the return.
            LapRow item;
            item.RoundNo = intRoundNo;
            // RoundMei carries the display title built by RoundTitle, which is told whether this
            // round is the last one.
            item.RoundMei = RoundTitle(intRoundNo, strRoundMei, intKumiSuu, intKumiNo2, this.XmlCov.LastRoundCheck(intRoundNo));
            item.KumiNo = intKumiNo2;
            // The group title is written at the current slot (intParamRowIndex, PosCol) and the
            // wind value at PosCol + 10 of the same row.
            OutputKumi2(intRoundNo, intKumiNo2, intParamRowIndex, PosCol, exlParamExcelFile);

                // 風列の出力
                if (intLane == int.MinValue)
                {
                    // A LANE value read as int.MinValue marks a group with no competitor placed,
                    // so the wind cell stays blank and OutputMainList draws empty lanes.
                    OutputKaze2(intParamRowIndex, PosCol + 10, string.Empty, exlParamExcelFile);
                }
                else
                {
                    string strKaze = MyParse.TO_Char(dtrKyougisya["KAZE"]);
                    OutputKaze2(intParamRowIndex, PosCol + 10, strKaze, exlParamExcelFile);
                }

               

                 // The column header row starts one row below the title row.
                 intParamRowIndex = intParamRowIndex + 1;

                 // When KyogiFlgCheck returns false, ProgramListCheck decides whether the program
                 // layout (blank rank and record cells) is used; it takes the view by ref and may
                 // replace it before the header and rows are written.
                 var pro = this.KyogiFlgCheck(intKyougiNo, intSubNo, intRoundNo, intKumiNo2);

            bool blnIsProgram = false;
                 if (!pro)
                 {
                    var a = ProgramListCheck(ref dtvParamKyougishaInf);
                    blnIsProgram =a;
                 }

                 OutputKumiHeader(intRoundNo, ref intParamRowIndex, PosCol, exlParamExcelFile, blnIsProgram);
                 OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, PosCol, blnIsProgram);
                 // Moves the cursor to the next slot, so callers never advance it themselves after
                 // this method.
                 SetPositionNext(ref intParamRowIndex);

            return item;
        }

        /// <summary>
        /// 組の競技者一覧を出力する
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamStartColumnIndex"></param>
        /// <param name="blnParamIsProgram"></param>
        private void OutputMainList(DataView dtvParamKyougishaInf,
            ExcelExClass exlParamExcelFile,
            ref int intParamRowIndex,
            int intParamStartColumnIndex,
            bool blnParamIsProgram)
        {
            int intLane;
            // The first row decides between an empty placeholder group and real competitor rows.
            DataRow dtrKyougisya = dtvParamKyougishaInf[0].Row;

            int intRoundNo = MyParse.TO_Int(dtrKyougisya["ROUNDNO"]);
            intLane = MyParse.TO_Int(dtrKyougisya["LANE"]);
            if (intLane == int.MinValue)
            {
                // BrankKUMI returns the row after its placeholder lanes, which becomes the
                // caller's cursor.
                intParamRowIndex = BrankKUMI(intRoundNo, intParamRowIndex, intParamStartColumnIndex, exlParamExcelFile);
                return;
            }
            int i, l;
            // RoundChkLane gives the first lane i and the lane count l for the round, so lanes i
            // to i + l - 1 are drawn.
            this.XmlCov.RoundChkLane(intRoundNo, out i, out l);

            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:

                    if (blnParamIsProgram)
                    {
                        // The program layout walks every lane slot while intSakuinn steps through
                        // the rows in ascending LANE order, consuming a row only when its lane
                        // equals the slot. Example: i = 1, l = 8, rows in lanes 2 and 4 give blank
                        // 1, competitor 2, blank 3, competitor 4, blanks 5 to 8, always l rows.
                        int intSakuinn = 0;
                        for (int j = i; j < i + l; j++)
                        {
                            bool flg = true;
                            if (intSakuinn < dtvParamKyougishaInf.Count)
                            {
                                dtrKyougisya = dtvParamKyougishaInf[intSakuinn].Row;
                                intLane = MyParse.TO_Int(dtrKyougisya["LANE"]);
                                if (j == intLane)
                                {
                                    this.OutputBanhen(intRoundNo, dtrKyougisya, intParamRowIndex, intParamStartColumnIndex, exlParamExcelFile, blnParamIsProgram);
                                    intSakuinn = intSakuinn + 1;
                                    flg = false;
                                }
                            }
                            // An empty lane shows its number in the lane column and blank lines
                            // under the rank and record columns.
                            if (flg)
                            {
                                exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 2, j.ToString());
                                this.DefultBrankLane(intParamRowIndex, intParamStartColumnIndex, intRoundNo, exlParamExcelFile);
                            }
                            intParamRowIndex = intParamRowIndex + 1;
                        }
                    }
                    else
                    {
                        // The result layout writes rows in view order, at most LaneMax of them,
                        // then skips blank rows until j reaches LaneMax - 1. With LaneMax 9 and 6
                        // rows: 6 written and 2 skipped, 8 rows used; with 9 or more rows exactly
                        // 9 are written and none are skipped.
                        int j = 0;
                        while (j < dtvParamKyougishaInf.Count)
                        {
                            if (LaneMax <= j)
                            {
                                break;
                            }
                            dtrKyougisya = dtvParamKyougishaInf[j].Row;
                            this.OutputBanhen(intRoundNo, dtrKyougisya, intParamRowIndex, intParamStartColumnIndex, exlParamExcelFile, blnParamIsProgram);
                            intParamRowIndex = intParamRowIndex + 1;
                            j = j + 1;
                        }
                        while (j < LaneMax - 1)
                        {
                            intParamRowIndex = intParamRowIndex + 1;
                            j = j + 1;
                        }

                    }
                    break;
                case AthleticEvents.LANETYPE.HENDOU:
                    // Variable-lane rounds write every row in view order with no padding, so the
                    // group's height follows its row count.
                    for (int j = 0; j < dtvParamKyougishaInf.Count; j++)
                    {
                        dtrKyougisya = dtvParamKyougishaInf[j].Row;
                        this.OutputBanhen(intRoundNo, dtrKyougisya, intParamRowIndex, intParamStartColumnIndex, exlParamExcelFile, blnParamIsProgram);
                        intParamRowIndex = intParamRowIndex + 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// 組の区切りを出力
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private int BrankKUMI(int intParamRoundNo,
            int intParamRowIndex,
            int intParamColumnIndex,
            ExcelExClass exlParamExcelFile)
        {
            // 行の高さ
            ExcelWriteFormat ewfLineHeight = new ExcelWriteFormat();
            // General alignment is applied along with the row height on each placeholder row.
            ewfLineHeight.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            int intLaneStart = 0, intLaneEnd = 0;
            // Any lane type other than HENDOU, unknown values included, uses the round's lane
            // range.
            switch (this.mAthleticEvents.GetLaneType(this.SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:
                default:
                    // 区切り行数を取得
                    XmlCov.RoundChkLane(intParamRoundNo, out intLaneStart, out intLaneEnd);
                    // When the round uses the full LaneMax count, a numeric Lane_Num from
                    // PrivateProFile overrides it; a Lane_Num that reads as int.MinValue keeps
                    // LaneMax.
                    if (intLaneEnd == LaneMax)
                    {
                        intLaneEnd = MyParse.TO_Int(PrivateProFile.Lane_Num) == int.MinValue ? LaneMax : MyParse.TO_Int(PrivateProFile.Lane_Num);
                    }
                    break;
                case AthleticEvents.LANETYPE.HENDOU:
                    // Variable-lane rounds number their placeholders from 1 up to the count
                    // GetkaraLaneSuu gives for the round.
                    intLaneStart = 1;
                    intLaneEnd = this.GetkaraLaneSuu(intParamRoundNo);
                    break;
            }
            // intLaneEnd is a count, not a last lane: start 1 with count 8 draws lanes 1 to 8 and
            // returns the row eight below where it began.
            for (int i = intLaneStart; i < intLaneStart + intLaneEnd; i++)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, ewfLineHeight);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, i.ToString());
                // Lines at +4, +6 and +8 to +10 leave empty cells under the number, name and
                // affiliation columns.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 4);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex + 10);
                this.DefultBrankLane(intParamRowIndex, intParamColumnIndex, intParamRoundNo, exlParamExcelFile);
                intParamRowIndex++;
            }
            return intParamRowIndex;
        }

        /// <summary>
        /// Draws the blank cells at +10 and +12 to +14; in the program layout these sit under the
        /// rank header and the merged record header written by OutputKumiHeader.
        /// </summary>
        private void DefultBrankLane(int intParamRowIndex, int intParamColumnIndex, int intParamRoundNo, ExcelExClass exlParamExcelFile)
        {
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 14);
        }

        /// <summary>
        /// Writes the time-race top-eight table at the cursor: a title row, a column-header row,
        /// then one row per entry from ExecuteSQL_SEL0c0a for ValueTAIKAINO and ValueKYOGINO, or
        /// eight numbered blank rows when the query returns nothing. intParamRowIndex ends on the
        /// row after the table.
        /// </summary>
        private void OutputTimeraceTotal(ref int intParamRowIndex,
           int intParamColumnIndex,
           ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat ewfWriteFormat = new ExcelWriteFormat();

            ewfWriteFormat.SetFontSize = 11;
            ewfWriteFormat.SetFontBold = true;
            ewfWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            ewfWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", ewfWriteFormat);

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, ewfWriteFormat);


            intParamRowIndex = intParamRowIndex + 1;
            exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "順位", Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾅﾝﾊﾞｰ");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, "氏名");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, "所属");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, "記録");
            // With wind shown, the headers run to +14 (wind at +12, comment at +14); without it
            // the comment moves to +12 and the rule line stops there, and the data rows below
            // follow the same choice.
            if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "風力");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, "ｺﾒﾝﾄ");
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex , intParamRowIndex, intParamColumnIndex + 14);
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "ｺﾒﾝﾄ");
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);
            }
        
          
                intParamRowIndex = intParamRowIndex + 1;

            bool blnData = false;

            SQL_SEL0c0aParameters parameters = new SQL_SEL0c0aParameters();
            parameters.TAIKAINO = ValueTAIKAINO;
            parameters.KYOGINO = ValueKYOGINO;

            SQL_SEL0c0a sql_SEL0c0a = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c0a(parameters);
            foreach (SQL_SEL0c0aUnit row in sql_SEL0c0a)
            {
                 exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, row.JYUNI.ToString(),8,false,Excel.XlHAlign.xlHAlignRight);
                // The displayed number is NUMBER1 followed by NUMBER2 when NUMBER1 has text,
                // otherwise NUMBER2 alone.
                string haneNo = row.NUMBER1;
                if (!string.IsNullOrEmpty(haneNo))
                {
                    haneNo = haneNo + row.NUMBER2.ToString();
                }
                else
                {
                    haneNo = row.NUMBER2.ToString();
                }
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, haneNo, 8, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, IniCov.Write_Shimei(row.KYOGISYAMEI, row.GAKUNEN, row.SEINEN), 8, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 6);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, IniCov.SyozokuChiSyozoku(row.KOJINSYOZOKUTIMEI, row.SYOZOKUMEI), 8, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 8);

                string kiroku= string.Empty;
                // An empty KIROKU leaves the record cell blank.
                if (!string.IsNullOrEmpty(row.KIROKU))
                {
                    bool blnKei = true;
                    // Records whose part after the first '.' has two characters are written as
                    // stored, such as "10.53"; others, such as "1:02.345", go through
                    // convert_kiroku.
                    string[] s = row.KIROKU.Split('.');
                    if (s[1].Length == 2)
                    {
                        blnKei = false;
                    }
                    if (blnKei)
                    {
                        kiroku = this.convert_kiroku(row.KIROKU);
                    }
                    else
                    {
                        kiroku = row.KIROKU;
                    }
                }
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, kiroku, 8, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 10);
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
	            {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, row.EXTEND1, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 12);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, CommentCov.CovRyaku(row.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
	            }
                else
	            {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, CommentCov.CovRyaku(row.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
	            }

                intParamRowIndex = intParamRowIndex + 1;

                blnData = true;
                }
              

                // When the query returned nothing, the cursor steps back one row so the loop's
                // pre-increment lands on the first data row, ranks 1 to 8 are drawn, then it steps
                // past the last: from start row R this fills R to R + 7 and leaves the cursor at R
                // + 8.
                if (blnData == false)
                {
                    intParamRowIndex = intParamRowIndex - 1;
                    for (int i = 0; i < 8; i++)
                    {
                        intParamRowIndex = intParamRowIndex + 1;
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, (i + 1).ToString());
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 2, intParamRowIndex, intParamColumnIndex + 4);
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6);
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 8);
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);
                        if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                        {
                            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
                            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 14, intParamRowIndex, intParamColumnIndex + 14);
                        }
                        else
                        {
                            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
                        }

                    }
                    intParamRowIndex = intParamRowIndex + 1;

                }
            }
        
           
        

        /// <summary>
        /// 組ヘッダ(組名、レーン順、組名称、風力等)を出力
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamStartColumnIndex"></param>
        private void OutputKumiHeader(int intParamRoundNo,
            ref int intParamRowIndex,
            int intParamStartColumnIndex,
            ExcelExClass exlParamExcelFile,
            bool blnParamIsProgram)
        {
            // 行の高さ
            ExcelWriteFormat ewfLineHeight = new ExcelWriteFormat();
            ewfLineHeight.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            // 罫線・タテ表示ツール
            ExcelWriteFormat ewfWriteFormat = new ExcelWriteFormat();
            ewfWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            ExcelWriteFormat ewfcenter = new ExcelWriteFormat();
            ewfcenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            // The header sits on the cursor row, and the method leaves the cursor one row below
            // it.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, ewfLineHeight);

            // The program layout has no leading rank column: lane at +2, rank at +10 and the
            // record header over cells merged from +12 to +14, matching the blank lines
            // DefultBrankLane draws.
            if (blnParamIsProgram)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 2, XmlCov.LeanTitle(), ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 4, "ﾅﾝﾊﾞｰ", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 6, "氏名", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 8, "所属", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 10, "順位", ewfWriteFormat);
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 12, intParamRowIndex, intParamStartColumnIndex + 14, string.Empty);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 12, "記録", ewfWriteFormat);
                exlParamExcelFile.Line(intParamRowIndex, intParamStartColumnIndex + 2,
                                       intParamRowIndex, intParamStartColumnIndex + 14);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex, "順位", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 2, XmlCov.LeanTitle(), ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 4, "ﾅﾝﾊﾞｰ", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 6, "氏名", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 8, "所属", ewfLineHeight);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 10, "記録", ewfWriteFormat);
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 12, "ｺﾒﾝﾄ", ewfLineHeight);

                // The advance column at +14 appears only when the round is not the last, matching
                // OutputBanhen, which writes the advance mark only then; the underline stops at
                // +12 otherwise.
                if (!XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 14, "通過", ewfcenter);
                    exlParamExcelFile.Line(intParamRowIndex, intParamStartColumnIndex,
                                           intParamRowIndex, intParamStartColumnIndex + 14);
                }
                else
                {
                    exlParamExcelFile.Line(intParamRowIndex, intParamStartColumnIndex,
                                           intParamRowIndex, intParamStartColumnIndex + 12);
                }
            }

            intParamRowIndex = intParamRowIndex + 1;
        }

        /// <summary>
        /// Writes one competitor row at the given row without moving the cursor, since the caller
        /// increments it. The program layout writes the identity columns and blank result cells;
        /// the result layout adds rank, record, comment and, for rounds other than the last, the
        /// advance mark.
        /// </summary>
        private void OutputBanhen(int intParamRoundNo,
            DataRow dtrKyougisyaKumiInf,
            int intParamRowIndex,
            int intParamStartColumnIndex,
            ExcelExClass exlParamExcelFile,
            bool blnParamIsProgram)
        {
            bool isComment;
            // JyuniDisplayCov returns the rank text and sets isComment, which is later passed to
            // CovRyaku for the comment cell.
            string strJyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrKyougisyaKumiInf["JYUNI"]), out isComment);

            //罫線・タテ表示ツール
            ExcelWriteFormat ewfWriteFormat = new ExcelWriteFormat();

            // 行の高さ
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, ewfWriteFormat);

            if (!blnParamIsProgram)
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, strJyuni);
            }

            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 2,
                MyParse.TO_Char(MyParse.TO_Int(dtrKyougisyaKumiInf["LANE"])));
            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 4, Write_KyogisyaNumber(
                    MyParse.TO_Char(dtrKyougisyaKumiInf["NUMBER1"]),
                    MyParse.TO_Int(dtrKyougisyaKumiInf["NUMBER2"])));

            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 6, IniCov.Write_Shimei(
                                              MyParse.TO_Char(dtrKyougisyaKumiInf["KYOGISYAMEI"]),
                                              MyParse.TO_Char(dtrKyougisyaKumiInf["GAKUNEN"]),
                                              MyParse.TO_Char(dtrKyougisyaKumiInf["SEINEN"])));
            exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 6);
            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 8,
                                          IniCov.SyozokuChiSyozoku(MyParse.TO_Char(dtrKyougisyaKumiInf["KOJINSYOZOKUTIMEI"]),
                                                                   MyParse.TO_Char(dtrKyougisyaKumiInf["SYOZOKUMEI"])));
            exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 8);
            if (blnParamIsProgram)
            {
                this.DefultBrankLane(intParamRowIndex, intParamStartColumnIndex, intParamRoundNo, exlParamExcelFile);
            }
            else
            {
                decimal decKiroku = MyParse.TO_Decimal(dtrKyougisyaKumiInf["KIROKU"]);
                string strKiroku;
                int intKirokuFlag = MyParse.TO_Int(dtrKyougisyaKumiInf["KIROKUFLG"]);
                // When ValueKirokuTani is 1, EventRecord formats the record and a zero record
                // stays blank; any other value goes through XmlCov.Write_Kiroku together with
                // KIROKUFLG.
                if (this.ValueKirokuTani == 1)
                {
                    EventRecord eventRecord = new EventRecord(decKiroku);
                    if (eventRecord.Value == 0)
                    {
                        strKiroku = string.Empty;
                    }
                    else
                    {
                        strKiroku = eventRecord.ToString(this.KirokuKbn, 3);
                    }
                }
                else
                {
                    strKiroku = XmlCov.Write_Kiroku(this.KirokuKbn, base.SyumokuKbn, decKiroku, intKirokuFlag);
                }

                exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 10, strKiroku);

                exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 12,
                    CommentCov.CovRyaku(MyParse.TO_Char(dtrKyougisyaKumiInf["RCOMMENT"]), isComment));
                exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 12);

                if (!XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    string strTuka = string.Empty;
                    int intPlus = MyParse.TO_Int(dtrKyougisyaKumiInf["TUUKA"]);
                    // TUUKA holds a comment number; the cell gets the matching COMMENT_RYAKU from
                    // m_AdvancingCommentList, or stays empty when no entry matches.
                    int intIndex = this.m_AdvancingCommentList.FindIndex
                        (info => info.COMMENT_NO == intPlus);
                    if (0 <= intIndex)
                    {
                        strTuka = this.m_AdvancingCommentList[intIndex].COMMENT_RYAKU;
                    }
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 14, strTuka);

                    string no = CommentCov.GetCommentNo(strTuka);
                    CommentCov.CovRyaku(no, isComment);
                }
            }

            // 罫線・フォント設定ツール
            ExcelWriteFormat ewfWriteFormatRowLines = new ExcelWriteFormat();
            // Font size 8 and vertical centring cover the row from the start column to +16, one
            // column past the advance column.
            ewfWriteFormatRowLines.SetFontSize = 8;
            ewfWriteFormatRowLines.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            exlParamExcelFile.SetFormat(intParamRowIndex, intParamStartColumnIndex, intParamRowIndex,
                                 intParamStartColumnIndex + 16, ewfWriteFormatRowLines);
        }

        /// <summary>
        /// Pads a time string to a fixed layout by its length, turns '.' into ':', splits it and
        /// passes the parts through RecordConverter; null or empty input returns null.
        /// </summary>
        private string convert_kiroku(string strParamKiroku)
        {
            if (string.IsNullOrEmpty(strParamKiroku))
            {
                return null;
            }

            // Lengths 11, 9, 8, 6 and 5 all become 12 characters, so at most one branch applies:
            // "1:10:02.345" (11) becomes "01:10:02.345", "1:02.345" (8) becomes "00:01:02.345" and
            // "2.345" (5) becomes "00:00:02.345". Other lengths are left as they are.
            if (strParamKiroku.Length == 11)
            {
                strParamKiroku = "0" + strParamKiroku;
            }
            if (strParamKiroku.Length == 9)
            {
                strParamKiroku = "00:" + strParamKiroku;
            }
            if (strParamKiroku.Length == 8)
            {
                strParamKiroku = "00:0" + strParamKiroku;
            }
            if (strParamKiroku.Length == 6)
            {
                strParamKiroku = "00:00:" + strParamKiroku;
            }
            if (strParamKiroku.Length == 5)
            {
                strParamKiroku = "00:00:0" + strParamKiroku;
            }
            
            // After the replacement, "00:01:02.345" splits into "00", "01", "02" and "345".
            strParamKiroku = strParamKiroku.Replace(".", ":");
            string[] kiroku =  strParamKiroku.Split(':');

            return RecordConverter.ConvertToString(5, 2, RecordConverter.ConvertToDecimal(5, 3, kiroku));
        }

        /// <summary>
        /// 初期行位置の設定
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            // Starts a fresh grid one row below the given row: left column, both row markers on
            // the new row, and RecordCount 1 so the next group goes on the left.
            PosCol = 1;
            intParamRowIndex = intParamRowIndex + 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// 次の行位置の設定
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            // RecordCount:出力対象組数
            int quotient;
            // Math.DivRem puts the remainder in quotient, so this switches on RecordCount's
            // parity. Odd: the left group is done, PosNextRow keeps the larger end row and the
            // cursor returns to the pair's top in column 17. Even: the right group is done and the
            // next pair starts two rows below the larger end row in column 1. Example: pair top
            // 10, left ends at 19, right at 16, next top 21.
            Math.DivRem(RecordCount, 2, out quotient);
            switch (quotient)
            {
                case 1:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = PosDefaltRow;
                    PosCol = 17;
                    break;
                case 0:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = PosNextRow + 2;
                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;
                    PosCol = 1;
                    break;
            }
            RecordCount++;
        }

        /// <summary>
        /// ラウンド終了時の行位置の設定
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            int quotient;
            // An even RecordCount means only the left slot of the current pair is used, so
            // SetPositionNext closes the pair and moves below it; an odd count means the cursor
            // already stands at a fresh pair and nothing changes.
            Math.DivRem(RecordCount, 2, out quotient);

            switch (quotient)
            {
                // 次へ出力
                case 0:
                    this.SetPositionNext(ref intParamRowIndex);
                    break;
                // 片側に出力
                case 1:
                    break;
            }
        }
        /// <summary>
        /// 最終行位置の設定
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            int quotient;
            // Sets the row after the grid. Even (a lone left group): PosNextRow is already the row
            // after that group. Odd (the cursor has jumped two rows past a full pair): one row is
            // taken back, leaving a single blank row. With a larger end row of 19, even gives 19
            // and odd gives 20.
            Math.DivRem(RecordCount, 2, out quotient);

            switch (quotient)
            {
                //終端出力
                case 0:
                    intParamRowIndex = PosNextRow;
                    break;
                //中途出力
                case 1:
                    intParamRowIndex = PosNextRow - 1;
                    break;
                default:
                    break;                
            }
        }
    }
}
