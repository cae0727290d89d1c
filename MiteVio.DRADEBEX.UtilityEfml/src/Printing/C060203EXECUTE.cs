/*
 * Builds the three-column relay program list in Excel. It reads the relay team and member views,
 * splits them by round and heat, and lays each heat out as a grid of lane blocks followed by a
 * blank result table. EXECUTE picks one of three output paths by PrintingFormFLG: one workbook per
 * round, one workbook for the whole event, or a copied sheet in the all-programs result workbook.
 * Each path opens an ExcelExClass, writes the header, runs every heat through OutputROUNDKUMI,
 * then sets the print area and calls EndJob. Shared fields PosCol, PosDefaltRow, PosNextRow and
 * RecordCount place the lane blocks; SetPositionFirst resets them and SetPositionNext wraps blocks
 * across columns 1, 10 and 19. The team view's RowFilter is rewritten for each heat and the member
 * view's for each lane, so each filter must be set before the view is copied or read.
 */
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using Microsoft.VisualBasic;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using DataAccessPrinting = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// C060203プログラムリスト（リレー３列）
    /// </summary>
    internal class C060203EXECUTE : C060202EXECUTE
    {
        #region メンバ変数

        /// <summary>
        /// Round and arrival-order label of the heat being written, from GetRoundTyakudoriStr.
        /// Every AddPageBreakPointRoundmei call passes it next to a break point, so it is refreshed
        /// for each heat before those calls.
        /// </summary>
        private string m_strRoundTyakudoriMei = string.Empty;

        /// <summary>
        /// 凡例で出力する備考コメントの一覧
        /// </summary>
        List<string> m_HanreiCommnetList = new List<string>();

        //レーン未設定の組で改ページ行を設定済みかどうか
        private bool m_blnMikumiwakeFlg = false;

        #endregion

        #region EXECUTE
        /// <summary>
        /// 印刷処理 メイン処理
        /// </summary>
        internal void EXECUTE()
        {
            // A new RecordingUnits instance is created for this run and set back to null once the
            // chosen path returns. The team and member views are read once here; each printing
            // path then filters them further.
            mRecordingUnits = new RecordingUnits();

            #region 抽出してExcel印刷
            //リレーリスト取得
            DataView dtvParamTeamInf = SQLRelayTeam();
            //リレー参加者リスト取得
            DataView dtvParamKyogisyaInf_Relay = SQLRelayKyogisya();


            // The order of this list decides the order in which legend entries are joined into the
            // footer in ExecuteAll and ExecuteRound.
            m_BikoCommentSortList = this.GetBikoCommentSortList();

            // Rightmost printed column. Lane blocks start at columns 1, 10 and 19 and each spans
            // eight columns, so the last block ends at 19 + 7 = 26.
            int intParamRightEndColumnIndex = 26;

            // Only these three forms produce output. Any other PrintingFormFLG value returns
            // without opening a workbook.
            switch (PrintingFormFLG)
            {
                // Calendar writes one workbook per round, through ExecuteCalendaer and then
                // ExecuteRound.
                case BaseInfo.PrintingForm.Calendar:
                    //カレンダー式printing
                    ExecuteCalendaer(dtvParamTeamInf, dtvParamKyogisyaInf_Relay, intParamRightEndColumnIndex);
                    break;
                // Competition writes every round and heat of the event into a single workbook made
                // from the template.
                case BaseInfo.PrintingForm.Competition:
                    ExecuteAll(dtvParamTeamInf, dtvParamKyogisyaInf_Relay, intParamRightEndColumnIndex);
                    break;
                // AllProgramResult adds a sheet for this event to the shared result workbook
                // instead of creating a separate file.
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvParamTeamInf, dtvParamKyogisyaInf_Relay, intParamRightEndColumnIndex);
                    break;

            }

            #endregion

            mRecordingUnits = null;
        }

        /// <summary>
        /// 全プログラム結果のブックへ出力
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="intParamRightEndColumnIndex">右端の列インデックス</param>
        private void ExecuteAllProgramResult(DataView dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay, int intParamRightEndColumnIndex)
        {
            // Adds this event's program as a new sheet in the all-programs result workbook. The
            // template sheet for this list is copied and filled heat by heat, with the same loop
            // as ExecuteAll, and the workbook is closed through EndJob. The reference stays null
            // until construction, so the catch block disposes only a workbook that was actually
            // created.
            ExcelExClass pobjExcelFile = null;
            try
            {
                // Chooses the template sheet for this list. The enum value is cast to the sheet
                // index when the sheet is selected and copied.
                ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060203;
                var outXlsFileName = Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                var writeFormat = new ExcelWriteFormat();


                #region Excel出力関連

                // Both file arguments are the same result workbook path. ExecuteAll and
                // ExecuteRound instead pass a template path and a separate output path.
                pobjExcelFile = new ExcelExClass(ValueOutputFlg, outXlsFileName, outXlsFileName);
                pobjExcelFile.Open();      //Excelファイルのオープン
                pobjExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);

                //テンプレートのシートをコピーして出力
                var outExelSheetIndex = pobjExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
                // Writing goes to the copy, so the template sheet itself is left unfilled. The
                // index returned by SheetCopy identifies the new sheet.
                pobjExcelFile.SheetsSelect(outExelSheetIndex);

                int intKyogiNo;
                int intSubNo;
                // The sheet is named with the event number, an underscore, and the text that
                // SQL_Kyogimei returns.
                pobjExcelFile.SetSheetMei(ValueKYOGINO + "_" + SQL_Kyogimei(out intKyogiNo, out intSubNo));

                //ヘッダー部の出力
                int intPosRow = Output_Header3(intParamRightEndColumnIndex, pobjExcelFile);
                List<string> strHanreiCommnetList = new List<string>();   //凡例で出力する為
                // The row cursor starts at the row returned by Output_Header3. That row is also
                // the top of the print area set at the end.
                int intRowIndex = intPosRow;
                #endregion

                //---------------------
                //ラウンド・組番号を取得してソート
                DataTable dtFirst = dtvParamTeamInf.ToTable(true, "ROUNDNO", "KUMINO");
                // ToTable(true, ...) keeps one row per distinct ROUNDNO and KUMINO pair, so this
                // view lists each heat once. Sorting by both columns puts rounds in ascending
                // order, with their heats ascending inside them; the new-round test in the main
                // loop relies on this order.
                DataView dvFirst = new DataView(dtFirst);
                dvFirst.Sort = "ROUNDNO,KUMINO";

                DataRow dr_TMP;
                DataTable dt_TMP;
                DataView dv_TMP;

                int intRoundNoCheck;
                int intKumiNoCheck;
                // Starts below any real round number and is then overwritten by the first round.
                // After the loop it holds the last round printed, which decides whether the
                // round-7 table is added.
                int intPrintRoundNoOld = int.MinValue;

                //6回目ラウンドが合算タイムレースの対象か
                bool blnAnyTimeRace_6th_KyogsiCheck = false;

                // Pre-scan for round 6. At the first round-6 heat, IsAnyTimeRaceRegKyogi is asked
                // whether that round has a combined time-race tally, and the scan stops. If no
                // heat belongs to round 6, the flag stays false.
                if (dvFirst.Count > 0)
                {
                    intPrintRoundNoOld = MyParse.TO_Int(dvFirst[0].Row["ROUNDNO"]);
                    for (int i = 0; i < dvFirst.Count; i++)
                    {
                        dr_TMP = dvFirst[i].Row;

                        intRoundNoCheck = MyParse.TO_Int(dr_TMP["ROUNDNO"]);

                        //６回目用競技
                        if (intRoundNoCheck == 6)
                        {
                            blnAnyTimeRace_6th_KyogsiCheck = IsAnyTimeRaceRegKyogi(ValueKYOGINO, ValueSubNo, intRoundNoCheck);
                            break;
                        }
                    }
                }

                //1レコード目の位置設定
                SetPositionFirst(ref intRowIndex);

                // First lane of the most recent heat. After the loop it shows whether the final
                // heat had no lane assignments.
                int intPrintLaneNo = 0;
                //ラウンドリスト分ループ
                for (int i = 0; i < dvFirst.Count; i++)
                {
                    dr_TMP = dvFirst[i].Row;

                    intRoundNoCheck = MyParse.TO_Int(dr_TMP["ROUNDNO"]);
                    intKumiNoCheck = MyParse.TO_Int(dr_TMP["KUMINO"]);

                    //抽出データ絞込み
                    dtvParamTeamInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNoCheck, intKumiNoCheck);
                    // The filter on the shared team view narrows it to this heat. ToTable copies
                    // those rows, so the heat keeps its own view while the next pass rewrites the
                    // shared filter; the copy keeps the shared view's sort order. The filter is
                    // still set on the caller's view after the method returns.
                    dt_TMP = dtvParamTeamInf.ToTable();
                    dv_TMP = new DataView(dt_TMP);
                    dv_TMP.Sort = dtvParamTeamInf.Sort;
                    // The round label is taken fresh for each heat from the first filtered row.
                    // Both break-point branches below use it.
                    DataRow dr_Tyakudo = dtvParamTeamInf[0].Row;
                    m_strRoundTyakudoriMei = GetRoundTyakudoriStr(dr_Tyakudo, true);

                    // A LANE value that parses to int.MinValue marks a heat without lane
                    // assignments in the checks below and after the loop.
                    DataRow dr_First = dv_TMP[0].Row;
                    //組数がラウンド単位で最初の印刷の場合はラウンドと到着順設定
                    if (i == 0 || intPrintRoundNoOld != intRoundNoCheck)
                    {

                        // A new round begins. A page-break point and its round label are recorded
                        // at the current row, then the round heading is written above the heat.
                        pobjExcelFile.AddPageBreakPoint(intRowIndex);
                        pobjExcelFile.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                        // The page-break line before the first lane-less heat is set at most once
                        // per instance. Nothing in the class sets the flag back to false.
                        if (!m_blnMikumiwakeFlg)
                        {
                            int intCheckLane = MyParse.TO_Int(dr_First["LANE"]);
                            if (intCheckLane == int.MinValue)
                            {
                                pobjExcelFile.SetPageBreakLine(intRowIndex);
                                m_blnMikumiwakeFlg = true;
                            }
                        }

                        // Storing the round sends later heats of the same round to the else
                        // branch, so they skip the heading.
                        intPrintRoundNoOld = intRoundNoCheck;

                        //ラウンド・到着順
                        //到着順取得は最初の行の情報
                        dr_Tyakudo = dv_TMP[0].Row;
                        // OutputTyakudori2 writes the round and arrival-order line at the current
                        // row. The cursor then moves down one row, which is set to height 6 as a
                        // gap. SetPositionFirst moves down one more row and resets three-column
                        // placement.
                        OutputTyakudori2(dr_Tyakudo, intRowIndex, 1, pobjExcelFile, true);

                        intRowIndex++;

                        pobjExcelFile.SetRowHeight(intRowIndex, 1, 6, writeFormat);

                        //1レコード目の位置設定
                        SetPositionFirst(ref intRowIndex);
                    }
                    else
                    {
                        //ラウンド・到着順出力しないので、DEFAULT行設定してない
                        pobjExcelFile.AddPageBreakPoint(intRowIndex);//印刷する高さの対象
                        pobjExcelFile.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);//タイトル名

                    }

                    //組の先頭レーン
                    intPrintLaneNo = MyParse.TO_Int(dr_First["LANE"]);

                    // OutputROUNDKUMI writes the heat's lane blocks and its blank result table. It
                    // moves intRowIndex below them and leaves PosCol at 1 for the next heat's
                    // heading.
                    OutputROUNDKUMI(dv_TMP, dtvParamKyogisyaInf_Relay, pobjExcelFile, ref intRowIndex);

                }


                //決勝の後
                if (intPrintRoundNoOld == 7)
                {
                    // When the last printed round is 7, a full-width top-8 time-race table
                    // follows. SetPositionFirst moves down a row and resets placement, and
                    // OutputTimeraceTotal leaves the cursor 11 rows below the table's first row.
                    // SetPositionNext stores that row in PosNextRow, so SetPositionFinal later
                    // returns the cursor to it.
                    SetPositionFirst(ref intRowIndex);
                    //タイムレース結果
                    OutputTimeraceTotal(ref intRowIndex, PosCol, pobjExcelFile, string.Empty);

                    SetPositionNext(ref intRowIndex);
                }

                //6回目ラウンドの合算タイムレース結果
                if (blnAnyTimeRace_6th_KyogsiCheck)
                {
                    // One combined top-8 table is printed for each tally number that
                    // GetAnyTimeRaceSyukeiNo returns for round 6.
                    bool IsPrint = false;

                    SQL_SELa743 dtSQLC2573No_6th = GetAnyTimeRaceSyukeiNo(ValueKYOGINO, ValueSubNo, 6);
                    SQL_SELa744 dtSQLC2573_6th;
                    foreach (SQL_SELa743Unit svr in dtSQLC2573No_6th)
                    {
                        dtSQLC2573_6th = GetAnyTimeRaceSyukeiRegInfo(svr.SYUKEINO);
                        // A tally with at most one registered entry gets the plain title.
                        // Otherwise the inner loop uses only the first entry's SYUKEIMEI and then
                        // breaks. Either way, each tally prints exactly one table.
                        if (dtSQLC2573_6th.Items.Length <= 1)
                        {
                            SetPositionFirst(ref intRowIndex);
                            pobjExcelFile.AddPageBreakPoint(intRowIndex);
                            OutputTimeraceTotal(ref intRowIndex, PosCol, pobjExcelFile, string.Empty);
                            IsPrint = true;
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit svr2 in dtSQLC2573_6th)
                            {
                                SetPositionFirst(ref intRowIndex);
                                pobjExcelFile.AddPageBreakPoint(intRowIndex);
                                OutputTimeraceTotal(ref intRowIndex, PosCol, pobjExcelFile, svr2.SYUKEIMEI);
                                IsPrint = true;
                                break;
                            }
                        }
                    }
                    // As after the round-7 table, SetPositionNext stores the bottom of the last
                    // table in PosNextRow. SetPositionFinal below then moves the cursor past it.
                    if (IsPrint)
                    {
                        //規定回数印刷後の工程
                        SetPositionNext(ref intRowIndex);
                    }
                }

                //指定回数出力後のSET
                SetPositionFinal(ref intRowIndex);

                #region 完了する為、テンプレに切替え
                // A final heat without lanes leaves the cursor one row lower than a normal heat
                // does (see OutputROUNDKUMI). Stepping back one row makes the print area end on
                // the last written row.
                if (intPrintLaneNo == int.MinValue)
                {
                    intRowIndex--;
                }

                // The print area runs from column 1 to column 26 and ends on the row above the
                // cursor. intPosRow and intPosRow + 1 refer to the header written by
                // Output_Header3.
                pobjExcelFile.SetPrintArea(1, intPosRow, intPosRow + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
                pobjExcelFile.SetPrintLine(intRowIndex);
                // Runs after every heat and table has been written, so that all break points and
                // round labels added through AddPageBreakPoint and AddPageBreakPointRoundmei
                // already exist.
                pobjExcelFile.InsertRoundTyakudoriMei();

                //最後の出力の場合はテンプレートのシートを削除
                int intStartIndex;

                // On the last event of the run, DeleteSheet is called for sheet indexes 28 down to
                // 1. Going from the highest index down means a deletion never shifts an index the
                // loop has not yet visited.
                if (ValueAllProgramResultOutputLast)
                {
                    intStartIndex = 28;
                    for (int i = intStartIndex; i > 0; i--)
                    {
                        //消す対象のシートないかもしれないので、その場合はパスする
                        pobjExcelFile.DeleteSheet(i);
                    }
                }
                #endregion

                //全てシートを印字
                pobjExcelFile.AllSheetPrintOn();
                //Excelの解放処理
                pobjExcelFile.EndJob(ValueCyohyoID);
                // Clearing the reference after EndJob means the catch block disposes the workbook
                // only when the job failed before reaching EndJob.
                pobjExcelFile = null;
            }
            catch (Exception ex)
            {
                // On any failure the workbook is disposed before the exception is rethrown to the
                // caller.
                if (pobjExcelFile != null) pobjExcelFile.Dispose();
                pobjExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// 全てのProgramListを抽出し出力する
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="intParamRightEndColumnIndex">右端の列インデックス</param>
        private void ExecuteAll(DataView dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay, int intParamRightEndColumnIndex)
        {
            // Writes the whole event, every round and heat, into one workbook made from the list
            // template. The heat loop matches ExecuteAllProgramResult, but this method also sets
            // m_blnExistsPreRound for each round and adds a legend footer.
            ExcelExClass pobjExcelFile = null;
            try
            {
                #region Excel出力関連処理

                // The output path stays empty unless Excel is shown and a save folder is set. In
                // that case the file name comes from GetFileNameForKyougiPrint, goes through
                // SheetMeiCheck, and gets the program-list suffix and the .xls extension.
                string strOutPathFile = string.Empty;
                int intKyogiNo;
                int intSubNo;
                string fileName;
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible
                    && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    fileName = SQL_Kyogimei(out intKyogiNo, out intSubNo);
                    fileName = GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref fileName);
                    fileName += "_プログラムリスト.xls";
                    strOutPathFile = Path.Combine(ValueExcelOutputSavePath, fileName);
                }


                // The template is the three-column relay list workbook in the Printing folder. It
                // is passed to ExcelExClass together with the output path, which may be empty.
                string strTemFile = GetTempletePath("\\Printing\\060203プログラムリスト（リレー３列）.xls");

                pobjExcelFile = new ExcelExClass(ValueOutputFlg, strTemFile, strOutPathFile);

                pobjExcelFile.Open();      //Excelファイルのオープン

                ExcelWriteFormat writeFormat = new ExcelWriteFormat();
                #endregion

                //ヘッダー部の出力
                int intPosRow = Output_Header3(intParamRightEndColumnIndex, pobjExcelFile);

                // The header's last row is set to height 6 as a gap before the first round
                // heading.
                pobjExcelFile.SetRowHeight(intPosRow, 1, 6, writeFormat);
                List<string> strHanreiCommnetList = new List<string>();   //凡例で出力する為

                int intRowIndex = intPosRow;

                //---------------------
                //ラウンド・組番号を取得してソート
                DataTable dtFirst = dtvParamTeamInf.ToTable(true, "ROUNDNO", "KUMINO");
                // One row per distinct heat, sorted by round and then by heat, as in
                // ExecuteAllProgramResult.
                DataView dvFirst = new DataView(dtFirst);
                dvFirst.Sort = "ROUNDNO,KUMINO";

                DataRow dr_TMP;
                DataTable dt_TMP;
                DataView dv_TMP;
                int intRoundNoCheck;
                int intKumiNoCheck;
                // As in ExecuteAllProgramResult, the first heat always counts as a new round. The
                // value left after the loop decides whether the round-7 table is printed.
                int intPrintRoundNoOld = int.MinValue;

                //6回目ラウンドが合算タイムレースの対象か
                bool blnAnyTimeRace_6th_KyogsiCheck = false;

                // Stops at the first round-6 heat. The flag records whether round 6 has a combined
                // time-race tally to print after the heats.
                if (dvFirst.Count > 0)
                {
                    intPrintRoundNoOld = MyParse.TO_Int(dvFirst[0].Row["ROUNDNO"]);
                    for (int i = 0; i < dvFirst.Count; i++)
                    {
                        dr_TMP = dvFirst[i].Row;
                        intRoundNoCheck = MyParse.TO_Int(dr_TMP["ROUNDNO"]);

                        //６回目用競技
                        if (intRoundNoCheck == 6)
                        {
                            blnAnyTimeRace_6th_KyogsiCheck = IsAnyTimeRaceRegKyogi(ValueKYOGINO, ValueSubNo, intRoundNoCheck);
                            break;
                        }
                    }
                }

                //1レコード目の位置設定
                SetPositionFirst(ref intRowIndex);

                // First lane of the last heat written. If it is int.MinValue after the loop, the
                // print area is shortened by one row.
                int intPrintLaneNo = 0;
                //ラウンドリスト分ループ
                for (int i = 0; i < dvFirst.Count; i++)
                {
                    dr_TMP = dvFirst[i].Row;
                    intRoundNoCheck = MyParse.TO_Int(dr_TMP["ROUNDNO"]);
                    intKumiNoCheck = MyParse.TO_Int(dr_TMP["KUMINO"]);


                    //抽出データ絞込み
                    dtvParamTeamInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNoCheck, intKumiNoCheck);
                    // Copying the filtered rows gives the heat its own view. The shared team view
                    // keeps this filter until the next pass rewrites it.
                    dt_TMP = dtvParamTeamInf.ToTable();
                    dv_TMP = new DataView(dt_TMP);
                    dv_TMP.Sort = dtvParamTeamInf.Sort;
                    DataRow dr_Tyakudo = dtvParamTeamInf[0].Row;
                    m_strRoundTyakudoriMei = GetRoundTyakudoriStr(dr_Tyakudo, true);

                    // The heat's first row supplies the lane used for the lane-less page-break
                    // check and for intPrintLaneNo.
                    DataRow dr_First = dv_TMP[0].Row;
                    //組数がラウンド単位で最初の印刷の場合はラウンドと到着順設定
                    if (i == 0 || intPrintRoundNoOld != intRoundNoCheck)
                    {

                        // New round: a break point and label at the current row. If this is the
                        // first lane-less heat seen by the instance, a page-break line is also set
                        // at this row.
                        pobjExcelFile.AddPageBreakPoint(intRowIndex);
                        pobjExcelFile.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                        if (!m_blnMikumiwakeFlg)
                        {
                            int intCheckLane = MyParse.TO_Int(dr_First["LANE"]);
                            if (intCheckLane == int.MinValue)
                            {
                                pobjExcelFile.SetPageBreakLine(intRowIndex);
                                m_blnMikumiwakeFlg = true;
                            }
                        }

                        intPrintRoundNoOld = intRoundNoCheck;
                        // ExistsPreviusRound is called once per round. Its answer stays in
                        // m_blnExistsPreRound while this round's heats are written.
                        m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNoCheck);

                        //ラウンド・到着順
                        //到着順取得は最初の行の情報
                        dr_Tyakudo = dv_TMP[0].Row;
                        // Round heading first, then a one-row gap of height 6. SetPositionFirst
                        // then moves down another row and resets placement for the heat.
                        OutputTyakudori2(dr_Tyakudo, intRowIndex, 1, pobjExcelFile, true);

                        intRowIndex++;
                        pobjExcelFile.SetRowHeight(intRowIndex, 1, 6, writeFormat);
                        SetPositionFirst(ref intRowIndex);

                    }
                    else
                    {
                        //ラウンド・到着順出力しないので、DEFAULT行設定してない
                        pobjExcelFile.AddPageBreakPoint(intRowIndex);//印刷する高さの対象
                        pobjExcelFile.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);//タイトル名

                    }
                    //組の先頭レーン
                    intPrintLaneNo = MyParse.TO_Int(dr_First["LANE"]);

                    // Writes the heat and moves intRowIndex below its lane blocks and result
                    // table.
                    OutputROUNDKUMI(dv_TMP, dtvParamKyogisyaInf_Relay, pobjExcelFile, ref intRowIndex);
                }


                //決勝の後
                if (intPrintRoundNoOld == 7)
                {
                    // Same full-width top-8 table after round 7 as in ExecuteAllProgramResult. The
                    // SetPositionNext that follows, together with SetPositionFinal, leaves the
                    // cursor on the row after the table.
                    SetPositionFirst(ref intRowIndex);
                    //タイムレース結果
                    OutputTimeraceTotal(ref intRowIndex, PosCol, pobjExcelFile, string.Empty);

                    SetPositionNext(ref intRowIndex);
                }

                //6回目ラウンドの合算タイムレース結果
                if (blnAnyTimeRace_6th_KyogsiCheck)
                {
                    // One table for each round-6 tally. It gets the plain title when at most one
                    // entry is registered, otherwise the first entry's SYUKEIMEI.
                    bool IsPrint = false;

                    SQL_SELa743 dtSQLC2573No_6th = GetAnyTimeRaceSyukeiNo(ValueKYOGINO, ValueSubNo, 6);
                    SQL_SELa744 dtSQLC2573_6th;
                    foreach (SQL_SELa743Unit svr in dtSQLC2573No_6th)
                    {
                        dtSQLC2573_6th = GetAnyTimeRaceSyukeiRegInfo(svr.SYUKEINO);
                        if (dtSQLC2573_6th.Items.Length <= 1)
                        {
                            SetPositionFirst(ref intRowIndex);
                            pobjExcelFile.AddPageBreakPoint(intRowIndex);
                            OutputTimeraceTotal(ref intRowIndex, PosCol, pobjExcelFile, string.Empty);
                            IsPrint = true;
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit svr2 in dtSQLC2573_6th)
                            {
                                SetPositionFirst(ref intRowIndex);
                                pobjExcelFile.AddPageBreakPoint(intRowIndex);
                                OutputTimeraceTotal(ref intRowIndex, PosCol, pobjExcelFile, svr2.SYUKEIMEI);
                                IsPrint = true;
                                break;
                            }
                        }
                    }
                    if (IsPrint)
                    {
                        //規定回数印刷後の工程
                        SetPositionNext(ref intRowIndex);
                    }
                }

                //指定回数出力後のSET
                SetPositionFinal(ref intRowIndex);

                #region 完了する為、テンプレに切替え

                // Legend footer. Entries are visited in m_BikoCommentSortList order, and only the
                // yellow-card and (L) entries that a team's comments actually contained are added.
                // The first entry starts with &07, the Excel header/footer font-size code,
                // followed by the legend heading; later entries follow a full-width space. For
                // example, if both were found and the yellow-card entry sorts first, the footer
                // reads the heading, the (YC) text, then the (L) text.
                string strListFile = string.Empty;
                foreach (string strTitle in m_BikoCommentSortList)
                {
                    //イエローカード対象
                    if (strTitle.Equals(CS_YELLOW_CARD_COMMENT_DISP) &&
                        m_HanreiCommnetList.Contains(strTitle))
                    {
                        if (string.IsNullOrEmpty(strListFile))
                        {
                            strListFile = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strListFile += "　(YC)：警告累積1回";
                        }
                    }

                    //レーン侵害対象
                    if (strTitle.Equals("(L)") &&
                        m_HanreiCommnetList.Contains(strTitle))
                    {
                        if (string.IsNullOrEmpty(strListFile))
                        {
                            strListFile = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strListFile += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }

                }
                // No footer is set when neither entry was found.
                if (!string.IsNullOrEmpty(strListFile))
                {
                    //フッター設定
                    pobjExcelFile.PageLeftFooder(strListFile);
                }

                // A final heat without lanes moves the end of the print area up by one row,
                // matching the extra row that OutputROUNDKUMI adds in that case.
                if (intPrintLaneNo == int.MinValue)
                {
                    intRowIndex--;
                }

                // The print area spans columns 1 to 26 and ends on the row above the cursor.
                pobjExcelFile.SetPrintArea(1, intPosRow, intPosRow + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
                //印刷位置の確定
                pobjExcelFile.SetPrintLine(intRowIndex);
                pobjExcelFile.InsertRoundTyakudoriMei();
                pobjExcelFile.SetPrintLine(intRowIndex);
                pobjExcelFile.InsertRoundTyakudoriMei();

                //全てシートを印字
                pobjExcelFile.AllSheetPrintOn();
                //ファイルの保存
                pobjExcelFile.EndJob(ValueCyohyoID);
                // Clearing the reference after EndJob keeps the catch block from disposing a
                // workbook that has already been handed to EndJob.
                pobjExcelFile = null;
                #endregion

            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed and the exception is rethrown.
                if (pobjExcelFile != null) pobjExcelFile.Dispose();
                pobjExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// ラウンド単位で抽出しExcel印刷
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="intParamRightEndColumnIndex">右端の列インデックス</param>
        private void ExecuteCalendaer(DataView dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay, int intParamRightEndColumnIndex)
        {
            //---------------------
            //ラウンドを取得してソート
            DataTable dt = dtvParamTeamInf.ToTable(true, "ROUNDNO");
            // Splits the event by round. Each distinct ROUNDNO, in ascending order, gets its own
            // workbook through ExecuteRound, and ToTable(true, "ROUNDNO") yields one row per
            // round.
            DataView dv = new DataView(dt);
            dv.Sort = "ROUNDNO";

            DataTable dt_TMP;
            DataView dv_TMP;
            int intRoundNoCheck;

            //---------------------
            //ラウンド対象で分ループ
            for (int i = 0; i < dv.Count; i++)
            {
                //印刷する時、ウェイト入れないとずれるセルがあるので3秒セット
                if (i != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly) System.Threading.Thread.Sleep(3000);

                DataRow dr_TMP;
                dr_TMP = dv[i].Row;
                intRoundNoCheck = MyParse.TO_Int(dr_TMP["ROUNDNO"]);
                //抽出データ絞込み
                dtvParamTeamInf.RowFilter = string.Format("ROUNDNO = {0}", intRoundNoCheck);
                // The round's rows are copied out of the shared team view, so ExecuteRound can
                // filter its own copy by heat. When the loop ends, the shared view is still
                // filtered to the last round.
                dt_TMP = dtvParamTeamInf.ToTable();
                dv_TMP = new DataView(dt_TMP);
                dv_TMP.Sort = dtvParamTeamInf.Sort;
                // m_blnExistsPreRound is refreshed before each round's workbook is written.
                m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNoCheck);

                ExecuteRound(dv_TMP, dtvParamKyogisyaInf_Relay, intRoundNoCheck, intParamRightEndColumnIndex);
            }
        }

        /// <summary>
        /// ラウンド単位の印刷対象
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRightEndColumnIndex">右端の列インデックス</param>
        private void ExecuteRound(DataView dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay, int intParamRoundNo, int intParamRightEndColumnIndex)
        {
            // Writes one round into a new workbook made from the list template: header, round
            // heading, each heat in ascending order, then the legend footer and print area. The
            // view passed in already holds only this round as a copy, so filtering it by heat here
            // leaves the caller's view alone.
            ExcelExClass pobjExcelFile = null;
            try
            {
                #region Excel出力関連処理

                // Both the template path and the output path are built from the list's workbook
                // name.
                pobjExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060203プログラムリスト（リレー３列）.xls"), GetOutPath("\\Printing\\060203プログラムリスト（リレー３列）.xls"));

                pobjExcelFile.Open();      //Excelファイルのオープン
                // Output is written to the first sheet of the template.
                pobjExcelFile.SheetsSelect(1);

                #endregion

                //ヘッダー部の出力
                int intPosRow = Output_Header3(intParamRightEndColumnIndex, pobjExcelFile);

                //---------------------
                //組番号を取得してソート
                DataTable dt = dtvParamTeamInf.ToTable(true, "ROUNDNO", "KUMINO");
                // Distinct heats of this round. ROUNDNO has a single value here, so the sort
                // effectively orders by heat only.
                DataView dv = new DataView(dt);
                dv.Sort = "ROUNDNO,KUMINO";

                DataTable dt_TMP;
                DataView dv_TMP;
                DataRow dr_Tyakudo;
                int intKumiNoCheck;
                // Unlike the other paths, the cursor starts one row below the header and
                // SetPositionFirst is not called first. OutputROUNDKUMI resets placement itself
                // after each heat heading.
                int intRowIndex = intPosRow + 1;
                List<string> strHanreiCommnetList = new List<string>();   //凡例で出力する為

                //ラウンド・到着順は最初の行の情報
                dr_Tyakudo = dtvParamTeamInf[0].Row;
                // The label comes from the first row of the round copy, before any heat filter is
                // applied, and is shared by every heat in the workbook.
                m_strRoundTyakudoriMei = GetRoundTyakudoriStr(dr_Tyakudo, true);

                //ページ改ページの追加
                pobjExcelFile.AddPageBreakPoint(intRowIndex);
                // The round heading is written on this row, and the first heat starts two rows
                // lower.
                pobjExcelFile.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                //ラウンド・到着順
                OutputTyakudori2(dr_Tyakudo, intRowIndex, 1, pobjExcelFile, true);

                //組情報出力
                intRowIndex = intRowIndex + 2;

                // First lane of the last heat written. If it is int.MinValue after the loop, the
                // print area is shortened by one row.
                int intPrintLaneNo = 0;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Each heat's rows are filtered from the round copy and copied again for
                    // OutputROUNDKUMI.
                    intKumiNoCheck = MyParse.TO_Int(dv[i].Row["KUMINO"]);
                    //抽出データ絞込み
                    dtvParamTeamInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNoCheck);
                    dt_TMP = dtvParamTeamInf.ToTable();
                    dv_TMP = new DataView(dt_TMP);
                    dv_TMP.Sort = dtvParamTeamInf.Sort;

                    //ページ改ページの追加
                    pobjExcelFile.AddPageBreakPoint(intRowIndex);
                    // Every heat, not only the first, records a break point at its starting row
                    // under the round label.
                    pobjExcelFile.AddPageBreakPointRoundmei(m_strRoundTyakudoriMei);

                    DataRow dtr_temp;
                    dtr_temp = dv_TMP[0].Row;
                    // Kept so the end of the print area can be adjusted when the last heat has no
                    // lanes.
                    intPrintLaneNo = MyParse.TO_Int(dtr_temp["LANE"]);

                    //組情報・選手情報
                    OutputROUNDKUMI(dv_TMP, dtvParamKyogisyaInf_Relay, pobjExcelFile, ref intRowIndex);
                }

                // After a normal heat, SetPositionRound has left the cursor one row below
                // PosNextRow. SetPositionFinal moves it back to PosNextRow, the row just after the
                // last written row.
                SetPositionFinal(ref intRowIndex);

                // A lane-less heat returns from OutputROUNDKUMI with the cursor two rows below its
                // last written row, and SetPositionFinal leaves it there. Stepping back one row
                // makes both kinds of heat end the print area on the last written row.
                if (intPrintLaneNo == int.MinValue)
                {
                    intRowIndex--;
                }

                #region 完了する為、テンプレに切替え

                // Same legend footer as in ExecuteAll. It uses every comment piece held in
                // m_HanreiCommnetList, and those entries build up over the life of the instance.
                string strListFile = string.Empty;
                foreach (string strTitle in m_BikoCommentSortList)
                {
                    //イエローカード対象
                    if (strTitle.Equals(CS_YELLOW_CARD_COMMENT_DISP) &&
                        m_HanreiCommnetList.Contains(strTitle))
                    {
                        if (string.IsNullOrEmpty(strListFile))
                        {
                            strListFile = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strListFile += "　(YC)：警告累積1回";
                        }

                    }

                    //レーン侵害対象
                    if (strTitle.Equals("(L)") &&
                        m_HanreiCommnetList.Contains(strTitle))
                    {
                        if (string.IsNullOrEmpty(strListFile))
                        {
                            strListFile = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strListFile += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }

                }
                if (!string.IsNullOrEmpty(strListFile))
                {
                    //フッター設定
                    pobjExcelFile.PageLeftFooder(strListFile);
                }

                // The print area spans columns 1 to 26 and ends on the row above the cursor.
                pobjExcelFile.SetPrintArea(1, intPosRow, intPosRow + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
                //印刷位置の確定
                pobjExcelFile.SetPrintLine(intRowIndex);
                pobjExcelFile.InsertRoundTyakudoriMei();

                //ファイルの保存
                pobjExcelFile.EndJob(ValueCyohyoID);
                // Clearing the reference after EndJob keeps the catch block from disposing the
                // workbook a second time.
                pobjExcelFile = null;
                #endregion
            }
            catch (Exception ex)
            {
                if (pobjExcelFile != null) pobjExcelFile.Dispose();
                pobjExcelFile = null;
                throw ex;
            }
        }

        #endregion

        #region 位置調整関数

        /// <summary>
        /// 開始位置調整
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            // Starts a new band of blocks. The cursor moves down one row, and that row becomes
            // both the band's top (PosDefaltRow) and its running bottom (PosNextRow). The column
            // returns to 1 and RecordCount restarts at 1 for the first block.
            PosCol = 1;
            intParamRowIndex = intParamRowIndex + 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// 次の出力位置を制御
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            // Called after each block, with the cursor on the row just below it. RecordCount mod 3
            // tells which column just finished: 1 and 2 move to columns 10 and 19 at the band's
            // top, and 0 starts a new band one row below the tallest block. Example with band top
            // 10: blocks ending at rows 25, 27 and 24 give column 10 at row 10, then column 19 at
            // row 10, then column 1 at row 28.
            int intMOD1;
            int intMOD2 = Math.DivRem(RecordCount, 3, out intMOD1);
            switch (intMOD1)
            {
                case 1:
                    // PosNextRow keeps the largest bottom row seen in the band, so the next band
                    // clears the tallest of the three blocks.
                    if (PosNextRow < intParamRowIndex)
                        PosNextRow = intParamRowIndex;
                    intParamRowIndex = PosDefaltRow;
                    PosCol = 10;
                    break;
                case 2:
                    if (PosNextRow < intParamRowIndex)
                        PosNextRow = intParamRowIndex;

                    intParamRowIndex = PosDefaltRow;
                    PosCol = 19;
                    break;
                case 0:
                    if (PosNextRow < intParamRowIndex)
                        PosNextRow = intParamRowIndex;

                    intParamRowIndex = PosNextRow + 1;
                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;
                    PosCol = 1;
                    break;
                default:
                    break;
            }
            // The count keeps increasing across team blocks and blank lane blocks alike, since
            // OutputAkiLane and its variant also call this method once per lane; this keeps the
            // three-column cycle in step.
            RecordCount++;
        }

        /// <summary>
        /// 組の後の出力位置を制御
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            // Ends a run of blocks. If the cursor is above the band's tallest bottom, it moves to
            // the row after that bottom, and the cycle restarts at column 1 with RecordCount 1.
            // PosDefaltRow and PosNextRow are not reset here; SetPositionFirst does that.
            if (intParamRowIndex < PosNextRow) intParamRowIndex = PosNextRow + 1;

            RecordCount = 1;
            PosCol = 1;
        }

        /// <summary>
        /// 最終レコード
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            // Moves the cursor to PosNextRow, the lowest bottom recorded in the current band.
            // Remainders 0, 1 and 2 all give the same result.
            int intMOD1;
            int intMOD2 = Math.DivRem(RecordCount, 3, out intMOD1);
            switch (intMOD1)
            {
                case 1:
                    intParamRowIndex = PosNextRow;
                    break;
                case 2:
                    intParamRowIndex = PosNextRow;
                    break;
                case 0:
                    intParamRowIndex = PosNextRow;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 組関連

        /// <summary>
        /// 組員を抽出しExcelに出力する
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="exlParamExcelFile">ファイルハンドル</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        private void OutputROUNDKUMI(DataView dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay,
            ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Writes one heat: the heat heading, one block per lane in three columns, then a blank
            // result table for its teams. Gaps before, between and after the teams get blank lane
            // blocks. A heat whose first row has no lane (int.MinValue) gets a single full-width
            // blank table instead and returns early. The cursor ends at or below the last row
            // written, with PosCol at 1.
            ExcelWriteFormat writeFormat = new ExcelWriteFormat();

            // The team view holds a single heat, so its first row gives the round and heat for the
            // whole call.
            DataRow dr_First = dtvParamTeamInf[0].Row;
            int intRoundNo = MyParse.TO_Int(dr_First["ROUNDNO"]);
            int intKumiNo = MyParse.TO_Int(dr_First["KUMINO"]);

            //組情報出力
            OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, PosCol, exlParamExcelFile);

            //SetPositionFirst後にRecordCount=1に設定され、レコードが初めて始めはSetPositionNext
            //を先に実施してしまうと、PosDefaltRowがまだ位置設定されていないので、その為ここに置いてる
            SetPositionFirst(ref intParamRowIndex);

            // Lane of the first team. A value of int.MinValue selects the full-width lane-less
            // layout below.
            int intPrintLaneNoOld = MyParse.TO_Int(dr_First["LANE"]);
            int intLaneStart;
            int intLaneEnd;
            // RoundChkLane returns the round's first lane and a lane value that the code below
            // uses as a lane count. When that value equals LaneMax, the configured Lane_Num
            // replaces it, falling back to LaneMax if Lane_Num does not parse. Example: first lane
            // 1 and Lane_Num 8 give lanes 1 to 8.
            XmlCov.RoundChkLane(intRoundNo, out intLaneStart, out intLaneEnd);
            if (intLaneEnd == LaneMax)
            {
                intLaneEnd = MyParse.TO_Int(PrivateProFile.Lane_Num);
                if (intLaneEnd == int.MinValue) intLaneEnd = LaneMax;

            }

            // Lane-less heat. First come two rows of height 12: the second holds the titles for
            // lane, team, rank, record and order, with underlines. Then one row per lane follows.
            if (intPrintLaneNoOld == int.MinValue)
            {
                //レーン間隔設定
                exlParamExcelFile.SetRowHeight(intParamRowIndex, PosCol, 12, writeFormat);
                intParamRowIndex++;
                exlParamExcelFile.SetRowHeight(intParamRowIndex, PosCol, 12, writeFormat);
                exlParamExcelFile.Write(intParamRowIndex, PosCol + 2, "ﾚｰﾝ", 8, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(intParamRowIndex, PosCol + 4, "ﾁｰﾑ名", 8, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(intParamRowIndex, PosCol + 9, "順位", 8, false, Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write(intParamRowIndex, PosCol + 11, "記録", 8, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(intParamRowIndex, PosCol + 16, "ｵｰﾀﾞｰ", 8, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Line(intParamRowIndex, PosCol + 1, intParamRowIndex, PosCol + 13);
                exlParamExcelFile.Line(intParamRowIndex, PosCol + 15, intParamRowIndex, PosCol + 24);

                intParamRowIndex++;
                #region 出力内容
                // intLoop counts printed lane rows from 1, so after the loop it is one more than
                // the number of lanes printed.
                int intLoop = 1;
                // Runs intLaneEnd rows starting at intLaneStart. Each row gets the lane number,
                // writing lines for team, rank, record and order, and the placeholder in the rank
                // column.
                for (int i = intLaneStart; i < intLaneStart + intLaneEnd; i++)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, PosCol, 15, writeFormat);
                    exlParamExcelFile.Write(intParamRowIndex, PosCol + 2, i.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 7);
                    exlParamExcelFile.Write(intParamRowIndex, PosCol + 9, "(   )", 8, false, Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 9, intParamRowIndex, PosCol + 9);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 11, intParamRowIndex, PosCol + 13);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 16, intParamRowIndex, PosCol + 24);
                    intParamRowIndex++;
                    intLoop++;
                }


                // Adds spacer rows of height 15 until the table reaches LaneMax - 1 rows. For
                // example, with LaneMax 9 and 6 lanes printed, intLoop is 7, so two rows are
                // added.
                for (int i = intLoop; i < LaneMax; i++)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, PosCol, 15, writeFormat);
                    intParamRowIndex++;
                }

                #endregion

                //ページ折り返し終わったら設定
                if (PosNextRow < intParamRowIndex)
                    PosNextRow = intParamRowIndex;

                intParamRowIndex = PosNextRow + 1;
                PosDefaltRow = intParamRowIndex;
                PosNextRow = intParamRowIndex;
                PosCol = 1;

                return;
            }


            // Normal heat: one block for each team row, in the view's sort order.
            for (int i = 0; i < dtvParamTeamInf.Count; i++)
            {
                dr_First = dtvParamTeamInf[i].Row;
                int intPrintLaneNo = MyParse.TO_Int(dr_First["LANE"]);

                //先頭がレーンNo１でない場合は、穴あきレーン出力
                if (i == 0)
                {
                    // Lanes before the first team get blank blocks. The end lane is exclusive, so
                    // with start lane 1 and a first team in lane 3, blocks are added for lanes 1
                    // and 2.
                    if (intLaneStart < intPrintLaneNo)
                    {
                        // PrintRelaySyozoku 3 selects the layout without personal affiliation,
                        // with single-row member lines and its own lane label. Any other value
                        // uses LaneHeader and two rows per member.
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                        {
                            OutputAkiLane(intRoundNo, intLaneStart, intPrintLaneNo, ref intParamRowIndex, exlParamExcelFile);
                        }
                        else
                        {
                            OutputAkiLane_KojinSyozokuNashi(intRoundNo, intLaneStart, intPrintLaneNo, ref intParamRowIndex, exlParamExcelFile);
                        }

                    }
                }

                int OpenFlg = MyParse.TO_Int(dr_First["OPENFLG"]);
                //個人所属いらないので制御

                if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                {
                    //レーンヘッダー
                    LaneHeader(intRoundNo, intPrintLaneNo, intParamRowIndex, PosCol, exlParamExcelFile, OpenFlg);
                }
                //組員の情報を選手情報で絞り
                dtvParamKyogisyaInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intRoundNo, intKumiNo, intPrintLaneNo);
                // The member view's filter was just set to this team's round, heat and lane.
                // OutputTeamList and its variant read that filtered shared view, and the filter
                // stays until the next lane rewrites it.
                DataTable dt_Kyogisya = dtvParamKyogisyaInf_Relay.ToTable();
                DataView dv_Kyogisya = new DataView(dt_Kyogisya);
                dv_Kyogisya.Sort = dtvParamKyogisyaInf_Relay.Sort;

                //個人所属制御
                if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 3)
                {
                    //個人所属なしの場合
                    intParamRowIndex = OutputTeamList_KojinSyozokuNashi(dr_First, dtvParamKyogisyaInf_Relay, intParamRowIndex, PosCol, exlParamExcelFile);
                }
                else
                {
                    // Both writers return the row just below the team block. The two-row layout
                    // gives 14 rows (header pair plus six member pairs) for up to six members, and
                    // the other gives 9 (label row plus eight lines).
                    intParamRowIndex = OutputTeamList(dr_First, dtvParamKyogisyaInf_Relay, intParamRowIndex, PosCol, exlParamExcelFile);
                }

                //次の出力位置へ
                SetPositionNext(ref intParamRowIndex);
                // A return to column 1 means a band has just been completed. The row above the new
                // band's top is narrowed to height 4 as a separator between bands.
                if (PosCol == 1)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex - 1, PosCol, 4, writeFormat);
                }
                if (dtvParamTeamInf.Count != i + 1)
                {

                    int intPrintLaneNoboth = MyParse.TO_Int(dtvParamTeamInf[i + 1].Row["LANE"]);   //次のレーン数
                    // A gap between neighbouring teams' lanes prints a blank lane block for each
                    // empty lane. For example, teams in lanes 3 and 6 give blank blocks for lanes 4
                    // and 5.
                    int intLaneJug = Math.Abs(intPrintLaneNoboth - intPrintLaneNo);
                    // Neighbouring lanes differ by 1 and need no filler. Equal lanes give an empty
                    // range, so OutputAkiLane writes no block for them.
                    if (intLaneJug != 1)
                    {
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                        {
                            OutputAkiLane(intRoundNo, intPrintLaneNo + 1, intPrintLaneNoboth, ref intParamRowIndex, exlParamExcelFile);
                        }
                        else
                        {
                            OutputAkiLane_KojinSyozokuNashi(intRoundNo, intPrintLaneNo + 1, intPrintLaneNoboth, ref intParamRowIndex, exlParamExcelFile);
                        }

                    }
                }
                else if (dtvParamTeamInf.Count == i + 1)
                {
                    // After the last team, blank blocks continue up to the round's last lane,
                    // capped at 9. Example: lanes 1 to 8 with the last team in lane 6 give
                    // intNoLane 2 and blocks for lanes 7 and 8. A last team already in the last
                    // lane stops here with no extra blocks.
                    int intDecideCheck_OrgS = intLaneStart + intLaneEnd - 1;
                    if (intDecideCheck_OrgS > 9) intDecideCheck_OrgS = 9;

                    //最後のレーン以降の空きレーン
                    int intNoLane = Math.Abs(intDecideCheck_OrgS - intPrintLaneNo);
                    if (intNoLane <= 0) break;
                    // Each call covers exactly one lane, because its end lane is exclusive and set
                    // one past the start.
                    for (int j = 1; j < intNoLane + 1; j++)
                    {
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                        {
                            OutputAkiLane(intRoundNo, intPrintLaneNo + j, intPrintLaneNo + j + 1, ref intParamRowIndex, exlParamExcelFile);
                        }
                        else
                        {
                            OutputAkiLane_KojinSyozokuNashi(intRoundNo, intPrintLaneNo + j, intPrintLaneNo + j + 1, ref intParamRowIndex, exlParamExcelFile);
                        }
                    }
                    // This is the last team row, so the loop ends here after its trailing blocks.
                    break;
                }
            }

            //組の後に改行
            SetPositionRound(ref intParamRowIndex);
            // SetPositionRound has moved the cursor below the tallest lane block. The row above it
            // is set to height 6 as a gap before the result table.
            exlParamExcelFile.SetRowHeight(intParamRowIndex - 1, PosCol, 6, writeFormat);
            //ここから記録出力
            SetPositionFirst(ref intParamRowIndex);
            // SetPositionFirst moved the cursor down one row. OutputKirokuBrankList writes its
            // first title row on the row above that and returns four rows below that title row.
            OutputKirokuBrankList(ref intParamRowIndex, dtvParamTeamInf.Count, exlParamExcelFile);

            // With RecordCount at 1, SetPositionNext stores the table's bottom in PosNextRow.
            // SetPositionRound then puts the cursor on the row after the table, and that row's
            // predecessor becomes another gap of height 6.
            SetPositionNext(ref intParamRowIndex);

            //組の後に改行
            SetPositionRound(ref intParamRowIndex);
            exlParamExcelFile.SetRowHeight(intParamRowIndex - 1, PosCol, 6, writeFormat);
        }

        /// <summary>
        /// レーンの見出し用の帳票を出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンドNO</param>
        /// <param name="intParamLane">レーンNO</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamStartColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        /// <param name="intParamOpenFlag">オープンチームフラグ</param>
        private void LaneHeader(int intParamRoundNo, int intParamLane, int intParamRowIndex, int intParamStartColumnIndex, ExcelExClass exlParamExcelFile, int intParamOpenFlag)
        {
            try
            {
                // Writes a two-row lane header at the given row and column. The first row holds
                // the lane number and lane suffix at font size 10. The second holds order, number,
                // name and affiliation-or-kana titles at font size 8, underlined across eight
                // columns. Row heights are set only for column 1, so blocks in columns 10 and 19
                // keep the rows they share as the first column left them.
                ExcelWriteFormat writeFormat = new ExcelWriteFormat();

                writeFormat.SetFontSize = 10;
                writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex, intParamLane + "ﾚｰﾝ", writeFormat);
                if (intParamStartColumnIndex == 1)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamStartColumnIndex, 12, writeFormat);
                }
                // The cells two to four columns right of the label are merged with empty text.
                // OutputTeamList later writes the team name into the same row, starting at that
                // merged range.
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 2, intParamRowIndex, intParamStartColumnIndex + 4, "");
                writeFormat.Clear();

                writeFormat.SetFontSize = 8;
                writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColumnIndex, "ｵｰﾀﾞｰ", writeFormat);
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColumnIndex + 2, "ﾅﾝﾊﾞｰ", writeFormat);
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColumnIndex + 4, "氏名", writeFormat);

                // In the layout without personal affiliation the last title is kana; otherwise it
                // is affiliation.
                if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 3)
                {
                    //個人所属なしの場合
                    exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColumnIndex + 7, "ｶﾅ", writeFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex + 1, intParamStartColumnIndex + 7, "所属", writeFormat);
                }

                if (intParamStartColumnIndex == 1)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, intParamStartColumnIndex, 12, writeFormat);
                }
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamStartColumnIndex, intParamRowIndex + 1, intParamStartColumnIndex + 7);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 選手のリストより選手の情報を行ごとに出力する
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamStartColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private int OutputTeamList(DataRow dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay, int intParamRowIndex, int intParamStartColumnIndex, ExcelExClass exlParamExcelFile)
        {
            //記録
            decimal intchkKiroku;
            // Writes one team's block in the two-row layout, starting on its lane header row. The
            // team line goes on that row, followed by six member slots of two rows each. Comment
            // pieces for the team are added to m_HanreiCommnetList for the legend.
            int intchkKirokuFlg;
            string strKiroku;

            ExcelWriteFormat writeFormat = new ExcelWriteFormat();
            // When the entry or previous record is printed (setting 1), the team name merges four
            // columns so the record fits in the eighth column. Otherwise the name merges six
            // columns.
            int intShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            if (intShikakuKiroku == 1)
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamStartColumnIndex + 2
                    , intParamRowIndex, intParamStartColumnIndex + 5);
            }
            else
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamStartColumnIndex + 2
    , intParamRowIndex, intParamStartColumnIndex + 7);
            }
            
            // Comment text from GetBikoStrting is split at commas, and each piece is added to the
            // legend list only once. A piece found in several teams therefore appears once.
            string strBiko = GetBikoStrting(
                ValueKYOGINO,
                MyParse.TO_Int(dtvParamTeamInf["SUBNO"]),
                MyParse.TO_Int(dtvParamTeamInf["ROUNDNO"]),
                MyParse.TO_Char(dtvParamTeamInf["EXTEND7"]),
                MyParse.TO_Char(dtvParamTeamInf["EXTEND8"]));

            //凡例用に備考を分解して保持
            if (!string.IsNullOrEmpty(strBiko))
            {
                string[] strWorkArr = strBiko.Split(',');
                foreach (var strWork in strWorkArr)
                {
                    if (!m_HanreiCommnetList.Contains(strWork))
                    {
                        m_HanreiCommnetList.Add(strWork);
                    }
                }

            }

            writeFormat.SetFontSize = 9;
            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            // The team line is built from the name, then the team affiliation in parentheses when
            // PrintTeamSyozokuchi is 1, then the comments after a space, then an OP mark when
            // OPENFLG is 1. For example, a team with comment (YC) and OPENFLG 1 ends with " (YC)
            // OP".
            string strTeamName = MyParse.TO_Char(dtvParamTeamInf["KYOGISYAMEI"]);
            int intSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            string intSyozoku;
            if (intSyozokuchi == 1)
            {
                intSyozoku = MyParse.TO_Char(dtvParamTeamInf["SYOZOKUTIMEI"]);
                strTeamName = strTeamName + "(" + intSyozoku + ")";
            }
            if (!string.IsNullOrEmpty(strBiko))
            {
                strTeamName = strTeamName + " " + strBiko;
            }
            int intOp = MyParse.TO_Int(dtvParamTeamInf["OPENFLG"]);
            if (intOp == 1)
            {
                strTeamName += " OP";
            }
            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 2, strTeamName, writeFormat);
            exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 2);

            //記録
            if (intShikakuKiroku == 1)
            {
                string strRecord = string.Empty;
                // Round code RoundCodeByFirstYosen shows the entry record from SANKAKYOGI_KIROKU,
                // formatted by Write_Kiroku. Any other round shows the previous record from
                // GetKirokuBf. Each gets its own label prefix, and nothing is written when the
                // record text is empty.
                int iRoundNo = MyParse.TO_Int(dtvParamTeamInf["ROUNDNO"]);
                if (iRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    //予選
                    strRecord = "資格記録 ";
                    intchkKiroku = MyParse.TO_Decimal(dtvParamTeamInf["SANKAKYOGI_KIROKU"]);
                    intchkKirokuFlg = MyParse.TO_Int(dtvParamTeamInf["SANKAKYOGI_KIROKUFLG"]);
                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, intchkKiroku, intchkKirokuFlg);
                }
                else
                {
                    //予選以外の場合
                    strRecord = "前記録 ";
                    strKiroku = GetKirokuBf(dtvParamTeamInf);
                }

                if (!String.IsNullOrEmpty(strKiroku))
                {
                    writeFormat.Clear();
                    writeFormat.SetFontSize = 8;
                    writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

                    exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 7, strRecord + strKiroku, writeFormat);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 7);
                }
            }

            #region 出力
            // Skips the lane header pair, so the member slots start here.
            intParamRowIndex = intParamRowIndex + 2;

            // No member rows for this lane, so six empty slots are drawn. Each slot moves down one
            // row before writing, which puts its order placeholder and writing lines on the second
            // row of the pair.
            if (dtvParamKyogisyaInf_Relay.Count == 0)
            {
                //リレー出力

                #region 6人分のリレー出力
                for (int i = 0; i < 6; i++)
                {
                    intParamRowIndex = intParamRowIndex + 1;

                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(   )");
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                    intParamRowIndex = intParamRowIndex + 1;

                }

                #endregion

                return intParamRowIndex;
            }
            DataRow dr;

            // A TEAMID of 0 or less on the first member row is handled like having no members.
            if (MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["TEAMID"]) <= 0)
            {
                //リレー出力
                #region 6人分のリレー出力
                for (int i = 0; i < 6; i++)
                {
                    intParamRowIndex = intParamRowIndex + 1;

                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(   )");
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                    intParamRowIndex = intParamRowIndex + 1;

                }

                #endregion

                return intParamRowIndex;
            }
            else
            {
                // Each member takes two rows. The first row holds the kana. The second holds the
                // order placeholder, the number and the name that Write_Shimei builds from
                // KYOGISYAMEI, GAKUNEN and SEINEN. With PrintRelaySyozoku 1 the personal
                // affiliation also goes on the first row, and for any value other than 3 the
                // affiliation name goes on the second.
                for (int i = 0; i < dtvParamKyogisyaInf_Relay.Count; i++)
                {
                    dr = dtvParamKyogisyaInf_Relay[i].Row;
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamStartColumnIndex, "(   )");
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamStartColumnIndex + 2, Write_KyogisyaNumber(MyParse.TO_Char(dr["NUMBER1"]), MyParse.TO_Int(dr["NUMBER2"])));
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamStartColumnIndex + 2);
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 4, intParamRowIndex, intParamStartColumnIndex + 5,
                        MyParse.TO_Char(dr["KYOGISYAKANA"]), 7);
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex + 1, intParamStartColumnIndex + 4, intParamRowIndex + 1, intParamStartColumnIndex + 5,
                        IniCov.Write_Shimei(MyParse.TO_Char(dr["KYOGISYAMEI"]), MyParse.TO_Char(dr["GAKUNEN"]), MyParse.TO_Char(dr["SEINEN"])));
                    if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                    {
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                        {
                            //個人所所属
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 7, intParamRowIndex, intParamStartColumnIndex + 7,
                                MyParse.TO_Char(dr["KOJINSYOZOKUTIMEI"]), 7);
                        }

                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex + 1, intParamStartColumnIndex + 7, intParamRowIndex + 1, intParamStartColumnIndex + 7,
                            MyParse.TO_Char(dr["SYOZOKUMEI"]), 8);
                    }
                    intParamRowIndex = intParamRowIndex + 2;
                }

                // Fewer than six members are followed by empty slots up to six; four members, for
                // example, get two blank slots. More than six members make the block taller than
                // 14 rows.
                if (dtvParamKyogisyaInf_Relay.Count < 6)
                {
                    for (int i = dtvParamKyogisyaInf_Relay.Count; i < 6; i++)
                    {
                        intParamRowIndex = intParamRowIndex + 1;
                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(   )");
                        exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                        exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                        exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                        intParamRowIndex = intParamRowIndex + 1;
                    }
                }
            }
            #endregion

            return intParamRowIndex;
        }

        /// <summary>
        /// 選手が存在しないレーンの出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンドNo</param>
        /// <param name="intParamStartLane">レーン始め番号</param>
        /// <param name="intParamLane">レーン終わり番号（含まない）</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private void OutputAkiLane(int intParamRoundNo, int intParamStartLane, int intParamLane, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Draws a blank block for each lane from intParamStartLane up to, but not including,
            // intParamLane. Each block goes to the next column position through SetPositionNext.
            // With PrintRelaySyozoku other than 3, a block matches OutputTeamList's empty case: a
            // LaneHeader pair, then six slots of two rows, 14 rows in all.
            for (int i = intParamStartLane; i < intParamLane; i++)
            {
                LaneHeader(intParamRoundNo, i, intParamRowIndex, PosCol, exlParamExcelFile,0);

                intParamRowIndex = intParamRowIndex + 2;
                //リレー出力
                #region 6人分のリレー出力
                for (int j = 0; j < 6; j++)
                {
                    if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                    {
                        intParamRowIndex = intParamRowIndex + 1;
                    }

                    exlParamExcelFile.Write(intParamRowIndex, PosCol, "(   )");
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                    exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
                    intParamRowIndex = intParamRowIndex + 1;
                }

                #endregion

                //次の出力位置へ
                SetPositionNext(ref intParamRowIndex);
            }
        }

        /// <summary>
        /// 選手が存在しないレーンの出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンドNo</param>
        /// <param name="intParamStartLane">レーン始め番号</param>
        /// <param name="intParamLane">レーン終わり番号（含まない）</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private void OutputAkiLane_KojinSyozokuNashi(int intParamRoundNo, int intParamStartLane, int intParamLane, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Blank block in the layout without personal affiliation, using the same exclusive
            // lane range. Each block has the lane label with an underline, six order placeholders
            // in parentheses and two in square brackets, nine rows per lane. intLoop carries over
            // from the first loop into the second, so the second loop writes slots 6 and 7.
            for (int i = intParamStartLane; i < intParamLane; i++)
            {
                exlParamExcelFile.Write(intParamRowIndex, PosCol, i.ToString() + "ﾚｰﾝ", 9, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Line(intParamRowIndex, PosCol, intParamRowIndex, PosCol + 7);
                intParamRowIndex = intParamRowIndex + 1;

                //リレー出力
                #region 6人分のリレー出力

                int intLoop = 0;
                for (; intLoop < 6; intLoop++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, PosCol, "(  )", 8, false, Excel.XlHAlign.xlHAlignLeft);
                    intParamRowIndex = intParamRowIndex + 1;
                }

                #endregion

                #region 代表者2名

                for (; intLoop < 8; intLoop++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, PosCol, "[  ]", 8, false, Excel.XlHAlign.xlHAlignLeft);
                    intParamRowIndex = intParamRowIndex + 1;
                }

                #endregion

                //次の出力位置へ
                SetPositionNext(ref intParamRowIndex);
            }
        }

        /// <summary>
        /// 個人所属出力しない選手の情報を行ごとに出力する
        /// </summary>
        /// <param name="dtvParamTeamInf">リレーリスト取得</param>
        /// <param name="dtvParamKyogisyaInf_Relay">リレー参加者リスト取得</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamStartColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private int OutputTeamList_KojinSyozokuNashi(DataRow dtvParamTeamInf, DataView dtvParamKyogisyaInf_Relay, int intParamRowIndex, int intParamStartColumnIndex, ExcelExClass exlParamExcelFile)
        {
            //記録
            decimal intchkKiroku;
            // Writes one team in the single-row layout. A row of height 12 holds the lane label,
            // team line and record, with an underline, followed by up to six runner lines in
            // parentheses and reserve lines in square brackets, eight lines in all. intLoop counts
            // all lines across the loops, so each later loop continues where the previous one
            // stopped. The returned row is set to height 3 as a spacer.
            int intchkKirokuFlg;
            string strKiroku;

            ExcelWriteFormat writeFormat = new ExcelWriteFormat();


            exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamStartColumnIndex, 12, writeFormat);

            int intLane = MyParse.TO_Int(dtvParamTeamInf["LANE"]);
            // The lane label comes from the team row's LANE, because this layout does not call
            // LaneHeader.
            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, intLane.ToString() + "ﾚｰﾝ", 9, false, Excel.XlHAlign.xlHAlignLeft);
            //資格記録の出力有無
            int intShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            if (intShikakuKiroku == 1)
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamStartColumnIndex + 2
                    , intParamRowIndex, intParamStartColumnIndex + 5);
            }
            else
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamStartColumnIndex + 2
    , intParamRowIndex, intParamStartColumnIndex + 7);
            }

            // Comment pieces are split at commas and collected once each for the legend, as in
            // OutputTeamList.
            string strBiko = GetBikoStrting(
                ValueKYOGINO,
                MyParse.TO_Int(dtvParamTeamInf["SUBNO"]),
                MyParse.TO_Int(dtvParamTeamInf["ROUNDNO"]),
                MyParse.TO_Char(dtvParamTeamInf["EXTEND7"]),
                MyParse.TO_Char(dtvParamTeamInf["EXTEND8"]));

            //凡例用に備考を分解して保持
            if (!string.IsNullOrEmpty(strBiko))
            {
                string[] strWorkArr = strBiko.Split(',');
                foreach (var strWork in strWorkArr)
                {
                    if (!m_HanreiCommnetList.Contains(strWork))
                    {
                        m_HanreiCommnetList.Add(strWork);
                    }
                }

            }

            writeFormat.SetFontSize = 9;
            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;


            // The team line is built the same way as in OutputTeamList: name, optional team
            // affiliation, comments, and the OP mark.
            string strTeamName = MyParse.TO_Char(dtvParamTeamInf["KYOGISYAMEI"]);
            int intSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            string intSyozoku;
            if (intSyozokuchi == 1)
            {
                intSyozoku = MyParse.TO_Char(dtvParamTeamInf["SYOZOKUTIMEI"]);
                strTeamName = strTeamName + "(" + intSyozoku + ")";
            }
            if (!string.IsNullOrEmpty(strBiko))
            {
                strTeamName = strTeamName + " " + strBiko;
            }
            int intOp = MyParse.TO_Int(dtvParamTeamInf["OPENFLG"]);
            if (intOp == 1)
            {
                strTeamName += " OP";
            }
            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 2, strTeamName, writeFormat);
            exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 2);

            //記録
            if (intShikakuKiroku == 1)
            {
                // Record selection matches OutputTeamList: entry record for RoundCodeByFirstYosen,
                // previous record otherwise, and nothing written when the text is empty.
                string strRecord = string.Empty;
                int iRoundNo = MyParse.TO_Int(dtvParamTeamInf["ROUNDNO"]);
                if (iRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    //予選
                    strRecord = "資格記録 ";
                    intchkKiroku = MyParse.TO_Decimal(dtvParamTeamInf["SANKAKYOGI_KIROKU"]);
                    intchkKirokuFlg = MyParse.TO_Int(dtvParamTeamInf["SANKAKYOGI_KIROKUFLG"]);
                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, intchkKiroku, intchkKirokuFlg);
                }
                else
                {
                    //予選以外の場合
                    strRecord = "前記録 ";
                    strKiroku = GetKirokuBf(dtvParamTeamInf);
                }

                if (!String.IsNullOrEmpty(strKiroku))
                {
                    writeFormat.Clear();
                    writeFormat.SetFontSize = 8;
                    writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

                    exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 7, strRecord + strKiroku, writeFormat);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 7);
                }
            }

            exlParamExcelFile.Line(intParamRowIndex, intParamStartColumnIndex, intParamRowIndex, intParamStartColumnIndex + 7);

            #region 出力
            intParamRowIndex++;

            // Only empty slots are drawn when the lane has no member rows or the first member's
            // TEAMID is 0 or less.
            bool blnBlankOnly = false;
            if (dtvParamKyogisyaInf_Relay.Count == 0)
            {
                blnBlankOnly = true;
            }
            else if (MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["TEAMID"]) <= 0)
            {
                blnBlankOnly = true;
            }

            DataRow dr;
            int intLoop = 0;

            if (blnBlankOnly)
            {
                #region 6人分のリレー出力
                for (; intLoop < 6; intLoop++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(  )", 8, false, Excel.XlHAlign.xlHAlignLeft);
                    intParamRowIndex = intParamRowIndex + 1;
                }
                #endregion

                #region 代表者2名
                for (; intLoop < 8; intLoop++)
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "[  ]", 8, false, Excel.XlHAlign.xlHAlignLeft);
                    intParamRowIndex = intParamRowIndex + 1;
                }
                #endregion
            }
            else
            {
                // Rounds 2 to 6 show the team's order from its previous round. Member rows are
                // matched against that order by NUMBER1 and NUMBER2, and runners from that order
                // who are not taking part now are listed on the reserve lines.
                int intRoundNo = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["ROUNDNO"]);
                if (1 < intRoundNo && intRoundNo < 7)
                {
                    //前ラウンドのオーダーを取得
                    List<int> soujunList = new List<int>();
                    int intKyogisyaNo = 0;

                    // SEL0c0f is queried with the first member's keys, and only the KYOGISYANO of
                    // its first result is kept. If it returns nothing, 0 remains.
                    SQL_SEL0c0fParameters kyogisyaParam = new SQL_SEL0c0fParameters();
                    kyogisyaParam.TAIKAINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["TAIKAINO"]);
                    kyogisyaParam.KYOGINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["KYOGINO"]);
                    kyogisyaParam.SUBNO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["SUBNO"]);
                    kyogisyaParam.ROUNDNO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["ROUNDNO"]);
                    kyogisyaParam.KUMINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["KUMINO"]);
                    kyogisyaParam.LANE = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["LANE"]);
                    SQL_SEL0c0f kyogisyaInfo = DataAccessPrinting.ExecuteSQL_SEL0c0f(kyogisyaParam);
                    foreach (SQL_SEL0c0fUnit kyogisyaUnit in kyogisyaInfo)
                    {
                        intKyogisyaNo = kyogisyaUnit.KYOGISYANO;
                        break;
                    }

                    // SEL0c0e lists the rounds this entry appears in. The item just before the
                    // current round in that list supplies the previous round, heat and lane.
                    SQL_SEL0c0eParameters roundParam = new SQL_SEL0c0eParameters();
                    roundParam.TAIKAINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["TAIKAINO"]);
                    roundParam.KYOGINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["KYOGINO"]);
                    roundParam.SUBNO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["SUBNO"]);
                    roundParam.KYOGISYANO = intKyogisyaNo;
                    SQL_SEL0c0e roundInfo = DataAccessPrinting.ExecuteSQL_SEL0c0e(roundParam);
                    List<SQL_SEL0c0eUnit> roundList = new List<SQL_SEL0c0eUnit>();
                    foreach (SQL_SEL0c0eUnit roundUnit in roundInfo)
                    {
                        roundList.Add(roundUnit);
                    }

                    // When the current round is the first item, no previous order is read and
                    // preOrder stays null. The slots then show no order number and no reserve
                    // names.
                    int intRoundIndex = roundList.FindIndex(info => info.ROUNDNO == intRoundNo);
                    if (0 <= intRoundIndex)
                    {
                        SQL_SEL0c0d preOrder = null;
                        if (0 < intRoundIndex)
                        {
                            SQL_SEL0c0dParameters orderParam = new SQL_SEL0c0dParameters();
                            orderParam.TAIKAINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["TAIKAINO"]);
                            orderParam.KYOGINO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["KYOGINO"]);
                            orderParam.SUBNO = MyParse.TO_Int(dtvParamKyogisyaInf_Relay[0]["SUBNO"]);
                            orderParam.ROUNDNO = roundList[intRoundIndex - 1].ROUNDNO;
                            orderParam.KUMINO = roundList[intRoundIndex - 1].KUMINO;
                            orderParam.LANE = roundList[intRoundIndex - 1].LANE;
                            preOrder = DataAccessPrinting.ExecuteSQL_SEL0c0d(orderParam);
                        }

                        // Each member line shows the placeholder, followed by the previous order
                        // number when one matched; order 3, for example, appears right after the
                        // placeholder. Matched order numbers are collected in soujunList.
                        for (; intLoop < dtvParamKyogisyaInf_Relay.Count; intLoop++)
                        {
                            dr = dtvParamKyogisyaInf_Relay[intLoop].Row;
                            int intSoujun = 0;
                            string strNumber1 = MyParse.TO_Char(dr["NUMBER1"]);
                            int intNumber2 = MyParse.TO_Int(dr["NUMBER2"]);
                            if (preOrder != null)
                            {
                                foreach (SQL_SEL0c0dUnit orderUnit in preOrder)
                                {
                                    if (orderUnit.NUMBER1.CompareTo(strNumber1) == 0 && orderUnit.NUMBER2 == intNumber2)
                                    {
                                        intSoujun = orderUnit.SOUJUN;
                                        soujunList.Add(orderUnit.SOUJUN);
                                        break;
                                    }
                                }
                            }

                            string strOrder = "(  )";
                            if (0 < intSoujun)
                            {
                                strOrder += intSoujun.ToString();
                            }
                            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, strOrder, 8, false, Excel.XlHAlign.xlHAlignLeft);
                            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 2, Write_KyogisyaNumber(MyParse.TO_Char(dr["NUMBER1"]), MyParse.TO_Int(dr["NUMBER2"])));
                            exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 2);
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 4, intParamRowIndex, intParamStartColumnIndex + 5,
                                IniCov.Write_Shimei(MyParse.TO_Char(dr["KYOGISYAMEI"]), MyParse.TO_Char(dr["GAKUNEN"]), MyParse.TO_Char(dr["SEINEN"])));
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 7, intParamRowIndex, intParamStartColumnIndex + 7,
                                MyParse.TO_Char(dr["KYOGISYAKANA"]), 8);
                            intParamRowIndex++;
                        }

                        // Runner slots are padded with empty placeholders up to six.
                        for (; intLoop < 6; intLoop++)
                        {
                            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(  )", 8, false, Excel.XlHAlign.xlHAlignLeft);
                            intParamRowIndex++;
                        }

                        //前ラウンドに出場し今回出場しない選手を代表者欄に出力
                        if (intLoop < 8 && preOrder != null)
                        {
                            // Runners from the previous order with SANKAFLG 0 whose order number
                            // was not matched above fill the reserve lines, up to the eighth line.
                            // Before the first of them, a line is drawn under the last runner row.
                            bool blnLine = false;
                            foreach (SQL_SEL0c0dUnit unit in preOrder)
                            {
                                if (intLoop < 8 && unit.SANKAFLG == 0)
                                {
                                    if (!blnLine)
                                    {
                                        exlParamExcelFile.Line3(intParamRowIndex - 1, PosCol + 2, intParamRowIndex - 1, PosCol + 7);
                                        blnLine = true;
                                    }

                                    if (soujunList.FindIndex(soujun => soujun == unit.SOUJUN) < 0)
                                    {
                                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "[  ]" + unit.SOUJUN.ToString(), 8, false, Excel.XlHAlign.xlHAlignLeft);
                                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 2, Write_KyogisyaNumber(unit.NUMBER1, unit.NUMBER2));
                                        exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 2);
                                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 4, intParamRowIndex, intParamStartColumnIndex + 5,
                                            IniCov.Write_Shimei(unit.KYOGISYAMEI, unit.GAKUNEN, unit.SEINEN), 8);
                                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 7, intParamRowIndex, intParamStartColumnIndex + 7,
                                            unit.KYOGISYAKANA, 8);
                                        intParamRowIndex++;
                                        intLoop++;
                                    }
                                }
                            }
                        }

                        // Any reserve lines still free up to the eighth get empty bracket
                        // placeholders.
                        for (; intLoop < 8; intLoop++)
                        {
                            exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "[  ]", 8, false, Excel.XlHAlign.xlHAlignLeft);
                            intParamRowIndex++;
                        }
                    }
                }
                else
                {
                    // Round 1, round 7 and any round outside 2 to 6 list the members without a
                    // previous order.
                    for (; intLoop < dtvParamKyogisyaInf_Relay.Count; intLoop++)
                    {
                        dr = dtvParamKyogisyaInf_Relay[intLoop].Row;
                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(  )", 8, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex + 2, Write_KyogisyaNumber(MyParse.TO_Char(dr["NUMBER1"]), MyParse.TO_Int(dr["NUMBER2"])));
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamStartColumnIndex + 2);
                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 4, intParamRowIndex, intParamStartColumnIndex + 5,
                            IniCov.Write_Shimei(MyParse.TO_Char(dr["KYOGISYAMEI"]), MyParse.TO_Char(dr["GAKUNEN"]), MyParse.TO_Char(dr["SEINEN"])));
                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamStartColumnIndex + 7, intParamRowIndex, intParamStartColumnIndex + 7,
                            MyParse.TO_Char(dr["KYOGISYAKANA"]), 8);
                        intParamRowIndex++;
                    }

                    for (; intLoop < 6; intLoop++)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "(  )", 8, false, Excel.XlHAlign.xlHAlignLeft);
                        intParamRowIndex++;
                    }

                    for (; intLoop < 8; intLoop++)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamStartColumnIndex, "[  ]", 8, false, Excel.XlHAlign.xlHAlignLeft);
                        intParamRowIndex++;
                    }
                }
            }
            #endregion

            // The row after the block is narrowed to height 3. The cursor is returned on that row,
            // not below it.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamStartColumnIndex, 3, writeFormat);
            return intParamRowIndex;
        }

        /// <summary>
        /// 記録欄用の空表を出力（リレー⇒記録が出力されない）
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private void BrankTeam(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Draws four numbered blank lines. Each uses two rows, with the number and lines on
            // the second, so the cursor ends eight rows lower.
            ExcelWriteFormat writeFormat = new ExcelWriteFormat();
            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            for (int i = 1; i <= 4; i++)
            {
                exlParamExcelFile.Write2(intParamRowIndex + 1, PosCol, i.ToString(), writeFormat);

                exlParamExcelFile.Line3(intParamRowIndex + 1, PosCol + 2, intParamRowIndex + 1, PosCol + 2);
                exlParamExcelFile.Line3(intParamRowIndex + 1, PosCol + 4, intParamRowIndex + 1, PosCol + 5);
                exlParamExcelFile.Line3(intParamRowIndex + 1, PosCol + 7, intParamRowIndex + 1, PosCol + 7);

                //Excelの行を２セルずつ。。。
                intParamRowIndex = intParamRowIndex + 2;
            }
        }

        /// <summary>
        /// 記録欄用の空表を出力（個人所属情報出力しない場合）
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private void BrankTeam_KojinSyozokuNashi(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Draws the same four numbered lines at one row each, so the cursor ends four rows
            // lower.
            ExcelWriteFormat writeFormat = new ExcelWriteFormat();
            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            for (int i = 1; i <= 4; i++)
            {
                exlParamExcelFile.Write2(intParamRowIndex, PosCol, i.ToString(), writeFormat);

                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 5);
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 7, intParamRowIndex, PosCol + 7);
 
                //Excelの行を１セルずつ。。。
                intParamRowIndex = intParamRowIndex + 1;
            }
        }

        /// <summary>
        /// 記録欄用のListを縦長で出力
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamStartColumnIndex">列インデックス</param>
        /// <param name="intParamTeamSuu">チーム数</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private void OutputKirokuBrankList(ref int intParamRowIndex, int intParamStartColumnIndex, int intParamTeamSuu, ExcelExClass exlParamExcelFile)
        {
            // Single-column blank result list. When the start column is past 1 the list drops one
            // row. A title row with rank, team and record headings is underlined, followed by one
            // numbered row per team. For example, 5 teams move the cursor 6 rows in column 1. The
            // start column is kept in KirokuBrankListPos.
            if (1 < intParamStartColumnIndex)
            {
                intParamRowIndex = intParamRowIndex + 1;
            }

            ExcelWriteFormat writeFormat = new ExcelWriteFormat();

            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex, "順位", writeFormat);
            writeFormat.Clear();

            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 2, "ﾁｰﾑ名", writeFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex + 7, "記録", writeFormat);
            exlParamExcelFile.Line(intParamRowIndex, intParamStartColumnIndex, intParamRowIndex, intParamStartColumnIndex + 7);
            intParamRowIndex = intParamRowIndex + 1;
            writeFormat.Clear();

            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            for (int i = 1; i <= intParamTeamSuu; i++)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamStartColumnIndex, i.ToString(), writeFormat);
                exlParamExcelFile.Line3(intParamRowIndex, intParamStartColumnIndex + 2,
                    intParamRowIndex, intParamStartColumnIndex + 5);
                exlParamExcelFile.Line3(intParamRowIndex, intParamStartColumnIndex + 7, intParamRowIndex, intParamStartColumnIndex + 7);
                intParamRowIndex = intParamRowIndex + 1;
            }

            KirokuBrankListPos = intParamStartColumnIndex;
        }

        /// <summary>
        /// 記録欄用のListを横長で出力
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamLaneSuu">チーム数</param>
        /// <param name="exlParamExcelFile">ExcelFileのハンドル</param>
        private void OutputKirokuBrankList(ref int intParamRowIndex, int intParamLaneSuu, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat writeFormat = new ExcelWriteFormat();
            // Group titles start on the row above the cursor. With a cursor on row R, every
            // group's title row is R - 1.
            int intRowPos = intParamRowIndex - 1;

            // intChk9 is the number of groups: the team count divided by 3, rounded up. For 8
            // teams this gives 3 groups holding teams 1 to 3, 4 to 6 and 7 to 8, at columns 1, 10
            // and 19. More than nine teams place a fourth group at column 28.
            int intChk9 = intParamLaneSuu / 3;
            int intChk3 = intParamLaneSuu % 3;

            if (0 < intChk3)
            {
                intChk9 = intChk9 + 1;
            }
            bool blnBreakChk = false;

            int intLaneCheck = 1;

            int intPosCol = 1;

            for (int i = 0; i < intChk9; i++)
            {
                writeFormat.Clear();
                writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                exlParamExcelFile.Write2(intRowPos, intPosCol, "順位", writeFormat);
                writeFormat.Clear();

                writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                exlParamExcelFile.Write2(intRowPos, intPosCol + 2, "ﾁｰﾑ名", writeFormat);
                exlParamExcelFile.Write2(intRowPos, intPosCol + 7, "記録", writeFormat);
                exlParamExcelFile.Line(intRowPos, intPosCol, intRowPos, intPosCol + 7);
                intRowPos = intRowPos + 1;
                writeFormat.Clear();

                writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                for (int j = 0; j < 3; j++)
                {
                    // A short final group stops after its last team and sets the flag that also
                    // ends the outer loop.
                    if (intParamLaneSuu < intLaneCheck)
                    {
                        blnBreakChk = true;
                        break;
                    }
                    exlParamExcelFile.SetRowHeight(intRowPos, intPosCol, 12, writeFormat);
                    exlParamExcelFile.Write2(intRowPos, intPosCol, intLaneCheck.ToString(), writeFormat);
                    exlParamExcelFile.Line3(intRowPos, intPosCol + 2,
                        intRowPos, intPosCol + 5);
                    exlParamExcelFile.Line3(intRowPos, intPosCol + 7, intRowPos, intPosCol + 7);
                    intLaneCheck++;
                    intRowPos = intRowPos + 1;
                }
                if (blnBreakChk) break;
                // After a full group the row steps back four (the title row plus three team rows)
                // to the shared title row, and the column moves nine to the right.
                intPosCol = intPosCol + 9;
                intRowPos = intRowPos - 4;
            }
            // intAdd brings every case to the same end: four rows below the title row. With 8
            // teams the last group stops at title + 3 and adds 3 - 2 = 1. With 9 teams the full
            // last group steps back to the title row and adds 4.
            int intAdd = 0;
            if (intChk3 == 0)
            {
                intAdd = 4;
            }
            else
            {
                intAdd = 3 - intChk3;
            }

            intParamRowIndex = intRowPos + intAdd;
        }

        /// <summary>
        /// Excelタイムレース結果出力
        /// </summary>
        /// <param name="intParamRowIndex">行Index</param>
        /// <param name="intParamColIndex">列Index</param>
        /// <param name="exlParamExcelFile">Excelのハンドル</param>
        /// <param name="strTitle">集計名_タイトル</param>
        private void OutputTimeraceTotal(ref int intParamRowIndex, int intParamColIndex, ExcelExClass exlParamExcelFile, string strTitle)
        {
            //タイムレース上位8位の記入欄を出力
            exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);

            // Draws a full-width blank top-8 table for the time race, with page-break points at
            // its first row and at the row after it. The rows are the title (height 15), a gap
            // (6), the column titles (12) and eight numbered rows (16), so the cursor ends 11 rows
            // below the start.
            ExcelWriteFormat writeFormat = new ExcelWriteFormat();
            writeFormat.SetFontSize = 11;
            writeFormat.SetFontBold = true;
            writeFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            writeFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            //集計名がある場合は合算のタイトル
            if (string.IsNullOrEmpty(strTitle))
            {
                // An empty title gives the plain time-race heading. A tally name is shown followed
                // by the combined top-8 suffix.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColIndex, "タイムレース上位8位", writeFormat);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColIndex, strTitle + " 上位8位(合算)", writeFormat);
            }
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, writeFormat);

            intParamRowIndex = intParamRowIndex + 1;
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6, writeFormat);
            intParamRowIndex = intParamRowIndex + 1;

            //順位
            exlParamExcelFile.Write(intParamRowIndex, intParamColIndex + 2, "順位", 8
                , false, Excel.XlHAlign.xlHAlignRight); exlParamExcelFile.Write(intParamRowIndex, intParamColIndex + 4, "ﾁｰﾑ名", 8
                , false, Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write(intParamRowIndex, intParamColIndex + 9, "記録", 8
                , false, Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write(intParamRowIndex, intParamColIndex + 16, "ｵｰﾀﾞｰ");

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 12, writeFormat);
            exlParamExcelFile.Line(intParamRowIndex, intParamColIndex + 2, intParamRowIndex, intParamColIndex + 13);
            exlParamExcelFile.Line(intParamRowIndex, intParamColIndex + 15, intParamRowIndex, intParamColIndex + 24);


            #region

            // Each numbered row gets writing lines for team, record and order that match the
            // column titles above.
            for (int i = 0; i < 8; i++)
            {
                intParamRowIndex = intParamRowIndex + 1;
                exlParamExcelFile.Write(intParamRowIndex, intParamColIndex + 2, (i + 1).ToString());

                exlParamExcelFile.Line3(intParamRowIndex, intParamColIndex + 4, intParamRowIndex, intParamColIndex + 7);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColIndex + 9, intParamRowIndex, intParamColIndex + 13);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColIndex + 16, intParamRowIndex, intParamColIndex + 24);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16, writeFormat);
            }

            #endregion

            intParamRowIndex = intParamRowIndex + 1;
            // The closing break point marks the row just after the table, where the cursor now
            // stands.
            exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);

        }

        #endregion

    }
}
