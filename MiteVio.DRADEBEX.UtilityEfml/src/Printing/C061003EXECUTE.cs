/*
 * Prints relay results into Excel workbooks built from templates, laying out each heat's lanes in
 * bands of three blocks side by side. EXECUTE creates the per-run helpers and loads the team and
 * competitor views. It then dispatches on PrintingFormFLG to one of three builders: one workbook
 * per round, one workbook for the whole event, or one sheet copied into a shared workbook. Each
 * builder walks rounds and heats in ascending order, records page-break points with round names,
 * and passes each heat to OutputROUNDKUMI, which writes lane blocks through OutputLane and
 * OutputTeamList or writes blank placeholders. Block placement depends on PosCol, PosNextRow,
 * PosDefaltRow, RecordCount and m_IsFinalRow, which SetPositionFirst, SetPositionNext,
 * SetPositionRound and SetPositionFinal update in a fixed order. Optional time-race top-8 tables
 * are appended before the print area, the footer legend and the job end are set.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
    using MiteVio.DRADEBEX.UtilityEfml.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Relay result list printer. Every layout helper moves one shared row index through a ref
    /// parameter and keeps the current column in PosCol, so all steps that build one sheet must
    /// pass the same row variable from start to finish.
    /// </summary>
    internal class C061003EXECUTE : C061002EXECUTE
    {
        /// <summary>
        /// Set only by SetPositionNext when it wraps to column 1 of a new band, which leaves the
        /// row one blank row past the band's bottom. When it is true the builders step the row back
        /// by one before they compute the print area. It is cleared again when the next block goes
        /// to column 12 or 23.
        /// </summary>
        private bool m_IsFinalRow = false;
        /// <summary>
        /// Round and rank-line text of the round being printed. It is taken from the first team row
        /// of each heat and recorded with every page break, so each page can be given its round
        /// name later.
        /// </summary>
        private string m_RoundMei_Chakudori = string.Empty;

        /// <summary>
        /// Created in EXECUTE and set back to null afterwards. OutputJyuniList turns TUUKA codes
        /// into printed labels through it, so that method only works while an EXECUTE call is
        /// running.
        /// </summary>
        private AdvancingType m_AdvancingType;
        
        internal void EXECUTE()
        {
            try
            {
                // Fresh record converter for this run. OutputTeamList and OutputJyuniList format
                // records through it, and it is dropped again at the end so no state carries over
                // between runs.
                this.mRecordingUnits = new RecordingUnits();

                this.m_AdvancingType = new AdvancingType();

                // Team rows and competitor rows of the relay. The builders narrow both with
                // RowFilter, so both views are left filtered after printing.
                DataView dtvParamTeamInf_Relay = this.SQLRelayTeam();
                DataView dtvKyougishaInf_Relay = this.SQLRelayKyogisya();

                // Right edge of a full band: the third block starts at column 23 and LaneHeader
                // draws its underline to start + 9, so 23 + 9 = 32.
                int intRightEndColumnIndex = 32;
                // At most one branch runs. A PrintingFormFLG that matches none of the three prints
                // nothing, and the helpers are still cleared below.
                if (BaseInfo.PrintingForm.Calendar == this.PrintingFormFLG)
                {
                    this.ExecuteCalendaer(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intRightEndColumnIndex);
                }
                else if (BaseInfo.PrintingForm.Competition == this.PrintingFormFLG)
                {
                    this.ExecuteAll(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intRightEndColumnIndex);
                }
                else if (BaseInfo.PrintingForm.AllProgramResult == this.PrintingFormFLG)
                {
                    this.ExecuteAllProgramResult(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intRightEndColumnIndex);
                }

                // The helpers are cleared on success here and in the catch below, so neither
                // survives past this call.
                this.mRecordingUnits = null;

                this.m_AdvancingType = null;
            }
            catch (Exception ex)
            {
                this.mRecordingUnits = null;

                this.m_AdvancingType = null;

                // Rethrown after the helpers are cleared, so the caller still receives the
                // failure.
                throw ex;
            }

        }

        /// <summary>
        /// リザルト印刷 C061003 C061004
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="dtvKyougishaInf_Relay"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteAllProgramResult(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay,
                                            int intParamRightEndColumnIndex)
        {
            // Declared outside the try so the catch can dispose of a workbook that was opened
            // before a failure.
            ExcelExClass exlExcelFile = null;

            try
            {
                // Excel保存先
                string strOutputPath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

                // Both branches open the same file as template and output. Successive calls
                // therefore add sheets to one workbook, and the kana flag only chooses which
                // template sheet index is copied (C061003 with kana, C061004 without).
                if (this.ValueRelayKyogisyaKanaFlg)
                {
                    // ふりがな有
                    this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061003;
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, strOutputPath, strOutputPath);
                }
                else
                {
                    // ふりがな無
                    this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061004;
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, strOutputPath, strOutputPath);
                }
                exlExcelFile.Open();

                //excelの書式を利用する
                ExcelWriteFormat me_fmt = new ExcelWriteFormat();

                //テンプレートからシートをコピーして選択する
                int idx = exlExcelFile.SheetCopy((int)this.ValueAllResultListSeetIndex);
                // SheetCopy returns the index of the new copy. Selecting that index makes every
                // later write land on the copy and not on the template sheet.
                exlExcelFile.SheetsSelect(idx);

                //シート名を『競技ｺｰﾄﾞ_競技名』に変更する
                int strKyogimeiKigo;
                int intKyogimeiKigoNameMargin;
                // The sheet name is the event number, an underscore, then the event name returned
                // by SQL_Kyogimei. Its two out values are not used in this method.
                exlExcelFile.SetSheetMei(string.Format("{0}_{1}", this.ValueKYOGINO, SQL_Kyogimei(out strKyogimeiKigo, out intKyogimeiKigoNameMargin)));

                //タイトルの行数を取得する
                int intOutXY = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);
                List<string> strLayerNameList = new List<string>();
                int rowidx = intOutXY;
                // Distinct (ROUNDNO, KUMINO) pairs, sorted ascending, so heats print round by
                // round and heat by heat. For example, pairs (5,2), (7,1) and (5,1) print in the
                // order 5-1, 5-2, 7-1.
                DataTable clmDt = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView clmDv = new DataView(clmDt);
                clmDv.Sort = "ROUNDNO,KUMINO";
                DataRow atrow;

                DataTable atDt;
                DataView atDv;
                DataRow atRow;
                int atinRoundNo;
                int atintKumiNo;
                // Holds the round currently on the page. After the loop it holds the highest round
                // number, or int.MinValue when there are no team rows.
                int inttmpRowNo = int.MinValue;
                bool AnyTimeFlg = false;

                // Looks for round number 6 and, if it is present, asks IsAnyTimeRaceRegKyogi
                // whether the entry-type summary tables apply. Only the first matching pair is
                // checked, then the scan stops.
                if (clmDv.Count > 0)
                {
                    inttmpRowNo = MyParse.TO_Int(clmDv[0].Row["ROUNDNO"]);
                    for (int clmidx = 0; clmidx < clmDv.Count; clmidx++)
                    {
                        atrow = clmDv[clmidx].Row;
                        int roundNo = MyParse.TO_Int(atrow["ROUNDNO"]);
                        if (roundNo == 6)
                        {
                            AnyTimeFlg = IsAnyTimeRaceRegKyogi(this.ValueKYOGINO, this.ValueSubNo, roundNo);
                            break;
                        }
                    }
                }

                // Initialises the column state before the first heat so that PosCol is 1 when the
                // first rank line is written.
                this.SetPositionFirst(ref rowidx);

                for (int i = 0; i < clmDv.Count; i++)
                {
                    atrow = clmDv[i].Row;
                    atinRoundNo = MyParse.TO_Int(atrow["ROUNDNO"]);
                    this.m_RoundNo = atinRoundNo;
                    atintKumiNo = MyParse.TO_Int(atrow["KUMINO"]);
                    // The filter is set on the caller's view and then copied with ToTable. atDv
                    // therefore keeps this heat's rows in the caller's sort order, even after the
                    // filter changes on the next pass.
                    dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", atinRoundNo, atintKumiNo);
                    atDt = dtvParamTeamInf_Relay.ToTable();
                    atDv = new DataView(atDt);
                    atDv.Sort = dtvParamTeamInf_Relay.Sort;

                    // The first row of the filtered view supplies the round text. Every heat has
                    // at least one row here because its pair was taken from this same view.
                    DataRow dtrTemp = dtvParamTeamInf_Relay[0].Row;
                    this.m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(dtrTemp, true);

                    // The first heat and every change of round get a page break, the round's rank
                    // line and a 6-point spacer. Later heats of the same round only get a page
                    // break and the round name.
                    if (i == 0 || inttmpRowNo != atinRoundNo)
                    {
                        exlExcelFile.AddPageBreakPoint(rowidx);
                        exlExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori); //区切りラウンド名を蓄積する。2014.08.22

                        //最初のページか改ページしたとき(着取行の出力)
                        inttmpRowNo = atinRoundNo;

                        //着取ﾗﾝｸ行を出力する
                        atRow = atDv[0].Row;
                        // The rank line is written at the current row from column 1, using the
                        // first row of the heat copy.
                        this.OutputTyakudori2(atRow, rowidx, 1, exlExcelFile, true);

                        // 着取とレーン番号表示間の高さを狭くする(6point)
                        rowidx += 1;
                        // The row after the rank line is shrunk to 6 points and becomes the row
                        // that SetPositionFirst advances from.
                        exlExcelFile.SetRowHeight(rowidx, 1, 6D, me_fmt);

                        // Re-anchors the band below the spacer so the heat header starts in column
                        // 1 on a fresh row.
                        this.SetPositionFirst(ref rowidx);
                    }
                    else
                    {
                        exlExcelFile.AddPageBreakPoint(rowidx);
                        //区切りラウンド名を蓄積する。2014.08.22
                        exlExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    }

                    //リレー専用の出力処理を呼び出す
                    this.OutputROUNDKUMI(atDv, dtvKyougishaInf_Relay, exlExcelFile, ref rowidx);
                }


                /***** タイムレース印刷  2018.01.27 Start*****/
                if (inttmpRowNo == 7)
                {
                    // Runs only when the last round printed is round 7. The time race table starts
                    // at a page break in column 1, and the SetPositionNext call after it records
                    // the table's bottom in PosNextRow for SetPositionFinal.
                    exlExcelFile.AddPageBreakPoint(rowidx);
                    this.SetPositionFirst(ref rowidx);
                    this.OutputTimeraceTotal(ref rowidx, this.PosCol, exlExcelFile);
                    this.SetPositionNext(ref rowidx);      // 次の位置に移動
                }
                /***** タイムレース印刷  2018.01.27 End*****/


                /***** エントリー型タイムレース印刷  2018.08.10*****/
                if (AnyTimeFlg)
                {
                    // Becomes true once any summary table has been written. It controls the
                    // one-row step back after the loop.
                    bool sworidx = false;
                    // Summary numbers registered for round 6 of this event. Each summary number
                    // produces at most one table.
                    SQL_SELa743 syukeiNoRecordSet = GetAnyTimeRaceSyukeiNo(this.ValueKYOGINO, this.ValueSubNo, 6);

                    foreach (SQL_SELa743Unit syukeiNoItem in syukeiNoRecordSet)
                    {
                        SQL_SELa744 syukeiRegistRecordSet = GetAnyTimeRaceSyukeiRegInfo(syukeiNoItem.SYUKEINO);

                        // With zero or one registration row the table is printed untitled. With
                        // more rows only the first registration's SYUKEIMEI is used as the title,
                        // because the inner loop breaks after one pass.
                        if (syukeiRegistRecordSet.Items.Length <= 1)
                        {
                            // 集計登録情報が0件の場合は、複数集計登録無しとみなす
                            this.SetPositionFirst(ref rowidx);
                            exlExcelFile.AddPageBreakPoint(rowidx);
                            this.OutputAnyTimeraceTotal(ref rowidx, this.PosCol, exlExcelFile, string.Empty, syukeiNoItem.SYUKEINO);
                            // Leaves a spare row between consecutive summary tables. The spare row
                            // after the last table is taken back after the loop.
                            rowidx++;
                            sworidx = true;                         // タイムレースフラグON
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit syukeiRegistItem in syukeiRegistRecordSet)
                            {
                                this.SetPositionFirst(ref rowidx);
                                exlExcelFile.AddPageBreakPoint(rowidx);
                                this.OutputAnyTimeraceTotal(ref rowidx, this.PosCol, exlExcelFile, syukeiRegistItem.SYUKEIMEI, syukeiNoItem.SYUKEINO);
                                sworidx = true;                    // タイムレースフラグON
                                rowidx++;
                                // 最初の1件目のみ
                                break;
                            }
                        }
                    }

                    if (sworidx)
                    {
                        // Takes back the spare row added after the last table. SetPositionNext
                        // then raises PosNextRow to the table's bottom so SetPositionFinal ends
                        // the body there.
                        rowidx--;
                        this.SetPositionNext(ref rowidx);      // 次の位置に移動
                    }
                }
                /***** エントリー型タイムレース印刷  2018.08.10*****/


                // 最終ラウンド(もしくは最終ラウンドのタイムレース)を強制的に印刷する
                this.SetPositionFinal(ref rowidx);

                // 最終行判定ﾌﾗｸﾞON
                if (this.m_IsFinalRow)
                {
                    // 最終ラウンドが出力された場合は、最終行を戻す
                    rowidx--;
                }

                ////印刷範囲
                exlExcelFile.SetPrintArea(1, intOutXY, intOutXY + 1, 1, rowidx - 1, intParamRightEndColumnIndex);

                ////印刷列数
                exlExcelFile.SetPrintLine(rowidx);

                ////フッタ
                string footer = this.CommentCov.FooterText();
                // When no abbreviations were registered, FooterText returns only the bare legend
                // label. In that case the footer is left empty instead of printing the label
                // alone.
                if (footer.CompareTo("凡例 ") != 0)
                {
                    // &07 is the Excel header/footer code that sets a 7-point font for the text
                    // that follows it.
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(string.Empty);
                }
                // Clears the legend entries collected for this sheet so the next sheet starts with
                // an empty legend.
                this.CommentCov.ListClear();
                // Called only after every break point and round name for the sheet has been
                // recorded.
                exlExcelFile.InsertRoundTyakudoriMei();

                // Only on the last event of a run are sheets 1 to 35 deleted from the shared
                // workbook.
                if (this.ValueAllProgramResultOutputLast)
                {
                    // Sheets are removed by index from the highest down. A deletion then only
                    // shifts sheets at indexes the loop has already passed.
                    for (int i = 35; i > 0; i--)
                    {
                        // 用意しているシートの最大数は35
                        exlExcelFile.DeleteSheet(i);
                    }
                }

                // Marks every remaining sheet for printing. EndJob then finishes the job under the
                // report ID.
                exlExcelFile.AllSheetPrintOn();

                exlExcelFile.EndJob(this.ValueCyohyoID);
                // Cleared after EndJob so that a later failure cannot dispose of a job that has
                // already finished.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    // Disposes of the workbook opened before the failure. The exception then goes
                    // back to EXECUTE, which clears the helpers.
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// リザルト印刷　全部同時にだす処理
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="dtvKyougishaInf_Relay"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteAll(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay,
                                            int intParamRightEndColumnIndex)
        {
            // Held outside the try so the catch can dispose of it, as in the sheet-copy mode.
            ExcelExClass exlExcelFile = null;

            try
            {
                string strOutputPath = string.Empty;

                // The output path depends on the output mode. When Excel is shown and a save
                // folder is set, it is a file named after the event in that folder. HTML output
                // uses the HTML path. Every other case leaves the path empty.
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (string.IsNullOrEmpty(this.ValueExcelOutputSavePath) == false)
                    {
                        string strKyogimei = this.SQL_Kyogimei(out int _, out int _);

                        // The base name comes from GetFileNameForKyougiPrint and is adjusted in
                        // place by SheetMeiCheck before the suffix is added. For example, a base X
                        // becomes X_リザルトリスト.xls inside the save folder.
                        string pathKyogimei = GetFileNameForKyougiPrint();     // 競技名(ファイル名:機種依存文字削除)
                        SheetMeiCheck(ref pathKyogimei);

                        pathKyogimei += "_リザルトリスト.xls";
                        strOutputPath = Path.Combine(this.ValueExcelOutputSavePath, pathKyogimei);
                    }
                }
                else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    strOutputPath = ValueHtmlOutputPath;
                }

                // Here the template file and the output path differ, so each call produces its own
                // workbook. The kana flag picks the template with or without the kana column.
                if (this.ValueRelayKyogisyaKanaFlg)
                {
                    // ふりがな有
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\061003リザルトリスト（リレー３列）.xls"), strOutputPath);
                }
                else
                {
                    // ふりがな無
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\061004リザルトリスト（リレー３列ふりがな無）.xls"), strOutputPath);
                }

                exlExcelFile.Open();

                //excelの書式を利用する
                ExcelWriteFormat me_fmt = new ExcelWriteFormat();

                //タイトルの行数を取得する
                int intOutXY = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                List<string> strLayerNameList = new List<string>();
                int rowidx = intOutXY;


                // Same heat ordering as the sheet-copy mode: one pass for each distinct round and
                // heat pair, in ascending order.
                DataTable clmDt = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView clmDv = new DataView(clmDt);
                clmDv.Sort = "ROUNDNO,KUMINO";
                DataRow atrow;

                DataTable atDt;
                DataView atDv;
                DataRow atRow;
                int atinRoundNo;
                int atintKumiNo;
                // Holds the round currently on the page. After the loop it is the highest round,
                // or int.MinValue when there are no team rows.
                int inttmpRowNo = int.MinValue;
                bool AnyTimeFlg = false;

                // Round 6 is looked for once, as in the sheet-copy mode, to decide whether
                // entry-type summary tables follow the heats.
                if (clmDv.Count > 0)
                {
                    inttmpRowNo = MyParse.TO_Int(clmDv[0].Row["ROUNDNO"]);
                    for (int clmidx = 0; clmidx < clmDv.Count; clmidx++)
                    {
                        atrow = clmDv[clmidx].Row;
                        int roundNo = MyParse.TO_Int(atrow["ROUNDNO"]);
                        if (roundNo == 6)
                        {
                            AnyTimeFlg = IsAnyTimeRaceRegKyogi(this.ValueKYOGINO, this.ValueSubNo, roundNo);
                            break;
                        }
                    }
                }

                // Puts the column state at column 1 before the first rank line.
                this.SetPositionFirst(ref rowidx);

                for (int i = 0; i < clmDv.Count; i++)
                {
                    atrow = clmDv[i].Row;
                    atinRoundNo = MyParse.TO_Int(atrow["ROUNDNO"]);
                    this.m_RoundNo = atinRoundNo;
                    atintKumiNo = MyParse.TO_Int(atrow["KUMINO"]);

                    // The filter narrows the caller's view to one heat and stays set after the
                    // loop.
                    dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", atinRoundNo, atintKumiNo);

                    atDt = dtvParamTeamInf_Relay.ToTable();
                    atDv = new DataView(atDt);
                    atDv.Sort = dtvParamTeamInf_Relay.Sort;

                    // The round text comes from the first row of the filtered heat.
                    DataRow dtrTemp = dtvParamTeamInf_Relay[0].Row;
                    this.m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(dtrTemp, true);

                    // A new round gets a break, a rank line and a 6-point spacer. A further heat
                    // of the same round gets only a break and the round name.
                    if (i == 0 || inttmpRowNo != atinRoundNo)
                    {
                        exlExcelFile.AddPageBreakPoint(rowidx);
                        exlExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori); //印字ラウンド名を蓄積する。2014.08.22

                        //最初のページか改ページしたとき
                        inttmpRowNo = atinRoundNo;

                        //着取ﾗﾝｸ行を出力する
                        atRow = atDv[0].Row;
                        // The rank line is written from column 1 at the current row.
                        this.OutputTyakudori2(atRow, rowidx, 1, exlExcelFile, true);

                        // 着取とレーン番号表示間の高さを狭くする(6point)
                        rowidx += 1;
                        exlExcelFile.SetRowHeight(rowidx, 1, 6D, me_fmt);

                        // The band restarts below the spacer so the heat header begins in column
                        // 1.
                        this.SetPositionFirst(ref rowidx);
                    }
                    else
                    {
                        exlExcelFile.AddPageBreakPoint(rowidx);
                        //印字ラウンド名を蓄積する。2014.08.22
                        exlExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    }

                    //リレー専用の出力処理を呼び出す
                    this.OutputROUNDKUMI(atDv, dtvKyougishaInf_Relay, exlExcelFile, ref rowidx);

                }


                /***** タイムレース印刷  2018.01.27 Start*****/
                if (inttmpRowNo == 7)
                {
                    // The time race table is added only when the highest round printed is 7. It
                    // begins at its own break point in column 1.
                    exlExcelFile.AddPageBreakPoint(rowidx);
                    this.SetPositionFirst(ref rowidx);
                    this.OutputTimeraceTotal(ref rowidx, this.PosCol, exlExcelFile);
                    this.SetPositionNext(ref rowidx);      // 次の位置に移動
                }
                /***** タイムレース印刷  2018.01.27 End*****/


                /***** エントリー型タイムレース印刷  2018.08.10*****/
                if (AnyTimeFlg)
                {
                    bool sworidx = false;
                    // Summary numbers for round 6. Each one adds one table, titled by the first
                    // registration only when there are two or more.
                    SQL_SELa743 syukeiNoRecordSet = GetAnyTimeRaceSyukeiNo(this.ValueKYOGINO, this.ValueSubNo, 6);

                    foreach (SQL_SELa743Unit syukeiNoItem in syukeiNoRecordSet)
                    {
                        SQL_SELa744 syukeiRegistRecordSet = GetAnyTimeRaceSyukeiRegInfo(syukeiNoItem.SYUKEINO);

                        // Zero or one registration row gives an untitled table. Otherwise the
                        // inner loop stops after the first registration.
                        if (syukeiRegistRecordSet.Items.Length <= 1)
                        {
                            // 集計登録情報が0件の場合は、複数集計登録無しとみなす
                            this.SetPositionFirst(ref rowidx);
                            exlExcelFile.AddPageBreakPoint(rowidx);
                            this.OutputAnyTimeraceTotal(ref rowidx, this.PosCol, exlExcelFile, string.Empty, syukeiNoItem.SYUKEINO);
                            // One spare row after each table. The spare row after the last table
                            // is removed below.
                            rowidx++;
                            sworidx = true;                         // タイムレースフラグON
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit syukeiRegistItem in syukeiRegistRecordSet)
                            {
                                this.SetPositionFirst(ref rowidx);
                                exlExcelFile.AddPageBreakPoint(rowidx);
                                this.OutputAnyTimeraceTotal(ref rowidx, this.PosCol, exlExcelFile, syukeiRegistItem.SYUKEIMEI, syukeiNoItem.SYUKEINO);
                                sworidx = true;                    // タイムレースフラグON
                                rowidx++;
                                // 最初の1件目のみ
                                break;
                            }
                        }
                    }

                    if (sworidx)
                    {
                        // Removes the spare row after the last table, then records the table
                        // bottom in PosNextRow.
                        rowidx--;
                        this.SetPositionNext(ref rowidx);      // 次の位置に移動
                    }
                }
                /***** エントリー型タイムレース印刷  2018.08.10*****/


                // 最終ラウンド(もしくは最終ラウンドのタイムレース)を強制的に印刷する
                this.SetPositionFinal(ref rowidx);

                // 最終行判定ﾌﾗｸﾞON
                if (this.m_IsFinalRow)
                {
                    // 最終ラウンドが出力された場合は、最終行を戻す
                    rowidx--;
                }

                ////印刷範囲
                exlExcelFile.SetPrintArea(1, intOutXY, intOutXY + 1, 1, rowidx - 1, intParamRightEndColumnIndex);

                ////印刷列数
                exlExcelFile.SetPrintLine(rowidx);

                ////フッタ
                string footer = this.CommentCov.FooterText();
                // A footer that is only the bare legend label is replaced by an empty footer. Any
                // other text is printed at 7 points.
                if (footer.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(string.Empty);
                }
                // The legend is reset so the next run does not inherit this sheet's abbreviations.
                this.CommentCov.ListClear();
                exlExcelFile.InsertRoundTyakudoriMei();

                // Every sheet is marked for printing before the job ends. Unlike the sheet-copy
                // mode, no sheets are deleted.
                exlExcelFile.AllSheetPrintOn();

                exlExcelFile.EndJob(this.ValueCyohyoID);
                // Cleared once the job has ended so the catch cannot dispose of it.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    // Disposes of a workbook left open by a failure before rethrowing.
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// リザルト印刷　２０１０年対応
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="dtvKyougishaInf_Relay"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteCalendaer(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay,
                                            int intParamRightEndColumnIndex)
        {

            //競技場のみ出力でページ遅れが出る場合は3秒毎に出力させる
            int intpageCnt;
            DataTable adtRoundNo;
            DataView advRoundNo;

            // One entry for each distinct ROUNDNO, ascending. Each round becomes a separate
            // workbook through ExecuteRound.
            DataTable clmDt = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO" });
            DataView clmDv = new DataView(clmDt);
            clmDv.Sort = "ROUNDNO";

            for (int rno = 0; rno < clmDv.Count; rno++)
            {
                //初回は遅らせない、２回目以降
                if (rno != 0)
                {
                    // A 3-second pause comes before every round after the first, and only in
                    // print-only mode, which spaces out the print jobs.
                    if (this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                    {
                        Thread.Sleep(3000);
                    }
                }

                // The round number doubles as the filter value and as the round passed to
                // ExecuteRound.
                intpageCnt = MyParse.TO_Int(clmDv[rno].Row["ROUNDNO"]);
                dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0}", intpageCnt);

                // The caller's view is filtered to this round and copied. ExecuteRound therefore
                // gets a view that holds only this round, sorted like the original.
                adtRoundNo = dtvParamTeamInf_Relay.ToTable();
                advRoundNo = new DataView(adtRoundNo);
                advRoundNo.Sort = dtvParamTeamInf_Relay.Sort;

                // Each round runs its own open, write and end-job cycle, so a failure in one round
                // stops the rounds after it.
                this.ExecuteRound(advRoundNo, dtvKyougishaInf_Relay, intpageCnt, intParamRightEndColumnIndex);
            }
        }
        /// <summary>
        /// リザルト　１ラウンド作成
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="dtvKyougishaInf_Relay"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteRound(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay,
                                            int intParamRoundNo, int intParamRightEndColumnIndex)
        {
            // Held outside the try so a failed round can dispose of its workbook.
            ExcelExClass exlExcelFile = null;

            try
            {
                // Both paths come from the same template file name, resolved once by
                // GetTempletePath for reading and once by GetOutPath for the output. The kana flag
                // chooses which file name is used.
                if (this.ValueRelayKyogisyaKanaFlg == true)
                {
                    // ふりがな有
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\061003リザルトリスト（リレー３列）.xls"), this.GetOutPath(@"\Printing\061003リザルトリスト（リレー３列）.xls"));
                }
                else
                {
                    // ふりがな無
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\061004リザルトリスト（リレー３列ふりがな無）.xls"), this.GetOutPath(@"\Printing\061004リザルトリスト（リレー３列ふりがな無）.xls"));
                }

                exlExcelFile.Open();

                //excelの書式を利用する
                ExcelWriteFormat me_fmt = new ExcelWriteFormat();

                //テンプレートからインデックスを選択する
                exlExcelFile.SheetsSelect(1);

                //タイトルの行数を取得する
                int intOutXY = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                DataTable clmDt = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView clmDv = new DataView(clmDt);
                clmDv.Sort = "ROUNDNO,KUMINO";

                DataTable atDt;
                DataView atDv;
                DataRow atRow;
                int atintKumiNo;
                // The body starts one row below the header. Unlike the all-rounds modes, no
                // SetPositionFirst comes before the rank line.
                int rowidx = intOutXY + 1; //内容部の始めの行（目視）

                // 着取
                atRow = dtvParamTeamInf_Relay[0].Row;
                // This view holds a single round, so its first row gives the round text for every
                // heat.
                this.m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(atRow, true);

                // One break with the round name is placed at the rank line, and one more for each
                // heat inside the loop.
                exlExcelFile.AddPageBreakPoint(rowidx);
                exlExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori); //区切りラウンド名を蓄積する。2014.08.22

                this.OutputTyakudori2(atRow, rowidx, 1, exlExcelFile, true);

                // The row after the rank line becomes a 6-point spacer. The first heat starts on
                // the row after that.
                rowidx++;
                exlExcelFile.SetRowHeight(rowidx, 1, 6D, me_fmt);

                rowidx++;
                int idx;
                // One pass for each heat of this round, in ascending KUMINO order.
                for (idx = 0; idx < clmDv.Count; idx++)
                {
                    atRow = clmDv[idx].Row;

                    atintKumiNo = MyParse.TO_Int(atRow["KUMINO"]);

                    //組ごとのページに区切った時点で１ページ目ではなくなる
                    dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, atintKumiNo);
                    // The heat rows are copied out of the filtered view. The filter uses
                    // intParamRoundNo because this view already holds only one round.
                    atDt = dtvParamTeamInf_Relay.ToTable();
                    atDv = new DataView(atDt);
                    atDv.Sort = dtvParamTeamInf_Relay.Sort;

                    // Each heat gets a break point with the same round name.
                    exlExcelFile.AddPageBreakPoint(rowidx);
                    exlExcelFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori); //区切りラウンド名を蓄積する。2014.08.22

                    //リレー専用の出力処理を呼び出す
                    this.OutputROUNDKUMI(atDv, dtvKyougishaInf_Relay, exlExcelFile, ref rowidx);
                }

                // Moves the row to the deepest row recorded by the position helpers before the
                // footer and print area are set.
                this.SetPositionFinal(ref rowidx);

                string footer = this.CommentCov.FooterText();
                // A footer that is only the bare legend label prints as empty. Any other text gets
                // the 7-point prefix.
                if (footer.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder("");
                }
                // The legend is cleared per round because each round is its own workbook.
                this.CommentCov.ListClear();

                //  最終行判定
                if (this.m_IsFinalRow)
                {
                    //最終ラウンドが出力された場合は、最終行を戻す
                    rowidx--;
                }

                //印刷範囲
                exlExcelFile.SetPrintArea(1, intOutXY, intOutXY + 1, 1, rowidx - 1, intParamRightEndColumnIndex);

                //印刷列数
                exlExcelFile.SetPrintLine(rowidx);
                // Round names are inserted and the job ends under the report ID. Unlike the other
                // two modes, AllSheetPrintOn is not called here.
                exlExcelFile.InsertRoundTyakudoriMei();
                exlExcelFile.EndJob(this.ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // Disposes of this round's workbook after a failure and rethrows to
                // ExecuteCalendaer.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;
                throw ex;
            }

        }

        /// <summary>
        /// 出力　組ごとの一番
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="dtvKyougishaInf_Relay"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        private void OutputROUNDKUMI(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay, ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {

            // Every row of the view shares one round and one heat, so the first row supplies the
            // event, sub, round and heat numbers.
            DataRow atRow = dtvParamTeamInf_Relay[0].Row;
            int kyogino;
            int subNo;
            int roundNo;
            int kumino;
            kyogino = MyParse.TO_Int(atRow["KYOGINO"]);
            subNo = MyParse.TO_Int(atRow["SUBNO"]);
            roundNo = MyParse.TO_Int(atRow["ROUNDNO"]);
            kumino = MyParse.TO_Int(atRow["KUMINO"]);

            // excelの書式を利用する
            ExcelWriteFormat me_fmt = new ExcelWriteFormat();

            //組ごとの最初の行部分
            this.OutputKumi2(roundNo, kumino, intParamRowIndex, this.PosCol, exlParamExcelFile);

            // When IniCov.Visible_Syozokuchi is on and Visible_Syozoku is off, the heat header row
            // is fixed at 13 points.
            if ((this.IniCov.Visible_Syozokuchi == true && this.IniCov.Visible_Syozoku == false))
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 13D, me_fmt); //下の余計な空白行を防ぐため13
            }
            // Starts a fresh band of three blocks directly under the heat header.
            this.SetPositionFirst(ref intParamRowIndex);

            //EXCELのレーンの位置を計算する
            //このラウンドのスタートレーンを取得する
            int intPositionLane;
            int intRoundLane;

            // RoundChkLane returns the first lane to print and the number of lanes in the round.
            // Together they bound every lane loop below.
            XmlCov.RoundChkLane(roundNo, out intPositionLane, out intRoundLane);

            // A round that uses LaneMax lanes is narrowed to the configured Lane_Num when it
            // parses. If it does not, TO_Int gives Int32.MinValue and LaneMax is kept. For
            // example, LaneMax 9 with Lane_Num 8 prints 8 lanes.
            if (intRoundLane == this.LaneMax)
            {
                intRoundLane = MyParse.TO_Int(PrivateProFile.Lane_Num);
                if (intRoundLane == Int32.MinValue)
                {
                    intRoundLane = this.LaneMax;
                }
            }

            // A first row with no LANE value means the heat has no lane draw. Every lane in range
            // is printed as a blank block, followed by the blank result grid, and the method
            // returns.
            int lane = MyParse.TO_Int(atRow["LANE"]);

            if (lane == Int32.MinValue)
            {
                //キャンセル空白1
                for (int lno = intPositionLane; lno < (intPositionLane + intRoundLane); lno++)
                {
                    // Each blank lane fills one block. SetPositionNext then moves across columns
                    // 1, 12 and 23 and on to the next band.
                    OutputBrankLane(ref intParamRowIndex, this.PosCol, exlParamExcelFile, lno, roundNo, atRow);

                    //空行
                    this.SetPositionNext(ref intParamRowIndex);
                }
                // Drops below the tallest column and resets to column 1 before the blank result
                // grid.
                this.SetPositionRound(ref intParamRowIndex);

                //キャンセル空白2
                this.SetPositionFirst(ref intParamRowIndex);

                // The result grid has intRoundLane numbered lines, laid out three per block across
                // the page.
                this.OutputKirokuBrankList(ref intParamRowIndex, intRoundLane, exlParamExcelFile);

                // After the grid, SetPositionNext and SetPositionRound leave the row below
                // everything written for this heat.
                this.SetPositionNext(ref intParamRowIndex); //空行を出力する
                this.SetPositionRound(ref intParamRowIndex);
                return;

            }


            //プログラム集ONON後のものであるか
            bool boolchk = false;
            // Only heats for which KyogiFlgCheck returns false are passed to ProgramListCheck,
            // which may replace the view through its ref parameter. A true result switches to the
            // fixed lane-by-lane layout.
            if (this.KyogiFlgCheck(kyogino, subNo, roundNo, kumino) == false)
            {

                boolchk = this.ProgramListCheck(ref dtvParamTeamInf_Relay);
            }
            if (boolchk)
            {
                bool blnBrankFlg;
                // Index of the next data row not yet printed. It moves forward only when a row's
                // lane matches the current lane.
                int intChktmpPrgIndex = 0;

                // Walks every lane of the round in order and prints a data row only when its LANE
                // equals the current lane, which relies on the rows being sorted by lane. For
                // example, lanes 1 to 8 with rows for lanes 2 and 5 print data at 2 and 5 and
                // blank blocks elsewhere.
                for (int intLaneLp = intPositionLane; intLaneLp < (intPositionLane + intRoundLane); intLaneLp++)
                {
                    blnBrankFlg = true;
                    // Once every data row is used, the remaining lanes are all printed blank.
                    if (intChktmpPrgIndex < dtvParamTeamInf_Relay.Count)
                    {
                        //データがあるレーン処理
                        atRow = dtvParamTeamInf_Relay[intChktmpPrgIndex].Row;
                        lane = MyParse.TO_Int(atRow["LANE"]);

                        // A row for a later lane stays pending until the loop reaches that lane.
                        if (lane == intLaneLp)
                        {
                            OutputLane(ref intParamRowIndex, exlParamExcelFile, boolchk, atRow, dtvKyougishaInf_Relay, roundNo, kumino, lane);
                            blnBrankFlg = false;

                            //存在する行数進める
                            intChktmpPrgIndex += 1;
                        }
                    }


                    //空白レーン
                    if (blnBrankFlg)
                    {
                        // Blank blocks here use OutputBrankLane2 so their header and member rows
                        // line up with the data blocks that OutputLane prints in the same band.
                        OutputBrankLane2(ref intParamRowIndex, PosCol, exlParamExcelFile, intLaneLp, roundNo, atRow);
                    }


                    //空行
                    this.SetPositionNext(ref intParamRowIndex);
                }
                //１つのRoundが終わったらいつもの調整をする

                this.SetPositionRound(ref intParamRowIndex);

                // After the lane blocks, the blank result grid follows the heat, as in the branch
                // with no lane draw.
                this.SetPositionFirst(ref intParamRowIndex);

                //キャンセル空白2

                this.OutputKirokuBrankList(ref intParamRowIndex, intRoundLane, exlParamExcelFile);

                //空行を出力する
                this.SetPositionNext(ref intParamRowIndex);

                // Ends the program-list layout below the grid, with the column state reset to
                // column 1.
                this.SetPositionRound(ref intParamRowIndex);

                return;
            }


            //プログラム集でないなら通常の処理
            for (int idx = 0; idx < dtvParamTeamInf_Relay.Count; idx++)
            {
                // Normal results: one block for each team row, in view order, with no blank blocks
                // for empty lanes.
                atRow = dtvParamTeamInf_Relay[idx].Row;
                lane = MyParse.TO_Int(atRow["LANE"]);

                OutputLane(ref intParamRowIndex, exlParamExcelFile, boolchk, atRow, dtvKyougishaInf_Relay, roundNo, kumino, lane);
                //空行
                this.SetPositionNext(ref intParamRowIndex);
            }

            //２列、３列　次列に移動
            this.SetPositionRound(ref intParamRowIndex);
        }

        /// <summary>
        /// 出力「レーンの空白」
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamLane"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="dtrParamTeamInfRow_Relay"></param>
        private void OutputBrankLane(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile,
                                            int intParamLane, int intParamRoundNo, DataRow dtrParamTeamInfRow_Relay)
        {
            // The header uses the one-row program-list offset, so it lands on the row below the
            // lane label written next.
            this.LaneHeader(intParamRowIndex, intParamColumnIndex, exlParamExcelFile, true, intParamLane);

            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, intParamLane.ToString() + "ﾚｰﾝ",
                                    9, false, Excel.XlHAlign.xlHAlignLeft);
            // Skips the label and header rows. BrankTeam then adds four entries of two rows each,
            // so the block ends 10 rows below where it started.
            intParamRowIndex += 2;

            this.BrankTeam(ref intParamRowIndex, exlParamExcelFile, intParamLane, dtrParamTeamInfRow_Relay);
        }

        /// <summary>
        /// 「レーンの空白」2列３列目用(１列目に合わせる)
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamLane"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="dtrParamTeamInfRow_Relay"></param>
        private void OutputBrankLane2(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile,
                                            int intParamLane, int intParamRoundNo, DataRow dtrParamTeamInfRow_Relay)
        {
            // The lane label goes on the current row first.
            exlParamExcelFile.
                Write(intParamRowIndex, intParamColumnIndex, intParamLane.ToString() + "ﾚｰﾝ", 9, false, Excel.XlHAlign.xlHAlignLeft);

            // Stepping up one row and using the two-row non-program-list offset puts the header
            // one row below the label, where OutputBrankLane puts it. For example, from row 10 the
            // label is on row 10 and the header on 9 + 2 = 11.
            intParamRowIndex -= 1;
            this.LaneHeader(intParamRowIndex, intParamColumnIndex, exlParamExcelFile, false, intParamLane);

            // From the example, 9 + 3 = 12, the same row OutputBrankLane reaches with its + 2.
            // Both kinds of blank block therefore end at the same row.
            intParamRowIndex += 3; //上の空白行を防ぐため3

            this.BrankTeam(ref intParamRowIndex, exlParamExcelFile, intParamLane, dtrParamTeamInfRow_Relay);
        }

        /// <summary>
        /// 出力　１レーンの個人所属まで印字する「レーンの個人所属まで印字」
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="blnParamIsProgramList"></param>
        private void OutputLane(ref int intParamRowIndex, ExcelExClass exlParamExcelFile, bool blnParamIsProgramList,
                                            DataRow dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay, int intParamRoundNo , int intParamKumiNo, int intParamLane)
        {
            //プログラムリストでないプログラム集でないばあいに分ける（共通にする）

            LaneHeader(intParamRowIndex, this.PosCol, exlParamExcelFile, blnParamIsProgramList, intParamLane);

            // Narrows the shared competitor view to this lane's team. OutputTeamList reads it
            // already filtered, and the filter stays set after this method returns.
            dtvKyougishaInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intParamRoundNo, intParamKumiNo, intParamLane);

            // OutputTeamList returns the row after the last member line, and that row becomes the
            // caller's row.
            intParamRowIndex = this.OutputTeamList(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intParamRowIndex, this.PosCol, exlParamExcelFile, intParamRoundNo, blnParamIsProgramList);
        }

        /// <summary>
        /// OutputLane内の共通部分
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamLane"></param>
        private void LaneHeader(int intParamRowIndex, int intParamColumnIndex_Start, ExcelExClass exlParamExcelFile, bool blnParamIsProgramList, int intParamLane)
        {
            // The row is taken by value, so the header is written at an offset without moving the
            // caller's row.
            ExcelWriteFormat excelFormat = new ExcelWriteFormat();

            //ヘッダー部をサイズ変更
            excelFormat.SetFontSize = 8;
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            //プログラム集ONの場合は1行下げて印刷
            if(blnParamIsProgramList == true)
            {
                // Program-list blocks put the header one row below the given row. Other blocks put
                // it two rows below.
                intParamRowIndex += 1;
            }
            else
            {
                intParamRowIndex += 2;
            }

            // ex) オーダー、ナンバー、氏名、所属のヘッダー出力
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, "ｵｰﾀﾞｰ", excelFormat);

            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, "ﾅﾝﾊﾞｰ", excelFormat);

            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 4, "氏名", excelFormat);

            // PrintRelaySyozoku 3 puts the kana heading in the start + 7 slot, and only when kana
            // output is on. Any other value prints the affiliation heading there.
            if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 3)
            {
                //「ふりがな」列の場合のみ出力
                if (ValueRelayKyogisyaKanaFlg)
                {
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 7, "ｶﾅ", excelFormat);
                }
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 7, "所属", excelFormat);
            }

            //--リレー仕様（UtilityMigration版ではT列行を2行にしている）
            //2012/03/26 高さが大きく見た目が悪いため、他と合わせ10ポイントに変更
            if (intParamColumnIndex_Start == 1)
            {
                // Row height belongs to the whole sheet row, so only the column-1 block sets it.
                // The blocks at columns 12 and 23 share that row.
                exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnIndex_Start, 10D, excelFormat);
            }
            //--------------
            //罫線
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 9);
        }

        /// <summary>
        ///  リレー用のレーン部分出力
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="dtvKyougishaInf_Relay"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex_Start"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="blnParamIsProgramList"></param>
        /// <returns></returns>
        private int OutputTeamList(DataRow dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay,
                                   int intParamRowIndex, int intParamColumnIndex_Start, ExcelExClass exlParamExcelFile,
                                   int intParamRoundNo, bool blnParamIsProgramList)
        {
            // boolchk is filled by JyuniDisplayCov and passed on to every CovRyaku call for this
            // team.
            bool boolchk;
            DataRow atRow;

            //レーン
            int lane = MyParse.TO_Int(dtvParamTeamInf_Relay["LANE"]);

            //順位着の計算
            string strJyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtvParamTeamInf_Relay["JYUNI"]), out boolchk);

            //excelの書式を利用する
            ExcelWriteFormat _fmt = new ExcelWriteFormat();

            // Column-1 blocks fix both team rows at 11 points. The blocks in later columns sit on
            // rows already sized.
            if (intParamColumnIndex_Start == 1)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnIndex_Start, 11D, _fmt);

                //2017/10/24 Wordで11行目の印刷が切れる。ポイント数高さを戻す
                exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, intParamColumnIndex_Start, 11D, _fmt);
            }

            //団体名出力
            string kyougisyamei = MyParse.TO_Char(dtvParamTeamInf_Relay["KYOGISYAMEI"]);

            // PrintTeamSyozokuchi 1 appends the team's SYOZOKUTIMEI in parentheses, so team A from
            // B prints as A(B).
            int intPrintTeamSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            string syozokuchi;

            if (intPrintTeamSyozokuchi == 1)
            {
                syozokuchi = MyParse.TO_Char(dtvParamTeamInf_Relay["SYOZOKUTIMEI"]);
                kyougisyamei = kyougisyamei + "(" + syozokuchi + ")";
            }
            // Cells start + 2 to start + 5 are merged and fitted first, and the team name is then
            // written into the merged cell.
            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 2, intParamRowIndex, intParamColumnIndex_Start + 5, string.Empty, 9);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 2, kyougisyamei, 9, false, Excel.XlHAlign.xlHAlignLeft);

            string strKirokuBf;

            //順位＋レーン行の記録を出力する
            if (blnParamIsProgramList == false)
            {
                // An empty rank and OP are written unchanged. Any other rank gets the 着 suffix, so
                // 2 prints as 2着.
                if (strJyuni == string.Empty || strJyuni == "OP")
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, strJyuni, 9, true, Excel.XlHAlign.xlHAlignLeft);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, strJyuni + "着", 9, true, Excel.XlHAlign.xlHAlignLeft);
                }

                string sKiroku = string.Empty;
                // ValueKirokuTani 1 formats through EventRecord with three digits and leaves a
                // zero record blank. Any other unit converts through RecordingUnits using
                // KIROKUFLG.
                if (this.ValueKirokuTani == 1)
                {
                    EventRecord evtKiroku = new EventRecord(MyParse.TO_Decimal(dtvParamTeamInf_Relay["KIROKU"]));
                    if (evtKiroku.Value != 0)
                    {
                        sKiroku = evtKiroku.ToString(this.KirokuKbn, 3);
                    }
                }
                else
                {
                    sKiroku = this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, MyParse.TO_Decimal(dtvParamTeamInf_Relay["KIROKU"]), this.SyumokuKbn, MyParse.TO_Int(dtvParamTeamInf_Relay["KIROKUFLG"]));
                }
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 9, sKiroku, 9, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 9);


                // The second team row carries the lane label, the advancing mark and the comments.
                intParamRowIndex += 1;
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, lane.ToString() + "ﾚｰﾝ", 9, false, Excel.XlHAlign.xlHAlignLeft);


                //最終ラウンド以外のみ通過
                if (!this.XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    // The advancing mark is written only for rounds that LastRoundCheck does not
                    // report as last.
                    string strComment = string.Empty;

                    //通過
                    int intChktuuka = MyParse.TO_Int(dtvParamTeamInf_Relay["TUUKA"]);

                    // The TUUKA code is looked up by COMMENT_NO in m_AdvancingCommentList. A code
                    // that is not listed leaves the mark empty.
                    int intAdvancingCommentRankWithInt = this.m_AdvancingCommentList.FindIndex(info => info.COMMENT_NO == intChktuuka);

                    if (0 > intAdvancingCommentRankWithInt)
                    {
                        //listになかったら""で返す
                    }
                    else
                    {
                        strComment = this.m_AdvancingCommentList[intAdvancingCommentRankWithInt].COMMENT_RYAKU;
                    }

                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 2, strComment, 9, false);
                    // The printed abbreviation is registered with CommentCov so that it appears in
                    // the footer legend.
                    string strIdx = this.CommentCov.GetCommentNo(strComment);
                    this.CommentCov.CovRyaku(strIdx, boolchk);
                }

                //2017/09/05 Start
                string entryCommnet = string.Empty;
                // Looks up this team's entry rows by meet, event, sub, round, heat and lane. The
                // first non-empty EXTEND5 becomes the entry comment.
                SQL_SEL0c06Parameters parameters = new SQL_SEL0c06Parameters();
                parameters.TAIKAINO = MyParse.TO_Int(dtvParamTeamInf_Relay["TAIKAINO"]);
                parameters.KYOGINO = MyParse.TO_Int(dtvParamTeamInf_Relay["KYOGINO"]);
                parameters.SUBNO = MyParse.TO_Int(dtvParamTeamInf_Relay["SUBNO"]);
                parameters.ROUNDNO = MyParse.TO_Int(dtvParamTeamInf_Relay["ROUNDNO"]);
                parameters.KUMINO = MyParse.TO_Int(dtvParamTeamInf_Relay["KUMINO"]);
                parameters.LANE = MyParse.TO_Int(dtvParamTeamInf_Relay["LANE"]);
                SQL_SEL0c06 sql_SEL0c06 = Printing.ExecuteSQL_SEL0c06(parameters);
                foreach (SQL_SEL0c06Unit sql_SEL0c06Unit in sql_SEL0c06)
                {
                    if (!string.IsNullOrEmpty(sql_SEL0c06Unit.EXTEND5))
                    {
                        entryCommnet = sql_SEL0c06Unit.EXTEND5;
                        break;
                    }
                }

                // Without an entry comment, the result comment sits at the right end of the lane
                // row. With one, the entry comment takes that cell at 8 points and the result
                // comment moves down one row.
                if (string.IsNullOrEmpty(entryCommnet))
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 9, 
                        CommentCov.CovRyaku(MyParse.TO_Char(dtvParamTeamInf_Relay["RCOMMENT"]), boolchk),
                        9, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 9);
                }
                else
                {
                    //「エントリー」表示
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 9,
                        entryCommnet, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start + 9,
                        CommentCov.CovRyaku(MyParse.TO_Char(dtvParamTeamInf_Relay["RCOMMENT"]), boolchk),
                        9, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 9);
                }
                //2017/09/05 End
            }
            else
            {
                //プログラム集ので印刷の場合、レーンだけ表示する
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, lane.ToString() + "ﾚｰﾝ", 9, false, Excel.XlHAlign.xlHAlignLeft);

                //プログラム集上に記録が欲しいリレーの場合は前のラウンドの記録を表示する
                strKirokuBf = this.GetKirokuBf(dtvParamTeamInf_Relay);
                // Program-list blocks show only the lane. When GetKirokuBf returns text, the
                // earlier record is also shown across start + 7 to start + 9.
                if (!string.IsNullOrEmpty(strKirokuBf))
                {
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 7, intParamRowIndex, intParamColumnIndex_Start + 9, "前記録 " + strKirokuBf);
                }
            }

            //競技者
            intParamRowIndex = intParamRowIndex + 2;

            // SOUJUN of the first competitor decides whether a member list is printed. A missing
            // value gives Int32.MinValue, and the block falls back to BrankTeam.
            int intChkSoujyun = Int32.MinValue;

            if (0 < dtvKyougishaInf_Relay.Count)
            {
                atRow = dtvKyougishaInf_Relay[0].Row;
                intChkSoujyun = MyParse.TO_Int(atRow["SOUJUN"]);
            }


            // Member lines are printed only when competitors exist and the first has an order
            // number. Otherwise four placeholder members are printed.
            if ((0 < dtvKyougishaInf_Relay.Count) && (intChkSoujyun != Int32.MinValue))
            {
                //リレー用リスト
                for (int idx = 0; idx < dtvKyougishaInf_Relay.Count; idx++)
                {
                    atRow = dtvKyougishaInf_Relay[idx].Row;

                    // Each member uses two rows. The lower row holds the order, number, name and
                    // team, and the upper row holds kana or personal affiliation.
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start, MyParse.TO_Char(atRow["SOUJUN"]));
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start + 2, this.Write_KyogisyaNumber(MyParse.TO_Char(atRow["NUMBER1"]), MyParse.TO_Int(atRow["NUMBER2"])));
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex_Start + 2);

                    // Only the column-1 block sets the 9 and 9.25 point heights, for the same
                    // whole-row reason as the header.
                    if (intParamColumnIndex_Start == 1)
                    {
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnIndex_Start, 9D, _fmt);
                        exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, intParamColumnIndex_Start, 9.25D, _fmt);
                    }

                    //ふりがなありの場合名前の後に出力する
                    if (this.ValueRelayKyogisyaKanaFlg == true)
                    {
                        // With kana output on, PrintRelaySyozoku 3 puts kana on the lower row at
                        // start + 7 to start + 9 in 8 points. Otherwise kana goes above the name
                        // on the upper row in 7 points.
                        if(MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 3)
                        {
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex + 1, intParamColumnIndex_Start + 7, intParamRowIndex + 1, intParamColumnIndex_Start + 9, MyParse.TO_Char(atRow["KYOGISYAKANA"]), 8);
                        }
                        else
                        {
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 4, intParamRowIndex, intParamColumnIndex_Start + 5, MyParse.TO_Char(atRow["KYOGISYAKANA"]), 7);
                        }
                    }

                    //姓名
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex + 1, intParamColumnIndex_Start + 4, intParamRowIndex + 1, intParamColumnIndex_Start + 5, IniCov.Write_Shimei(MyParse.TO_Char(atRow["KYOGISYAMEI"]), MyParse.TO_Char(atRow["GAKUNEN"]), MyParse.TO_Char(atRow["SEINEN"])));

                    //リレー個人所属は外部情報
                    //「ふりがなあり」列の場合は個人所属のみ
                    if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) != 3)
                    {
                        // Value 1 also prints the personal affiliation on the upper row. Every
                        // value other than 3 prints the team name on the lower row.
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                        {
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 7, intParamRowIndex, intParamColumnIndex_Start + 9, MyParse.TO_Char(atRow["KOJINSYOZOKUTIMEI"]), 7);
                        }

                        //団体名
                        exlParamExcelFile.MergeCellsTextFit(intParamRowIndex + 1, intParamColumnIndex_Start + 7, intParamRowIndex + 1, intParamColumnIndex_Start + 9, MyParse.TO_Char(atRow["SYOZOKUMEI"]));
                    }
                    // The next member starts two rows down, so four members advance the row by 8.
                    intParamRowIndex += 2;
                }
            }
            else
            {
                //データーなし
                BrankTeam(ref intParamRowIndex, exlParamExcelFile, lane, dtvParamTeamInf_Relay);

            }
            // The returned row is one past the last member line and becomes the row of the caller
            // in OutputLane.
            return intParamRowIndex;
        }

        /// <summary>
        /// 出力すべき競技者がいないとき何も出力しないのではなく（１）（２）を出すため
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamLane"></param>
        /// <param name="dtrParamTeamInfRow_Relay"></param>
        private void BrankTeam(ref int intParamRowIndex, ExcelExClass exlParamExcelFile, int intParamLane, DataRow dtrParamTeamInfRow_Relay)
        {
            ExcelWriteFormat _fmt = new ExcelWriteFormat();

            // Always four placeholder members of two rows each. In column 1 these rows are a
            // 5-point spacer and a 10-point line, which holds the member number, an empty number
            // bracket and underlines for name and affiliation. The row moves down 8 rows in total.
            for (int sm = 1; sm <= 4; sm += 1)
            {
                if (this.PosCol == 1)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, this.PosCol, 5D, _fmt);
                    exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, this.PosCol, 10D, _fmt);
                }

                exlParamExcelFile.Write(intParamRowIndex + 1, this.PosCol, sm.ToString());
                exlParamExcelFile.Write(intParamRowIndex + 1, this.PosCol + 2, "(    )",
                                  8, false, Excel.XlHAlign.xlHAlignCenter);
                // Line3 draws the underlines over the number, name and affiliation cells of the
                // lower row.
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 2, intParamRowIndex + 1, this.PosCol + 2);
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 4, intParamRowIndex + 1, this.PosCol + 5);
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 7, intParamRowIndex + 1, this.PosCol + 9);
                intParamRowIndex = intParamRowIndex + 2;
            }
        }

        /// <summary>
        /// 順位一覧の出力
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex_Start"></param>
        /// <param name="dtvParamTeamInf_Relay"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputJyuniList(ref int intParamRowIndex, int intParamColumnIndex_Start, DataView dtvParamTeamInf_Relay, ExcelExClass exlParamExcelFile)
        {
            // The heading goes one row above the given row.
            intParamRowIndex -= 1;

            // The first row gives the round, which decides whether the pass column is shown.
            DataRow atRow = dtvParamTeamInf_Relay[0].Row;
            int roundNo = MyParse.TO_Int(atRow["ROUNDNO"]);

            //見出し
            ExcelWriteFormat excelFormat = new ExcelWriteFormat();
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, "順位", excelFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, "ﾚｰﾝ", excelFormat);

            excelFormat.Clear();
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 4, "ﾁｰﾑ名", excelFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 14, "ｺﾒﾝﾄ", excelFormat);
            // The pass heading and column appear only when the round is not the last, so the
            // heading line ends at start + 17 or at start + 16.
            if (!this.XmlCov.LastRoundCheck(roundNo))
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 17, "通過", excelFormat);
            }

            excelFormat.Clear();
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 12, "記録", excelFormat);

            //罫線
            if (!this.XmlCov.LastRoundCheck(roundNo))
            {
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 17);
            }
            else
            {
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 16);
            }

            intParamRowIndex += 1;
            excelFormat.Clear();

            //内容行
            for (int idx = 0; idx < dtvParamTeamInf_Relay.Count; idx++)
            {
                // One line for each team, in view order, with rank, lane, name, record and
                // comment.
                atRow = dtvParamTeamInf_Relay[idx].Row;

                excelFormat.Clear();
                excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                bool boolchk;
                string strJyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(atRow["JYUNI"]), out boolchk);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, strJyuni, excelFormat);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, MyParse.TO_Char(atRow["LANE"]), excelFormat);
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 4, intParamRowIndex, intParamColumnIndex_Start + 8, MyParse.TO_Char(atRow["KYOGISYAMEI"]), 8);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 12, this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, MyParse.TO_Decimal(atRow["KIROKU"]), this.SyumokuKbn, MyParse.TO_Int(atRow["KIROKUFLG"])), excelFormat);

                //コメント
                excelFormat.Clear();
                excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamColumnIndex_Start + 14, intParamRowIndex, intParamColumnIndex_Start + 16);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 14, CommentCov.CovRyaku(MyParse.TO_Char(atRow["RCOMMENT"]), boolchk), excelFormat);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 14);

                //通過
                if (!this.XmlCov.LastRoundCheck(roundNo))
                {
                    excelFormat.Clear();
                    excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                    // The pass label from m_AdvancingType is written and also registered in the
                    // legend, which requires m_AdvancingType to be set as it is during EXECUTE.
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 17, this.m_AdvancingType.TitleSelect(MyParse.TO_Int(atRow["TUUKA"])), excelFormat);

                    string strTuuka = this.m_AdvancingType.TitleSelect(MyParse.TO_Int(atRow["TUUKA"]));
                    string strIdx = this.CommentCov.GetCommentNo(strTuuka);
                    this.CommentCov.CovRyaku(strIdx, boolchk);
                }

                intParamRowIndex += 1;
            }
        }

        /// <summary>
        /// 記録の空白一覧（チーム数分）
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex_Start"></param>
        /// <param name="intParamTeamSuu"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKirokuBrankList(ref int intParamRowIndex, int intParamColumnIndex_Start, int intParamTeamSuu, ExcelExClass exlParamExcelFile)
        {
            // Blocks that are not in column 1 drop two rows before the heading.
            if (1 < intParamColumnIndex_Start)
            {
                intParamRowIndex += 2;
            }

            //見出し
            ExcelWriteFormat excelFormat = new ExcelWriteFormat();
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, "順位", excelFormat);

            excelFormat.Clear();
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, "ﾁｰﾑ名", excelFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 7, "記録", excelFormat);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 9);

            intParamRowIndex += 1;

            excelFormat.Clear();
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            //空白行
            for (int jyuni = 1; jyuni <= intParamTeamSuu; jyuni++)
            {
                // One numbered line for each team, from 1 to intParamTeamSuu, with underlines for
                // team and record. Zero teams prints only the heading.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, jyuni.ToString(), excelFormat);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 2, intParamRowIndex, intParamColumnIndex_Start + 5);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 7, intParamRowIndex, intParamColumnIndex_Start + 9);
                intParamRowIndex += 1;
            }
        }

        /// <summary>
        /// 記録の空白一覧（レーン数分を３行ずつ横に並べる）
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamLaneSuu"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKirokuBrankList(ref int intParamRowIndex, int intParamLaneSuu, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat excelFormat = new ExcelWriteFormat();

            // Works one row above the given row so that the first heading sits there.
            int rowIndex = intParamRowIndex - 1;

            //列数
            int blockCount = intParamLaneSuu / 3;
            // The block count is the lane count divided by 3, rounded up. For example, 8 lanes
            // give 2 full blocks plus 1, so 3 blocks.
            int remainder = intParamLaneSuu % 3;
            if (0 < remainder)
            {
                blockCount += 1;
            }

            bool isEnd = false;
            int jyuni = 1;
            // Blocks run left to right at columns 1, 12, 23 and onward, 11 columns apart.
            int columnIndex = 1;

            for (int block = 0; block < blockCount; block++)
            {
                //見出し
                excelFormat.Clear();
                excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                exlParamExcelFile.Write2(rowIndex, columnIndex, "順位", excelFormat);

                excelFormat.Clear();
                excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                exlParamExcelFile.Write2(rowIndex, columnIndex + 2, "ﾁｰﾑ名", excelFormat);
                exlParamExcelFile.Write2(rowIndex, columnIndex + 7, "記録", excelFormat);
                exlParamExcelFile.Line(rowIndex, columnIndex, rowIndex, columnIndex + 9);

                rowIndex += 1;

                excelFormat.Clear();
                excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                //空白行（３行）
                for (int line = 0; line < 3; line++)
                {
                    // Stops as soon as the rank passes the lane count, which ends the last partial
                    // block.
                    if (intParamLaneSuu < jyuni)
                    {
                        isEnd = true;
                        break;
                    }

                    exlParamExcelFile.SetRowHeight(rowIndex, columnIndex, 14D, excelFormat);
                    exlParamExcelFile.Write2(rowIndex, columnIndex, jyuni.ToString(), excelFormat);
                    exlParamExcelFile.Line3(rowIndex, columnIndex + 2, rowIndex, columnIndex + 5);
                    exlParamExcelFile.Line3(rowIndex, columnIndex + 7, rowIndex, columnIndex + 9);

                    jyuni += 1;
                    rowIndex += 1;
                }

                if (isEnd)
                {
                    break;
                }

                //次の列へ
                columnIndex += 11;
                // Moves back up to the heading row. One heading plus three lines is 4 rows.
                rowIndex -= 4;
            }

            // The added rows make the result independent of the lane count. With R as the given
            // row, a full last block leaves rowIndex at R - 1 and adds 4. A partial block with r
            // lines leaves it at R + r and adds 3 - r. Either way the row ends at R + 3; for
            // example, 8 lanes give R + 2 + 1.
            int addRows = 0;
            if (remainder == 0)
            {
                addRows = 4;
            }
            else
            {
                addRows = 3 - remainder;
            }

            intParamRowIndex = rowIndex + addRows;
        }

        /// <summary>
        /// タイムレース結果表示 2018.01.27
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            bool jyuniFlg = false;      //　タイムレース1位表示有無
            bool commentFlg = false;    //　タイムレースコメント有無

            // Top time race results for this meet and event. Any row sets jyuniFlg, and any
            // non-empty EXTEND5 sets commentFlg, which adds an entry comment column.
            SQL_SEL0c0bParameters parameters = new SQL_SEL0c0bParameters();
            parameters.TAIKAINO = this.ValueTAIKAINO;
            parameters.KYOGINO = this.ValueKYOGINO;

            SQL_SEL0c0b sql_SEL0c0b = Printing.ExecuteSQL_SEL0c0b(parameters);
            foreach (var item in sql_SEL0c0b)
            {
                jyuniFlg = true;
                if (!string.IsNullOrEmpty(item.EXTEND5))
                {
                    commentFlg = true;
                }
            }

            // The title goes one row above the given row, followed by a 6-point spacer and then
            // the heading row.
            intParamRowIndex -= 1;

            //1行目 ｢タイムレース上位8位｣
            ExcelWriteFormat excelFormat = new ExcelWriteFormat();

            excelFormat.SetFontSize = 11;
            excelFormat.SetFontBold = true;
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            //見出しを出力
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", excelFormat);
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15D, excelFormat);

            // ------------------------------´
            // 2行目 空行
            intParamRowIndex = intParamRowIndex + 1;
            //小さい行を出力する
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6D, excelFormat);

            // ------------------------------´
            // 3行目 下罫線付き見出し
            intParamRowIndex = intParamRowIndex + 1;
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, "順位", 8, false, Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾁｰﾑ名", 8, false, Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 9, "記録", 8, false, Excel.XlHAlign.xlHAlignRight);
            //コメントがある場合は見出しの後ろに広がる
            if (commentFlg)
            {
                // With entry comments present, the entry comment takes + 11 and the result comment
                // heading moves to + 13.
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 13, "ｺﾒﾝﾄ", 8, false, Excel.XlHAlign.xlHAlignRight);
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 11, "ｺﾒﾝﾄ", 8, false, Excel.XlHAlign.xlHAlignRight);
            }

            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 15, "ｵｰﾀﾞｰ", 8, false, Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 12D, excelFormat);
            //表１行を引く
            if (commentFlg)
            {
                // With comments, the heading line runs unbroken from + 1 to + 29. Without them it
                // breaks at column + 13, between record and comment on one side and order on the
                // other.
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 29);

            }
            else
            {
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 12);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 14, intParamRowIndex, intParamColumnIndex + 29);
            }

            // ------------------------------´
            //見出しの下の内容行
            foreach (SQL_SEL0c0bUnit u in sql_SEL0c0b)
            {
                // Each result gets its own line below the heading, in the order the query returns
                // them.
                intParamRowIndex += 1;
                //順位
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, u.JYUNI.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);

                //団体名
                string kyougisyamei = u.KYOGISYAMEI;

                //団体自治体表示
                int intPrintTeamSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);

                // PrintTeamSyozokuchi 1 appends the affiliation in parentheses, even when it is
                // empty.
                if (intPrintTeamSyozokuchi == 1)
                {
                    kyougisyamei = kyougisyamei + "(" + u.SYOZOKUTIMEI + ")";
                }

                // The name cells + 4 to + 7 are merged and fitted before the name is written.
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 7, string.Empty);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, kyougisyamei, 8, false, Excel.XlHAlign.xlHAlignLeft);


                //記録
                string sKiroku = string.Empty;
                // The record is formatted only when KIROKU is not empty. Both branches split it on
                // '.', so it must contain one.
                if (!string.IsNullOrEmpty(u.KIROKU))
                {
                    // ValueKirokuTani 1 pads the fraction to three digits, so 12.3 becomes 12.300
                    // and 12.34 becomes 12.340.
                    if (this.ValueKirokuTani == 1)
                    {
                        sKiroku = u.KIROKU.ToString();
                        string[] strArrKiroku = u.KIROKU.ToString().Split('.');
                        if (strArrKiroku[1].Length == 1)
                        {
                            sKiroku += "00";
                        }
                        if (strArrKiroku[1].Length == 2)
                        {
                            sKiroku += "0";
                        }
                    }
                    else
                    {
                        // For other units, a fraction of one or two digits prints as it is, and
                        // any longer fraction goes through Convert_Kiroku. For example, 1:02.345
                        // is converted.
                        bool is4Point = true; //３桁表示用処理

                        // 記録が入っていない場合には入らない(.0などは記録入力中)
                        string[] strArrKiroku = u.KIROKU.ToString().Split('.');
                        if (strArrKiroku[1].Length == 1)
                        {
                            is4Point = false;
                        }

                        // MM:SS.XXの場合
                        if (strArrKiroku[1].Length == 2)
                        {
                            is4Point = false;
                        }
                        if (is4Point)
                        {
                            sKiroku = Convert_Kiroku(u.KIROKU.ToString());
                        }
                        else
                        {
                            sKiroku = u.KIROKU.ToString();
                        }
                    }
                }

                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 9, sKiroku, 8, false, Excel.XlHAlign.xlHAlignRight);

                //コメント
                if (commentFlg)
                {
                    // With comments, the entry comment and the result comment take + 11 and + 13.
                    // Otherwise the result comment alone takes + 11.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 11, u.EXTEND5, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 13, CommentCov.CovRyaku(u.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 11, CommentCov.CovRyaku(u.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignRight);
                }

                //オーダー
                SQL_SEL0c0cParameters parameters2 = new SQL_SEL0c0cParameters();
                // Team members for this result's heat and lane are joined with " / ". For example,
                // members A, B and C print as A / B / C.
                parameters2.TAIKAINO = this.ValueTAIKAINO;
                parameters2.KYOGINO = this.ValueKYOGINO;
                parameters2.KUMINO = u.KUMI;
                parameters2.LANE = u.LANE;

                SQL_SEL0c0c sql_SEL0c0c = Printing.ExecuteSQL_SEL0c0c(parameters2);
                string strOrder = string.Empty;
                foreach (SQL_SEL0c0cUnit sql_SEL0c0cUnit in sql_SEL0c0c)
                {
                    strOrder += this.IniCov.Write_Shimei(sql_SEL0c0cUnit.KYOGISYAMEI,
                        sql_SEL0c0cUnit.GAKUNEN, sql_SEL0c0cUnit.SEINEN) + " / ";
                }

                if (strOrder.Length > 0)
                {
                    // Removes the trailing " / ", which is 3 characters. It is skipped when no
                    // members were found.
                    strOrder = strOrder.Remove(strOrder.Length - 3);
                }

                // The order cells + 15 to + 29 are merged and fitted before the joined names are
                // written.
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex + 15, intParamRowIndex,
                    intParamColumnIndex + 29, string.Empty);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 15, strOrder, 8, false,
                    Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16D, excelFormat);

            }

            //データが無ければ8行分ブランクを出す
            if (!jyuniFlg)
            {
                // With no result rows, eight numbered blank lines with underlines are drawn
                // instead.
                for (int i = 0; i < 8; i++)
                {
                    intParamRowIndex += 1;
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, (i + 1).ToString());
                    exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 7);
                    exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 9, intParamRowIndex, intParamColumnIndex + 12);
                    exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 15, intParamRowIndex, intParamColumnIndex + 29);
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16D, excelFormat);

                }
            }

            //最終行
            intParamRowIndex = intParamRowIndex + 1;

        }

        /// <summary>
        /// エントリー型タイムレース結果表示 2018.08.10
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="strTitle"></param>
        /// <param name="intParamSyukeiNo"></param>
        private void OutputAnyTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile, string strTitle, int intParamSyukeiNo)
        {
            bool jyuniFlg = false;      //　タイムレース1位表示有無
            bool commentFlg = false;    //　タイムレースコメント有無
            
            //SQL_SELa745(Start)
            SQL_SELa745 sql_SELa745 = GetAnyTimeRaceSyukeiKekkaTop8(intParamSyukeiNo);
            foreach (var item in sql_SELa745)
            {
                jyuniFlg = true;
                if (!string.IsNullOrEmpty(item.EXTEND5))
                {
                    commentFlg = true;
                }
            }
            //SQL_SELa745(End)

            //1行目 ｢タイムレース上位8位｣
            ExcelWriteFormat excelFormat = new ExcelWriteFormat();

            //エントリー型タイムレースの集計名によってタイトル文言を変える
            excelFormat.SetFontSize = 11;
            excelFormat.SetFontBold = true;
            excelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            excelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            intParamRowIndex -= 1;

            // An empty title prints the plain time race heading. A summary name prints that name
            // followed by the combined top-8 suffix.
            if (string.IsNullOrEmpty(strTitle))
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", excelFormat);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strTitle + " 上位8位(合算)", excelFormat);
            }

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15D, excelFormat);

            // ------------------------------´
            // 2行目 空行
            intParamRowIndex = intParamRowIndex + 1;
            //小さい行を出力する
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6D, excelFormat);

            // ------------------------------´
            // 3行目 下罫線付き見出し
            intParamRowIndex = intParamRowIndex + 1;
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, "順位", 8, false, Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾁｰﾑ名", 8, false, Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 9, "記録", 8, false, Excel.XlHAlign.xlHAlignRight);
            //コメントがある場合は見出しの後ろに広がる
            if (commentFlg)
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 13, "ｺﾒﾝﾄ", 8, false, Excel.XlHAlign.xlHAlignRight);
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 11, "ｺﾒﾝﾄ", 8, false, Excel.XlHAlign.xlHAlignRight);
            }

            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 15, "ｵｰﾀﾞｰ", 8, false, Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 12D, excelFormat);
            //表１行を引く
            if (commentFlg)
            {
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 29);
            }
            else
            {
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 12);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 14, intParamRowIndex, intParamColumnIndex + 29);
            }

            // ------------------------------´
            //見出しの下の内容行
            foreach (SQL_SELa745Unit u in sql_SELa745)
            {
                intParamRowIndex += 1;
                //順位
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, u.JYUNI.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);

                //団体名
                string kyougisyamei = u.KYOGISYAMEI;

                //団体自治体表示
                int intPrintTeamSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);

                // Here the affiliation is appended only when it is not empty.
                if (intPrintTeamSyozokuchi == 1 && !string.IsNullOrEmpty(u.SYOZOKUTIMEI))
                {
                    kyougisyamei = kyougisyamei + "(" + u.SYOZOKUTIMEI + ")";
                }

                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 7, string.Empty);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, kyougisyamei, 8, false, Excel.XlHAlign.xlHAlignLeft);


                //記録
                //SQL_SELa745(Start)
                string sKiroku = string.Empty;
                if (!string.IsNullOrEmpty(u.KIROKU))
                {
                    // ValueKirokuTani 1 pads only a one-digit fraction, so 12.3 becomes 12.300.
                    // Other fractions print as they are.
                    if (this.ValueKirokuTani == 1)
                    {
                        sKiroku = u.KIROKU.ToString();
                        string[] strArrKiroku = u.KIROKU.ToString().Split('.');
                        if (strArrKiroku[1].Length == 1)
                        {
                            sKiroku += "00";
                        }
                    }
                    else
                    {
                        // MM:SS.XX:XX or SS.XX:XX or SS.XXXでない場合
                        string[] strArrKiroku = u.KIROKU.ToString().Split('.');
                        // Only a fraction of exactly three digits goes through Convert_Kiroku.
                        // Other lengths print unchanged.
                        if (strArrKiroku[1].Length == 3)
                        {
                            sKiroku = Convert_Kiroku(u.KIROKU.ToString());
                        }
                        else
                        {
                            sKiroku = u.KIROKU.ToString();
                        }
                    }

                    // Unlike OutputTimeraceTotal, the record cell is written only when KIROKU is
                    // present.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 9, sKiroku, 8, false, Excel.XlHAlign.xlHAlignRight);
                }
                //SQL_SELa745(End)

                //コメント
                if (commentFlg)
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 11,
                        u.EXTEND5, 8, false, Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 13,
                        CommentCov.CovRyaku(u.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 11,
                        CommentCov.CovRyaku(u.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignRight);
                }

                //オーダー
                SQL_SELa746Parameters parameters = new SQL_SELa746Parameters();
                // Members come from PrintForPrinting.ExecuteSQL_SELa746, keyed by the result row's
                // own KYOGINO, heat and lane rather than the current event number.
                parameters.TAIKAINO = this.ValueTAIKAINO;
                parameters.KYOGINO = u.KYOGINO;
                parameters.KUMINO = u.KUMI;
                parameters.LANE = u.LANE;

                SQL_SELa746 sql_SELa746 = PrintForPrinting.ExecuteSQL_SELa746(parameters);
                string strOrder = string.Empty;
                foreach (SQL_SELa746Unit sql_SELa746Unit in sql_SELa746)
                {
                    strOrder += this.IniCov.Write_Shimei(sql_SELa746Unit.KYOGISYAMEI,
                        sql_SELa746Unit.GAKUNEN, sql_SELa746Unit.SEINEN) + " / ";
                }

                if (strOrder.Length > 0)
                {
                    strOrder = strOrder.Remove(strOrder.Length - 3);
                }

                // The order cells are merged without fitting before the joined names are written.
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamColumnIndex + 15, intParamRowIndex,
                    intParamColumnIndex + 29);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 15, strOrder, 8, false,
                    Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16D, excelFormat);

            }

            //データが無ければ8行分ブランクを出す
            if (!jyuniFlg)
            {
                // With no results, the same eight numbered blank lines as in OutputTimeraceTotal
                // are drawn.
                for (int i = 0; i < 8; i++)
                {
                    intParamRowIndex += 1;
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, (i + 1).ToString());
                    exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 7);
                    exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 9, intParamRowIndex, intParamColumnIndex + 12);
                    exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 15, intParamRowIndex, intParamColumnIndex + 29);
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16D, excelFormat);

                }
            }

            //最終行
            intParamRowIndex = intParamRowIndex + 1;
        }

        /// <summary>
        /// 記録文字列を表示用の形式に変換する
        /// </summary>
        /// <param name="strParamKiroku"></param>
        /// <returns></returns>
        private string Convert_Kiroku(string strParamKiroku)
        {
            // Empty input returns null.
            if (string.IsNullOrEmpty(strParamKiroku))
            {
                return null;
            }

            // HH:MM:SS.XXX の形に揃える
            if (strParamKiroku.Length == 11)
            {
                // Left-pads to the 12-character HH:MM:SS.XXX form, chosen by length: 11 for
                // H:MM:SS.XXX, 9 for MM:SS.XXX, 8 for M:SS.XXX, 6 for SS.XXX and 5 for S.XXX. Each
                // pad yields 12 characters, so no later check matches again. Other lengths pass
                // through unchanged.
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

            // Turning '.' into ':' makes the split give four parts. For example, 1:02.345 becomes
            // 00:01:02.345 and then the parts 00, 01, 02 and 345.
            strParamKiroku = strParamKiroku.Replace(".", ":");
            string[] strArrKiroku = strParamKiroku.Split(':');

            // The parts go through RecordConverter.ConvertToDecimal and back through
            // ConvertToString with the arguments shown, and that string is the printed record.
            return RecordConverter.ConvertToString(5, 2, RecordConverter.ConvertToDecimal(5, 3, strArrKiroku));
        }

        /// <summary>
        /// Starts a new band at column 1, one row below the given row. The new row becomes both the
        /// band top (PosDefaltRow) and the deepest row so far (PosNextRow). RecordCount 1 makes the
        /// next SetPositionNext move to column 12.
        /// </summary>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            PosCol = 1;
            intParamRowIndex += 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// Called after each block; RecordCount % 3 picks the next slot. With 1 or 2 the row goes
        /// back to the band top at column 12 or 23. With 0 the next band starts at column 1 below
        /// the deepest block and m_IsFinalRow is set. For example, from top 10, blocks ending at
        /// rows 20, 24 and 22 start the next band at 25.
        /// </summary>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            int i = RecordCount % 3;
            switch (i)
            {
                //２列目
                case 1:
                    // Raises PosNextRow to the bottom of the block just finished, so the band's
                    // depth follows its tallest column.
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex; //下に伸びる長さに合わせるため
                    }

                    intParamRowIndex = PosDefaltRow;  //上段

                    PosCol = 12;

                    m_IsFinalRow = false;
                    break;
                //３列目
                case 2:
                    // Same depth tracking for the block in column 12 before moving to column 23.
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex; //下に伸びる長さに合わせるため
                    }

                    intParamRowIndex = PosDefaltRow;  //上段

                    PosCol = 23;

                    m_IsFinalRow = false;
                    break;
                //１列目(最終行)
                case 0:
                    // The third block's bottom counts toward the band depth before the wrap.
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }

                    // One blank row separates bands, and the new row becomes both the band top and
                    // the band depth.
                    intParamRowIndex = PosNextRow + 1;

                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;

                    PosCol = 1;

                    m_IsFinalRow = true;
                    break;

            }
            RecordCount += 1;
        }

        /// <summary>
        /// Ends a heat or table. When the row is above PosNextRow, because it was reset to the band
        /// top or a later column was shorter, it jumps to one below PosNextRow. RecordCount and
        /// PosCol return to the first column, and PosDefaltRow and PosNextRow are left for the next
        /// SetPositionFirst.
        /// </summary>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            if (intParamRowIndex < PosNextRow)
            {
                intParamRowIndex = PosNextRow + 1;
            }
            //１列目以下を指すことになるラウンド切り替わり
            RecordCount = 1;
            PosCol = 1;
        }

        /// <summary>
        /// 印刷の最終行を調整する（通常のラウンド印刷）2012/01/30作成
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            // Every case sets the row to PosNextRow, the deepest row recorded for the current
            // band. The builders then treat that row as the end of the printed body.
            int i = RecordCount % 3;
            switch (i)
            {
                case 0:
                case 1:

                    intParamRowIndex = PosNextRow;
                    //１列目の時はどうやっても最終行がこの場所になる
                    break;

                case 2:
                    intParamRowIndex = PosNextRow;

                    break;

            }
        }
    }
}
