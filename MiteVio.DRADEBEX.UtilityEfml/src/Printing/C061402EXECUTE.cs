/*
 * Builds the two-column track result list for a combined event as Excel output: competitor, lap
 * and entry-count data are loaded once, then one of three paths writes the list for a single
 * workbook, for each round in its own workbook, or as a sheet added to an all-events workbook.
 * Every path lists each round/heat group through OutputROUNDKUMI, which writes the heat title,
 * header and competitor rows, then moves the cursor with SetPositionNext. That cursor state
 * (PosCol, PosDefaltRow, PosNextRow, RecordCount) places odd-numbered groups in the left column
 * and even-numbered ones in the right. ResultFlg, set per group, switches the header and rows
 * between a results layout and a blank start-list layout, and a lap table may follow the last
 * group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using CoreUtility = MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{  
    /// <summary>
    /// Result-list printer for the two-column combined-event track sheet. The inherited helpers
    /// mRecordingUnits, mAdvancingType and mAthleticEvents are only set while EXECUTE runs.
    /// </summary>
    class C061402EXECUTE : C061401EXECUTE
    {
        /// <summary>
        /// Entry count from SQL_SEL024b, used only by BrankKUMI to size blank heats when lanes
        /// vary. It changes only when the query returns a positive count, so a new instance keeps 0
        /// otherwise.
        /// </summary>
        private int m_intEntrySuu;
        /// <summary>
        /// Number of round/heat groups being printed, the divisor BrankKUMI uses for varying lanes.
        /// The whole-event paths count every round, while ExecuteRound counts only its own round.
        /// </summary>
        private int m_intKumiSuu;
        /// <summary>
        /// Top row of the current column pair. A right-column group is written starting from this
        /// row so it lines up with its left-column partner.
        /// </summary>
        protected int PosDefaltRow;
        /// <summary>
        /// Lowest row reached so far by either group in the current pair. The next pair starts two
        /// rows below it.
        /// </summary>
        protected int PosNextRow;
        /// <summary>
        /// Start column of the group being written: 1 for the left column and 19 for the right.
        /// </summary>
        protected int PosCol;
        /// <summary>
        /// 1-based count of groups placed since the last SetPositionFirst. Odd means the next group
        /// goes in the left column and even means the right one.
        /// </summary>
        protected int RecordCount;
        /// <summary>
        /// Comment texts read from the "DontFinish" and "Disqualification" settings. OutputBanhen
        /// looks for them in a competitor's comment to decide whether to print 0 points.
        /// </summary>
        protected string mCommentStr;
        protected string mCommentStr2;
        #region 公開クラス

        /// <summary>
        /// Entry point: loads the data, picks the output path from PrintingFormFLG and drops the
        /// helper objects afterwards. A form value other than the three handled ones writes
        /// nothing.
        /// </summary>
        internal void EXECUTE()
        {
            // These helpers must exist before any output method runs: OutputMainList, BrankKUMI
            // and the lap-table check call mAthleticEvents, and OutputBanhen uses mRecordingUnits.
            mRecordingUnits = new RecordingUnits();
            mAdvancingType = new AdvancingType();
            mAthleticEvents = new AthleticEvents();
     
            //SQL「基本データ取得]
            DataView dtvKyougishaInf = SQLTrack();                          //ﾄﾗｯｸ競技得点資格ｻﾌﾞ・選手基本・選手個人所属・選手個人所属履歴・校コード・所属名称(基本・カナ)・所属名称(基本・略称)・所属名称(個人)

            // Right edge of the print area. The right column starts at 19 and a group spans 16
            // columns past its start, so 19 + 16 = 35. OutputLapHyo gets it by ref and may widen
            // it.
            Int32 intRightEndColIndex = 35;

            DataView dtvLapInf = SQL_LapView();
            DataView dtvLapInf_Result = SQL_LapResultView();

            // Looked up once per run so OutputBanhen can compare every competitor comment against
            // the same two texts.
            mCommentStr = CoreUtility.PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            mCommentStr2 = CoreUtility.PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;

            // 出力対象競技までの学校数と個人登録者数取得
            CoreUtility.DataAccess.QueryEvaluators.SQL_SEL024bParameters sql_SEL024bmemberPara = new CoreUtility.DataAccess.QueryEvaluators.SQL_SEL024bParameters();
            sql_SEL024bmemberPara.TAIKAINO = base.ValueTAIKAINO;
            sql_SEL024bmemberPara.KYOGINO = base.ValueKYOGINO;
            CoreUtility.DataAccess.QueryEvaluators.SQL_SEL024b SQL_SEL024bMember = CoreUtility.DataAccess.CompetitionManagement.ExecuteSQL_SEL024b(sql_SEL024bmemberPara);
            
            //参加者数カウント
            if (SQL_SEL024bMember.Items.Length > 0 && SQL_SEL024bMember.Items[0].COUNT > 0)
            {
                // Only a positive count replaces the field. With no rows or a zero count,
                // BrankKUMI divides whatever value the field already holds.
                m_intEntrySuu = SQL_SEL024bMember.Items[0].COUNT; //参加者数
            }
            
            // Each branch receives the same competitor view and lap views. The calendar branch
            // splits the data by round and writes one workbook per round.
            switch (PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    ExecuteCalendaer(dtvKyougishaInf, intRightEndColIndex, dtvLapInf, dtvLapInf_Result);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    ExecuteAll(dtvKyougishaInf, intRightEndColIndex, dtvLapInf, dtvLapInf_Result);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColIndex, dtvLapInf, dtvLapInf_Result);
                    break;

            }

            // Cleared only after a path returns normally. If a path throws, the exception leaves
            // EXECUTE before these lines run.
            mRecordingUnits = null;
            mAdvancingType = null;
            mAthleticEvents = null;
        }

        #endregion
        #region 内部関数

        /// <summary>
        /// 全種目リザルト出力処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRightEndColIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapInf_Result"></param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, Int32 intParamRightEndColIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            #region Excel出力
            // Adds this event as a sheet of the combined all-events workbook. It copies the
            // C061402 template sheet, names it, lays out every round/heat group in two columns,
            // optionally adds the lap table and ends the job. On failure the workbook object is
            // disposed and the exception is rethrown.
            ExcelExClass exlExcelFile = null;

            try
            {
                BaseInfo.AllResultListSeetIndex intSeetIndex;
                intSeetIndex = BaseInfo.AllResultListSeetIndex.C061402;
                // Stored in the inherited field so other code can tell which template sheet this
                // output used.
                ValueAllResultListSeetIndex = intSeetIndex;

                string strOutputSavePathTemplate;

                // The combined path serves as both the template and the output path of
                // ExcelExClass below, so this event's sheet is written into that same workbook.
                strOutputSavePathTemplate = Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                exlExcelFile = new ExcelExClass(ValueOutputFlg, strOutputSavePathTemplate, strOutputSavePathTemplate);
                exlExcelFile.Open();

                // The template sheet at this index is copied and the copy is selected, so every
                // later write goes to the new sheet and the template stays unchanged.
                int intNewSheetID = exlExcelFile.SheetCopy((int)intSeetIndex);
                exlExcelFile.SheetsSelect(intNewSheetID);

                Int32 intLapIndex, intYosenNo;
                String strSheetMei = SQL_Kyogimei(out intLapIndex, out intYosenNo);
                // Sheet name is the event number, sub number and event name joined by underscores,
                // for example 12_1_<event name>.
                exlExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + ValueSubNo.ToString() + "_" + strSheetMei);

                // Output_Header3 returns the last header row. The group area begins below two
                // spacer rows.
                int intRowIndex = Output_Header3(intParamRightEndColIndex, exlExcelFile);

                //ラップ表用データ（２組目以降は終端の行番号＋１行分を内包する）
                List<C060901EXECUTE.LapRow> huntLapInfo = new List<C060901EXECUTE.LapRow>();
                int t_intTargetRowIndex;
                // The first row below the header is set to height 15 and the next to height 6. The
                // cursor then moves past both, so the first group starts three rows below
                // intRowIndex.
                t_intTargetRowIndex = intRowIndex + 1;  //組距離下線位置
                ExcelWriteFormat excelFompat = new ExcelWriteFormat();
                exlExcelFile.SetRowHeight(t_intTargetRowIndex, 1, 15, excelFompat);
                t_intTargetRowIndex++;
                exlExcelFile.SetRowHeight(t_intTargetRowIndex, 1, 6, excelFompat);
                t_intTargetRowIndex++;
                
                // ロジック
                // 組情報を表示する
                // 　組情報を表示するたびに組数をカウントする
                // 　カウントした数字がEvenだったらページ再開の定義
                // カウントした数字がOddだったらページ継続点の定義

                // 組情報リスト作成
                DataTable dtbKumiList = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // Distinct (ROUNDNO, KUMINO) pairs, sorted so groups print round by round and heat
                // by heat. Each pair drives one OutputROUNDKUMI call below.
                DataView dtvKumiList = new DataView(dtbKumiList);
                dtvKumiList.Sort = "ROUNDNO,KUMINO";

                // 組毎を先に処理を行う
                int roundNo = 0;

                // Starting from the first group's round means the first iteration never counts as
                // a round change. With no groups the value stays int.MinValue and the loop is
                // skipped.
                int preRoundNo = int.MinValue;
                if (0 < dtvKumiList.Count)
                {
                    preRoundNo = (MyParse.TO_Int(dtvKumiList[0].Row["ROUNDNO"]));
                }
                // Resets the cursor to the left column at the current row with RecordCount 1,
                // before any group is placed.
                SetPositionFirst(ref t_intTargetRowIndex);

                m_intKumiSuu = dtvKumiList.Count;

                int kumiNo = 0;
                for (int iLoopcnt = 0; iLoopcnt < (dtvKumiList.Count); iLoopcnt++)
                {
                    DataRow drwKumiList = dtvKumiList[iLoopcnt].Row;
                    roundNo = MyParse.TO_Int(drwKumiList["ROUNDNO"]);
                    // Publishes the round being printed in the inherited m_RoundNo before this
                    // group's rows are written.
                    m_RoundNo = roundNo;
                    kumiNo = MyParse.TO_Int(drwKumiList["KUMINO"]);

                    // Narrows the caller's shared view to one group and copies the matching rows
                    // into a new table. The filter of the last group stays on that view after the
                    // loop.
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", roundNo, kumiNo);
                    DataTable dtbWork = dtvParamKyougishaInf.ToTable();
                    DataView dtvExTargetInf = new DataView(dtbWork);
                    // A new DataView starts unsorted, so the source's sort is applied again to
                    // keep competitor order.
                    dtvExTargetInf.Sort = dtvParamKyougishaInf.Sort;    //それぞれここで改めて割り当てる

                    // ページ繰り返し点の判定
                    bool pagePoint = false;
                    int resto;
                    // This test uses the RecordCount left by the previous group. An odd count
                    // means this group opens a new left/right pair, so a page break is registered
                    // at its first row. Example: groups 1, 3 and 5 get breaks.
                    System.Math.DivRem(RecordCount, 2, out resto);
                    if (resto == 1)
                    {
                        pagePoint = true;
                    }

                    if (true == pagePoint)
                    {
                        exlExcelFile.AddPageBreakPoint(t_intTargetRowIndex);
                    }

                    // 表示設定
                    // 予選決勝切替時
                    if (preRoundNo != roundNo)
                    {
                        // A new round whose previous round ended with only a left-column group
                        // first steps to the next pair. This keeps two rounds from sharing a row.
                        SetPositionRound(ref t_intTargetRowIndex);
                    }

                    if (iLoopcnt == 0 || preRoundNo != roundNo)
                    {
                        preRoundNo = roundNo;
                        // Starts a fresh pair for the new round: column 1 with RecordCount back to
                        // 1. On the first iteration it repeats the reset done before the loop.
                        SetPositionFirst(ref t_intTargetRowIndex);
                    }

                    // Each LapRow records the round, its title and the heat number for the lap
                    // table.
                    huntLapInfo.Add(OutputROUNDKUMI(dtvExTargetInf, exlExcelFile, ref t_intTargetRowIndex));

                }

                // Turns the cursor into the row just past the tallest printed group, which is used
                // as the end row for the lap table, print area and print line.
                SetPositionFinal(ref t_intTargetRowIndex);

                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && (IniCov.Visible_LapHyo))
                {
                    exlExcelFile.AddPageBreakPoint(t_intTargetRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    // The lap table starts on a new page below the groups, and it may advance the
                    // row and widen the right edge that the print area uses next.
                    OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, huntLapInfo, ref t_intTargetRowIndex, ref intParamRightEndColIndex, exlExcelFile);
                }

                
                // The print area runs from column 1 to the right edge, down to the final row
                // reached after the groups and any lap table.
                exlExcelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, t_intTargetRowIndex, intParamRightEndColIndex);

                exlExcelFile.SetPrintLine(t_intTargetRowIndex);
                // Only events with varying lanes adjust their rows at the last row. Fixed-lane
                // events are left unchanged.
                SetAdjustRowForLaneHendo(t_intTargetRowIndex, exlExcelFile);

                //凡例
                string strFooder = CommentCov.FooterText();
                // When the footer text is exactly the legend label with a trailing space, no
                // abbreviations were collected, so the footer is left empty. Otherwise the legend
                // is written in the Excel 7-point font code &07.
                if (strFooder.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(String.Empty);
                }
                // Clears the collected comment abbreviations so the next output builds its legend
                // from its own rows.
                CommentCov.ListClear();

                //種目ごとの出力：最後のシートまで
                if (ValueAllProgramResultOutputLast)
                {
                    // Runs only for the last event. Sheets are deleted from index 35 down to 1, so
                    // removing one sheet never shifts the indexes still waiting to be deleted.
                    for (Int32 iLoopCount = 35; 0 < iLoopCount; iLoopCount--)
                    {
                        exlExcelFile.DeleteSheet(iLoopCount);

                    }
                }

                exlExcelFile.AllSheetPrintOn();

                // EndJob receives the report id. Clearing the reference keeps the catch block from
                // disposing a workbook that has already been handed off.
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception e)
            {
                // Disposes the partly written workbook before the exception goes back to EXECUTE.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw e;
            }
            #endregion 
        }


        /// <summary>
        /// 全競技リザルト出力処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intRightEndColIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapInf_Result"></param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, Int32 intRightEndColIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            #region Excel出力
            // Writes one event's two-column result list to its own workbook from the 061402
            // template. The group loop matches the all-events path, but no template sheet is
            // copied or renamed and no sheets are deleted.
            ExcelExClass exlExcelFile = null;

            try
            {
                string strOutputSavePath = string.Empty;

                // The save path depends on the output mode: a visible Excel file is saved only
                // when an Excel folder is configured, HTML uses its own path, and otherwise the
                // path stays empty.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {

                    Int32 intLapIndex, intYosenNo;
                    String strSheetMei;

                    if (!string.IsNullOrEmpty(ValueExcelOutputSavePath))
                    {
                        strSheetMei = SQL_Kyogimei(out intLapIndex, out intYosenNo);
                        // The file name comes from GetFileNameForKyougiPrint, which replaces the
                        // event name returned by SQL_Kyogimei on the line before.
                        strSheetMei = GetFileNameForKyougiPrint();

                        // SheetMeiCheck may rewrite the name by ref before the fixed suffix is
                        // added.
                        SheetMeiCheck(ref strSheetMei);

                        // Example: a name "X" becomes "X_リザルトリスト.xls" inside the Excel output
                        // folder.
                        strSheetMei += "_リザルトリスト.xls";
                        strOutputSavePath = Path.Combine(ValueExcelOutputSavePath, strSheetMei);
                    }

                }
                else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    strOutputSavePath = ValueHtmlOutputPath;
                }

                // Template and output paths are separate here, so the workbook is written to
                // strOutputSavePath and the template is not overwritten.
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\061402リザルトリスト（混成トラック２列）.xls"), strOutputSavePath);
                exlExcelFile.Open();

                int intRowIndex = Output_Header3(intRightEndColIndex, exlExcelFile);

                //ラップ表用データ（２組目以降は終端の行番号＋１行分を内包する）
                List<C060901EXECUTE.LapRow> huntLapInfo = new List<C060901EXECUTE.LapRow>();
                int t_intTargetRowIndex;
                t_intTargetRowIndex = intRowIndex + 1;  //組距離下線位置
                ExcelWriteFormat excelFompat = new ExcelWriteFormat();
                exlExcelFile.SetRowHeight(t_intTargetRowIndex, 1, 15, excelFompat);
                t_intTargetRowIndex++;
                exlExcelFile.SetRowHeight(t_intTargetRowIndex, 1, 6, excelFompat);
                t_intTargetRowIndex++;

                // ロジック
                // 組情報を表示する
                // 　組情報を表示するたびに組数をカウントする
                // 　カウントした数字がEvenだったらページ再開の定義
                // カウントした数字がOddだったらページ継続点の定義

                // 組情報リスト作成
                DataTable dtbKumiList = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dtvKumiList = new DataView(dtbKumiList);
                dtvKumiList.Sort = "ROUNDNO,KUMINO";

                // 組毎を先に処理を行う
                int preRoundNo = int.MinValue;
                if (0 < dtvKumiList.Count)
                {
                    preRoundNo = (MyParse.TO_Int(dtvKumiList[0].Row["ROUNDNO"]));
                }
                SetPositionFirst(ref t_intTargetRowIndex);

                // Counts the groups of every round, which is the divisor BrankKUMI uses when a
                // heat has no lane data and lanes vary.
                m_intKumiSuu = dtvKumiList.Count;

                for (int iLoopcnt = 0; iLoopcnt < (dtvKumiList.Count); iLoopcnt++)
                {
                    DataRow drwKumiList = dtvKumiList[iLoopcnt].Row;
                    int iRoundNo = MyParse.TO_Int(drwKumiList["ROUNDNO"]);
                    m_RoundNo = iRoundNo;
                    Int32 iKUMINO = MyParse.TO_Int(drwKumiList["KUMINO"]);


                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", iRoundNo, iKUMINO);
                    DataTable dtbWork = dtvParamKyougishaInf.ToTable();
                    DataView dtvExTargetInf = new DataView(dtbWork);
                    dtvExTargetInf.Sort = dtvParamKyougishaInf.Sort;    //それぞれここで改めて割り当てる

                    // ページ繰り返し点の判定
                    bool pagePoint = false;
                    int resto;
                    System.Math.DivRem(RecordCount, 2, out resto);
                    if (resto == 1)
                    {
                        pagePoint = true;
                    }

                    if (true == pagePoint)
                    {
                        exlExcelFile.AddPageBreakPoint(t_intTargetRowIndex);
                    }

                    // 表示設定
                    // 予選決勝切替時
                    if (preRoundNo != iRoundNo)
                    {
                        SetPositionRound(ref t_intTargetRowIndex);
                    }
                    
                    if (iLoopcnt == 0 || preRoundNo != iRoundNo)
                    {
                        preRoundNo = iRoundNo;
                        SetPositionFirst(ref t_intTargetRowIndex);
                    }

                    huntLapInfo.Add(OutputROUNDKUMI(dtvExTargetInf, exlExcelFile, ref t_intTargetRowIndex));
                }

                // Same finish as the all-events path: the final row feeds the lap table, print
                // area, print line and row adjustment.
                SetPositionFinal(ref t_intTargetRowIndex);

                // ラップ表も出力
                // ラップ算出種目の場合しか出力されない
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && (IniCov.Visible_LapHyo))
                {
                    //ラップ表
                    exlExcelFile.AddPageBreakPoint(t_intTargetRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);

                    OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, huntLapInfo, ref t_intTargetRowIndex, ref intRightEndColIndex, exlExcelFile);
                }

                exlExcelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, t_intTargetRowIndex, intRightEndColIndex);
                exlExcelFile.SetPrintLine(t_intTargetRowIndex);
                SetAdjustRowForLaneHendo(t_intTargetRowIndex, exlExcelFile);

                //凡例
                string strFooder;
                strFooder = CommentCov.FooterText();
                if (strFooder.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(String.Empty);
                }
                CommentCov.ListClear();

                exlExcelFile.AllSheetPrintOn();

                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw;
            }
            #endregion 
        }

        /// <summary>
        /// 日程単位リザルト出力処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRightEndColIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapInf_Result"></param>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, Int32 intParamRightEndColIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            //予選/決勝情報を取得
            DataTable dtbWork = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO" });
            // One row per distinct round, in ascending order, so each round gets its own workbook
            // in ExecuteRound.
            DataView dtvExTargetInf = new DataView(dtbWork);
            dtvExTargetInf.Sort = "ROUNDNO";


            for (int iLoopcnt = 0; iLoopcnt < (dtvExTargetInf.Count); iLoopcnt++)
            {
                Int32 iROUNDNO = MyParse.TO_Int(dtvExTargetInf[iLoopcnt].Row["ROUNDNO"]);
                // Narrows the caller's view to the round and copies it. ExecuteRound then filters
                // the same shared view again by heat.
                dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", iROUNDNO);
                dtbWork = dtvParamKyougishaInf.ToTable();
                DataView dtvExKYOUGIROUNDInf = new DataView(dtbWork);
                dtvExKYOUGIROUNDInf.Sort = dtvParamKyougishaInf.Sort;    //それぞれここで改めて割り当てる

                // Each call opens, fills and ends a separate workbook, so a failure in a later
                // round leaves earlier rounds already output.
                ExecuteRound(dtvExKYOUGIROUNDInf, iROUNDNO, intParamRightEndColIndex, dtvParamLapInf, dtvParamLapInf_Result);
            }
        }

        /// <summary>
        /// 日程・予選/決勝単位リザルト出力処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRoundNo"></param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, Int32 intParamRoundNo, Int32 intParamRightEndColIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            #region Excel出力

            // Writes one round's groups to a workbook built from the 061402 template. Unlike the
            // other paths it breaks the page before every heat, has no round-change handling and
            // sets the print area after the footer.
            ExcelExClass exlExcelFile = null;

            try
            {
                //Excel出力
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\061402リザルトリスト（混成トラック２列）.xls"), GetOutPath("\\Printing\\061402リザルトリスト（混成トラック２列）.xls"));
                // The output path comes from GetOutPath with the same relative name as the
                // template.
                exlExcelFile.Open();

                // Writes go to the first sheet of the template as it is, with no sheet copy.
                exlExcelFile.SheetsSelect(1);

                int intRowIndex = Output_Header3(intParamRightEndColIndex, exlExcelFile);



                //組情報を取得
                DataTable dtbWork = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dtvExTargetInf = new DataView(dtbWork);
                dtvExTargetInf.Sort = "ROUNDNO,KUMINO";
                // Only this round's heats are counted, so the blank-heat division in BrankKUMI is
                // per round here.
                m_intKumiSuu = dtvExTargetInf.Count;

                Int32 iKUMINO;
                int t_intTargetRowIndex;

                //ラップ表用データ（２組目以降は終端の行番号＋１行分を内包する）
                List<C060901EXECUTE.LapRow> huntLapInfo = new List<C060901EXECUTE.LapRow>();

                t_intTargetRowIndex = intRowIndex + 1;  //組距離下線位置
                ExcelWriteFormat excelFompat = new ExcelWriteFormat();
                exlExcelFile.SetRowHeight(t_intTargetRowIndex, 1, 15, excelFompat);
                t_intTargetRowIndex++;
                exlExcelFile.SetRowHeight(t_intTargetRowIndex, 1, 6, excelFompat);
                t_intTargetRowIndex++;
                // The cursor resets once for the round. After that, SetPositionNext alternates
                // left and right columns for every heat.
                SetPositionFirst(ref t_intTargetRowIndex);
                for (int iLoopcnt = 0; iLoopcnt < (dtvExTargetInf.Count); iLoopcnt++)
                {
                    iKUMINO = MyParse.TO_Int(dtvExTargetInf[iLoopcnt].Row["KUMINO"]);
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, iKUMINO);
                    dtbWork = dtvParamKyougishaInf.ToTable();
                    DataView dtvExKYOUGIInf = new DataView(dtbWork);
                    dtvExKYOUGIInf.Sort = dtvParamKyougishaInf.Sort;    //それぞれここで改めて割り当てる

                    // A page break is registered at every heat's start row, whichever column the
                    // heat falls in.
                    exlExcelFile.AddPageBreakPoint(t_intTargetRowIndex);

                    huntLapInfo.Add(OutputROUNDKUMI(dtvExKYOUGIInf, exlExcelFile, ref t_intTargetRowIndex));
                }

                SetPositionFinal(ref t_intTargetRowIndex);

                // ラップ算出種目の場合しか出力されない
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && (IniCov.Visible_LapHyo))
                {
                    //ラップ表
                    exlExcelFile.AddPageBreakPoint(t_intTargetRowIndex);
                    // Only a page break comes before the lap table here; no break title is added
                    // as in the other two paths.
                    OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, huntLapInfo, ref t_intTargetRowIndex, ref intParamRightEndColIndex, exlExcelFile);
                }

                SetAdjustRowForLaneHendo(t_intTargetRowIndex, exlExcelFile);

                //凡例
                string strFooder;
                strFooder = CommentCov.FooterText();
                if (strFooder.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(String.Empty);
                }
                CommentCov.ListClear();

                // Uses the same 35-column right edge unless OutputLapHyo widened it.
                exlExcelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, t_intTargetRowIndex, intParamRightEndColIndex);

                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw;
            }
            #endregion
        }

        /// <summary>
        /// 組別情報リザルト出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile">出力Excelファイル</param>
        /// <param name="intParamExcelRow">出力行位置</param>
        private C060901EXECUTE.LapRow OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRow)
        {
            //項目取得準備
            DataRow dtrWork = dtvParamKyougishaInf[0].Row;
            // Writes one round/heat group at the current cursor and returns its lap-table key. The
            // view must hold at least one row, which holds here because every group comes from
            // rows that exist. Heat-level values are read from the first row.
            Int32 intROUNDNO = MyParse.TO_Int(dtrWork["ROUNDNO"]);

            //タイトル変換
            Int32 intKUMINO = MyParse.TO_Int(dtrWork["KUMINO"]);
            String strROUNDMEI = MyParse.TO_Char(dtrWork["ROUNDMEI"]);
            Int32 intLANE = MyParse.TO_Int(dtrWork["LANE"]);
            Int32 intKUMISUU = MyParse.TO_Int(dtrWork["KUMISUU"]);

            // LapRow is a struct, so it is filled field by field without new.
            C060901EXECUTE.LapRow KeyRow;
            KeyRow.RoundNo = intROUNDNO;
            // The title comes from RoundTitle, using the round name, heat count, heat number and
            // whether this is the last round.
            KeyRow.RoundMei = RoundTitle(intROUNDNO, strROUNDMEI, intKUMISUU, intKUMINO, XmlCov.LastRoundCheck(intROUNDNO));
            KeyRow.KumiNo = intKUMINO;


            ResultSort objResultSort = new ResultSort(ValueSortID);

            // ResultFlg is shared state read by OutputKumiHeader, OutputMainList and OutputBanhen.
            // When PrintKyogiFlgCheck returns true they print the start-list layout; otherwise
            // they print results.
            if (objResultSort.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, 0, SyumokuKbn))
            {
                ResultFlg = false;
            }
            else
            {
                ResultFlg = true;
            }

            //組名
            OutputKumi2(intROUNDNO, intKUMINO, intParamExcelRow, PosCol, exlParamExcelFile);
            //リレー他予選記録用タイトル設定
            string strWork = string.Empty;
            // The wind value is read only when the heat has a lane. Otherwise an empty string is
            // written in the wind cell.
            if (intLANE != int.MinValue)
            {
                strWork = MyParse.TO_Char(dtrWork["KAZE"]);
            }

            if (ResultFlg)
            {
                // The wind cell sits at the record column, 12, for results and at 14 for the
                // start-list layout.
                OutputKaze2(intParamExcelRow, PosCol + 12, strWork, exlParamExcelFile);
            }
            else
            {
                OutputKaze2(intParamExcelRow, PosCol + 14, strWork, exlParamExcelFile);
            }

            // The header row goes directly below the heat-name row. OutputKumiHeader and
            // OutputMainList then advance the row by ref.
            intParamExcelRow = intParamExcelRow + 1;
            //ヘッダー行出力
            OutputKumiHeader(PosCol, intROUNDNO, ref intParamExcelRow, exlParamExcelFile);
            //明細行出力
            OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamExcelRow, PosCol);

            // Moves the cursor to the other column or the next pair, depending on RecordCount
            // parity.
            SetPositionNext(ref intParamExcelRow);

            return KeyRow;
        }


        /// <summary>
        /// リザルトの明細行出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamExcelStartColIndex"></param>
        private void OutputMainList(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, int intParamExcelStartColIndex)
        {
            // Writes the competitor rows of one group. Each competitor, blank lane or padding slot
            // takes two rows, and the row is advanced by ref to the end of the group.
            int intIndex;
            Int32 intKUMINO, intROUNDNO, intLane, intSELSTARTLANE, intSELSTARTLANESUU;
            System.Collections.Hashtable objHashtable = new System.Collections.Hashtable();

            DataRow dtrWork = dtvParamKyougishaInf[0].Row;
            intROUNDNO = MyParse.TO_Int(dtrWork["ROUNDNO"]);
            // The start lane and lane count used for this round come from XmlCov and are used for
            // lane ordering and blank heats.
            XmlCov.RoundChkLane(intROUNDNO, out intSELSTARTLANE, out intSELSTARTLANESUU);

            // 条件判定を行うように変更する
            intLane = MyParse.TO_Int(dtrWork["LANE"]);
            // A heat whose first row has no lane is printed as a blank table with empty lane slots
            // instead of competitor data.
            if (intLane == int.MinValue)
            {
                // レーン未設定の場合は空表で処理を行う
                intParamExcelRowIndex = BrankKUMI(intParamExcelRowIndex, intParamExcelStartColIndex, intSELSTARTLANE, intSELSTARTLANESUU, exlParamExcelFile);
                return;
            }


            // Lane types other than fixed (KOTEI) and varying (HENDOU) write nothing and leave the
            // row unchanged.
            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:
                    if (ResultFlg)
                    {
                        for (int iLoopcnt = 0; iLoopcnt < dtvParamKyougishaInf.Count; iLoopcnt++)
                        {
                            // Results keep the view's sort order and print at most LaneMax
                            // competitors. Any further rows are not printed.
                            if (LaneMax <= iLoopcnt)
                            {
                                break;
                            }

                            dtrWork = dtvParamKyougishaInf[iLoopcnt].Row;
                            OutputBanhen(dtrWork, intParamExcelRowIndex, intParamExcelStartColIndex, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;
                        }

                        #region 指定のレーン数を使用していない場合、レーン数の行を設ける
                        // Pads the group to LaneMax - 1 slots of two rows each. Example: LaneMax 8
                        // and 5 competitors add 2 empty slots, 14 rows in all.
                        for (int iLoopcnt = (dtvParamKyougishaInf.Count); iLoopcnt < LaneMax - 1; iLoopcnt++)
                        {
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;
                        }
                        #endregion

                    }
                    else
                    {
                        // レーン順に変更
                        for (intIndex = 0; intIndex < dtvParamKyougishaInf.Count; intIndex++)
                        {
                            dtrWork = dtvParamKyougishaInf[intIndex].Row;
                            intLane = MyParse.TO_Int(dtrWork["LANE"]);
                            // Maps each lane to the first row holding it. A later row with the
                            // same lane is ignored.
                            if (!objHashtable.Contains(intLane))
                            {
                                objHashtable.Add(intLane, intIndex);
                            }
                        }
                        int iCnt = 0;
                        // Example: start lane 2 and count 6 give lanes 2 to 7. Each lane prints
                        // its competitor or a blank lane, using two rows.
                        for (iCnt = intSELSTARTLANE; iCnt < intSELSTARTLANE + intSELSTARTLANESUU; iCnt++)
                        {
                            if (objHashtable.Contains(iCnt))
                            {
                                intIndex = (int)objHashtable[iCnt];
                                dtrWork = dtvParamKyougishaInf[intIndex].Row;
                                intROUNDNO = MyParse.TO_Int(dtrWork["ROUNDNO"]);
                                intKUMINO = MyParse.TO_Int(dtrWork["KUMINO"]);
                                intLane = iCnt;
                                OutputBanhen(dtrWork, intParamExcelRowIndex, intParamExcelStartColIndex, exlParamExcelFile);
                            }
                            else //レーンに選手が割当っていない（未使用のレーン）場合に空表処理
                            {
                                // Empty lanes still print the lane number and result underlines so
                                // the sheet can be filled in by hand.
                                BrankLane(intParamExcelRowIndex, intParamExcelStartColIndex, iCnt, exlParamExcelFile);
                            }
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;
                        }

                        //指定のレーン数を使用していない場合、レーン数の行を設ける
                        for (; iCnt < LaneMax; iCnt++)
                        {
                            // iCnt is a lane number here, so with lanes 2 to 7 and LaneMax 9, lane
                            // 8 gets one more empty slot.
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;
                        }
                    }
                    break;
                case AthleticEvents.LANETYPE.HENDOU:
                    // With varying lanes every competitor prints in view order, with no cap and no
                    // padding.
                    for (intIndex = 0; intIndex < dtvParamKyougishaInf.Count; intIndex++)
                    {
                        dtrWork = dtvParamKyougishaInf[intIndex].Row;
                        OutputBanhen(dtrWork, intParamExcelRowIndex, intParamExcelStartColIndex, exlParamExcelFile);
                        intParamExcelRowIndex = intParamExcelRowIndex + 2;
                    }
                    break;
            }
        }

        /// <summary>
        /// 種目でLaneの制限がない場合はこちらを使用
        /// BrankLaneを組み合わせて使用
        /// </summary>
        private int BrankKUMI(int intParamRowIndex, int intParamColIndex, int intParamStartLane, int intParamLaneSuu, ExcelExClass exlParamExcelFile)
        {
            // Prints a heat with no lane data as numbered empty lanes with underlines and returns
            // the row after the last slot. Fixed lanes use the configured count, and varying lanes
            // spread the entries over the heats.
            ExcelWriteFormat wfobjSetYokoIchiHyoujun = new ExcelWriteFormat();
            wfobjSetYokoIchiHyoujun.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;


            int iLoopcnt;
            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:
                default:

                    // A lane count equal to LaneMax is replaced by the Lane_Num profile value.
                    // When that profile value is missing (int.MinValue), LaneMax is kept.
                    if (intParamLaneSuu == LaneMax)
                    {
                        intParamLaneSuu = MyParse.TO_Int(Utility.PrivateProFile.Lane_Num);
                        if (intParamLaneSuu == int.MinValue)
                        {
                            intParamLaneSuu = LaneMax;
                        }
                    }
                    break;

                case AthleticEvents.LANETYPE.HENDOU:
                    intParamStartLane = 1;
                    // The count is the entries per heat rounded up. Example: 17 entries in 3 heats
                    // gives 17 / 3 = 5 with remainder 2, so 6 lanes numbered from 1.
                    intParamLaneSuu = m_intEntrySuu / m_intKumiSuu;
                    if (m_intEntrySuu % m_intKumiSuu != 0)
                    {
                        intParamLaneSuu++;
                    }
                    break;
            }

            // Each slot prints the lane number on the lower row and underlines the number, name,
            // affiliation, rank, record (columns 12 to 14) and points cells.
            for (iLoopcnt = intParamStartLane; iLoopcnt < intParamStartLane + intParamLaneSuu; iLoopcnt++)
            {
                //ﾚｰﾝ欄
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColIndex + 2, iLoopcnt.ToString());
                //ﾅﾝﾊﾞｰ欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 4, intParamRowIndex + 1, intParamColIndex + 4);
                //氏名欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 6, intParamRowIndex + 1, intParamColIndex + 6);
                //所属欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 8, intParamRowIndex + 1, intParamColIndex + 8);
                //順位欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 10, intParamRowIndex + 1, intParamColIndex + 10);
                //記録欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 12, intParamRowIndex + 1, intParamColIndex + 14);
                //得点アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 16, intParamRowIndex + 1, intParamColIndex + 16);
                intParamRowIndex = intParamRowIndex + 2;
            }
            // Compares lane numbers with LaneMax, so the padding fills up to lane LaneMax - 1.
            for (; iLoopcnt < LaneMax; iLoopcnt++)
            {
                intParamRowIndex = intParamRowIndex + 2;
            }
            // The caller uses the returned row as the group's end row.
            return intParamRowIndex;
        }

        /// <summary>
        /// Prints one unused lane: the lane number plus the rank, record and points underlines on
        /// the lower of its two rows. The row is not advanced; the caller adds two.
        /// </summary>
        private void BrankLane(int intParamRowIndex, int intParamColIndex, int intParamLane, ExcelExClass exlParamExcelFile)
        {
            try
            {
                //ﾚｰﾝ欄
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColIndex + 2, intParamLane.ToString());
                //順位欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 10, intParamRowIndex + 1, intParamColIndex + 10);
                //記録欄アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 12, intParamRowIndex + 1, intParamColIndex + 14);
                //得点アンダーライン
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColIndex + 16, intParamRowIndex + 1, intParamColIndex + 16);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// プロセスヘッダ出力
        /// </summary>
        /// <param name="intParamColStartIndex"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamTargetRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKumiHeader(Int32 intParamColStartIndex, Int32 intParamRoundNo, ref Int32 intParamTargetRowIndex, ExcelExClass exlParamExcelFile)
        {
            //水平方向：標準
            ExcelWriteFormat wfobjSetYokoIchiSyochu = new ExcelWriteFormat();
            // Writes the column headings for one group, one row high, and advances the row by one.
            // Column offsets match those used by OutputBanhen for the same ResultFlg value.
            wfobjSetYokoIchiSyochu.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            ExcelWriteFormat wfobjSetYokoIchiMigi = new ExcelWriteFormat();
            wfobjSetYokoIchiMigi.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            wfobjSetYokoIchiMigi.SetFontSize = 8;

            ExcelWriteFormat wfobjSetYokoIchiHidari = new ExcelWriteFormat();
            wfobjSetYokoIchiHidari.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            wfobjSetYokoIchiHidari.SetFontSize = 8;

            // The results header has rank first, points at 14 and a comment at 16. The start-list
            // header has rank at 10, points at 16 and no comment, and its underline starts at
            // column 2.
            if (ResultFlg)
            {

                //順位欄
                if (IsEnglishResult())
                {
                    // English output translates each heading through ToEnglishString and fits the
                    // longer ones to their cells.
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex, ToEnglishString("順位"), wfobjSetYokoIchiSyochu);

                    exlParamExcelFile.TextFit(intParamTargetRowIndex, intParamColStartIndex);
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 2, ToEnglishString(XmlCov.LeanTitle()), wfobjSetYokoIchiSyochu);
                    //ナンバー欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 4, ToEnglishString("ﾅﾝﾊﾞｰ"), wfobjSetYokoIchiSyochu);
                    //氏名欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 6, ToEnglishString("氏名"), wfobjSetYokoIchiSyochu);
                    //所属欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 8, ToEnglishString("所属"), wfobjSetYokoIchiSyochu);
                    //記録欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 12, ToEnglishString("記録"), wfobjSetYokoIchiMigi);
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, intParamColStartIndex + 12);
                    //得点欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 14, ToEnglishString("得点"), wfobjSetYokoIchiMigi);
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, intParamColStartIndex + 14);
                    //コメント
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 16, ToEnglishString("ｺﾒﾝﾄ"), wfobjSetYokoIchiSyochu);
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, intParamColStartIndex + 16);
                    //一行の下線
                    exlParamExcelFile.Line(intParamTargetRowIndex, intParamColStartIndex, intParamTargetRowIndex, intParamColStartIndex + 16);

                }
                else
                {
                    // The lane heading text comes from XmlCov.LeanTitle instead of a fixed string.
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex, "順位", wfobjSetYokoIchiSyochu);
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 2, XmlCov.LeanTitle(), wfobjSetYokoIchiSyochu);
                    //ナンバー欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 4, "ﾅﾝﾊﾞｰ", wfobjSetYokoIchiSyochu);
                    //氏名欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 6, "氏名", wfobjSetYokoIchiSyochu);
                    //所属欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 8, "所属", wfobjSetYokoIchiSyochu);
                    //記録欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 12, "記録", wfobjSetYokoIchiMigi);
                    //得点欄
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 14, "得点", wfobjSetYokoIchiMigi);
                    //コメント
                    exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 16, "ｺﾒﾝﾄ", wfobjSetYokoIchiSyochu);
                    //一行の下線
                    exlParamExcelFile.Line(intParamTargetRowIndex, intParamColStartIndex, intParamTargetRowIndex, intParamColStartIndex + 16);
                }
            }
            else
            {
                //レーン欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 2, XmlCov.LeanTitle(), wfobjSetYokoIchiSyochu);
                //ナンバー欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 4, "ﾅﾝﾊﾞｰ", wfobjSetYokoIchiSyochu);
                //氏名欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 6, "氏名", wfobjSetYokoIchiSyochu);
                //所属欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 8, "所属", wfobjSetYokoIchiSyochu);
                //順位欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 10, "順位", wfobjSetYokoIchiSyochu);
                //記録欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 12, "記録", wfobjSetYokoIchiHidari);
                //得点欄
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamColStartIndex + 16, "得点", wfobjSetYokoIchiHidari);
                //一行の下線
                exlParamExcelFile.Line(intParamTargetRowIndex, intParamColStartIndex + 2, intParamTargetRowIndex, intParamColStartIndex + 16);
            }

            // Competitor rows start directly below the header.
            intParamTargetRowIndex = intParamTargetRowIndex + 1;
        }

        /// <summary>
        /// 明細部(リレー以外)
        /// </summary>
        /// <param name="dtrParamKyougishaInf"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamStartColIndex"></param>
        /// <param name="exlExcelFile"></param>
        private void OutputBanhen(System.Data.DataRow dtrParamKyougishaInf, Int32 intParamRowIndex, Int32 intParamStartColIndex, ExcelExClass exlExcelFile)
        {
            // Writes one competitor across two rows: the upper row holds the kana name, regional
            // affiliation and any record message, and the lower row holds rank, lane, number,
            // name, affiliation and either results or blank underlines.
            bool dispExcel;

            // Stays false unless JyuniDisplayCov sets it. It is passed on to CommentCov.CovRyaku
            // with the comment.
            dispExcel = false;
            ExcelWriteFormat wfobjSetYokoIchiHidari = new ExcelWriteFormat();
            Int32 intDefaultFontSize = 7;
            Int32 intKyougisyaFontSize = 8;

            if (ResultFlg)
            {
                //順位の場合
                //順位欄
                exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]), out dispExcel));
            }

            //レーン欄
            exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 2, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));

            //ナンバー欄
            exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 4, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));
            //氏名欄
            exlExcelFile.Write(intParamRowIndex, intParamStartColIndex + 6, MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAKANA"]));
            exlExcelFile.TextFit(intParamRowIndex, intParamStartColIndex + 6);
            // The display name is built by IniCov.Write_Shimei from the name, grade and birth-year
            // fields.
            exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 6, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));
            exlExcelFile.TextFit(intParamRowIndex + 1, intParamStartColIndex + 6);
            //所属欄
            if (IniCov.Visible_Syozokuchi)
            {
                // Affiliation cells are written only when their setting is on, but each cell is
                // still fitted either way.
                exlExcelFile.Write(intParamRowIndex, intParamStartColIndex + 8, MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]));
            }
            exlExcelFile.TextFit(intParamRowIndex, intParamStartColIndex + 8);

            if (IniCov.Visible_Syozoku)
            {
                exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 8, MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"]));
            }
            exlExcelFile.TextFit(intParamRowIndex + 1, intParamStartColIndex + 8);

            if (ResultFlg)
            {   //記録欄上部メッセージ
                // One SQL_SEL0c06 query runs for each competitor row, keyed by meet, event, sub
                // number, round, heat and lane. The first non-empty EXTEND5 becomes the small
                // message above the record.
                string strResultMessage = string.Empty;
                CoreUtility.DataAccess.QueryEvaluators.SQL_SEL0c06Parameters sql_SEL0c06Para = new CoreUtility.DataAccess.QueryEvaluators.SQL_SEL0c06Parameters();
                sql_SEL0c06Para.TAIKAINO = MyParse.TO_Int(dtrParamKyougishaInf["TAIKAINO"]);
                sql_SEL0c06Para.KYOGINO = MyParse.TO_Int(dtrParamKyougishaInf["KYOGINO"]);
                sql_SEL0c06Para.SUBNO = MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]);
                sql_SEL0c06Para.ROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);
                sql_SEL0c06Para.KUMINO = MyParse.TO_Int(dtrParamKyougishaInf["KUMINO"]);
                sql_SEL0c06Para.LANE = MyParse.TO_Int(dtrParamKyougishaInf["LANE"]);
                CoreUtility.DataAccess.QueryEvaluators.SQL_SEL0c06 SQL_SEL0c06Result = CoreUtility.DataAccess.Printing.ExecuteSQL_SEL0c06(sql_SEL0c06Para);
                foreach (CoreUtility.DataAccess.QueryEvaluators.SQL_SEL0c06Unit sel0c06Unit in SQL_SEL0c06Result)
                {
                    if (!string.IsNullOrEmpty(sel0c06Unit.EXTEND5))
                    {
                        strResultMessage = sel0c06Unit.EXTEND5;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(strResultMessage))
                {
                    exlExcelFile.Write(intParamRowIndex, intParamStartColIndex + 12, strResultMessage, 6, false,
                                    Excel.XlHAlign.xlHAlignRight);
                }

                Int32 intROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);

                //記録欄
                decimal decKIROKU = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);
                Int32 intKIROKUFLG = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);

                string strKekkaValue;
                // With a record unit of 1, EventRecord formats the record and a zero value prints
                // blank. Otherwise RecordingUnits converts it using the record flag.
                if (ValueKirokuTani == 1)
                {
                    CoreUtility.MissionAssistant.EventRecord objERecord = new CoreUtility.MissionAssistant.EventRecord(decKIROKU);
                    if (objERecord.Value == 0)
                    {
                        strKekkaValue = string.Empty;
                    }
                    else
                    {
                        strKekkaValue = objERecord.ToString(KirokuKbn, 3);
                    }
                }
                else
                {
                    strKekkaValue = mRecordingUnits.ConvertDisplay(KirokuKbn, decKIROKU, SyumokuKbn, intKIROKUFLG);
                }
                exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 12, strKekkaValue);

                //得点欄
                exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 14, MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]));

                //コメント
                string strComment = CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), dispExcel);

                // 未完走＝棄権・失格でコメントを表示し、得点が空白だったら表示する
                string strTokuten = MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]);
                // A comment containing either configured text, with no points recorded, gets 0
                // written over the empty points cell.
                if (strComment.Contains(mCommentStr) || strComment.Contains(mCommentStr2))
                {
                    if (string.IsNullOrEmpty(strTokuten))
                    {
                        exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 14, "0");
                    }
                }

                exlExcelFile.Write(intParamRowIndex + 1, intParamStartColIndex + 16, strComment);
                exlExcelFile.TextFit(intParamRowIndex + 1, intParamStartColIndex + 16);
                //下線
                exlExcelFile.Line3(intParamRowIndex + 1, intParamStartColIndex, intParamRowIndex + 1, intParamStartColIndex + 16);
            }
            else
            {
                //予選得点表示の場合
                //順位欄アンダーライン
                exlExcelFile.Line3(intParamRowIndex + 1, intParamStartColIndex + 10, intParamRowIndex + 1, intParamStartColIndex + 10);
                //記録欄ｱﾝﾀﾞｰﾗｲﾝ
                exlExcelFile.Line3(intParamRowIndex + 1, intParamStartColIndex + 12, intParamRowIndex + 1, intParamStartColIndex + 14);
                //得点欄ｱﾝﾀﾞｰﾗｲﾝ
                exlExcelFile.Line3(intParamRowIndex + 1, intParamStartColIndex + 16, intParamRowIndex + 1, intParamStartColIndex + 16);
            }

            //上部
            //セルの書式(フォント設定)
            wfobjSetYokoIchiHidari.SetFontSize = intDefaultFontSize;
            // The upper row, columns 0 to 11, is set to 7-point type aligned to the bottom so it
            // sits close to the lower row.
            wfobjSetYokoIchiHidari.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlExcelFile.SetFormat(intParamRowIndex, intParamStartColIndex, intParamRowIndex, intParamStartColIndex + 11, wfobjSetYokoIchiHidari);

            wfobjSetYokoIchiHidari.Clear();
            // After Clear the format object carries only the 8-point size for the whole lower row,
            // up to column 16.
            wfobjSetYokoIchiHidari.SetFontSize = intKyougisyaFontSize;
            //下部
            exlExcelFile.SetFormat(intParamRowIndex + 1, intParamStartColIndex, intParamRowIndex + 1, intParamStartColIndex + 16, wfobjSetYokoIchiHidari);
        }

        /// <summary>
        /// 変動レーンの種目の場合、最終行で行の調整を行う
        /// </summary>
        protected void SetAdjustRowForLaneHendo(Int32 intParamRowIndex_Last, ExcelExClass exlParamExcelFile)
        {
            // Calls SetAdjustRow on the last row only for varying-lane events. Every other lane
            // type leaves the sheet unchanged.
            AthleticEvents.LANETYPE enLANETYPE;

            enLANETYPE = mAthleticEvents.GetLaneType(SyumokuKbn);

            switch (enLANETYPE)
            {
                case AthleticEvents.LANETYPE.HENDOU:
                    exlParamExcelFile.SetAdjustRow(intParamRowIndex_Last);
                    break;
            }
        }

        /// <summary>
        /// 出力位置初期化
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            // Resets the two-column cursor at the given row: left column, with that row as both
            // the pair top and the lowest row so far, and RecordCount 1. The row itself is not
            // changed.
            PosCol = 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// Moves the cursor after a group ends at intParamRowIndex. An odd RecordCount sends the
        /// next group to column 19 at the pair's top row, and an even one starts a new pair two
        /// rows below the taller group, in column 1.
        /// </summary>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            int intResString;

            //インデックス修正
            System.Math.DivRem(RecordCount, 2, out intResString);
            int intCase = intResString;

            switch (intCase)
            {
                case 1:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }
                    // Example: a pair starting at row 10 whose left group ends at row 20 records
                    // PosNextRow 20 and returns to row 10 for the right column.
                    intParamRowIndex = PosDefaltRow;
                    PosCol = 19;
                    break;
                case 0:
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }
                    // Continuing the example, a right group ending at row 24 makes PosNextRow 24,
                    // so the next pair starts at row 26 with both markers set there.
                    intParamRowIndex = PosNextRow + 2;
                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;
                    PosCol = 1;
                    break;
            }
            // The count always advances, so it stays in step with the groups placed since the last
            // reset.
            RecordCount++;
        }

        /// <summary>
        /// On a round change, an even RecordCount means a left group is still waiting for a
        /// partner. SetPositionNext is then called so the new round starts below the unfinished
        /// pair, not in its right column.
        /// </summary>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            int intResString;

            //インデックス修正

            System.Math.DivRem(RecordCount, 2, out intResString);
            int intCase = intResString;

            switch (intCase)
            {
                case 1:
                    break;
                case 0:
                    SetPositionNext(ref intParamRowIndex);  
                    break;
            }
        }

        /// <summary>
        /// Turns the cursor into an end row after the last group: PosNextRow - 1 when the count is
        /// odd and PosNextRow when it is even.
        /// </summary>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            int intResString;

            //インデックス修正
            System.Math.DivRem(RecordCount, 2, out intResString);
            int intCase = intResString;

            switch (intCase)
            {
                case 1:
                    // An odd count means the last pair was finished and PosNextRow already points
                    // two rows below it. Example: groups ending at row 24 leave PosNextRow 26, so
                    // the end row is 25.
                    intParamRowIndex = PosNextRow - 1;
                    break;
                case 0:
                    // An even count means a lone left group ended the list. PosNextRow holds its
                    // last row, for example 20.
                    intParamRowIndex = PosNextRow;
                    break;
            }
        }

        #endregion
    }
}
