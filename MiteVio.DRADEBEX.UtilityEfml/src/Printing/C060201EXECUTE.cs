/*
 * Builds the relay program list in Excel: one block per lane, with the team on its first row and
 * up to six member rows below. Team rows and competitor rows come from two DataViews. EXECUTE
 * picks the layout by PrintingFormFLG. Calendar writes one workbook per round and one sheet per
 * heat (ExecuteRound → ExecuteKUMI). Competition writes every heat into one sheet (ExecuteAll).
 * AllProgramResult adds a sheet to a shared result workbook (ExecuteAllProgramResult). Every path
 * goes through OutputROUNDKUMI, which moves a ref cursor through the team view heat by heat and a
 * ref row index down the sheet. Rows of one round and heat must be contiguous, with lanes
 * ascending.
 */
using System;
using System.Data;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// Relay-specific program list printer; the workbook handling, the header output and the
    /// settings such as PrintingFormFLG, ValueOutputFlg and LaneMax come from C060101EXECUTE.
    /// </summary>
    internal class C060201EXECUTE : C060101EXECUTE
    {
        /// <summary>
        /// Label for the round of the heat being written, rebuilt from that heat's first team row
        /// on each loop pass in ExecuteAll and ExecuteAllProgramResult and handed to
        /// AddPageBreakPointRoundmei.
        /// </summary>
        private string m_RoundMei_Chakudori = string.Empty;

        /// <summary>
        /// Entry point: loads both views once, then writes them in the layout chosen by
        /// PrintingFormFLG; any other PrintingFormFLG value writes nothing.
        /// </summary>
        internal void EXECUTE()
        {
            // Team/lane rows: filtered by ValueRowFilter0 and sorted, one row per team in a lane,
            // carrying ROUNDNO, KUMINO, LANE and team columns.
            DataView dtvParamTeamInf = SQLRelayTeam();
            // Competitor rows for the whole event, sorted by TEAMID; OutputROUNDKUMI narrows them
            // to one lane at a time through RowFilter.
            DataView dtvParamKyougishaInf = SQLRelayKyogisya();
            // Rightmost column of the layout; the header and lane lines also draw to a fixed
            // column 23, so both must change together.
            int intParamExcelTokeiTable_BRITN2_LastClm = 23;
            // Shared cursor into the team view; ExecuteRound advances it by ref, so each Calendar
            // loop pass starts at the first row of the next round.
            int intParamShoriCuontet = 0;
            switch (PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    while (intParamShoriCuontet < dtvParamTeamInf.Count)
                    {
                        // Between consecutive round workbooks in PrintOnly mode the loop waits
                        // 3000 ms; no wait happens before the first round.
                        if (intParamShoriCuontet != 0)
                        {
                            if (this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                            {
                                System.Threading.Thread.Sleep(3000);
                            }
                        }
                        // Consumes every row of one round, at least one row per call, so the while
                        // loop always ends; an empty team view writes no workbook at all.
                        ExecuteRound(dtvParamTeamInf,
                                     dtvParamKyougishaInf,
                                     ref intParamShoriCuontet,
                                     intParamExcelTokeiTable_BRITN2_LastClm);
                    }
                    break;
                case BaseInfo.PrintingForm.Competition:
                    ExecuteAll(dtvParamTeamInf,
                               dtvParamKyougishaInf,
                               intParamExcelTokeiTable_BRITN2_LastClm);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvParamTeamInf,
                                            dtvParamKyougishaInf,
                                            intParamExcelTokeiTable_BRITN2_LastClm);
                    break;
            }
        }

        /// <summary>
        /// プログラムリスト（リレー１列）
        /// </summary>
        /// <param name="dtvParamTeamInf">チーム情報DataView</param>
        /// <param name="dtvParamKyougishaInf">競技者情報DataView</param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteAllProgramResult(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf,
                                             int intParamRightEndColumnIndex)
        {
            // Adds this event as a new sheet to the shared all-program result workbook and writes
            // every heat of every round into it.
            ExcelExClass clsExcelfile = null;
            try
            {
                // The inherited sheet-index value, cast to int, selects this form's template sheet
                // inside the shared workbook.
                base.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060201;
                // The same path is given as template and output, so the shared workbook is opened
                // and saved in place.
                string savePath = Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                clsExcelfile = new ExcelExClass(base.ValueOutputFlg, savePath, savePath);
                clsExcelfile.Open();
                clsExcelfile.SheetsSelect((int)base.ValueAllProgramListSeetIndex);
                // The template sheet is copied and the copy, at the returned index, becomes the
                // sheet that is written.
                int sheetIndex = clsExcelfile.SheetCopy((int)base.ValueAllProgramListSeetIndex);
                clsExcelfile.SheetsSelect(sheetIndex);
                int gintParamTaikaiNo;
                int gintParamKyougiNo;
                string kyougimei = base.SQL_Kyogimei(out gintParamTaikaiNo, out gintParamKyougiNo);
                // Sheet name joins the event number and the event name from SQL_Kyogimei, for
                // example event 12 named X gives "12_X".
                clsExcelfile.SetSheetMei(base.ValueKYOGINO.ToString() + "_" + kyougimei, new string[0]);
                // The returned index is treated as the header row; heat data starts on the row
                // directly below it.
                int intHumokuIndex = Output_Header3(intParamRightEndColumnIndex, clsExcelfile);
                int intRowIndex = intHumokuIndex + 1;
                int shorricunt = 0;
                // Each pass writes one heat; OutputROUNDKUMI moves shorricunt past all rows of
                // that heat, so the loop always reaches the end.
                while (shorricunt < dtvParamTeamInf.Count)
                {
                    DataRow rowRoundInf = dtvParamTeamInf[shorricunt].Row;
                    this.m_RoundMei_Chakudori = base.GetRoundTyakudoriStr(rowRoundInf, true);
                    // A page break is registered at the first row of every heat, together with the
                    // round label for that heat.
                    clsExcelfile.AddPageBreakPoint(intRowIndex);
                    clsExcelfile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    this.OutputROUNDKUMI(ref shorricunt,
                                    dtvParamTeamInf,
                                    dtvParamKyougishaInf,
                                    clsExcelfile,
                                    ref intRowIndex,
                                    intParamRightEndColumnIndex);
                }
                // After the last heat the row index sits two below the last written row: one for
                // the row after the last lane block and one for the gap OutputROUNDKUMI adds. For
                // example, last row 40 leads to 42, and subtracting 2 gives 40.
                intRowIndex -= 2;
                clsExcelfile.SetPrintArea(1, intHumokuIndex, intHumokuIndex + 1, 1, intRowIndex, intParamRightEndColumnIndex);
                clsExcelfile.SetPrintLine(intRowIndex);
                clsExcelfile.InsertRoundTyakudoriMei();

                // Sheets are deleted from index 28 down to 1, highest first, so each deletion
                // leaves the lower indexes still to be visited where they were.
                if (base.ValueAllProgramResultOutputLast)
                {
                    // 最後の一回のみ出力時は、不要シートを削除
                    for (int i = 28; i > 0; i--)
                    {
                        clsExcelfile.DeleteSheet(i);
                    }
                }

                clsExcelfile.AllSheetPrintOn();

                clsExcelfile.EndJob(base.ValueCyohyoID);

                // Cleared only after EndJob returns, so the catch block disposes a workbook only
                // when the job did not complete.
                clsExcelfile = null;
            }
            catch (Exception ex)
            {
                // On any failure the Excel wrapper is disposed before the exception is rethrown to
                // the caller.
                if (clsExcelfile != null)
                {
                    clsExcelfile.Dispose();
                    clsExcelfile = null;
                }
                throw ex;
            }

        }

        /// <summary>
        /// プログラムリスト（リレー１列）
        /// </summary>
        /// <param name="dtvParamTeamInf">プログラム情報DataView</param>
        /// <param name="dtvParamKyougishaInf">競技者情報DataView</param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteAll(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf,
                                int intParamRightEndColumnIndex)
        {
            // Writes every heat of every round onto one sheet of the relay template and ends the
            // job once.
            ExcelExClass clsExcelfile = null;
            try
            {
                string savePath = string.Empty;
                // A file name is built only when the list is shown in Excel (ExcelVisible) with a save folder set.
                // Otherwise savePath stays empty.
                if (base.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible
                    && !string.IsNullOrEmpty(base.ValueExcelOutputSavePath))
                {
                    int gintParamTaikaiNo;
                    int gintParamKyougiNo;
                    // The name and the two outputs returned here are discarded; only the file name
                    // from GetFileNameForKyougiPrint is used.
                    base.SQL_Kyogimei(out gintParamTaikaiNo, out gintParamKyougiNo);
                    string fileName = base.GetFileNameForKyougiPrint();
                    // SheetMeiCheck takes fileName by ref and may rewrite it before the suffix and
                    // extension are appended.
                    base.SheetMeiCheck(ref fileName);
                    fileName += "_プログラムリスト.xls";
                    savePath = Path.Combine(base.ValueExcelOutputSavePath, fileName);
                }
                // When the condition above is false, the empty savePath is passed on unchanged as
                // the output path.
                clsExcelfile = new ExcelExClass(base.ValueOutputFlg, base.GetTempletePath("\\Printing\\060201プログラムリスト（リレー１列）.xls"), savePath);
                clsExcelfile.Open();
                // The header is written once at the top; all heats follow below it on the same
                // sheet.
                int intHumokuIndex = Output_Header3(intParamRightEndColumnIndex, clsExcelfile);
                int intRowIndex = intHumokuIndex + 1;
                int shorricunt = 0;
                while (shorricunt < dtvParamTeamInf.Count)
                {
                    DataRow rowRoundInf = dtvParamTeamInf[shorricunt].Row;
                    this.m_RoundMei_Chakudori = base.GetRoundTyakudoriStr(rowRoundInf, true);
                    // Each heat starts at a registered page break, tagged with the current round
                    // label.
                    clsExcelfile.AddPageBreakPoint(intRowIndex);
                    clsExcelfile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    OutputROUNDKUMI(ref shorricunt, dtvParamTeamInf, dtvParamKyougishaInf, clsExcelfile, ref intRowIndex, intParamRightEndColumnIndex);
                }
                // Same arithmetic as the all-result path: take two rows back from the index left
                // after the last heat.
                intRowIndex -= 2;
                clsExcelfile.SetPrintArea(1, intHumokuIndex, intHumokuIndex + 1, 1, intRowIndex, intParamRightEndColumnIndex);
                clsExcelfile.SetPrintLine(intRowIndex);
                clsExcelfile.InsertRoundTyakudoriMei();
                clsExcelfile.AllSheetPrintOn();
                clsExcelfile.EndJob(base.ValueCyohyoID);
                clsExcelfile = null;
            }
            catch (Exception ex)
            {
                if (clsExcelfile != null)
                {
                    clsExcelfile.Dispose();
                }
                clsExcelfile = null;
                throw ex;
            }
        }

        /// <summary>
        ///  プログラムリスト（リレー１列）
        /// </summary>
        /// <param name="dtvParamTeamInf">detail情報DataView</param>
        /// <param name="dtvParamKyougishaInf">競技者情報DataView</param>
        /// <param name="intParamShoriCuontet">処理行数（重要な役割）</param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteRound(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf
            , ref int intParamShoriCuontet, int intParamRightEndColumnIndex)
        {
            // Writes the heats of one round into a fresh workbook and returns with
            // intParamShoriCuontet on the first row of the next round, or at Count.
            ExcelExClass clsExcelfile = null;
            try
            {
                // Template and output paths are fixed for this form; every round workbook is
                // written to the same output path.
                clsExcelfile = new ExcelExClass(base.ValueOutputFlg, base.GetTempletePath("\\Printing\\060201プログラムリスト（リレー１列）.xls")
                                                                    , base.GetOutPath("\\Printing\\060201プログラムリスト（リレー１列）.xls"));
                clsExcelfile.Open();

                // The round of the starting row fixes which round this workbook covers.
                int gintParamCurrentRoundNo = MyParse.TO_Int(dtvParamTeamInf[intParamShoriCuontet].Row["ROUNDNO"]);

                // The header goes onto template sheet 1 before any copy is made, so every per-heat
                // copy made by ExecuteKUMI carries it.
                clsExcelfile.SheetsSelect(1);

                int intHumokuIndex = this.Output_Header3(intParamRightEndColumnIndex, clsExcelfile);

                int intParamRoundNoNow = 0;

                // Stops at the first row of a different round and leaves the cursor there for the
                // next EXECUTE pass.
                while (intParamShoriCuontet < dtvParamTeamInf.Count)
                {
                    intParamRoundNoNow = MyParse.TO_Int(dtvParamTeamInf[intParamShoriCuontet].Row["ROUNDNO"]);
                    if (intParamRoundNoNow != gintParamCurrentRoundNo)
                    {
                        break;
                    }
                    this.ExecuteKUMI(dtvParamTeamInf, dtvParamKyougishaInf, ref intParamShoriCuontet, clsExcelfile, intHumokuIndex, intParamRightEndColumnIndex);
                }
                // Template sheet 1 is removed after all heats are copied, leaving one sheet per
                // heat.
                clsExcelfile.DeleteSheet(1);
                clsExcelfile.AllSheetPrintOn();
                clsExcelfile.EndJob(base.ValueCyohyoID);
                clsExcelfile = null;
            }
            catch (Exception e)
            {
                // The workbook is disposed before the exception is rethrown, so a failed round
                // does not leave it open.
                if (clsExcelfile != null)
                {
                    //エクセル　閉じる
                    clsExcelfile.Dispose();
                }
                clsExcelfile = null;
                throw e;
            }
        }

        /// <summary>
        /// プログラムリスト（リレー１列）の組を処理
        /// </summary>
        /// <param name="dtvParamTeamInf">プログラム情報DataView</param>
        /// <param name="dtvParamKyougishaInf">競技者情報DataView</param>
        /// <param name="intParamShoriCount">処理行数（重要な役割）</param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamHeaderRowindex"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteKUMI(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf, ref int intParamShoriCount,
                                ExcelExClass exlParamExcelFile, int intParamHeaderRowindex, int intParamRightEndColumnIndex)
        {
            // Writes one heat onto its own copy of template sheet 1, starting from the row under
            // cursor intParamShoriCount.
            DataRow gdtrParamRow = dtvParamTeamInf[intParamShoriCount].Row;

            int gintParamCurrentRoundNo = MyParse.TO_Int(gdtrParamRow["ROUNDNO"]);
            string gstrParamRoundMei = MyParse.TO_Char(gdtrParamRow["ROUNDMEI"]);
            int gintParamkumino = MyParse.TO_Int(gdtrParamRow["KUMINO"]);

            // 組ごとにシートコピー
            int sheetIndex = exlParamExcelFile.SheetCopy(1);
            // The copy must be selected before writing, because OutputROUNDKUMI writes to the
            // selected sheet.
            exlParamExcelFile.SheetsSelect(sheetIndex);

            // Each heat sheet starts directly under the header row, since every copy has the same
            // layout.
            int intRowIndex = intParamHeaderRowindex + 1;

            OutputROUNDKUMI(ref intParamShoriCount,
                            dtvParamTeamInf,
                            dtvParamKyougishaInf,
                            exlParamExcelFile,
                            ref intRowIndex,
                            intParamRightEndColumnIndex);

            // sheetMeiは、「組」に従う。
            exlParamExcelFile.SetSheetMei("{0}", new[] { m_KumiMeiForSheetMei });
            // OutputROUNDKUMI leaves the index two past the last written row, so subtracting 2
            // ends the print area on that row.
            intRowIndex -= 2;
            exlParamExcelFile.SetPrintArea(1, intParamHeaderRowindex, intParamHeaderRowindex + 1, 1, intRowIndex, intParamRightEndColumnIndex);
        }

        /// <summary>
        /// プログラムリスト（リレー１列）の1組ずつのDetail文字列を生成
        /// </summary>
        /// <param name="dtvParamTeamInf"></param>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamShoriCount"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <returns></returns>
        private string OutputROUNDKUMI(ref int intParamShoriCount,
                                       DataView dtvParamTeamInf,
                                       DataView dtvParamKyougishaInf,
                                       ExcelExClass exlParamExcelFile,
                                       ref int intParamRowIndex,
                                       int intParamRightEndColumnIndex)
        {
            // Writes one heat: an optional round line, the heat title, the column header, then one
            // block per lane. Afterwards intParamShoriCount points at the first row of the next
            // heat and intParamRowIndex points one blank row below the last lane block.
            DataRow gdtrRow;

            // ROUNDNOが変わったら着取り行を挿入する。
            int intRoundNoPre = int.MinValue;
            // The previous team row is compared so that a round line is written only when the
            // round changes. At cursor 0 intRoundNoPre stays int.MinValue, so the first heat
            // always counts as a new round.
            if (intParamShoriCount >= 1)
            {
                DataRow rowRoundInf = dtvParamTeamInf[intParamShoriCount - 1].Row;
                intRoundNoPre = MyParse.TO_Int(rowRoundInf["ROUNDNO"]);
            }

            gdtrRow = dtvParamTeamInf[intParamShoriCount].Row;

            int gintRoundNo = MyParse.TO_Int(gdtrRow["ROUNDNO"]);
            string gstrRoundMei = MyParse.TO_Char(gdtrRow["ROUNDMEI"]);
            int gintKumiNo = MyParse.TO_Int(gdtrRow["KUMINO"]);

            ExcelWriteFormat etfKumi = new ExcelWriteFormat();
            switch (PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    // In Calendar layout every heat is on its own sheet, so the round line is
                    // repeated on every sheet.
                    OutputTyakudori2(gdtrRow,
                                     intParamRowIndex,
                                     1,
                                     exlParamExcelFile,
                                     true);
                    // Round line, then a 6-high spacer row; the row index moves two rows.
                    intParamRowIndex++;
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6, etfKumi);
                    intParamRowIndex++;
                    break;
                case BaseInfo.PrintingForm.Competition:
                case BaseInfo.PrintingForm.AllProgramResult:
                    // In the single-sheet layouts consecutive heats of the same round share one
                    // round line. For example, heats 1 and 2 of round 3 give one line above heat 1
                    // only.
                    if (intRoundNoPre != gintRoundNo)
                    {
                        OutputTyakudori2(gdtrRow,
                                         intParamRowIndex,
                                         1,
                                         exlParamExcelFile,
                                         true);
                        intParamRowIndex++;
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6, etfKumi);
                        intParamRowIndex++;
                    }
                    break;

                default:
                    break;
            }

            // Heat title row, followed by the column header row.
            OutputKumi2(gintRoundNo, gintKumiNo, intParamRowIndex, 1, exlParamExcelFile);
            intParamRowIndex++;
            OutputKumiHeader(gintRoundNo, intParamRowIndex, exlParamExcelFile);
            intParamRowIndex++;

            string gstrParamWhere;
            const string CstrFormat = "TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3} AND KUMINO = {4} AND LANE = {5}";

            int i;
            int intParamCurrentLane;
            int gintLaneCount;

            // The round code gives the first lane number and the lane count.
            XmlCov.RoundChkLane(gintRoundNo, out intParamCurrentLane, out gintLaneCount);
            // When the round reports the full LaneMax, the lane count from the settings file is
            // used instead. If that setting comes back as int.MinValue, the count falls back to
            // LaneMax.
            if (gintLaneCount == LaneMax)
            {
                gintLaneCount = MyParse.TO_Int(PrivateProFile.Lane_Num);
                if (gintLaneCount == int.MinValue)
                {
                    gintLaneCount = LaneMax;
                }
            }

            // Skips rows of this heat whose lane lies below the first lane. For example, with
            // first lane 2 and rows in lanes 1 and 2, the lane-1 row is passed over.
            while (intParamShoriCount < dtvParamTeamInf.Count)
            {
                gdtrRow = dtvParamTeamInf[intParamShoriCount].Row;

                int gintRoundNoNow = MyParse.TO_Int(gdtrRow["ROUNDNO"]);
                int gintKumiNoNow = MyParse.TO_Int(gdtrRow["KUMINO"]);
                int gintLaneNow = MyParse.TO_Int(gdtrRow["LANE"]);

                if ((gintRoundNo != gintRoundNoNow)
                        || (gintKumiNo != gintKumiNoNow)
                        || (intParamCurrentLane <= gintLaneNow))
                {
                    break;
                }

                intParamShoriCount++;
            }

            // プログラムリストではガッチャンコがある場合、レーンを抜かし（11-10,12 カット）
            // するのは、印刷するレーン番号は（チームあるなし）公式注記否、「ガッチャンコ」で
            // したね。　プログラムリストで　10 11 12 となっていると、プログラムリストだけ
            // 見ると 9が11 になったかと思われるのが問題だと
            // 　ガッチャンコするレーンを記入（ブランク印刷）してください

            for (i = intParamCurrentLane; i < intParamCurrentLane + gintLaneCount; i++)
            {
                // Each lane number from the first lane through first lane + count − 1 gets a
                // block. The next unconsumed row fills the lane when its lane and heat match;
                // otherwise the lane is printed blank. For example, with lanes 1–8 and rows in
                // lanes 2, 3 and 5, lanes 1, 4 and 6–8 are printed blank.
                bool isBlankPrint = true;
                if (intParamShoriCount < dtvParamTeamInf.Count)
                {
                    gdtrRow = dtvParamTeamInf[intParamShoriCount].Row;

                    int gintRoundNoNow = MyParse.TO_Int(gdtrRow["ROUNDNO"]);
                    int gintKumiNoNow = MyParse.TO_Int(gdtrRow["KUMINO"]);
                    int gintLaneNow = MyParse.TO_Int(gdtrRow["LANE"]);

                    // Rows are matched strictly in view order. A row whose lane is lower than one
                    // already printed, or a second row for the same lane, never matches and is
                    // dropped by the final loop.
                    if ((i == gintLaneNow) && (gintRoundNo == gintRoundNoNow) && (gintKumiNo == gintKumiNoNow))
                    {
                        gstrParamWhere = string.Format(CstrFormat,
                                                       base.ValueTAIKAINO.ToString(),
                                                       base.ValueKYOGINO.ToString(),
                                                       base.ValueSubNo.ToString(),
                                                       gintRoundNoNow.ToString(),
                                                       gintKumiNoNow.ToString(),
                                                       gintLaneNow.ToString());

                        // Overwrites the shared competitor view's filter to this one lane;
                        // OutputBanhen reads the members through this filter.
                        dtvParamKyougishaInf.RowFilter = gstrParamWhere;

                        OutputBanhen(gdtrRow,
                                     dtvParamKyougishaInf,
                                     ref intParamRowIndex,
                                     exlParamExcelFile);
                        // The cursor moves only on a match, so the same row is tested against each
                        // following lane number until its lane comes up.
                        intParamShoriCount++;
                        isBlankPrint = false;
                    }
                }
                if (isBlankPrint)
                {
                    Write_BrankLane(i, ref intParamRowIndex, exlParamExcelFile);
                }
                // Draws a rule under the last row of each lane block, from column 1 to column 23.
                exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, 23);
            }
            // Leaves one empty row after the heat; callers subtract 2 from the index to find the
            // last written row.
            intParamRowIndex++;

            // Discards the remaining rows of this heat, such as lanes past the printed range, so
            // the cursor lands on the next heat's first row.
            while (intParamShoriCount < dtvParamTeamInf.Count)
            {
                gdtrRow = dtvParamTeamInf[intParamShoriCount].Row;

                int gintRoundNoNow = MyParse.TO_Int(gdtrRow["ROUNDNO"]);
                int gintKumiNoNow = MyParse.TO_Int(gdtrRow["KUMINO"]);
                int gintLaneNow = MyParse.TO_Int(gdtrRow["LANE"]);

                if ((gintRoundNo != gintRoundNoNow)
                    || (gintKumiNo != gintKumiNoNow))
                {
                    break;
                }

                intParamShoriCount++;
            }
            // Returns the round name plus heat number, for example round name R and heat 2 give
            // "R2組".
            return gstrRoundMei + gintKumiNo + "組";
        }

        /// <summary>
        ///  プログラムリスト（リレー１列）の組のHeaderを出力
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKumiHeader(int intParamRoundNo, int intParamRowIndex,
                                      ExcelExClass exlParamExcelFile)
        {
            // Writes the heat's 15-high column header row at odd columns 1 to 23 and rules it from
            // column 1 to column 23. The columns used depend on two settings, which match the
            // cells OutputBanhen fills.
            ExcelWriteFormat etfKumiHeader = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, etfKumiHeader);

            exlParamExcelFile.Write4(intParamRowIndex,
                                     1,
                                     XmlCov.LeanTitle(),
                                     Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex,
                                     3,
                                     "ﾁｰﾑ名",
                                     Excel.XlHAlign.xlHAlignLeft);

            // Column 5 holds the prior-record title only when PrintShikakuKiroku is 1;
            // OutputBanhen writes the prior records in the same column.
            int intSHIKAKU_KIROKU = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
            if (intSHIKAKU_KIROKU == 1)
            {
                exlParamExcelFile.Write4(intParamRowIndex,
                                             5,
                                             XmlCov.BeforeKirokuTitle(intParamRoundNo),
                                             Excel.XlHAlign.xlHAlignCenter);
            }

            exlParamExcelFile.Write4(intParamRowIndex,
                                     7,
                                     "ｵｰﾀﾞｰ",
                                     Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex,
                                     9,
                                     "ﾅﾝﾊﾞｰ",
                                     Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex,
                                     11,
                                     "氏名",
                                     Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex,
                                     13,
                                     "ｶﾅ",
                                     Excel.XlHAlign.xlHAlignLeft);

            // Affiliation setting: 1 gives region and affiliation in columns 15 and 17, 2 gives
            // affiliation only in column 15, and other values give no affiliation columns.
            int intIniPrintRelaySyozoku = MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku);
            if (intIniPrintRelaySyozoku == 1)
            {
                exlParamExcelFile.Write4(intParamRowIndex,
                                         15,
                                         "所属地",
                                         Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex,
                                         17,
                                         "所属",
                                         Excel.XlHAlign.xlHAlignLeft);
            }
            else if (intIniPrintRelaySyozoku == 2)
            {
                exlParamExcelFile.Write4(intParamRowIndex,
                                         15,
                                         "所属",
                                         Excel.XlHAlign.xlHAlignLeft);
            }

            // Setting 3 has no affiliation columns, so rank, record and comment move left to
            // columns 15, 17 and 21. Every other value keeps them at 19, 21 and 23.
            if (intIniPrintRelaySyozoku == 3)
            {
                exlParamExcelFile.Write4(intParamRowIndex,
                                         15,
                                         "順位",
                                         Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex,
                                         17,
                                         "記録",
                                         Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex,
                                         21,
                                         "ｺﾒﾝﾄ",
                                         Excel.XlHAlign.xlHAlignLeft);
            }
            else
            {
                exlParamExcelFile.Write4(intParamRowIndex,
                                         19,
                                         "順位",
                                         Excel.XlHAlign.xlHAlignCenter);

                exlParamExcelFile.Write4(intParamRowIndex,
                                         21,
                                         "記録",
                                         Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex,
                                         23,
                                         "ｺﾒﾝﾄ",
                                         Excel.XlHAlign.xlHAlignRight);
            }

            exlParamExcelFile.Line(intParamRowIndex,
                                   1,
                                   intParamRowIndex,
                                   23);
        }

        /// <summary>
        /// Draws a line on each odd column from 1 to 23 of one row, one cell at a time.
        /// </summary>
        private void RowUnderLine(int intParamRowIndex,
                                  ExcelExClass exlParamExcelFile)
        {
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 1);
            exlParamExcelFile.Line(intParamRowIndex, 3, intParamRowIndex, 3);
            exlParamExcelFile.Line(intParamRowIndex, 5, intParamRowIndex, 5);
            exlParamExcelFile.Line(intParamRowIndex, 7, intParamRowIndex, 7);
            exlParamExcelFile.Line(intParamRowIndex, 9, intParamRowIndex, 9);
            exlParamExcelFile.Line(intParamRowIndex, 11, intParamRowIndex, 11);
            exlParamExcelFile.Line(intParamRowIndex, 13, intParamRowIndex, 13);
            exlParamExcelFile.Line(intParamRowIndex, 15, intParamRowIndex, 15);
            exlParamExcelFile.Line(intParamRowIndex, 17, intParamRowIndex, 17);
            exlParamExcelFile.Line(intParamRowIndex, 19, intParamRowIndex, 19);
            exlParamExcelFile.Line(intParamRowIndex, 21, intParamRowIndex, 21);
            exlParamExcelFile.Line(intParamRowIndex, 23, intParamRowIndex, 23);
        }

        /// <summary>
        /// プログラムリスト（リレー１列）の競技者の項目を出力
        /// （最大6名、（ ）数字、氏名、フリガナ、所属３項目）
        /// </summary>
        /// <param name="dtvParamTeamInf"></param>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputBanhen(DataRow dtvParamTeamInf, DataView dtvParamKyougishaInf,
                                  ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes one team's lane block: lane and team name on the first row, then one row per
            // member from the filtered competitor view. With no members, six blank rows are
            // written. intParamRowIndex ends on the row after the block.
            ExcelWriteFormat etfHanhen = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, etfHanhen);
            // The lane value goes through int and back to text before being written to column 1.
            exlParamExcelFile.Write(intParamRowIndex, 1, MyParse.TO_Char(MyParse.TO_Int(dtvParamTeamInf["LANE"])));

            int gintSHIKAKU_KIROKU = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
            // Without prior records, columns 3 to 5 are merged so the team name gets the extra
            // width.
            if (gintSHIKAKU_KIROKU == 0)
            {
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 3, intParamRowIndex, 5, string.Empty);
            }

            int intParamPrintTeamSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            // When PrintTeamSyozokuchi is 1, the region is appended in brackets. For example, team
            // T in region X is written as "T(X)".
            if (intParamPrintTeamSyozokuchi == 1)
            {
                String kyogisyaMei = MyParse.TO_Char(dtvParamTeamInf["KYOGISYAMEI"]);
                string syozokuTimei = MyParse.TO_Char(dtvParamTeamInf["SYOZOKUTIMEI"]);
                kyogisyaMei += "(" + syozokuTimei + ")";
                exlParamExcelFile.Write(intParamRowIndex, 3, kyogisyaMei);
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(dtvParamTeamInf["KYOGISYAMEI"]));
            }
            exlParamExcelFile.TextFit(intParamRowIndex, 3);

            if (gintSHIKAKU_KIROKU == 1)
            {
                // The row's ROUNDNO decides where the prior record comes from.
                int shikaKuChkFlg = MyParse.TO_Int(dtvParamTeamInf["ROUNDNO"]);

                string strParamKirokuBf;

                // In the round matching RoundCodeByFirstYosen, the entry record and its flag are
                // formatted with the event kinds that SQLRelayTeam loaded. Other rounds take the
                // value from GetKirokuBf.
                if (shikaKuChkFlg == base.XmlCov.RoundCodeByFirstYosen)
                {
                    decimal sankakyogiKiroku = MyParse.TO_Decimal(dtvParamTeamInf["SANKAKYOGI_KIROKU"]);
                    int sankakyogiKirokuFlg = MyParse.TO_Int(dtvParamTeamInf["SANKAKYOGI_KIROKUFLG"]);
                    strParamKirokuBf = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn
                                                          , sankakyogiKiroku
                                                          , sankakyogiKirokuFlg);
                }
                else
                {
                    strParamKirokuBf = GetKirokuBf(dtvParamTeamInf);
                }

                exlParamExcelFile.Write(intParamRowIndex, 5, strParamKirokuBf);
                exlParamExcelFile.TextFit(intParamRowIndex, 5);
            }

            // A team counts as having no members when the filter matched nothing, or matched one
            // row whose TEAMID is below 1. For example, one row with TEAMID 0 prints blanks.
            if ((dtvParamKyougishaInf.Count == 0)
                || ((dtvParamKyougishaInf.Count == 1) && (MyParse.TO_Int(dtvParamKyougishaInf[0].Row["TEAMID"]) < 1)))
            {
                // 競技者情報がない場合は空欄
                this.BrankTeam(ref intParamRowIndex,
                               exlParamExcelFile);
            }
            else
            {
                int intParamPrintRelaySyozoku = MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku);

                // One 13-high row per member, so the block is as tall as the member count. The
                // team name from above shares its first row.
                for (int i = 0; i < dtvParamKyougishaInf.Count; i++)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 13, etfHanhen);

                    DataRow dtrParamKyougisya = dtvParamKyougishaInf[i].Row;
                    // Column 7 gets an empty bracket on every member row.
                    exlParamExcelFile.Write4(intParamRowIndex,
                                             7,
                                             "(  )",
                                             Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.Write(intParamRowIndex,
                                            9,
                                            Write_KyogisyaNumber(
                                                    MyParse.TO_Char(dtrParamKyougisya["NUMBER1"]),
                                                    MyParse.TO_Int(dtrParamKyougisya["NUMBER2"])));
                    exlParamExcelFile.Write(intParamRowIndex,
                                            11,
                                            IniCov.Write_Shimei(
                                                    MyParse.TO_Char(dtrParamKyougisya["KYOGISYAMEI"]),
                                                    MyParse.TO_Char(dtrParamKyougisya["GAKUNEN"]),
                                                    MyParse.TO_Char(dtrParamKyougisya["SEINEN"])));
                    exlParamExcelFile.TextFit(intParamRowIndex, 11);
                    exlParamExcelFile.Write(intParamRowIndex,
                                            13,
                                            MyParse.TO_Char(dtrParamKyougisya["KYOGISYAKANA"]));
                    exlParamExcelFile.TextFit(intParamRowIndex, 13);

                    if (intParamPrintRelaySyozoku == 1)
                    {
                        exlParamExcelFile.Write(intParamRowIndex,
                                                15,
                                                MyParse.TO_Char(dtrParamKyougisya["KOJINSYOZOKUTIMEI"]));
                        exlParamExcelFile.TextFit(intParamRowIndex, 15);
                        exlParamExcelFile.Write(intParamRowIndex,
                                                17,
                                                MyParse.TO_Char(dtrParamKyougisya["SYOZOKUMEI"]));
                        exlParamExcelFile.TextFit(intParamRowIndex, 17);

                        // The OP mark goes on the first member row only, and only when the team's
                        // OPENFLG is 1.
                        if (i == 0)
                        {
                            int OpenFlg = MyParse.TO_Int(dtvParamTeamInf["OPENFLG"]);
                            if (OpenFlg == 1)
                            {
                                exlParamExcelFile.Write4(intParamRowIndex,
                                                         19,
                                                         "OP",
                                                         Excel.XlHAlign.xlHAlignRight);
                            }
                        }
                    }
                    else if (intParamPrintRelaySyozoku == 2)
                    {
                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex,
                                                            15,
                                                            intParamRowIndex,
                                                            17,
                                                            MyParse.TO_Char(dtrParamKyougisya["SYOZOKUMEI"]));
                        if (i == 0)
                        {
                            int OpenFlg = MyParse.TO_Int(dtvParamTeamInf["OPENFLG"]);
                            if (OpenFlg == 1)
                            {
                                exlParamExcelFile.Write4(intParamRowIndex,
                                                         19,
                                                         "OP",
                                                         Excel.XlHAlign.xlHAlignRight);
                            }
                        }
                    }
                    else
                    {
                        // With no affiliation columns, the OP mark moves left to column 15.
                        if (i == 0)
                        {
                            int OpenFlg = MyParse.TO_Int(dtvParamTeamInf["OPENFLG"]);
                            if (OpenFlg == 1)
                            {
                                exlParamExcelFile.Write4(intParamRowIndex,
                                                         15,
                                                         "OP",
                                                         Excel.XlHAlign.xlHAlignRight);
                            }
                        }
                    }
                    intParamRowIndex++;
                }
            }
        }

        /// <summary>
        /// プログラムリスト（リレー１列）の選手がいない空欄競技者を出力
        /// </summary>
        /// <param name="intParamLane"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void Write_BrankLane(int intParamLane, ref int intParamRowIndex,
                                     ExcelExClass exlParamExcelFile)
        {
            // The lane number is written even though no team is entered, so every lane in the
            // range appears on the list.
            exlParamExcelFile.Write(intParamRowIndex, 1, intParamLane.ToString());
            this.BrankTeam(ref intParamRowIndex, exlParamExcelFile);
        }

        /// <summary>
        /// プログラムリスト（リレー１列）の最大6名の空欄競技者を出力
        /// （（ ）数字、氏名、フリガナ、所属３項目）
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void BrankTeam(ref int intParamRowIndex,
                               ExcelExClass exlParamExcelFile)
        {
            // Writes exactly six 13-high placeholder rows and advances the index by six. Each row
            // has the bracket and underlined blanks for number, name and kana. Affiliation blanks
            // follow the same setting as the header: cells 15 and 17 separately for 1, one line
            // from 15 to 17 for 2, and none otherwise.
            ExcelWriteFormat etfHanhen = new ExcelWriteFormat();

            for (int i = 1; i <= 6; i++)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 13, etfHanhen);
                exlParamExcelFile.Write4(intParamRowIndex, 7, "(  )", Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Line3(intParamRowIndex, 9, intParamRowIndex, 9);
                exlParamExcelFile.Line3(intParamRowIndex, 11, intParamRowIndex, 11);
                exlParamExcelFile.Line3(intParamRowIndex, 13, intParamRowIndex, 13);

                int intIniPrintRelaySyozoku = MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku);

                if (intIniPrintRelaySyozoku == 1)
                {
                    exlParamExcelFile.Line3(intParamRowIndex, 15, intParamRowIndex, 15);
                    exlParamExcelFile.Line3(intParamRowIndex, 17, intParamRowIndex, 17);
                }
                else if (intIniPrintRelaySyozoku == 2)
                {
                    exlParamExcelFile.Line3(intParamRowIndex, 15, intParamRowIndex, 17);
                }
                intParamRowIndex++;
            }
        }

        #region  (DataView)・・プログラムリストの［チーム情報普通］

        /// <summary>
        /// Loads the team rows with the English or standard query, sorts them with the configured
        /// sort ID and applies ValueRowFilter0.
        /// </summary>
        protected DataView SQLRelayTeam()
        {
            DataView dataView = null;
            if (IsEnglishResult())
            {
                var sqlDataContainer = PrintForPrinting.ExecuteSQL_SELb734(new SQL_SELb734Parameters
                    {
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo
                    });
                // Fills the inherited SyumokuKbn and KirokuKbn. The sort below and the record
                // formatting in OutputBanhen both read them.
                base.SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

                ResultSort resultSort = new ResultSort(base.ValueSortID);
                dataView = resultSort.PrintProgramListSort(SyumokuKbn,
                                                           sqlDataContainer.ResultSet.Tables[0]);
            }
            else
            {
                var sqlDataContainer = PrintForPrinting.ExecuteSQL_SELa70b(new SQL_SELa70bParameters
                    {
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo
                    });
                base.SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

                ResultSort resultSort = new ResultSort(base.ValueSortID);
                dataView = resultSort.PrintProgramListSort(SyumokuKbn,
                                                           sqlDataContainer.ResultSet.Tables[0]);
            }

            // ToTable copies only the rows that pass the filter, in sorted order. The returned
            // view has no filter of its own and keeps the same Sort string, so index-based access
            // sees just those rows.
            dataView.RowFilter = base.ValueRowFilter0;
            DataTable dataTable = dataView.ToTable();
            return new DataView(dataTable) { Sort = dataView.Sort };
        }

        #endregion  DataView

        // -------------
        #region  (DataView_共同)

        #region  ・・プログラムリストの［競技者情報］

        protected DataView SQLRelayKyogisya()
        {
            // Loads every competitor row of the event with the English or standard query. The
            // result is narrowed per lane later through RowFilter in OutputROUNDKUMI.
            DataView dataView = null;
            // リレー
            if (IsEnglishResult())
            {
                var sqlDataContainer = PrintForPrinting.ExecuteSQL_SELb736(new SQL_SELb736Parameters
                    {
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo
                    });

                dataView = new DataView(sqlDataContainer.ResultSet.Tables[0]);
            }
            else
            {
                var sqlDataContainer = PrintForPrinting.ExecuteSQL_SELa70c(new SQL_SELa70cParameters
                    {
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo
                    });

                dataView = new DataView(sqlDataContainer.ResultSet.Tables[0]);
            }

            // Sorting by TEAMID keeps each team's members together once the view is filtered to
            // one lane.
            dataView.Sort = "TEAMID";
            return dataView;
        }

        #endregion  (SQL_SELa70c / SQL_SELb736)

        #endregion  (DataView)
    }
}
