/*
 * Writes track programme lists into Excel from a competitor DataView, in one of three layouts
 * chosen by PrintingFormFLG: a separate output per round (ExecuteCalendaer), one list of all
 * rounds (ExecuteAll), or a copied sheet in the workbook at AllProgramResultSavePath
 * (ExecuteAllProgramResult). Each layout walks the distinct (ROUNDNO, KUMINO) pairs in order and
 * hands each heat to OutputROUNDKUMI, which writes a heat header, column headings and one row per
 * lane or competitor through OutputMainList, OutputBanhen and the blank-row helpers. Heats sit two
 * to a band, the left block at column 1 and the right at column 15. The shared fields PosCol,
 * PosNextRow, PosDefaltRow and RecordCount track that placement; SetPositionFirst resets them
 * after each round title and SetPositionFinal closes the last band. Remarks found while writing
 * rows collect in m_HanreiCommnetList for the footer legend, and the heat titles returned per heat
 * feed the optional lap table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// プログラムリスト
    /// </summary>
    internal class C060103EXECUTE : C060102EXECUTE
    {
        /// <summary>
        /// Row count of the lap view, set in EXECUTE only when SQL_LapView returns a view;
        /// otherwise it keeps its default of 0.
        /// </summary>
        private int m_LapCount;
        /// <summary>
        /// Title of the round being written, rebuilt for every heat in the two list layouts and
        /// handed to AddPageBreakPointRoundmei with each page break.
        /// </summary>
        private string m_RoundTyakudoriMei = string.Empty;
        /// <summary>フッタに記載する凡例</summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        /// <summary>
        /// 処理開始 
        /// </summary>
        internal void EXECUTE()
        {
            // Both helpers are created here and set to null at the end; the layout, lane-type and
            // lap checks below read mAthleticEvents, so they only work between these points.
            mRecordingUnits = new RecordingUnits();
            mAthleticEvents = new AthleticEvents();

            // One competitor view is shared by whichever layout runs; each layout sets RowFilter
            // on it per heat or round, so it is left holding the last filter applied.
            DataView dtvKyougishaInf = SQLTrack();

            // 備考文言ソート順リストを取得
            m_BikoCommentSortList = GetBikoCommentSortList();

            //最大横のインデックス(ヘッダー記載列から使用)
            int intRightEndColumnIndex = 27;

            // SQL_LapView may return null; the view is passed on unchanged and only its count is
            // recorded.
            DataView dtvLap = SQL_LapView();

            if (dtvLap != null)
            {
                m_LapCount = dtvLap.Count;
            }

            GetRoundInfo();

            // Only these three forms produce output; any other value skips to clearing the
            // helpers.
            switch (PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    // Excel起動タイプ・・・カレンダー
                    ExecuteCalendaer(dtvKyougishaInf, intRightEndColumnIndex, dtvLap);
                    break;

                case BaseInfo.PrintingForm.Competition:
                    // 全てのプログラムリストを一覧で出力します
                    ExecuteAll(dtvKyougishaInf, intRightEndColumnIndex, dtvLap);
                    break;

                case BaseInfo.PrintingForm.AllProgramResult:
                    // 全体プログラムリスト成績表作成
                    ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColumnIndex, dtvLap);
                    break;
            }

            // Reached only when the chosen layout returns normally, because the layouts rethrow
            // their exceptions.
            mRecordingUnits = null;
            mAthleticEvents = null;
        }

        /// <summary>
        /// 全体プログラムリスト成績表作成
        /// </summary>
        /// <param name="dtvParamKyougishaInf">【I ])  競技者情報</param>
        /// <param name="intParamRightEndColumnIndex">【I  ])  最大横のインデックス(ヘッダー記載列から使用)</param>
        /// <param name="dtvParamLapInf">【I  ])  ラップデータ</param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            ExcelExClass exlExcelFile = null;

            try
            {
                // Selects which template sheet of the result workbook this list is copied from.
                base.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060103;
                string strFileName = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                // The same combined path is given in both positions where ExecuteAll passes a
                // template path and an output file name.
                exlExcelFile = new ExcelExClass(ValueOutputFlg, strFileName, strFileName);
                exlExcelFile.Open();

                ExcelWriteFormat FormatVRight = new ExcelWriteFormat();

                // Selects the template sheet, copies it, then selects the sheet at the index
                // SheetCopy returns, so every later write lands on that sheet and not on the
                // template.
                exlExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);
                int intCopySheetCount = exlExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
                exlExcelFile.SheetsSelect(intCopySheetCount);

                int intLeftEndColumnIndex, intRightEndColumnIndex;
                // The sheet is named from the event number and SQL_Kyogimei's result; that call's
                // column-index out values are not used here.
                exlExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out intLeftEndColumnIndex, out intRightEndColumnIndex));

                // Output_Header3 returns the row after the header. It is both the starting row for
                // the heats and the first row of the print area.
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                List<string> lstLapDateSortGenLaneMei = new List<string>();

                int OutputRowIndex = intRowIndex;

                // ToTable(true, ...) keeps one row per distinct round and heat pair, so each heat
                // is visited once, in ROUNDNO then KUMINO order.
                DataTable dtTable = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dtvKumiSort = new DataView(dtTable);
                dtvKumiSort.Sort = "ROUNDNO,KUMINO";

                DataRow dr = null;
                DataTable target2;
                DataView dtvRoundInf;
                DataRow drTakudori;

                bool blnPageBreak;
                int div;
                bool LpbPageBreak = false;

                int intRoundNo = 0;
                int intKumiNo = 0;
                int intDefautRoundNo = int.MinValue;

                // Seeding with the first round number keeps the first heat from counting as a
                // round change; the i == 0 test below still writes the first round title.
                if (0 < dtvKumiSort.Count)
                {
                    intDefautRoundNo = MyParse.TO_Int(dtvKumiSort[0].Row["ROUNDNO"]);
                }

                // Moves one row down and opens the first band with RecordCount = 1, so the first
                // heat goes to the left column.
                SetPositionFirst(ref OutputRowIndex);

                for (int i = 0; i < dtvKumiSort.Count; i++)
                {
                    dr = dtvKumiSort[i].Row;
                    intRoundNo = MyParse.TO_Int(dr["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dr["KUMINO"]);

                    // Each pair came from rows of this same view, so the filtered copy has at
                    // least one row, which dtvRoundInf[0] relies on. The copy keeps the caller's
                    // sort.
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    target2 = dtvParamKyougishaInf.ToTable();
                    dtvRoundInf = new DataView(target2);
                    dtvRoundInf.Sort = dtvParamKyougishaInf.Sort;

                    drTakudori = dtvRoundInf[0].Row;

                    // Refreshed per heat so each page break below carries the title of the round
                    // being written.
                    m_RoundTyakudoriMei = GetRoundTyakudoriStr(drTakudori, true);

                    blnPageBreak = false;

                    div = 0;
                    // RecordCount is odd when the next heat opens a new band in the left column (1
                    // at the start, 3 after two heats). Each band of two heats therefore starts a
                    // page.
                    Math.DivRem(RecordCount, 2, out div);
                    if (div == 1)
                    {
                        blnPageBreak = true;
                    }

                    // Set on the previous pass when a round began. If that round's first heat went
                    // to the left column, SetPositionNext moved OutputRowIndex back to
                    // PosDefaltRow. That row is the title row plus 2 (title, 6-high spacer, then
                    // SetPositionFirst's +1), so the break falls on the title row.
                    if (LpbPageBreak)
                    {
                        exlExcelFile.AddPageBreakPoint(OutputRowIndex - 2);
                        exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        LpbPageBreak = false;
                    }
                    else
                    {
                        if (blnPageBreak)
                        {
                            exlExcelFile.AddPageBreakPoint(OutputRowIndex);
                            exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        }
                    }

                    // A new round must start in the left column. SetPositionRound moves to a fresh
                    // band only when the left block of the current band is filled and the right
                    // one is empty.
                    if (intDefautRoundNo != intRoundNo)
                    {
                        SetPositionRound(ref OutputRowIndex);
                        LpbPageBreak = true;
                    }

                    // Writes the round title at the current row, then a 6-high spacer row, then
                    // resets the band fields so the round's heats start in the left column of a
                    // fresh band.
                    if (i == 0 || intDefautRoundNo != intRoundNo)
                    {
                        intDefautRoundNo = intRoundNo;
                        // Recomputed per round before the round title and its heats are written.
                        m_blnExistsPreRound = this.ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);
                        drTakudori = dtvRoundInf[0].Row;
                        OutputTyakudori2(drTakudori, OutputRowIndex, 1, exlExcelFile, true);
                        OutputRowIndex++;

                        exlExcelFile.SetRowHeight(OutputRowIndex, 1, 6, FormatVRight);
                        SetPositionFirst(ref OutputRowIndex);
                    }

                    // OutputROUNDKUMI writes the heat, advances the band position and returns the
                    // heat title. The list keeps heat order for the lap table.
                    lstLapDateSortGenLaneMei.Add(OutputROUNDKUMI(dtvRoundInf, exlExcelFile, ref OutputRowIndex));
                    // When the current round number is 6, the pending round break is added at
                    // once, using the same minus-two offset, and not on the next heat.
                    if (intDefautRoundNo == 6)
                    {
                        if (LpbPageBreak)
                        {
                            exlExcelFile.AddPageBreakPoint(OutputRowIndex - 2);
                            exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                            LpbPageBreak = false;
                        }
                    }
                }
                // Moves OutputRowIndex below the last band so the lap table and the print area
                // start after the heats.
                SetPositionFinal(ref OutputRowIndex);

                // The lap table is added only when the event type shows laps and the ini setting
                // enables it, and it always starts on a new page.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) == true && IniCov.Visible_LapHyo == true)
                {
                    exlExcelFile.AddPageBreakPoint(OutputRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    // OutputLapHyo2 advances the row by reference and may change the right-end
                    // column, which the print area below then uses.
                    OutputLapHyo2(dtvParamLapInf, lstLapDateSortGenLaneMei, ref OutputRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                }
                // The print area ends one row above OutputRowIndex, the first row left unwritten.
                exlExcelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, OutputRowIndex - 1, intParamRightEndColumnIndex);
                exlExcelFile.SetPrintLine(OutputRowIndex);

                // Called after every break and its round title have been queued by the loop.
                exlExcelFile.InsertRoundTyakudoriMei();

                if (ValueAllProgramResultOutputLast == true)
                {
                    // Removes sheets 28 down to 1, highest index first, so deleting a sheet does
                    // not renumber the ones still to be removed.
                    for (int i = 28; i > 0; i--)
                    {
                        exlExcelFile.DeleteSheet(i);
                    }
                }

                exlExcelFile.AllSheetPrintOn();
                // Hands the finished sheet over under the form ID; the reference is then dropped,
                // since the catch block only disposes a live instance.
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception e)
            {
                if (exlExcelFile != null)
                {
                    // On failure the workbook object is disposed before the exception is rethrown,
                    // so a half-built file is not left open by this method.
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw e;

            }
        }


        /// <summary>
        /// 全てのプログラムリストを一覧で出力します
        /// </summary>
        /// <param name="dtvParamKyougishaInf">【I ])  競技者情報</param>
        /// <param name="intParamRightEndColumnIndex">【I  ])  最大横のインデックス(ヘッダー記載列から使用)</param>
        /// <param name="dtvParamLapInf">【I  ])  ラップデータ</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            ExcelExClass exlExcelFile = null;
            List<string> lstLapDateSortGenLaneMei = new List<string>();

            try
            {
                string strFileName = string.Empty;

                // A file name is built only when Excel is shown and a save folder is set;
                // otherwise an empty name goes to ExcelExClass.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    int intLeftEndColumnIndex, intRightEndColumnIndex;

                    strFileName = SQL_Kyogimei(out intLeftEndColumnIndex, out intRightEndColumnIndex);
                    // The name comes from GetFileNameForKyougiPrint and SheetMeiCheck adjusts it
                    // in place. The list suffix and the save folder are then added to the adjusted
                    // name.
                    strFileName = base.GetFileNameForKyougiPrint();
                    base.SheetMeiCheck(ref strFileName);
                    
                    strFileName += "_プログラムリスト.xls";
                    strFileName = System.IO.Path.Combine(ValueExcelOutputSavePath, strFileName);
                }

                // Built on the two-column track list template; the layout constants below (PosCol
                // 1 and 15, offsets up to +13) match its columns.
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060103プログラムリスト（トラック２列ふりがな無）.xls"), strFileName);
                exlExcelFile.Open();

                ExcelWriteFormat FormatV = new ExcelWriteFormat();

                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                int OutputRowIndex = intRowIndex;

                // Same heat walk as ExecuteAllProgramResult: distinct pairs in round and heat
                // order, one band for each two heats, and a page at each band or round start.
                DataTable dtTable = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dtvKumiSort = new DataView(dtTable);
                dtvKumiSort.Sort = "ROUNDNO,KUMINO";

                DataRow dr = null;
                DataTable target2;
                DataView dtvRoundInf;
                DataRow drTakudori;

                bool blnPageBreak;
                int div;
                bool LpbPageBreak = false;

                int intRoundNo = 0;
                int intKumiNo = 0;
                int intDefautRoundNo = int.MinValue;

                // Seeded with the first round so the first pass is not a round change.
                if (0 < dtvKumiSort.Count)
                {
                    intDefautRoundNo = MyParse.TO_Int(dtvKumiSort[0].Row["ROUNDNO"]);
                }

                SetPositionFirst(ref OutputRowIndex);
                for (int i = 0; i < dtvKumiSort.Count; i++)
                {
                    dr = dtvKumiSort[i].Row;
                    intRoundNo = MyParse.TO_Int(dr["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dr["KUMINO"]);

                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    target2 = dtvParamKyougishaInf.ToTable();
                    dtvRoundInf = new DataView(target2);
                    dtvRoundInf.Sort = dtvParamKyougishaInf.Sort;
                    drTakudori = dtvRoundInf[0].Row;

                    m_RoundTyakudoriMei = GetRoundTyakudoriStr(drTakudori, true);

                    blnPageBreak = false;

                    div = 0;
                    Math.DivRem(RecordCount, 2, out div);
                    if (div == 1)
                    {
                        blnPageBreak = true;
                    }

                    // A round started on the previous pass; the break goes two rows up, onto that
                    // round's title row.
                    if (LpbPageBreak)
                    {
                        exlExcelFile.AddPageBreakPoint(OutputRowIndex - 2);
                        exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        LpbPageBreak = false;
                    }
                    else
                    {
                        if (blnPageBreak)
                        {
                            exlExcelFile.AddPageBreakPoint(OutputRowIndex);
                            exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        }
                    }

                    // Starts the new round in the left column of a fresh band when the previous
                    // band holds only a left block.
                    if (intDefautRoundNo != intRoundNo)
                    {
                        SetPositionRound(ref OutputRowIndex);
                        LpbPageBreak = true;
                    }

                    if (i == 0 || intDefautRoundNo != intRoundNo)
                    {
                        intDefautRoundNo = intRoundNo;

                        m_blnExistsPreRound = this.ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);

                        drTakudori = dtvRoundInf[0].Row;
                        OutputTyakudori2(drTakudori, OutputRowIndex, 1, exlExcelFile, true);
                        OutputRowIndex++;
                        exlExcelFile.SetRowHeight(OutputRowIndex, 1, 6, FormatV);
                        SetPositionFirst(ref OutputRowIndex);
                    }

                    // Also fills m_HanreiCommnetList through OutputBanhen, which the legend below
                    // depends on.
                    lstLapDateSortGenLaneMei.Add(OutputROUNDKUMI(dtvRoundInf, exlExcelFile, ref OutputRowIndex));
                    // Round 6 gets its pending round break straight after its heat is written.
                    if (intDefautRoundNo == 6)
                    {
                        if (LpbPageBreak)
                        {
                            exlExcelFile.AddPageBreakPoint(OutputRowIndex - 2);
                            exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                            LpbPageBreak = false;
                        }
                    }
                }
                SetPositionFinal(ref OutputRowIndex);

                // Optional lap table on its own page after the last band.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) == true && IniCov.Visible_LapHyo == true)
                {
                    exlExcelFile.AddPageBreakPoint(OutputRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo2(dtvParamLapInf, lstLapDateSortGenLaneMei, ref OutputRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // 凡例文字を印刷する。
                string strPrintString = string.Empty;
                // m_HanreiCommnetList is filled only while rows are written, so the legend must be
                // built after the heat loop. Entries follow m_BikoCommentSortList's order, and
                // only the yellow-card and (L) remarks that actually appeared get text. "&07" is
                // the Excel header/footer code for a 7-point font, so it is added once, at the
                // start.
                foreach (string strComment in m_BikoCommentSortList)
                {
                    if (strComment.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strComment))
                    {
                        if (string.IsNullOrEmpty(strPrintString))
                        {
                            strPrintString = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strPrintString += "　(YC)：警告累積1回";
                        }
                    }

                    if (strComment.Equals("(L)") && m_HanreiCommnetList.Contains(strComment))
                    {
                        if (string.IsNullOrEmpty(strPrintString))
                        {
                            strPrintString = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strPrintString += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }
                }

                // The left footer is set only when at least one known remark was printed.
                if (!string.IsNullOrEmpty(strPrintString))
                {
                    exlExcelFile.PageLeftFooder(strPrintString);
                }

                // Print area runs from the header row to the row above the last written position.
                exlExcelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, OutputRowIndex - 1, intParamRightEndColumnIndex);
                exlExcelFile.SetPrintLine(OutputRowIndex);

                exlExcelFile.InsertRoundTyakudoriMei();

                exlExcelFile.AllSheetPrintOn();
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception e)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw e;
            }
        }

        /// <summary>
        /// Excel起動タイプ・・・カレンダー
        /// </summary>
        /// <param name="dtvParamKyougishaInf">【I ])  競技者情報</param>
        /// <param name="intParamRightEndColumnIndex">【I  ])  最大横のインデックス(ヘッダー記載列から使用)</param>
        /// <param name="dtvParamLapInf">【I  ])  ラップデータ</param>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // One distinct row per round number, sorted, so each round gets its own output.
            DataTable dt = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO" });
            DataView dtvRound = new DataView(dt);
            dtvRound.Sort = "ROUNDNO";

            DataTable target2;
            DataView dtvKyougi;
            int nowRoundNo;
            for (int i = 0; i < dtvRound.Count; i++)
            {
                // In print-only mode, waits 3000 ms before every round after the first.
                if (i != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    System.Threading.Thread.Sleep(3000);
                }

                nowRoundNo = MyParse.TO_Int(dtvRound[i].Row["ROUNDNO"]);
                // The filtered copy holds only this round's competitors and has at least one row,
                // since the round came from the same data. ExecuteRound reads its first row.
                dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", nowRoundNo);
                target2 = dtvParamKyougishaInf.ToTable();
                dtvKyougi = new DataView(target2);
                dtvKyougi.Sort = dtvParamKyougishaInf.Sort;

                // Set per round, just before that round is written.
                this.m_blnExistsPreRound = this.ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, nowRoundNo);
                this.ExecuteRound(dtvKyougi, nowRoundNo, intParamRightEndColumnIndex, dtvParamLapInf);
            }
        }

        /// <summary>
        /// 印刷処理          
        /// </summary>
        /// <param name="dtvParamKyougishaInf">【I ])  競技者情報</param>
        /// <param name="intParamRightEndColumnIndex">【I  ])  最大横のインデックス(ヘッダー記載列から使用)</param>
        /// <param name="dtvParamLapInf">【I  ])  ラップデータ</param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            ExcelExClass exlExcelFile = null;
            try
            {
                // Each round opens the two-column template again and writes to the output path
                // derived from the same template name.
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060103プログラムリスト（トラック２列ふりがな無）.xls"), GetOutPath("\\Printing\\060103プログラムリスト（トラック２列ふりがな無）.xls"));

                exlExcelFile.Open();

                ExcelWriteFormat FormatVRight = new ExcelWriteFormat();

                // All writing goes to the first sheet.
                exlExcelFile.SheetsSelect(1);

                int intStartRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // length is the running row index for this round; intStartRowIndex is kept for the
                // print area.
                int length = intStartRowIndex;


                // The distinct heat list is built before any RowFilter is set on this view, so it
                // covers every heat of the round.
                DataTable dt = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dtvKumiSort = new DataView(dt);
                dtvKumiSort.Sort = "ROUNDNO,KUMINO";


                DataTable target2;
                DataView dtvKyougi;
                int nowKumiNo;

                DataRow drTakudori;

                //1行下げる
                length = length + 1;

                List<string> lstLapDateSortGenLaneMei = new List<string>();

                // The page break is placed on the row where the round title is written next.
                exlExcelFile.AddPageBreakPoint(length);
                // The first row is read before the heat loop sets RowFilter on this view. It
                // supplies the round title.
                drTakudori = dtvParamKyougishaInf[0].Row;

                OutputTyakudori2(drTakudori, length, 1, exlExcelFile, true);
                length = length + 1;
                // Spacer row of height 6 under the title, as in the list layouts.
                exlExcelFile.SetRowHeight(length, 1, 6, FormatVRight);

                SetPositionFirst(ref length);

                for (int i = 0; i < dtvKumiSort.Count; i++)
                {
                    // The round number is fixed for this call, so only the heat number varies per
                    // filter.
                    nowKumiNo = MyParse.TO_Int(dtvKumiSort[i].Row["KUMINO"]);

                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, nowKumiNo);
                    target2 = dtvParamKyougishaInf.ToTable();
                    dtvKyougi = new DataView(target2);
                    dtvKyougi.Sort = dtvParamKyougishaInf.Sort;



                    int div = 0;
                    // Breaks before every even-numbered heat after the first (i = 2, 4, ...), so
                    // each page holds two heats side by side.
                    Math.DivRem(i, 2, out div);
                    if (i > 0 && div == 0)
                    {
                        exlExcelFile.AddPageBreakPoint(length);
                    }

                    // Each returned heat title is collected in heat order for the lap table.
                    lstLapDateSortGenLaneMei.Add(OutputROUNDKUMI(dtvKyougi, exlExcelFile, ref length));
                }
                // Closes the last band so length points below the heats.
                SetPositionFinal(ref length);

                // Unlike the list layouts, no round title is queued with this break.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) == true && IniCov.Visible_LapHyo == true)
                {
                    exlExcelFile.AddPageBreakPoint(length);
                    OutputLapHyo2(dtvParamLapInf, lstLapDateSortGenLaneMei, ref length, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // 凡例文字を印刷する。
                string strPrintString = string.Empty;
                // Built after the heats are written, for the same reason and in the same order as
                // in ExecuteAll.
                foreach (string strComment in m_BikoCommentSortList)
                {
                    if (strComment.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strComment))
                    {
                        if (string.IsNullOrEmpty(strPrintString))
                        {
                            strPrintString = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strPrintString += "　(YC)：警告累積1回";
                        }
                    }

                    if (strComment.Equals("(L)") && m_HanreiCommnetList.Contains(strComment))
                    {
                        if (string.IsNullOrEmpty(strPrintString))
                        {
                            strPrintString = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strPrintString += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }
                }

                // The footer is only set when some legend text was built.
                if (!string.IsNullOrEmpty(strPrintString))
                {
                    exlExcelFile.PageLeftFooder(strPrintString);
                }

                //印刷範囲を設定する
                exlExcelFile.SetPrintArea(1, intStartRowIndex, intStartRowIndex + 1, 1, length - 1, intParamRightEndColumnIndex);
                // Uses the final length, after any lap table rows.
                exlExcelFile.SetPrintLine(length);

                // The reference is cleared after EndJob, so the catch block only disposes an
                // unfinished instance.
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception e)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// ポジション位置を設定します
        /// </summary>
        /// <param name="intParamRowIndex">印刷対象の行インデックスをセットします</param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            // Opens a band: left column, one row below the given row, which becomes both the band
            // top and the lowest row seen. RecordCount = 1 sends the next heat to the left.
            PosCol = 1;
            intParamRowIndex = intParamRowIndex + 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// ポジション位置を設定します
        /// </summary>
        /// <param name="intParamRowIndex">印刷対象の行インデックスをセットします</param>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            // Called after each heat. When RecordCount is odd, the left block has just been
            // written: the lowest row is stored, the row goes back to the band top, and the column
            // moves to 15. When even, the right block is done, and the next band starts two rows
            // below the taller block. Example: band top 10, left ends at 20 → back to row 10,
            // column 15; right ends at 18 → new band at 22, column 1.
            int div;
            Math.DivRem(RecordCount, 2, out div);
            switch (div)
            {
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
                case 1:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }

                    intParamRowIndex = PosDefaltRow;
                    PosCol = 15;
                    break;
            }

            RecordCount = RecordCount + 1;
        }

        /// <summary>
        /// ポジション位置を設定します
        /// </summary>
        /// <param name="intParamRowIndex">印刷対象の行インデックスをセットします</param>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            // Advances only when RecordCount is even (left block written, right empty). With an
            // odd count the position is already at the left of a fresh band.
            int div;
            Math.DivRem(RecordCount, 2, out div);
            switch (div)
            {
                case 0:
                    SetPositionNext(ref intParamRowIndex);
                    break;
            }
        }

        /// <summary>
        /// ポジション位置を設定します
        /// </summary>
        /// <param name="intParamRowIndex">印刷対象の行インデックスをセットします</param>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            // With an even count the last band holds only a left block and PosNextRow is its end
            // row. With an odd count PosNextRow is already two rows past the band, so one row is
            // taken back.
            int div;
            Math.DivRem(RecordCount, 2, out div);
            switch (div)
            {
                case 0:
                    intParamRowIndex = PosNextRow;
                    break;
                case 1:
                    intParamRowIndex = PosNextRow - 1;
                    break;
            }
        }

        /// <summary>
        /// 組単位の印刷          
        /// </summary>
        /// <param name="dtvParamKyougishaInf">【I　】  競技者情報（ビュー）</param>
        /// <param name="exlParamExcelFile">【I　】  ファイルインスタンス</param>
        /// <param name="intParamRowIndex">【I/O】  印刷対象の行インデックスをセットします</param>
        private string OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Only the first row's round, round name, heat and heat-count values are used; all
            // rows of the view belong to one heat.
            DataRow drKumi = dtvParamKyougishaInf[0].Row;

            int intRoundNo = MyParse.TO_Int(drKumi["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(drKumi["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(drKumi["KUMINO"]);
            int intKumiSuu = MyParse.TO_Int(drKumi["KUMISUU"]);

            int intLane = MyParse.TO_Int(drKumi["LANE"]);

            Hashtable ht = new Hashtable();


            //対象ラウンド競技組詳細の印刷を行います
            OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, PosCol, exlParamExcelFile);
            // Heat details go on the current row at PosCol, with a value at PosCol + 12, the last
            // column of the block.
            OutputKaze(intParamRowIndex, PosCol + 12, exlParamExcelFile);
            intParamRowIndex = intParamRowIndex + 1;


            // Adds the column heading row and moves the row index past it.
            OutputKumiHeader(PosCol, intRoundNo, ref intParamRowIndex, exlParamExcelFile);

            // Writes the lane or competitor rows, leaving the row index on the first unused row.
            OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, PosCol);


            // Must follow the rows, because SetPositionNext compares the current row with
            // PosNextRow to find the taller block of the band.
            SetPositionNext(ref intParamRowIndex);
            // The heat title is built from the first row's values plus a check of whether this
            // round is the last one.
            return RoundTitle(intRoundNo, strRoundMei, intKumiSuu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));
        }




        /// <summary>
        /// メインの印刷処理を行います          
        /// </summary>
        /// <param name="dtvParamKyougishaInf">【I　】  競技者情報（ビュー）</param>
        /// <param name="exlParamExcelFile">【I　】  ファイルインスタンス</param>
        /// <param name="intParamRowIndex">【I/O】  印刷対象の行インデックスをセットします</param>
        /// <param name="intParamColumnStartIndex">【I　】  印刷開始列のインデックス</param>
        private void OutputMainList(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intParamColumnStartIndex)
        {
            // The first row's lane decides whether real rows or an empty heat are printed.
            DataRow drKyogisha = dtvParamKyougishaInf[0].Row;

            int intRoundNo;
            int intStartLane;
            int intLaneKazu;
            int intLane = MyParse.TO_Int(drKyogisha["LANE"]);

            // MyParse.TO_Int gives int.MinValue here, which this code treats as no lane assigned;
            // the whole heat is then printed as empty lane rows.
            if (intLane == int.MinValue) //ﾚｰﾝ情報がない場合は空白印刷を行います          
            {
                intRoundNo = MyParse.TO_Int(drKyogisha["ROUNDNO"]);
                intParamRowIndex = BrankKUMI(intRoundNo, intParamRowIndex, intParamColumnStartIndex, exlParamExcelFile);
                return;
            }

            int intRowNo = 0;
            // Fixed-lane events print one row per lane of the round's lane range. Variable-lane
            // events print one row per competitor.
            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:    //レーン固定競技の場合
                    drKyogisha = dtvParamKyougishaInf[0].Row;
                    intRoundNo = MyParse.TO_Int(drKyogisha["ROUNDNO"]);

                    // RoundChkLane supplies the first lane and the lane count for this round.
                    XmlCov.RoundChkLane(intRoundNo, out intStartLane, out intLaneKazu);

                    // The lane count is capped at KoteiRow + 1 rows.
                    if (XmlCov.KoteiRow + 1 < intLaneKazu)
                    {
                        intLaneKazu = XmlCov.KoteiRow + 1;
                    }

                    int intKyogishaDefaultIndex = 0;
                    // Skips competitors whose lane is below the round's first lane; the walk then
                    // starts at the first one inside the range.
                    for (; intKyogishaDefaultIndex < dtvParamKyougishaInf.Count; intKyogishaDefaultIndex++)
                    {
                        drKyogisha = dtvParamKyougishaInf[intKyogishaDefaultIndex].Row;
                        intLane = MyParse.TO_Int(drKyogisha["LANE"]);
                        if (intStartLane <= intLane)
                        {
                            break;
                        }
                    }

                    // Walks lanes in order and matches them against the rows, which assumes
                    // ascending lane order. Example: first lane 1, count 8, competitors in lanes
                    // 2, 3 and 5 → lane 1 blank, 2, 3, lane 4 blank, 5, then lanes 6–8 blank. Rows
                    // past the last lane are not printed.
                    for (int i = intStartLane; i < (intStartLane + intLaneKazu); i++)
                    {
                        bool blnBrankLine = true;

                        if (intKyogishaDefaultIndex < dtvParamKyougishaInf.Count)
                        {
                            drKyogisha = dtvParamKyougishaInf[intKyogishaDefaultIndex].Row;
                            intLane = MyParse.TO_Int(drKyogisha["LANE"]);
                            if (i == intLane)
                            {
                                OutputBanhen(drKyogisha, intParamRowIndex, intParamColumnStartIndex, exlParamExcelFile);
                                intKyogishaDefaultIndex = intKyogishaDefaultIndex + 1;
                                blnBrankLine = false;
                            }
                        }

                        if (blnBrankLine == true)
                        {
                            BrankLane(intParamRowIndex, intParamColumnStartIndex, i, exlParamExcelFile);
                        }
                        intParamRowIndex = intParamRowIndex + 1;

                        intRowNo = i;
                    }

                    // Pads with empty rows so the block ends at the same height whatever the lane
                    // count. intRowNo is the last lane walked, so LaneMax − 1 − intRowNo rows are
                    // added. For example, with LaneMax 9 and lanes 1–6, two rows are added.
                    for (int i = intRowNo; i < (LaneMax - 1); i++)
                    {
                        intParamRowIndex = intParamRowIndex + 1;
                    }
                    break;

                case AthleticEvents.LANETYPE.HENDOU:    //変動ラインの場合
                    // Rows are printed in view order with no lane matching and no padding.
                    for (int index = 0; index < dtvParamKyougishaInf.Count; index++)
                    {
                        drKyogisha = dtvParamKyougishaInf[index].Row;
                        intRoundNo = MyParse.TO_Int(drKyogisha["ROUNDNO"]);
                        int intKumiNo = MyParse.TO_Int(drKyogisha["KUMINO"]);
                        intLane = MyParse.TO_Int(drKyogisha["LANE"]);
                        OutputBanhen(drKyogisha, intParamRowIndex, intParamColumnStartIndex, exlParamExcelFile);
                        intParamRowIndex = intParamRowIndex + 1;
                    }
                    break;
            }
        }



        /// <summary>
        /// 空白部分を印刷します
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">excel操作クラス</param>
        /// <returns>印刷した後の空白行</returns>        
        private int BrankKUMI(int intParamRoundNo, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Returns the row after the last blank row, so the caller can continue below it.
            ExcelWriteFormat FormatV = new ExcelWriteFormat();

            int intStartLane;
            int intLaneKazu;

            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:    //レーン固定競技の場合
                default:
                    XmlCov.RoundChkLane(intParamRoundNo, out intStartLane, out intLaneKazu);
                    // When the round uses the full LaneMax, the lane count is taken from
                    // PrivateProFile.Lane_Num. If that setting does not parse, it falls back to
                    // LaneMax.
                    if (intLaneKazu == LaneMax)
                    {
                        intLaneKazu = MyParse.TO_Int(PrivateProFile.Lane_Num);

                        if (intLaneKazu == int.MinValue)
                        {
                            intLaneKazu = LaneMax;
                        }
                    }

                    break;

                case AthleticEvents.LANETYPE.HENDOU:    //変動ラインの場合
                    // Variable-lane events number their blank rows from 1, with GetkaraLaneSuu
                    // giving the count.
                    intStartLane = 1;
                    intLaneKazu = GetkaraLaneSuu(intParamRoundNo);
                    break;
            }

            // One row per lane number, starting at the first lane.
            for (int i = intStartLane; i < intStartLane + intLaneKazu; i++)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, FormatV);

                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, i.ToString());

                //競技者名で区切る
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 2, intParamRowIndex, intParamColumnIndex + 2);

                //所属で区切る
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 4);

                //備考で区切る
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6);

                // Divider under the qualifying-record column.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex + 8);

                // Divider under the place column.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);

                // Divider under the record column.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);

                intParamRowIndex = intParamRowIndex + 1;
            }

            return intParamRowIndex;
        }

        /// <summary>
        /// 空白部分を印刷します
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列開始インデックス</param>
        /// <param name="intParamLane">レーン</param>
        /// <param name="exlParamExcelFile">excel操作クラス</param>
        private void BrankLane(int intParamRowIndex, int intParamColumnIndex, int intParamLane, ExcelExClass exlParamExcelFile)
        {
            // Writes only the lane number and the place and record dividers; the other cells of
            // the row stay empty.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, intParamLane.ToString());

            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);

            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
        }

        /// <summary>
        /// 対象ラウンド競技組詳細の印刷を行います    
        /// </summary>
        /// <param name="intParamColumnStartIndex">【I　】  印刷開始列のインデックス</param>
        /// <param name="intParamRoundNo">【I　】  ラウンド番</param>
        /// <param name="intParamRowIndex">【I/O】  印刷対象の行インデックスをセットします</param>
        /// <param name="exlParamExcelFile">【I/O】  ExcelExClass型</param>
        private void OutputKumiHeader(int intParamColumnStartIndex, int intParamRoundNo, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // The heading columns match the data offsets OutputBanhen uses (lane +0, number +2,
            // name +4, team +6, record +8, place +10, record +12).
            ExcelWriteFormat FormatH = new ExcelWriteFormat();
            FormatH.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, FormatH);

            ExcelWriteFormat FormatHRight = new ExcelWriteFormat();
            FormatHRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex, XmlCov.LeanTitle(), FormatH);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 2, "ﾅﾝﾊﾞｰ", FormatH);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 4, "氏名", FormatH);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 6, "所属", FormatH);


            int tmpPrintShikakuKiroku;
            tmpPrintShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            // The qualifying-record heading appears only when PrintShikakuKiroku parses to 1, the
            // same test OutputBanhen uses for the values.
            if (tmpPrintShikakuKiroku == 1)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 8, XmlCov.BeforeKirokuTitle(intParamRoundNo), FormatHRight);
            }

            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 10, "順位", FormatH);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 12, "記録", FormatHRight);
            // The line spans the heading row from the block's first column to its record column.
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnStartIndex, intParamRowIndex, intParamColumnStartIndex + 12);
            // Leaves the row index on the first data row.
            intParamRowIndex = intParamRowIndex + 1;
        }


        /// <summary>
        /// 対象ラウンド競技組詳細の印刷を行います         
        /// </summary>
        private void OutputBanhen(DataRow dtrParamKyougishaInf, int intParamRowIndex, int intParamColumnStartIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes one competitor row. It also adds any remark parts it meets to
            // m_HanreiCommnetList, which the footer legend reads later.
            ExcelWriteFormat FormatV = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, FormatV);

            // The lane is parsed to an int and then converted back to text.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));
            //競技者番号
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 2, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));
            //競技者名
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 4, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));
            // The name and team cells are fitted to their column width after writing.
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 4);

            //所属名
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 6, IniCov.SyozokuChiSyozoku(MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"])));
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 6);


            //備考の印刷
            string bikoTxt = GetBikoStrting(ValueKYOGINO, MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]), MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]), MyParse.TO_Char(dtrParamKyougishaInf["EXTEND7"]), MyParse.TO_Char(dtrParamKyougishaInf["EXTEND8"])); //備考文言判別

            // The remark text is split on commas. Each part goes into the legend list once, and
            // the whole text is written centred at offset 7.
            if (!string.IsNullOrEmpty(bikoTxt))
            {
                string[] strHanrei = bikoTxt.Split(',');
                foreach (string strHan in strHanrei)
                {
                    if (!m_HanreiCommnetList.Contains(strHan))
                    {
                        m_HanreiCommnetList.Add(strHan);
                    }
                }

                exlParamExcelFile.Write4(intParamRowIndex, intParamColumnStartIndex + 7, bikoTxt, Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 7);
            }

            int tmpPrintShikakuKiroku;
            tmpPrintShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            // Prior records are printed only when PrintShikakuKiroku parses to 1.
            if (tmpPrintShikakuKiroku == 1)
            {
                //資格記録の印刷
                decimal RECORD;
                int RECORDFLG;
                string outputKiroku;
                // In the round that matches RoundCodeByFirstYosen, the record comes from
                // SANKAKYOGI_KIROKU and its flag; other rounds use GetKirokuBf for the row.
                if (MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]) == XmlCov.RoundCodeByFirstYosen)   //第１予選（＝資格記録を使用）
                {
                    RECORD = MyParse.TO_Decimal(dtrParamKyougishaInf["SANKAKYOGI_KIROKU"]);
                    RECORDFLG = MyParse.TO_Int(dtrParamKyougishaInf["SANKAKYOGI_KIROKUFLG"]);
                    outputKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, RECORD, RECORDFLG);
                }
                else
                {
                    outputKiroku = GetKirokuBf(dtrParamKyougishaInf);
                }
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 8, outputKiroku);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 8);
            }

            // An OPENFLG of 1 marks the competitor with "OP" in the place column.
            int shikaku = MyParse.TO_Int(dtrParamKyougishaInf["OPENFLG"]);
            if (shikaku == 1)
            {
                exlParamExcelFile.Write4(intParamRowIndex, intParamColumnStartIndex + 10, "OP", Excel.XlHAlign.xlHAlignCenter);
            }


            // Place and record dividers are drawn on every competitor row.
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnStartIndex + 10, intParamRowIndex, intParamColumnStartIndex + 10);
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnStartIndex + 12, intParamRowIndex, intParamColumnStartIndex + 12);
            // Sets an 8-point font across the whole block, offsets 0 to 13.
            FormatV.SetFontSize = 8;
            exlParamExcelFile.SetFormat(intParamRowIndex, intParamColumnStartIndex, intParamRowIndex, intParamColumnStartIndex + 13, FormatV);
        }

    }
}
