/*
 * Prints a track result list in which each round's heats sit three across, in blocks that start at
 * columns 1, 15 and 29 of an Excel sheet. EXECUTE loads the entrant and lap views once and, based
 * on PrintingFormFLG, passes them to one of three drivers: one workbook per event, one sheet added
 * to an all-events workbook, or one workbook per round through ExecuteCalendaer and ExecuteRound.
 * Each driver splits the entrants by round and heat, writes a round title row and calls
 * OutputROUNDKUMI for each heat, which writes that heat's header and entrant rows. The positioning
 * methods share PosCol, PosDefaltRow, PosNextRow and RecordCount to move the write point across
 * the three columns and then down to the next band. Every heat also yields a LapRow, and these
 * feed the optional lap table at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Windows.Forms;

using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;



namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// リザルトリスト(トラック３列)クラス
    /// </summary>
    internal class C060904EXECUTE : C060902EXECUTE
    {
        #region 内部Function
        /// <summary>
        /// 内部データ初期化
        /// </summary>
        internal C060904EXECUTE()
        {
            // Leaves the inherited ProgramCyohyo flag false for this result list; the
            // program-style layout is instead chosen per heat in OutputROUNDKUMI.
            ProgramCyohyo = false;
        }
        #endregion

        #region EXECUTE
        /// <summary>
        /// リザルトリスト(トラック３列)を実行します
        /// </summary>
        internal void EXECUTE()
        {
            // These helpers must exist before the dispatch below, because the drivers call
            // mAthleticEvents for lap visibility, wind visibility and lane type.
            mRecordingUnits = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
            mAdvancingType = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AdvancingType();
            mAthleticEvents = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents();

            // The Sort of this entrant view is copied onto every per-round and per-heat view the
            // drivers build, so it sets the order in which entrants are printed.
            DataView dtvKyougishaInf = SQLTrack();
            // Right-hand edge of the print area: the third block starts at column 29, and its pass
            // column sits at offset +12, so 29 + 12 = 41.
            int intRightEndColumnIndex = 41;
            // Both lap views are only passed through to OutputLapHyo; nothing in this class
            // filters or reads them.
            DataView dtvLapView = SQL_LapView();
            DataView dtvLapResultView = SQL_LapResultView();

            // Runs once, before any driver starts writing rows.
            GetRoundInfo();

            // A PrintingFormFLG value outside these three cases writes no output, and the helper
            // references are then cleared as usual.
            switch (PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    ExecuteCalendaer(dtvKyougishaInf, intRightEndColumnIndex, dtvLapView, dtvLapResultView);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    ExecuteAll(dtvKyougishaInf, intRightEndColumnIndex, dtvLapView, dtvLapResultView);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColumnIndex, dtvLapView, dtvLapResultView);
                    break;
            }


            // Only these two helpers are released here; mAthleticEvents keeps its object after the
            // run.
            mRecordingUnits = null;
            mAdvancingType = null;
        }
        #endregion

        #region リザルトリスト一括印刷
        /// <summary>
        /// リザルトリスト一括印刷
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報
        ///                                   グループID　：有
        ///                                   競技日程　　：有 
        ///                                   競技データ　：有 
        ///                                   競技結果　　：有 
        ///                                   通過データ　：有 
        ///                                   系列コード　：有 
        ///                                   系列名　　　：有 
        ///                                   競技者　　　：有 
        ///                                   組織　　　　：有 
        ///                                   標準記録　　：有 
        ///                                   プログラム　：有 
        ///                                   申込時所属　：有</param> 
        /// <param name="intParamRightEndColumnIndex">出力右位置</param>
        /// <param name="dtvParamLapInf">ラップ情報</param>
        /// <param name="dtvParamLapInf_Result">ラップ情報(Kyougi_Result)</param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            // Starts as null so the catch block can tell whether a workbook object was created
            // before the failure.
            ExcelExClass exlExcelFile = null;
            try
            {
                // ★リザルトリスト（全種目）のシートのインデックス
                this.ValueAllResultListSeetIndex = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.AllResultListSeetIndex.C060904;

                // The same path is given as both template and output, so the existing all-events
                // workbook is opened and written back in place, and this event's sheet is added to
                // it.
                string strSavePath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                exlExcelFile = new ExcelExClass(this.ValueOutputFlg, strSavePath, strSavePath);

                // Excel処理開始
                exlExcelFile.Open();
                ExcelWriteFormat format = new ExcelWriteFormat();
                // SheetCopy copies the template sheet at the index chosen above and returns the
                // copy's index; selecting it sends every later write to the new copy and leaves
                // the template sheet unchanged.
                int intAllResultListSeetIndex = exlExcelFile.SheetCopy((int)ValueAllResultListSeetIndex);
                exlExcelFile.SheetsSelect(intAllResultListSeetIndex);

                int intCloumns = 0;
                int intRows = 0;
                // The sheet is named from the event number, an underscore and the name returned by
                // SQL_Kyogimei.
                exlExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out intCloumns, out intRows), new string[] { });

                // Header
                int intPosRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // ラップ情報作成
                System.Collections.Generic.List<LapRow> lstlapRowParamLapSplit = new System.Collections.Generic.List<LapRow>();

                // Body:一掃する際に使用
                int intMainPosRowIndex = intPosRowIndex;

                // ToTable(true, ...) keeps one row for each distinct round and heat pair, so the
                // loop below visits each heat exactly once, in ascending round and then heat
                // order.
                System.Data.DataTable dtb = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                System.Data.DataView dtvRoundInfo = new System.Data.DataView(dtb);
                dtvRoundInfo.Sort = "ROUNDNO,KUMINO";

                
				//2012.02.18 落選者の場合0ラウンドになるため比較用組番号の初期値を追加する
                int intCheckRoundNo = int.MinValue;

                // Seeding the check value with the first round means index 0 never enters
                // SetPositionRound; index 0 still gets its round title through the intIndex == 0
                // test below.
                if (0 < dtvRoundInfo.Count)
                {
                    intCheckRoundNo = MyParse.TO_Int(dtvRoundInfo[0].Row["ROUNDNO"]);
                }
                System.Data.DataRow drwRoundInfo;
                System.Data.DataTable dtbRoundKumi;
                System.Data.DataView dtvRoundKumi;
                System.Data.DataRow drwKyogishaInf;

                int intRoundNo;
                int intKumiNo;
                int intAmari;
                bool blnIsFisrtRowIndex = false;

                // Primes the column state before the loop; the round-title branch at index 0 calls
                // SetPositionFirst again, after the title row.
                SetPositionFirst(ref intMainPosRowIndex);

                // Each pass prints one heat block and leaves intMainPosRowIndex and the shared
                // position fields ready for the next block.
                for (int intIndex = 0; intIndex < dtvRoundInfo.Count; intIndex++)
                {
                    drwRoundInfo = dtvRoundInfo[intIndex].Row;
                    intRoundNo = MyParse.TO_Int(drwRoundInfo["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(drwRoundInfo["KUMINO"]);

                    // 組の競技者情報を取得
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    // ToTable copies the filtered rows into a separate table, so later filtering
                    // does not affect this heat's view; the caller's view itself still carries the
                    // last heat's filter after the loop.
                    dtbRoundKumi = dtvParamKyougishaInf.ToTable();
                    dtvRoundKumi = new System.Data.DataView(dtbRoundKumi);
                    // The new view on the copied table starts unsorted, so the caller's Sort is
                    // applied again to keep entrants in the same order.
                    dtvRoundKumi.Sort = dtvParamKyougishaInf.Sort;

                    // blnIsFisrtRowIndex marks the first heat of a round; that heat already starts
                    // on a fresh page, so the heat-count page break below is skipped for it.
                    if (intCheckRoundNo != intRoundNo)
                    {
                        SetPositionRound(ref intMainPosRowIndex);
                        blnIsFisrtRowIndex = true;
                    }
                    else if (intIndex == 0)
                    {
                        blnIsFisrtRowIndex = true;
                    }
                    else
                    {
                        blnIsFisrtRowIndex = false;
                    }

                    // Runs for the very first heat and for every change of round: it adds a page
                    // break, writes the round title row and restarts the three-column layout
                    // beneath it.
                    if ((intIndex == 0) || (intCheckRoundNo != intRoundNo))
                    {
                        intCheckRoundNo = intRoundNo;

                        // ラウンドで改ページ
                        // 種目毎の表示位置が異なるフォーム対応
                        exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        // The heat view cannot be empty here, because its round and heat pair was
                        // taken from these same entrant rows.
                        drwKyogishaInf = dtvRoundKumi[0].Row;
                        OutputTyakudori(drwKyogishaInf, intMainPosRowIndex, 1, exlExcelFile, true);
                        // Moves past the title row that OutputTyakudori has just written.
                        intMainPosRowIndex++;

                        // Adjusts the row right under the title line before the first heat band
                        // starts.
                        exlExcelFile.SetRowHeight(intMainPosRowIndex, 1, 6, format);

                        // Moves one row further down and makes that row the top of the first band
                        // for this round.
                        SetPositionFirst(ref intMainPosRowIndex);
                    }

                    if (false == blnIsFisrtRowIndex)
                    {
                        // The page break depends on the heat number, not on the loop index: heats
                        // 4, 7, 10 and so on give a remainder of 1 and start a new page.
                        // SetPositionNext has already moved the row down to the new band's top row
                        // by then.
                        Math.DivRem(intKumiNo, 3, out intAmari);
                        if (intAmari == 1)
                        {
                            exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        }
                    }

                    // Writes the heat block at the current PosCol and row, then moves the write
                    // position to the next column or band; the returned round and heat details are
                    // saved for the lap table.
                    lstlapRowParamLapSplit.Add(OutputROUNDKUMI(dtvRoundKumi, exlExcelFile, ref intMainPosRowIndex));
                }

                // 全X列目をセットしてから、行位置
                SetPositionFinal(ref intMainPosRowIndex);

                // ラップ表
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    // The lap table needs both the event-type check and the setting to be true;
                    // when it is printed, it always starts on a new page.
                    if (IniCov.Visible_LapHyo == true)
                    {
                        exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, lstlapRowParamLapSplit, ref intMainPosRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                    }
                }


                // 改行制御の追加
                exlExcelFile.AutoFitRow();

                // PrintArea
                exlExcelFile.SetPrintArea(1, intPosRowIndex, intPosRowIndex + 1, 1, intMainPosRowIndex - 1, intParamRightEndColumnIndex);
                // By this point intMainPosRowIndex has been set by SetPositionFinal to the row
                // below the last block, and the print area above ends one row before it.
                exlExcelFile.SetPrintLine(intMainPosRowIndex);
                // In an Excel footer, an ampersand followed by two digits sets the font size, so
                // the footer text is printed at 9 point.
                exlExcelFile.PageLeftFooder("&09" + CommentCov.FooterText());

                // FooterText is read before ListClear is called, so these two calls must stay in
                // this order.
                CommentCov.ListClear();

                // When this is the last event of the all-events run, the sheets at indexes 35 down
                // to 1 are deleted. Going from the highest index down means no deletion renumbers
                // a sheet that is still to be deleted.
                if (this.ValueAllProgramResultOutputLast == true) { for (int lc = 35; 0 < lc; lc--) exlExcelFile.DeleteSheet(lc); }
                //印刷設定
                exlExcelFile.AllSheetPrintOn();

                // EndJob completes output using this form's ID; the reference is then cleared so
                // the catch block will not dispose of a finished workbook.
                exlExcelFile.EndJob(this.ValueCyohyoID);

                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // Only a workbook that was created is disposed of, and the exception is then
                // thrown again to the caller.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw ex;
            }
        }
        #endregion

        #region リザルトリスト競技単位印刷
        /// <summary>
        /// リザルトリスト競技単位印刷
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報</param> 
        /// <param name="intParamRightEndColumnIndex">出力右位置</param>
        /// <param name="dtvParamLapInf">ラップ情報</param>
        /// <param name="dtvParamLapInf_Result">ラップ情報(Kyougi_Result)</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            // Same body layout as ExecuteAllProgramResult, but the output goes to a new file built
            // from the event template rather than a sheet added to a shared workbook.
            ExcelExClass exlExcelFile = null;
            try
            {
                // 出力先ファイルパス
                string strOutputExcelPath = string.Empty;
                int intCloumns;
                int intRows;
                string strFileName;

                // The output path is filled only for visible Excel output with a save folder, or
                // for HTML output; in every other case it stays an empty string.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(ValueExcelOutputSavePath))
                    {
                        strFileName = SQL_Kyogimei(out intCloumns, out intRows);
                        // The file name that is kept comes from GetFileNameForKyougiPrint, after
                        // SheetMeiCheck has adjusted it by ref, and the result list suffix and
                        // .xls extension are then added.
                        strFileName = GetFileNameForKyougiPrint();
                        SheetMeiCheck(ref strFileName);
                        strFileName += "_リザルトリスト.xls";
                        strOutputExcelPath = System.IO.Path.Combine(ValueExcelOutputSavePath, strFileName);
                    }
                }
                else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    // For HTML output, the HTML output path is used as is, with no file name
                    // added.
                    strOutputExcelPath = ValueHtmlOutputPath;
                }

                // The three-column result list template is opened, and the result is written to
                // the path chosen above.
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060904リザルトリスト（トラック３列）.xls"), strOutputExcelPath);

                // Excel処理開始
                exlExcelFile.Open();
                ExcelWriteFormat format = new ExcelWriteFormat();

                // Header
                int intPosRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // ラップ情報作成
                System.Collections.Generic.List<LapRow> lstlapRowParamLapSplit = new System.Collections.Generic.List<LapRow>();

                // Body
                int intMainPosRowIndex = intPosRowIndex;

                System.Data.DataTable dtb = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                System.Data.DataView dtvRoundInfo = new System.Data.DataView(dtb);
                dtvRoundInfo.Sort = "ROUNDNO,KUMINO";

                int intCheckRoundNo = int.MinValue;

                if (0 < dtvRoundInfo.Count)
                {
                    // As in the all-events driver, seeding with the first round stops index 0 from
                    // taking the SetPositionRound branch.
                    intCheckRoundNo = MyParse.TO_Int(dtvRoundInfo[0].Row["ROUNDNO"]);
                }
                System.Data.DataRow drwRoundInfo;
                System.Data.DataTable dtbRoundKumi;
                System.Data.DataView dtvRoundKumi;
                System.Data.DataRow drwKyogishaInf;

                int intRoundNo;
                int intKumiNo;
                int intAmari;
                bool blnIsFisrtRowIndex = false;

                SetPositionFirst(ref intMainPosRowIndex);

                for (int intIndex = 0; intIndex < dtvRoundInfo.Count; intIndex++)
                {
                    drwRoundInfo = dtvRoundInfo[intIndex].Row;
                    intRoundNo = MyParse.TO_Int(drwRoundInfo["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(drwRoundInfo["KUMINO"]);

                    // 組の競技者情報を取得
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    // Copies only this heat's rows; the caller's view still carries the last
                    // heat's filter when the loop ends.
                    dtbRoundKumi = dtvParamKyougishaInf.ToTable();
                    dtvRoundKumi = new System.Data.DataView(dtbRoundKumi);
                    dtvRoundKumi.Sort = dtvParamKyougishaInf.Sort;

                    if (intCheckRoundNo != intRoundNo)
                    {
                        SetPositionRound(ref intMainPosRowIndex);
                        blnIsFisrtRowIndex = true;
                    }
                    else if (intIndex == 0)
                    {
                        blnIsFisrtRowIndex = true;
                    }
                    else
                    {
                        blnIsFisrtRowIndex = false;
                    }

                    // Every round starts with a page break and a title row, and then the
                    // three-column layout restarts below it.
                    if ((intIndex == 0) || (intCheckRoundNo != intRoundNo))
                    {
                        intCheckRoundNo = intRoundNo;

                        // ラウンドで改ページ
                        exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        drwKyogishaInf = dtvRoundKumi[0].Row;
                        OutputTyakudori(drwKyogishaInf, intMainPosRowIndex, 1, exlExcelFile, true);
                        intMainPosRowIndex++;

                        exlExcelFile.SetRowHeight(intMainPosRowIndex, 1, 6, format);

                        SetPositionFirst(ref intMainPosRowIndex);
                    }

                    if (false == blnIsFisrtRowIndex)
                    {
                        // Heat numbers 4, 7, 10 and so on, after the round's first heat, begin on
                        // a new page.
                        Math.DivRem(intKumiNo, 3, out intAmari);
                        if (intAmari == 1)
                        {
                            exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        }
                    }

                    // Each heat adds one LapRow, so the lap table receives the heats in the same
                    // order they were printed.
                    lstlapRowParamLapSplit.Add(OutputROUNDKUMI(dtvRoundKumi, exlExcelFile, ref intMainPosRowIndex));
                }

                // 全X列目をセットしてから、行位置
                SetPositionFinal(ref intMainPosRowIndex);

                // ラップ表
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    if (IniCov.Visible_LapHyo == true)
                    {
                        exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, lstlapRowParamLapSplit, ref intMainPosRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                    }
                }

                // 改行制御の追加
                exlExcelFile.AutoFitRow();

                // PrintArea
                exlExcelFile.SetPrintArea(1, intPosRowIndex, intPosRowIndex + 1, 1, intMainPosRowIndex - 1, intParamRightEndColumnIndex);
                // Print area and print line use the final row worked out by SetPositionFinal.
                exlExcelFile.SetPrintLine(intMainPosRowIndex);
                exlExcelFile.PageLeftFooder("&09" + CommentCov.FooterText());

                CommentCov.ListClear();

                //印刷設定
                exlExcelFile.AllSheetPrintOn();

                // The reference is cleared after EndJob so that disposal in the catch block
                // applies only to a workbook that did not finish.
                exlExcelFile.EndJob(this.ValueCyohyoID);

                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw ex;
            }
        }
        #endregion

        #region リザルトリスト一括印刷
        /// <summary>
        /// リザルトリスト一括印刷(暦作成時に使用)
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報
        ///                                   グループID　：有
        ///                                   競技日程　　：有 
        ///                                   競技データ　：有 
        ///                                   競技結果　　：有 
        ///                                   通過データ　：有 
        ///                                   系列コード　：有 
        ///                                   系列名　　　：有 
        ///                                   競技者　　　：有 
        ///                                   組織　　　　：有 
        ///                                   標準記録　　：有 
        ///                                   プログラム　：有 
        ///                                   申込時所属　：有</param> 
        /// <param name="intParamRightEndColumnIndex">出力右位置</param>
        /// <param name="dtvParamLapInf">ラップ情報</param>
        /// <param name="dtvParamLapInf_Result">ラップ情報(Kyougi_Result)</param>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            // One row for each distinct round, in ascending order; every round becomes its own
            // workbook through ExecuteRound.
            System.Data.DataTable dtb = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO" });
            System.Data.DataView dtvRoundInfo = new System.Data.DataView(dtb);
            dtvRoundInfo.Sort = "ROUNDNO";

            System.Data.DataTable dtbRound;
            System.Data.DataView dtvRound;
            int intRoundNo;
            for (int intIndex = 0; intIndex < dtvRoundInfo.Count; intIndex++)
            {
                // When printing directly, the thread waits 3000 ms before every round except the
                // first.
                if (intIndex != 0)
                {
                    if (ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }
                }

                // Round number for this pass; it is used for the filter and also passed to
                // ExecuteRound.
                intRoundNo = MyParse.TO_Int(dtvRoundInfo[intIndex].Row["ROUNDNO"]);

                // ラウンドの競技者情報を取得
                dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", intRoundNo);
                // The copy holds only this round's entrants, so ExecuteRound's own filters act on
                // that copy and not on the caller's view.
                dtbRound = dtvParamKyougishaInf.ToTable();
                dtvRound = new System.Data.DataView(dtbRound);
                // The new view needs the caller's Sort applied again, because a view over a fresh
                // table starts unsorted.
                dtvRound.Sort = dtvParamKyougishaInf.Sort;

                // ラウンド単位で暦作成処理
                ExecuteRound(dtvRound, intRoundNo, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
            }
        }
        #endregion

        #region  ラウンド単位リザルトリスト印刷処理[metho]
        /// <summary>
        /// ラウンド単位リザルトリスト印刷処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報
        ///                                   グループID　：有
        ///                                   競技日程　　：有 
        ///                                   競技データ　：有 
        ///                                   競技結果　　：有 
        ///                                   通過データ　：有 
        ///                                   系列コード　：有 
        ///                                   系列名　　　：有 
        ///                                   競技者　　　：有 
        ///                                   組織　　　　：有 
        ///                                   標準記録　　：有 
        ///                                   プログラム　：有 
        ///                                   申込時所属　：有</param> 
        /// <param name="intParamRoundNo">ラウンド番号</param> 
        /// <param name="intParamRightEndColumnIndex">出力右位置</param>
        /// <param name="dtvParamLapInf">ラップ情報</param>
        /// <param name="dtvParamLapInf_Result">ラップ情報(Kyougi_Result)</param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            ExcelExClass exlExcelFile = null;
            try
            {
                // Each round gets its own output path from GetOutPath, while the template path
                // points at the same three-column template used by ExecuteAll.
                string strOutputExcelPath = GetOutPath("\\Printing\\060904リザルトリスト（トラック３列）.xls");
                string strSyojunExcelPath = GetTempletePath("\\Printing\\060904リザルトリスト（トラック３列）.xls");

                exlExcelFile = new ExcelExClass(ValueOutputFlg, strSyojunExcelPath, strOutputExcelPath);


                // Excel処理開始
                exlExcelFile.Open();
                ExcelWriteFormat format = new ExcelWriteFormat();
                // Writes go to the first sheet of the opened template.
                exlExcelFile.SheetsSelect(1);


                // Header
                int intPosRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // Body
                int intMainPosRowIndex;
                // Distinct round and heat pairs; since the view holds a single round, this amounts
                // to the list of its heats in ascending order.
                System.Data.DataTable dtb = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                System.Data.DataView dtvRoundInfo = new System.Data.DataView(dtb);
                dtvRoundInfo.Sort = "ROUNDNO,KUMINO";

                System.Data.DataTable dtbRoundKumi;
                System.Data.DataView dtvRoundKumi;

                System.Data.DataRow drwKyogishaInf;
                int intKumiNo;

                int intAmari;

                // ラップ情報作成
                System.Collections.Generic.List<LapRow> lstlapRowParamLapSplit = new System.Collections.Generic.List<LapRow>();

                // 次ページから印字
                intMainPosRowIndex = intPosRowIndex + 1;

                // The body starts one row below the header, on a new page.
                exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);

                // ページ切替後出力処理
                drwKyogishaInf = dtvParamKyougishaInf[0].Row;
                // This reads the round's first entrant row before the loop applies any filter. It
                // fails on an empty view, which ExecuteCalendaer does not pass, because every
                // round it loops over comes from rows that exist.
                OutputTyakudori(drwKyogishaInf, intMainPosRowIndex, 1, exlExcelFile, true);
                intMainPosRowIndex++;

                // Adjusts the row under the round title before the first heat band.
                exlExcelFile.SetRowHeight(intMainPosRowIndex, 1, 6, format);

                // Resets the three-column state and moves to the top row of the first band.
                SetPositionFirst(ref intMainPosRowIndex);

                for (int intIndex = 0; intIndex < dtvRoundInfo.Count; intIndex++)
                {
                    // The round number comes from the parameter; only the heat number is read from
                    // each distinct row.
                    intKumiNo = MyParse.TO_Int(dtvRoundInfo[intIndex].Row["KUMINO"]);

                    // 組の競技者情報を取得
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);
                    // Takes a copy of one heat's entrants; the filter stays on this method's view
                    // after the loop ends.
                    dtbRoundKumi = dtvParamKyougishaInf.ToTable();
                    dtvRoundKumi = new System.Data.DataView(dtbRoundKumi);

                    dtvRoundKumi.Sort = dtvParamKyougishaInf.Sort;

                    // The page break here depends on the loop position: indexes 3, 6 and so on,
                    // meaning the 4th, 7th and later heats, start a new page. For heats numbered
                    // 1, 2, 3 and onward, this matches the heat-number rule in the other drivers.
                    Math.DivRem(intIndex, 3, out intAmari);
                    if (intIndex > 0)
                    {
                        // 3列目でページング
                        if (intAmari == 0)
                        {
                            exlExcelFile.AddPageBreakPoint(intMainPosRowIndex);
                        }
                    }

                    // Writes the heat block and moves the shared position to the next column or
                    // band.
                    lstlapRowParamLapSplit.Add(OutputROUNDKUMI(dtvRoundKumi, exlExcelFile, ref intMainPosRowIndex));
                }


                // 全X列目をセットしてから、行位置
                SetPositionFinal(ref intMainPosRowIndex);

                // ラップ表
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    // In this driver the page break is added whenever the event type shows laps,
                    // even if the lap table setting is off.
                    exlExcelFile.AddPageBreakPoint(intMainPosRowIndex); // 改ページ
                    if (IniCov.Visible_LapHyo == true)
                    {
                        OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, lstlapRowParamLapSplit, ref intMainPosRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                    }
                }


                // Here the footer is set before AutoFitRow, and the comment list is cleared right
                // after its text has been read.
                exlExcelFile.PageLeftFooder("&09" + CommentCov.FooterText());

                CommentCov.ListClear();

                // 改行制御の追加
                exlExcelFile.AutoFitRow();
                // The print area runs from column 1 to the right-end column and stops one row
                // above the final row position.
                exlExcelFile.SetPrintArea(1, intPosRowIndex, intPosRowIndex + 1, 1, intMainPosRowIndex - 1, intParamRightEndColumnIndex);
                exlExcelFile.SetPrintLine(intMainPosRowIndex);
                // Completes this round's workbook; the next round opens a new ExcelExClass.
                exlExcelFile.EndJob(this.ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw ex;
            }
        }
        #endregion

        #region 競技者情報出力[method]
        /// <summary>
        /// 競技者情報の出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報
        ///                                   グループID　：有
        ///                                   競技日程　　：有 
        ///                                   競技データ　：有 
        ///                                   競技結果　　：有 
        ///                                   通過データ　：有 
        ///                                   系列コード　：有 
        ///                                   系列名　　　：有 
        ///                                   競技者　　　：有 
        ///                                   組織　　　　：有 
        ///                                   標準記録　　：有 
        ///                                   プログラム　：有 
        ///                                   申込時所属　：有</param> 
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="intParamRowIndex">行位置</param> 
        /// <returns>ラップ情報</returns>
        private LapRow OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Every value for the heat title is read from the heat's first row, and the view must
            // contain at least one row.
            System.Data.DataRow drwParamKyougishaInf = dtvParamKyougishaInf[0].Row;

            int intKyougiNo;
            int intSubNo;
            int intRoundNo;
            string strRoundMei;
            int intKumiNo;
            int intKumiSuu;
            int intLane;

            // Identifies this heat for KyogiFlgCheck and for the title text.
            intKyougiNo = MyParse.TO_Int(drwParamKyougishaInf["KYOGINO"]);
            intSubNo = MyParse.TO_Int(drwParamKyougishaInf["SUBNO"]);
            intRoundNo = MyParse.TO_Int(drwParamKyougishaInf["ROUNDNO"]);
            strRoundMei = MyParse.TO_Char(drwParamKyougishaInf["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(drwParamKyougishaInf["KUMINO"]);
            intKumiSuu = MyParse.TO_Int(drwParamKyougishaInf["KUMISUU"]);
            intLane = MyParse.TO_Int(drwParamKyougishaInf["LANE"]);

            //ラップ情報作成
            LapRow lstlapRow;
            // LapRow is a value type filled field by field; the compiler allows returning it only
            // because these three assignments cover all of its fields.
            lstlapRow.RoundNo = intRoundNo;
            // The title text depends on the round, the number of heats, this heat's number, and
            // whether this is the last round.
            lstlapRow.RoundMei = RoundTitle(intRoundNo, strRoundMei, intKumiSuu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));
            lstlapRow.KumiNo = intKumiNo;

            // The heat title goes in the block's top row, at the current block column PosCol.
            OutputKumi(intRoundNo, intKumiNo, intParamRowIndex, PosCol, exlParamExcelFile);

            // A LANE value that parses to int.MinValue selects the layout without lanes, and
            // OutputMainList then hands that heat to BrankKUMI.
            if (intLane == int.MinValue)
            {
                //スワップは存在しない
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    // In that case no wind value is read; a blank wind template is written at
                    // column +10 only when the event type shows wind.
                    exlParamExcelFile.Write(intParamRowIndex, PosCol + 10, "風(+/-    )", 8, false, Excel.XlHAlign.xlHAlignLeft);
                }
            }
            else
            {
                string strParamKaze;
                strParamKaze = MyParse.TO_Char(drwParamKyougishaInf["KAZE"]);
                // Otherwise the KAZE value of the first row is written as the heat's wind at
                // column +10.
                OutputKaze(intParamRowIndex, PosCol + 10, strParamKaze, exlParamExcelFile);
            }

            // The column headers start on the row below the title.
            intParamRowIndex = intParamRowIndex + 1;

            bool blnParamIsProgram = false;
            // When KyogiFlgCheck returns false, ProgramListCheck decides whether to use the
            // program layout; it takes the view by ref and so can swap in a different view for the
            // entrant rows.
            if (KyogiFlgCheck(intKyougiNo, intSubNo, intRoundNo, intKumiNo) == false)
            {
                // 未実施の場合は記録の列にプログラムの文字列を印刷
                blnParamIsProgram = ProgramListCheck(ref dtvParamKyougishaInf);
            }

            // The header and entrant rows both get the same program flag, so their column offsets
            // and blank lane lines line up.
            OutputKumiHeader(intRoundNo, ref intParamRowIndex, PosCol, exlParamExcelFile, blnParamIsProgram);
            // Advances intParamRowIndex past the last entrant slot; SetPositionNext relies on that
            // value to measure the block's height.
            OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, PosCol, blnParamIsProgram);

            // Must come last, so the row index it reads is the bottom of this block.
            SetPositionNext(ref intParamRowIndex);
            return lstlapRow;
        }
        #endregion

        #region 競技者情報本体 出力[method]
        /// <summary>
        /// 競技者情報(本体)の出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報</param> 
        /// <param name="exlParamExcelFile">Excel情報</param>
        /// <param name="intParamRowIndex">行位置</param> 
        /// <param name="blnParamIsProgram">プログラムで印刷か</param> 
        private void OutputMainList(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intParamColumnIndex_Start, bool blnParamIsProgram)
        {
            int intHeatNo;
            int intLaneNo;
            // The first row decides between the lane layout and the no-lane layout for the whole
            // heat.
            System.Data.DataRow drwParamKyougishaInf = dtvParamKyougishaInf[0].Row;

            intHeatNo = MyParse.TO_Int(drwParamKyougishaInf["ROUNDNO"]);
            intLaneNo = MyParse.TO_Int(drwParamKyougishaInf["LANE"]);

            // A LANE value of int.MinValue hands the heat to BrankKUMI, and the row returned from
            // there replaces the current position.
            if (intLaneNo == int.MinValue)
            {
                //リレーのためレーンの出力は無しで出力する
                intParamRowIndex = BrankKUMI(intHeatNo, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile);
                return;
            }

            int intFirstLane;
            int intLaneMax;

            // Gives the first lane number and the number of lanes for this round; only the program
            // branch of the fixed-lane case below uses them.
            XmlCov.RoundChkLane(intHeatNo, out intFirstLane, out intLaneMax);

            // A lane type other than these two cases writes no entrant rows.
            switch (mAthleticEvents.GetLaneType(this.SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:
                    {
                        if (blnParamIsProgram)
                        {
                            // Points at the next entrant not yet printed; this works only when the
                            // view is sorted by ascending lane.
                            int intIndexParamMainList = 0; // 競技者情報カウント用

                            // Each lane gets a two-row slot in order. For example, with first lane
                            // 1, 8 lanes and entrants in lanes 2 and 5, lanes 1, 3, 4, 6, 7 and 8
                            // are printed blank, and the loop moves down 16 rows.
                            for (int lc = intFirstLane; lc < (intFirstLane + intLaneMax); lc++)
                            {
                                bool blnIsBrankLane = true;
                                if (intIndexParamMainList < dtvParamKyougishaInf.Count)
                                {
                                    drwParamKyougishaInf = dtvParamKyougishaInf[intIndexParamMainList].Row;
                                    intLaneNo = MyParse.TO_Int(drwParamKyougishaInf["LANE"]);

                                    // An entrant is printed only in the slot matching its lane; if
                                    // its lane is never reached, it stays unprinted and all the
                                    // remaining slots are printed blank.
                                    if (lc == intLaneNo)
                                    {
                                        // Every slot for a lane number above 3 asks for a page
                                        // break at that slot's top row.
                                        if (lc > 3)
                                        {
                                            // 3行目を超えれば改ページ
                                            exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                                        }

                                        OutputBanhen(intHeatNo, drwParamKyougishaInf, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile, blnParamIsProgram);

                                        intIndexParamMainList++;

                                        blnIsBrankLane = false;
                                    }
                                }

                                // An empty slot shows only its lane number, plus the blank line
                                // marks from DefultBrankLane.
                                if (blnIsBrankLane)
                                {
                                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 2, lc.ToString());

                                    if (lc > 3)
                                    {
                                        // 3行目を超えれば改ページ
                                        exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                                    }

                                    DefultBrankLane(intParamRowIndex, intParamColumnIndex_Start, intHeatNo, exlParamExcelFile);
                                }

                                // Each slot takes two rows: name on the first row and affiliation
                                // on the second.
                                intParamRowIndex = intParamRowIndex + 2;
                            }
                        }
                        else
                        {
                            int Row;
                            // Prints entrants in view order, up to the venue's LaneMax of them;
                            // any entrants beyond that are left out.
                            for (Row = 0; Row < dtvParamKyougishaInf.Count; Row++)
                            {
                                // For example, with LaneMax 8, at most 8 entrants are printed.
                                if (LaneMax <= Row)
                                {
                                    // 出力数が競技場のレーン数を超えるとき
                                    break;
                                }

                                drwParamKyougishaInf = dtvParamKyougishaInf[Row].Row;

                                OutputBanhen(intHeatNo, drwParamKyougishaInf, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile, blnParamIsProgram);

                                intParamRowIndex = intParamRowIndex + 2;
                            }

                            // Pads the block toward a full lane count: with LaneMax 8 and 5
                            // entrants, the block gets 5 × 2 = 10 rows plus 2 × (8 - 1 - 5) = 4
                            // more, so 14 rows in all.
                            for (int i = Row; i < LaneMax - 1; i++)
                            {
                                intParamRowIndex = intParamRowIndex + 2;
                            }
                        }
                    }
                    break;
                case AthleticEvents.LANETYPE.HENDOU:
                    {
                        // With changing lanes, every entrant is printed in view order with no
                        // padding, so the block's height follows the entrant count.
                        for (int Row = 0; Row < dtvParamKyougishaInf.Count; Row++)
                        {
                            drwParamKyougishaInf = dtvParamKyougishaInf[Row].Row;

                            OutputBanhen(intHeatNo, drwParamKyougishaInf, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile, blnParamIsProgram);

                            intParamRowIndex = intParamRowIndex + 2;
                        }
                    }
                    break;
            }
        }
        #endregion   

        #region レーンの出力[method]
        /// <summary>
        /// レーン出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRowIndex">行数</param>
        /// <param name="intParamColumnIndex_Start">列数</param>
        /// <param name="exlParamExcelFile">Excel情報</param>
        /// <returns>行数</returns>
        private int BrankKUMI(int intParamRoundNo, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // General horizontal alignment is used for the empty cell written below.
            ExcelWriteFormat format_MiddleLeft = new ExcelWriteFormat();
            format_MiddleLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            // Row - 2 is the first row written by OutputKumiHeader, because that method moved the
            // row down by two.
            exlParamExcelFile.Write2(intParamRowIndex - 2, intParamColumnIndex, "", format_MiddleLeft);

            // スワップは下に線を引く
            exlParamExcelFile.Line(intParamRowIndex - 1, intParamColumnIndex, intParamRowIndex - 1, intParamColumnIndex + 1,
                ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Nothing);

            int intLaneFirst;
            int intLaneMax;

            // Lane types other than the changing type, including any value not listed, use the
            // fixed-lane range.
            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:
                default:
                    XmlCov.RoundChkLane(intParamRoundNo, out intLaneFirst, out intLaneMax);
                    // When the round's lane count equals the venue's LaneMax, the value from
                    // PrivateProFile.Lane_Num is used instead; if that does not parse and gives
                    // int.MinValue, LaneMax is used again.
                    if (intLaneMax == this.LaneMax)
                    {
                        // 校正なしだった場合の取りこぼしをリスト数より校正
                        intLaneMax = MyParse.TO_Int(PrivateProFile.Lane_Num);
                        if (intLaneMax == int.MinValue)
                        {
                            intLaneMax = this.LaneMax;
                        }
                    }

                    break;
                case AthleticEvents.LANETYPE.HENDOU:

                    // With changing lanes, numbering starts at 1, and the count comes from
                    // GetkaraLaneSuu for this round.
                    intLaneFirst = 1;
                    intLaneMax = GetkaraLaneSuu(intParamRoundNo);
                    break;
            }

            //スワップ、真剣は、1組当たり1回の出力のため、１行目のみに出力する
            for (int lc = intLaneFirst; lc < intLaneFirst + intLaneMax; lc++)
            {
                //競技場のレーン数分レーンを出す
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, lc.ToString());
                // Every lane slot spans two rows, with Line calls at column offsets +4, +6, +8 and
                // +10 covering the slot's rows.
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 4);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex + 8);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);

                // The pass column at offset +12 exists only for rounds that are not the last
                // round, as in the header.
                if (XmlCov.LastRoundCheck(intParamRoundNo) == false)
                {
                    exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
                }


                // Moves to the next two-row lane slot; for example, 8 lanes take up 16 rows.
                intParamRowIndex += 2;
            }

            // Returns the row just below the last lane slot, which the caller then uses as the
            // block's bottom.
            return intParamRowIndex;
        }
        #endregion

        #region デフォルトのブランク表示[method]
        /// <summary>
        /// デフォルトのブランク表示
        /// </summary>
        /// <param name="intParamRowIndex">行数</param>
        /// <param name="intParamColumnIndex">列数</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="exlParamExcelFile">Excel情報</param>
        private void DefultBrankLane(int intParamRowIndex, int intParamColumnIndex, int intParamRoundNo, ExcelExClass exlParamExcelFile)
        {
            // Called with the slot's top row for an empty lane, and with the affiliation row for a
            // program-style entrant.
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex + 8);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);

            // The pass column at offset +12 is only marked outside the last round.
            if (XmlCov.LastRoundCheck(intParamRoundNo) == false)
            {
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
            }
        }
        #endregion   

        #region 組内項目名の出力[method]
        /// <summary>
        /// 組内項目名の出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRowIndex">行数</param>
        /// <param name="intParamColumnIndex_Start">開始列</param>
        /// <param name="exlParamExcelFile">Excel情報</param>
        /// <param name="blnParamIsProgram">プログラムで印刷か</param>
        private void OutputKumiHeader(int intParamRoundNo, ref int intParamRowIndex, int intParamColumnIndex_Start, ExcelExClass exlParamExcelFile, bool blnParamIsProgram)
        {
            ExcelWriteFormat format_Title = new ExcelWriteFormat();
            format_Title.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            ExcelWriteFormat format_Title_Right = new ExcelWriteFormat();
            format_Title_Right.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            ExcelWriteFormat format_Title_Center = new ExcelWriteFormat();
            format_Title_Center.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            #region プログラム用オフセット設定
            // In program layout the rank title moves 8 columns right to +8, and the header rule
            // starts 2 columns in, because entrant rows leave the rank column empty.
            int intColumnOffset;
            int intLineOffset;
            if (blnParamIsProgram)
            {
                intColumnOffset = 8;
                intLineOffset = 2;
            }
            else
            {
                intColumnOffset = 0;
                intLineOffset = 0;
            }
            #endregion

            // Column titles go on the second header row; only the name title uses the first header
            // row.
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + intColumnOffset, "順位", format_Title);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 2, XmlCov.LeanTitle(), format_Title);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 4, "ﾅﾝﾊﾞｰ", format_Title);
            // Name title above, affiliation title below, both at +6, matching the two lines of
            // each entrant slot.
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 6, this.IniCov.Write_ShimeiTitle(), format_Title);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 6, this.IniCov.SyozokuChiSyozokuTitle(), format_Title);
            // The record title is right-aligned at +10, the same column where OutputBanhen writes
            // the record.
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 10, "記録", format_Title_Right);
            // The pass column and the longer rule are added only for rounds that are not the last
            // round; in the last round the rule ends at +10.
            if (XmlCov.LastRoundCheck(intParamRoundNo) == false)
            {
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 12, "通過", format_Title_Center);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex_Start + intLineOffset, intParamRowIndex + 1, intParamColumnIndex_Start + 12);
            }
            else
            {
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex_Start + intLineOffset, intParamRowIndex + 1, intParamColumnIndex_Start + 10);
            }
            // Entrant slots start two rows below the header's first row.
            intParamRowIndex = intParamRowIndex + 2;
        }
        #endregion

        #region 競技者情報 出力[method]
        /// <summary>
        /// 競技者情報出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="dtrParamKyougishaInf">競技者情報</param>
        /// <param name="intParamRowIndex">行数</param>
        /// <param name="intColumnIndex_Start">開始列</param>
        /// <param name="exlParamExcelFile">Excel情報</param>
        private void OutputBanhen(int intParamRoundNo, System.Data.DataRow dtrParamKyougishaInf, int intParamRowIndex, int intColumnIndex_Start, ExcelExClass exlParamExcelFile, bool blnParamIsProgram)
        {
            bool blnParamJyuniUmu;
            string strParamJyuni;

            // 順位
            strParamJyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]), out blnParamJyuniUmu);

            // Program layout leaves the rank empty, but the flag from JyuniDisplayCov is still
            // used later for the comment text.
            if (!blnParamIsProgram)
            {
                exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start, strParamJyuni);
            }

            // レーン
            exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 2, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));
            // ナンバー
            exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 4, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));

            // 氏名
            exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 6, this.IniCov.Write_Shimei(
                                                                                                MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]),
                                                                                                MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]),
                                                                                                MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));
            // TextFit is applied to both the name and the affiliation cell after writing, so long
            // text fits its cell.
            exlParamExcelFile.TextFit(intParamRowIndex, intColumnIndex_Start + 6);

            // 所属
            exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 6, this.IniCov.SyozokuChiSyozoku(
                                                                                                MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]),
                                                                                                MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"])));
            exlParamExcelFile.TextFit(intParamRowIndex + 1, intColumnIndex_Start + 6);

            // プログラム用の印刷の場合は、ブランクレーンの表示のみで終了
            if (blnParamIsProgram)
            {
                // Program layout ends here, with blank record and pass marks drawn on the
                // affiliation row.
                DefultBrankLane(intParamRowIndex + 1, intColumnIndex_Start, intParamRoundNo, exlParamExcelFile);

                return;
            }


            // 記録
            decimal decParamKiroku;
            int intParamKirokuFlg;

            // The raw record value and its flag are both sent to the normal formatter.
            decParamKiroku = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);
            intParamKirokuFlg = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);

            string strKiroku = string.Empty;

            // EventRecord is used in this branch instead of XmlCov.Write_Kiroku, and a value of 0
            // prints as an empty string.
            if (ValueKirokuTani == 1) // 入力時.10秒単位=1
            {
                EventRecord e = new EventRecord(decParamKiroku);

                // A record of 0 prints as an empty cell; any other value is formatted with the
                // record category and 3 as the format arguments.
                if (e.Value == 0) { strKiroku = string.Empty; }
                else { strKiroku = e.ToString(this.KirokuKbn, 3); }

            }
            else
            {
                // 表示用に記録を作成
                strKiroku = XmlCov.Write_Kiroku(this.KirokuKbn, this.SyumokuKbn, decParamKiroku, intParamKirokuFlg);
            }

            // The record is written on the name row, and the abbreviated result comment on the
            // affiliation row, both at +10.
            exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 10, strKiroku);
            exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 10, CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), blnParamJyuniUmu));

            // The pass column is filled only outside the last round, matching the header.
            if (XmlCov.LastRoundCheck(intParamRoundNo) == false)
            {
                #region ４，５月対応作成
                string strPassResult = string.Empty;

                int intWork = MyParse.TO_Int(dtrParamKyougishaInf["TUUKA"]);
                // FindIndex returns the first advancing comment whose number matches TUUKA, or -1
                // if there is none, in which case the pass cell stays empty.
                int index = this.m_AdvancingCommentList.FindIndex(info => info.COMMENT_NO == intWork);
                if (0 <= index)
                {
                    strPassResult = this.m_AdvancingCommentList[index].COMMENT_RYAKU;
                }
                
                // The short pass mark is written on the name row at +12.
                exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 12, strPassResult);

                string comno = CommentCov.GetCommentNo(strPassResult);
                CommentCov.CovRyaku(comno, blnParamJyuniUmu);

                #endregion

            }
        }
        #endregion

        #region 次ページを設定[method]
        /// <summary>
        /// 次ページを設定
        /// </summary>
        /// <param name="intParamRowIndex">行数</param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            // Block column 1, one row down; both the band's top row and its deepest row start at
            // that row.
            PosCol = 1;
            intParamRowIndex = intParamRowIndex + 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;

            // RecordCount 1 means the next heat goes in the first of the three columns.
            RecordCount = 1;
        }
        #endregion

        #region 次列を設定[method]
        /// <summary>
        /// 次列を設定
        /// </summary>
        /// <param name="intParamRowIndex">行位置</param>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            int amari;
            // The remainder of RecordCount divided by 3 tells which column the heat just finished
            // was in: 1 for the first, 2 for the second, 0 for the third.
            Math.DivRem(RecordCount, 3, out amari);

            switch (amari)
            {
                // After the first column, PosNextRow keeps the deepest row reached, and writing
                // returns to the band's top row at column 15.
                case 1:
                    // 最大位置が次行に影響を与えるため、次行位置を補正
                    if (PosNextRow < intParamRowIndex) { PosNextRow = intParamRowIndex; }
                    intParamRowIndex = PosDefaltRow;
                    PosCol = 15;
                    break;
                // After the second column, the same step moves to column 29.
                case 2:
                    // 最大位置が次行に影響を与えるため、次行位置を補正
                    if (PosNextRow < intParamRowIndex) { PosNextRow = intParamRowIndex; }
                    intParamRowIndex = PosDefaltRow;
                    PosCol = 29;
                    break;
                // After the third column, the next band starts 2 rows below the deepest of the
                // three blocks. For example, if the blocks end at rows 20, 24 and 22, the next
                // band starts at row 26 in column 1.
                case 0:
                    // 最大位置が次行に影響を与えるため、次行位置を補正
                    if (PosNextRow < intParamRowIndex) { PosNextRow = intParamRowIndex; }
                    intParamRowIndex = PosNextRow + 2;
                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;
                    PosCol = 1;
                    break;
            }

            // For example, RecordCount runs 1, 2, 3, 4 over four heats, giving the columns 1, 15,
            // 29 and then 1 again in a new band.
            RecordCount++;
        }
        #endregion

        #region 次ラウンドを設定[method]
        /// <summary>
        /// 次ラウンドを設定
        /// </summary>
        /// <param name="intParamRowIndex">行位置</param>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            // 最大位置が次行に影響を与えるため、次行位置を補正
            if (intParamRowIndex < PosNextRow)
            {
                // If the last band was not full, the row is back at its top, so it jumps to 2 rows
                // below the deepest block; after a full band the row already equals PosNextRow, so
                // no jump is made.
                intParamRowIndex = PosNextRow + 2;
            }

            // One more row of space before the next round's title row.
            intParamRowIndex = intParamRowIndex + 1;

            // Only the column state is reset here; the band rows are set again by SetPositionFirst
            // after the round title.
            RecordCount = 1;
            PosCol = 1;
        }
        #endregion

        #region 最終値を設定[method]
        /// <summary>
        /// 最終値を設定
        /// </summary>
        /// <param name="intParamRowIndex">行位置</param>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            int amari;
            // The remainder shows how the last band ended: 1 means it was full and the row has
            // already moved down, while 2 or 0 means one or two blocks were left in a partial
            // band.
            Math.DivRem(RecordCount, 3, out amari);

            switch (amari)
            {
                // After a full band PosNextRow is the deepest row + 2, so the result is the
                // deepest row + 1. With no heats at all, this gives back the row SetPositionFirst
                // started from.
                case 1:
                    intParamRowIndex = PosNextRow - 1;
                    break;
                case 0:
                case 2:
                    // In a partial band PosNextRow already holds the deepest row reached, so that
                    // row becomes the final position.
                    intParamRowIndex = PosNextRow;
                    break;
            }
        }
        #endregion
    }
}
