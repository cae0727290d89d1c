/*
 * Writes relay result lists into Excel worksheets, with one block per lane set out in two
 * side-by-side columns that start at sheet columns 1 and 14. EXECUTE loads the team and
 * team-member views, then branches on PrintingFormFLG to one of three drivers: one workbook per
 * round (ExecuteCalendaer with ExecuteRound), one workbook for every round (ExecuteAll), or a
 * copied sheet in a shared all-programs workbook (ExecuteAllProgramResult). Each driver walks the
 * distinct round and heat pairs, records page breaks tagged with the round name, and calls
 * OutputROUNDKUMI, which picks a blank, program-list or result layout and writes lanes through
 * LaneHeader, OutputTeamList and the blank-row helpers. Placement is shared state kept in PosCol,
 * PosDefaltRow, PosNextRow and RecordCount, which the SetPosition methods move in a fixed pattern
 * around every block. mRecordingUnits and m_AdvancingType are set only while EXECUTE runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;                                        //DataViewを使用
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;          //Xmlクラスを使用
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;          //Excelクラスを使用
using MiteVio.DRADEBEX.UtilityEfml.Utility;             //My～クラスを使用
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 061002リザルトリスト(リレー２列)クラス
    /// </summary>
    internal class C061002EXECUTE : C061001EXECUTE
    {

        #region メンバ変数
        /// <summary>
        /// Set by SetPositionNext: true when the last block placed completed a left-right pair and
        /// the row moved below it, false when it went into the right column. The drivers use it to
        /// take two rows off the end of the print area.
        /// </summary>
        private bool m_IsFinalRow;
        /// <summary>
        /// Created in EXECUTE and reset to null when it ends; OutputJyuniList uses it to turn a
        /// TUUKA code into the text for the advancement column.
        /// </summary>
        private AdvancingType m_AdvancingType;
        /// <summary>
        /// 並べ替え用行インデックス
        /// </summary>
        protected int PosDefaltRow;

        /// <summary>
        /// 行開始位置退避
        /// </summary>
        protected int PosNextRow;

        /// <summary>
        /// 行開始位置退避
        /// </summary>
        protected int PosCol;

        /// <summary>
        /// レコードカウント
        /// </summary>
        protected int RecordCount;

        /// <summary>
        /// Round name from GetRoundTyakudoriStr for the round being written. It is passed with
        /// every page break so InsertRoundTyakudoriMei can later put the name at each break.
        /// </summary>
        private string m_RoundMei_Chakudori = string.Empty;
        #endregion

        #region 機能(Private)
        /// <summary>
        /// 061002リザルトリスト(リレー２列)のコンストラクター
        /// </summary>
        internal C061002EXECUTE()
        {
            // Start in the left column; SetPositionFirst and SetPositionRound also reset the
            // column to 1 before any block is written.
            PosCol = 1;

        }
        
        /// <summary>
        /// 061002リザルトリスト(リレー２列)の実行
        /// </summary>
        internal void EXECUTE()
        {
            // Both fields built here must go back to null whether printing succeeds or throws, so
            // the cleanup is repeated in the catch.
            try
            {

                //単位のインスタンス化
                mRecordingUnits = new RecordingUnits();

                // Needed only by OutputJyuniList, which reads it without a null check.
                m_AdvancingType = new AdvancingType();

                //リレー用チームSQLを取得
                System.Data.DataView dtvTeamInf_Relay = SQLRelayTeam();
                //リレー用チーム所属SQLを取得
                System.Data.DataView dtvKyougishaInf_Relay = SQLRelayKyogisya();
                //罫線用
                int intRightEndColumnIndex = 25;

                
                // A PrintingFormFLG value that matches none of the three cases prints nothing, but
                // the fields are still cleared below.
                switch(this.PrintingFormFLG)
                {
                    // カレンダー
                    case BaseInfo.PrintingForm.Calendar:
                        // Calendar output splits the data by round and writes a separate workbook
                        // for each round.
                        ExecuteCalendaer(
                            dtvTeamInf_Relay
                            , dtvKyougishaInf_Relay
                            , intRightEndColumnIndex );
                        break;
                    // カレンダー&競技会毎
                    case BaseInfo.PrintingForm.Competition:
                        // Competition output writes every round and heat into a single workbook
                        // built from the template.
                        ExecuteAll(
                            dtvTeamInf_Relay
                            , dtvKyougishaInf_Relay
                            , intRightEndColumnIndex);
                        break;
                    // 全プログラムリザルト
                    case BaseInfo.PrintingForm.AllProgramResult:
                        // All-program output adds a sheet for this event to a workbook shared with
                        // other events.
                        ExecuteAllProgramResult(
                            dtvTeamInf_Relay
                            , dtvKyougishaInf_Relay
                            , intRightEndColumnIndex);
                        break;
                }

                //単位のためnullを設定
                mRecordingUnits = null;
                // OutputTeamList and OutputJyuniList read these fields, so those methods work only
                // while EXECUTE is running.
                m_AdvancingType = null;

            }
            catch (Exception ex)
            {
                //単位のためnullを設定
                mRecordingUnits = null;
                // Same cleanup as the normal path, so the next call starts without the old
                // objects; the exception is then thrown again to the caller.
                m_AdvancingType = null;

                //例外をスロー
                throw ex;
            }
        }

        // 全プログラムリザルト
        /// <summary>
        /// リザルト印刷
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay">リレー用チーム情報</param>
        /// <param name="dtvParamKyougishaInf_Relay">リレー用チーム所属情報</param>
        /// <param name="intParamRightEndColumnIndex">罫線終了位置</param>
        private void ExecuteAllProgramResult(
            DataView dtvParamTeamInf_Relay
            , DataView dtvParamKyougishaInf_Relay
            , int intParamRightEndColumnIndex)
        {

            // Kept outside the try so the catch can dispose the workbook if any step after its
            // creation fails.
            ExcelExClass exlFile = null;

            try
            {
                // Chooses which template sheet of the shared workbook is copied for this list.
                this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061002;
                // Built from the all-program save folder and file name; one path is used for both
                // reading and writing below.
                string strPath = System.IO.Path.Combine(
                    this.AllProgramResultSavePath,
                    this.AllProgramResultFileName);

                // Source and destination are the same file, so the new sheet is added to the
                // existing all-program workbook.
                exlFile = new ExcelExClass(this.ValueOutputFlg, strPath, strPath);

                // Must run before any sheet call; every later call writes into the opened
                // workbook.
                exlFile.Open();
                //記録抽出用
                ExcelWriteFormat exlFormat = new ExcelWriteFormat();

                // Number of the copy made below; every later write goes to that sheet.
                int intSheetNO;

                // The sheet is copied and then selected, so the template sheet itself is never
                // written to.
                intSheetNO = exlFile.SheetCopy((int)ValueAllResultListSeetIndex);
                // Selecting the copy makes it the target of the header, lane blocks, print area
                // and footer calls below.
                exlFile.SheetsSelect(intSheetNO);

                // Filled by SQL_Kyogimei as out arguments; only the name it returns is used in the
                // sheet title.
                int intKyogiNO;
                // Second out argument of SQL_Kyogimei; the sheet name does not depend on it.
                int intSyumoku;

                // The sheet title joins the competition number and the event name with an
                // underscore.
                exlFile.SetSheetMei(
                    this.ValueKYOGINO.ToString() + "_" + this.SQL_Kyogimei(out  intKyogiNO, out intSyumoku),
                    new string[0]);

                //ヘッダ出力
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlFile);

                // Created but not read later in this method.
                List<string> lstUpdHantenFlg = new List<string>();

                //行位置
                int intRowIndex2 = intRowIndex;

                //TeamSQLをROUNDNOとKUMINOをMAXに変換
                DataTable dtbTeamInf_Relay =
                    dtvParamTeamInf_Relay.ToTable(true, "ROUNDNO", "KUMINO");
                // ToTable with distinct set to true leaves one row per round and heat pair, so
                // each heat is visited once however many teams it has.
                DataView dtvTemp = new DataView(dtbTeamInf_Relay);
                // Sorting by round, then heat, keeps all heats of a round together, which the
                // round-change test in the loop relies on.
                dtvTemp.Sort = "ROUNDNO,KUMINO";

                // Holds the round number of the pair being visited in the loop.
                int intRenban;
                //次のラウンド
                int intNextRoundNo = int.MinValue;
                // With no rows the seed stays int.MinValue and the loop body never runs.
                if (0 < dtvTemp.Count)
                {
                    // Seeded with the first round so the test below would see no change at i == 0;
                    // the i == 0 check is what forces the first round heading.
                    intNextRoundNo = MyParse.TO_Int(dtvTemp[0].Row["ROUNDNO"]);
                }

                //ポジション設定
                this.SetPositionFirst(ref intRowIndex2);

                // One pass per round and heat pair, in ascending order.
                for (int i = 0; i < dtvTemp.Count; i++)
                {
                    // The distinct row gives only the round and heat; team rows are picked up by
                    // filtering below.
                    DataRow adrTemp = dtvTemp[i].Row;

                    // Despite the variable name, this holds the round number.
                    intRenban = MyParse.TO_Int(adrTemp["ROUNDNO"]);

                    //ラウンド番号をメンバ変数に退避
                    this.m_RoundNo = intRenban;

                    // Heat number; together with the round it selects this heat's teams.
                    int intKumiNo = MyParse.TO_Int(adrTemp["KUMINO"]);

                    // Changes the caller's view in place; the filter stays set when the method
                    // ends.
                    dtvParamTeamInf_Relay.RowFilter =
                        string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRenban, intKumiNo);

                    // Copying the filtered rows to a new table gives OutputROUNDKUMI rows that
                    // later filter changes cannot alter.
                    DataTable dtbTeam = dtvParamTeamInf_Relay.ToTable();
                    // Wraps the copied rows in a fresh view for OutputROUNDKUMI.
                    DataView dtvTeam = new DataView(dtbTeam);
                    // The copy gets the same sort order as the source view, so lane order within
                    // the heat is kept.
                    dtvTeam.Sort = dtvParamTeamInf_Relay.Sort;

                    // Read from the filtered source view; at least one row exists because the pair
                    // came from the same data.
                    DataRow adrTeam = dtvParamTeamInf_Relay[0].Row;

                    // ラウンド名取得
                    this.m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(adrTeam, true);

                    // A new round gets a page break, a round heading and a spacer row; a later
                    // heat of the same round gets only the page break.
                    if (i == 0 || intNextRoundNo != intRenban)
                    {
                        // The break row and the round name are recorded together so
                        // InsertRoundTyakudoriMei can label the page later.
                        exlFile.AddPageBreakPoint(intRowIndex2);
                        // Records the round name to go with the break just added.
                        exlFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);

                        // Remembering the round keeps later heats of it in the else branch.
                        intNextRoundNo = intRenban;

                        // First team row of the heat feeds the round heading.
                        DataRow adrTemp2 = dtvTeam[0].Row;
                        //着取出力
                        this.OutputTyakudori2(adrTemp2, intRowIndex2, 1, exlFile, true);

                        //行追加
                        intRowIndex2++;

                        // Sets the row below the heading to height 6 as a narrow spacer.
                        exlFile.SetRowHeight(intRowIndex2, 1, 6, exlFormat);


                        // Starts the two-column layout again on the row after the spacer, with
                        // RecordCount back at 1.
                        this.SetPositionFirst(ref intRowIndex2);
                    }
                    else
                    {
                        // Same round: only a page break is recorded, with the current round name,
                        // so a page that starts here still shows the round.
                        exlFile.AddPageBreakPoint(intRowIndex2);
                        // Pairs the round name with the break just added.
                        exlFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    }

                    // Writes the heat's lane blocks and moves the row past them through the ref
                    // argument.
                    this.OutputROUNDKUMI(
                        dtvTeam
                        , dtvParamKyougishaInf_Relay
                        , exlFile
                        , ref intRowIndex2);

                }

                // Puts the row at PosNextRow, the lowest row any block of the last pair reached.
                this.SetPositionFinal(ref intRowIndex2);

                // Read after every heat has been written, so it covers every comment registered by
                // the lane writers.
                string strFooterText = this.CommentCov.FooterText();

                // When the footer text equals only the legend label with its trailing space, no
                // comments were added, so the footer is left empty.
                if (strFooterText.CompareTo("凡例 ") != 0)
                {
                    // "&07" is the Excel header/footer code for a 7-point font, placed before the
                    // legend text.
                    exlFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    // No legend entries, so the footer is cleared.
                    exlFile.PageLeftFooder(string.Empty);
                }

                // Cleared once the footer is written so the collected comments do not carry into
                // the next list.
                this.CommentCov.ListClear();

                // After a completed pair the row sits past the last block, so two rows are taken
                // off before the print area end is worked out.
                if( m_IsFinalRow )
                {
                    // For example, a final row of 120 becomes 118, and the print area then ends at
                    // row 117.
                    intRowIndex2 = intRowIndex2 - 2;
                }

                ///印刷範囲の指定
                exlFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intRowIndex2 - 1, intParamRightEndColumnIndex);

                ///印刷罫線の指定
                exlFile.SetPrintLine(intRowIndex2);

                //ラウンド名行挿入メソッドCALL
                exlFile.InsertRoundTyakudoriMei();

                // Set when this is the last list of the all-program run.
                if( ValueAllProgramResultOutputLast)
                {
                    // 1ページ目のみにする対応
                    for (int i = 35; i > 0; i--)
                    {
                        // Removes sheets by index from 35 down to 1, following the existing
                        // comment about keeping only the first page.
                        exlFile.DeleteSheet(i);
                    }
                }

                // Turns printing on for every sheet of the workbook before the job ends.
                exlFile.AllSheetPrintOn();

                // Ends the Excel job under this report's ID.
                exlFile.EndJob(this.ValueCyohyoID);

                // Past this point nothing is left for the catch to dispose.
                exlFile = null;

            }
            catch (Exception ex)
            {
                // Only a workbook that was created gets disposed; a failure before creation leaves
                // it null.
                if (exlFile != null)
                {
                    // Releases the Excel workbook before the exception moves on.
                    exlFile.Dispose();
                }
                // Clears the reference after disposal.
                exlFile = null;
                // The failure goes up to EXECUTE, which clears its fields and throws again.
                throw ex;
            }
        }



        /// <summary>
        /// 別表2実行
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay">リレー用チーム情報</param>
        /// <param name="dtvParamKyougishaInf_Relay">リレー用チーム所属情報</param>
        /// <param name="intParamRightEndColumnIndex">罫線終了位置</param>
        private void ExecuteAll(
            DataView dtvParamTeamInf_Relay
            , DataView dtvParamKyougishaInf_Relay
            , int intParamRightEndColumnIndex)
        {

            // Kept outside the try so the catch can dispose it on failure.
            ExcelExClass exlFile = null;

            // Same flow as ExecuteAllProgramResult, except the output comes from the template file
            // and no sheet is copied or deleted.
            try
            {
                //出力するファイル名
                string strFileName = string.Empty;

                //種目を取得
                int intKyogiNO;
                // Filled by SQL_Kyogimei; not used to build the file name.
                int intSyumoku;
                // Receives the event name first and then the print file name, which is what the
                // path is built from.
                string strSyumokuName;

                // Only visible-Excel and HTML output get a file name; for any other output flag it
                // stays empty.
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    //出力パスの指定がない場合はExcel出力しない
                    //出力するパスを指定
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))       //excel output saving path
                    {
                        //種目名を取得する
                        strSyumokuName = SQL_Kyogimei(out intKyogiNO, out intSyumoku);

                        // Replaces the earlier value, so the file name comes from
                        // GetFileNameForKyougiPrint.
                        strSyumokuName = GetFileNameForKyougiPrint();

                        // Adjusts the name through the ref argument before it is used in the file
                        // name.
                        SheetMeiCheck(ref strSyumokuName);

                        //出力するファイル名を作成する
                        strFileName = strSyumokuName + "_リザルトリスト.xls";

                        // Becomes the full path inside the configured save folder.
                        strFileName = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strFileName);
                    }

                }
                else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    // HTML output is written to the configured HTML path as it is.
                    strFileName = this.ValueHtmlOutputPath;
                }


                // The two-column relay template is the source; strFileName may be empty when no
                // output file applies.
                exlFile = new ExcelExClass(
                    this.ValueOutputFlg,
                    this.GetTempletePath("\\Printing\\061002リザルトリスト（リレー２列）.xls"),
                    strFileName);

                // Opens the template before the header and lane blocks are written.
                exlFile.Open();
                //記録抽出用
                ExcelWriteFormat exlFormat = new ExcelWriteFormat();

                //ヘッダ出力
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlFile);

                // Created but not read later in this method.
                List<string> lstUpdHantenFlg = new List<string>();

                //行位置
                int intRowIndex2 = intRowIndex;

                //TeamSQLをROUNDNOとKUMINOをMAXに変換
                DataTable dtbTeamInf_Relay =
                    dtvParamTeamInf_Relay.ToTable(true, "ROUNDNO", "KUMINO");
                // Distinct round and heat pairs, one per heat to print.
                DataView dtvTemp = new DataView(dtbTeamInf_Relay);
                // Round order first keeps each round's heats together for the round-change test.
                dtvTemp.Sort = "ROUNDNO,KUMINO";

                // Holds the round number of the current pair.
                int intRenban;
                //次のラウンド
                int intNextRoundNo = int.MinValue;
                // An empty team view leaves the seed at int.MinValue and skips the loop.
                if (0 < dtvTemp.Count)
                {
                    // The seed equals the first round, so the i == 0 test is what produces the
                    // first heading.
                    intNextRoundNo = MyParse.TO_Int(dtvTemp[0].Row["ROUNDNO"]);
                }

                //ポジション設定
                this.SetPositionFirst(ref intRowIndex2);

                // Same per-heat loop as the all-program list.
                for (int i = 0; i < dtvTemp.Count; i++)
                {
                    // Source of the round and heat numbers for this pass.
                    DataRow adrTemp = dtvTemp[i].Row;

                    // Holds the round number of this pair.
                    intRenban = MyParse.TO_Int(adrTemp["ROUNDNO"]);

                    //ラウンド番号をメンバ変数に退避
                    this.m_RoundNo = intRenban;

                    // Heat number used in the filter below.
                    int intKumiNo = MyParse.TO_Int(adrTemp["KUMINO"]);

                    // Filters the caller's view in place; the filter is not reset afterwards.
                    dtvParamTeamInf_Relay.RowFilter =
                        string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRenban, intKumiNo);

                    // Copy of the heat's rows so OutputROUNDKUMI is not affected by later
                    // filtering.
                    DataTable dtbTeam = dtvParamTeamInf_Relay.ToTable();
                    // Fresh view over the copied rows.
                    DataView dtvTeam = new DataView(dtbTeam);
                    // Keeps the source view's sort order in the copy.
                    dtvTeam.Sort = dtvParamTeamInf_Relay.Sort;

                    // First team of the heat gives the round name.
                    DataRow adrTeam = dtvParamTeamInf_Relay[0].Row;

                    // ラウンド名取得
                    this.m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(adrTeam, true);

                    // The round heading is written only at the first pair and when the round
                    // number changes.
                    if (i == 0 || intNextRoundNo != intRenban)
                    {
                        // Break row and round name are stored together for
                        // InsertRoundTyakudoriMei.
                        exlFile.AddPageBreakPoint(intRowIndex2);
                        // The round name sent with this break.
                        exlFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);

                        // Later heats of this round take the else branch.
                        intNextRoundNo = intRenban;

                        // Source row for the round heading.
                        DataRow adrTemp2 = dtvTeam[0].Row;
                        //着取出力
                        this.OutputTyakudori2(adrTemp2, intRowIndex2, 1, exlFile, true);

                        //行追加
                        intRowIndex2++;

                        // Row height 6 makes the row under the heading a thin gap.
                        exlFile.SetRowHeight(intRowIndex2, 1, 6, exlFormat);


                        // Starts the column-pair state again below the gap.
                        this.SetPositionFirst(ref intRowIndex2);
                    }
                    else
                    {
                        // A later heat of the same round only adds a break tagged with the round
                        // name.
                        exlFile.AddPageBreakPoint(intRowIndex2);
                        // Same round name for this break.
                        exlFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    }

                    // Advances the row past every lane block of this heat.
                    this.OutputROUNDKUMI(
                        dtvTeam
                        , dtvParamKyougishaInf_Relay
                        , exlFile
                        , ref intRowIndex2);

                }

                // Row goes to the lowest row the last pair reached.
                this.SetPositionFinal(ref intRowIndex2);

                // Includes every comment registered while the lanes were written.
                string strFooterText = this.CommentCov.FooterText();

                // Equal to the bare legend label means there is nothing to list.
                if (strFooterText.CompareTo("凡例 ") != 0)
                {
                    // Legend text with Excel's 7-point font code in front.
                    exlFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    // Empty footer when there is no legend.
                    exlFile.PageLeftFooder(string.Empty);
                }

                // Reset so the next list begins with no comments.
                this.CommentCov.ListClear();

                // A completed final pair leaves the row two past where the print area should end.
                if( m_IsFinalRow )
                {
                    // Takes off the two extra rows.
                    intRowIndex2 = intRowIndex2 - 2;
                }

                ///印刷範囲の指定
                exlFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intRowIndex2 - 1, intParamRightEndColumnIndex);

                ///印刷罫線の指定
                exlFile.SetPrintLine(intRowIndex2);

                //ラウンド名行挿入メソッドCALL
                exlFile.InsertRoundTyakudoriMei();

                // Turns printing on for all sheets.
                exlFile.AllSheetPrintOn();

                // Ends the job under the report ID.
                exlFile.EndJob(this.ValueCyohyoID);

                // Marks success so nothing is disposed afterwards.
                exlFile = null;

            }
            catch (Exception ex)
            {
                // Disposes the workbook only if it was created before the failure.
                if (exlFile != null)
                {
                    // Releases the workbook.
                    exlFile.Dispose();
                }
                // Clears the reference.
                exlFile = null;
                // Passes the failure on to EXECUTE.
                throw ex;
            }
        }


        /// <summary>
        /// カレンダー実行
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay">リレー用チーム情報</param>
        /// <param name="dtvParamKyougishaInf_Relay">リレー用チーム所属情報</param>
        /// <param name="intParamRightEndColumnIndex">罫線終了位置</param>
        private void ExecuteCalendaer(
            DataView dtvParamTeamInf_Relay
            , DataView dtvParamKyougishaInf_Relay
            , int intParamRightEndColumnIndex )
        {
            //ラウンドのみ退避
            DataTable dtbTmpTyakudori = dtvParamTeamInf_Relay.ToTable(true, "ROUNDNO");
            // One row per round number, since ToTable is called with distinct set to true.
            DataView dtvTmp = new DataView(dtbTmpTyakudori);
            // Rounds are printed in ascending order.
            dtvTmp.Sort = "ROUNDNO";

            // Round number of the current pass.
            int intRoundNo;

            // Each round becomes its own workbook through ExecuteRound.
            for (int i = 0; i < dtvTmp.Count; i++)
            {
                // No wait comes before the first round.
                if (i != 0)
                {
                    //印刷が終わるのを待つための処理
                    if (this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                    {
                        // For print-only output the thread sleeps 3000 milliseconds between
                        // rounds, following the existing comment about waiting for printing to
                        // end.
                        System.Threading.Thread.Sleep(3000);
                    }
                }

                // Distinct row carrying the round number.
                DataRow adrTmp = dtvTmp[i].Row;

                // Used to filter the team view and handed to ExecuteRound.
                intRoundNo = MyParse.TO_Int(adrTmp["ROUNDNO"]);

                // Narrows the caller's view to this round; it is left filtered afterwards.
                dtvParamTeamInf_Relay.RowFilter =
                    string.Format("ROUNDNO = {0}", intRoundNo);

                // Copy of the round's teams so ExecuteRound can filter its own view by heat.
                DataTable dtbTeam = dtvParamTeamInf_Relay.ToTable();
                // Fresh view that ExecuteRound can filter without touching the caller's view.
                DataView dtvTeam = new DataView(dtbTeam);
                // Keeps the caller's sort order in the copy.
                dtvTeam.Sort = dtvParamTeamInf_Relay.Sort;

                // Writes and ends one workbook job for this round.
                ExecuteRound(
                    dtvTeam
                    , dtvParamKyougishaInf_Relay
                    , intRoundNo
                    , intParamRightEndColumnIndex);
            }
        }


        /// <summary>
        /// 印刷処理メソッド
        /// </summary>
        /// <param name="dtvParamTeamInf_Relay">リレー用チーム情報</param>
        /// <param name="dtvParamKyougishaInf_Relay">リレー用チーム所属情報</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRightEndColumnIndex">罫線終了位置</param>
        private void ExecuteRound(
            DataView dtvParamTeamInf_Relay
            , DataView dtvParamKyougishaInf_Relay
            , int intParamRoundNo
            , int intParamRightEndColumnIndex)
        {
            // Kept outside the try for disposal in the catch.
            ExcelExClass exlFile = null;

            // Builds one workbook holding a single round, heat after heat.
            try
            {

                // Template and output use the same relay file name, resolved through
                // GetTempletePath and GetOutPath.
                exlFile = new ExcelExClass(
                    this.ValueOutputFlg,
                    this.GetTempletePath("\\Printing\\061002リザルトリスト（リレー２列）.xls"),
                    this.GetOutPath("\\Printing\\061002リザルトリスト（リレー２列）.xls"));

                // Must be opened before the sheet is selected.
                exlFile.Open();
                //記録抽出用
                ExcelWriteFormat exlFormat = new ExcelWriteFormat();

                // Writes go to the template's first sheet.
                exlFile.SheetsSelect(1);

                //ヘッダー出力
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlFile);

                // Created but not read later in this method.
                List<string> lstUpdHantenFlg = new List<string>();

                // Starts one row below the header.
                int intRowIndex2 = intRowIndex + 1;

                //1レコード目から確保
                DataRow adrTemp = dtvParamTeamInf_Relay[0].Row;

                // The whole view is one round, so the first row gives the round name for every
                // break in this workbook.
                m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(adrTemp, true);

                // First break at the round heading, paired with the round name.
                exlFile.AddPageBreakPoint(intRowIndex2);
                // Round name that goes with this break.
                exlFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                //着取出力
                this.OutputTyakudori2(adrTemp, intRowIndex2, 1, exlFile, true);

                //行追加
                intRowIndex2++;
                // Height 6 spacer row under the heading.
                exlFile.SetRowHeight(intRowIndex2, 1, 6, exlFormat);
                // Moves past the spacer; OutputROUNDKUMI calls SetPositionFirst itself, so no call
                // is made here.
                intRowIndex2++;

                //1クラウド2クミのデータ数だけ回す
                DataTable dtbTeam =
                    dtvParamTeamInf_Relay.ToTable(true, "ROUNDNO", "KUMINO");
                // Distinct round and heat pairs of this round.
                DataView dtvTemp = new DataView(dtbTeam);
                // Heats are written in ascending order.
                dtvTemp.Sort = "ROUNDNO,KUMINO";

                // One lane section per heat, each preceded by a page break.
                for (int i = 0; i < dtvTemp.Count; i++)
                {
                    // Heat number for the filter.
                    int intKumiNo = MyParse.TO_Int(dtvTemp[i].Row["KUMINO"]);

                    // Filters this method's own copy of the round data by heat.
                    dtvParamTeamInf_Relay.RowFilter =
                        string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);

                    // Copy so OutputROUNDKUMI keeps its rows when the next heat changes the
                    // filter.
                    DataTable dtbTeam2 = dtvParamTeamInf_Relay.ToTable();
                    // Fresh view over the heat's rows.
                    DataView dtvTeam = new DataView(dtbTeam2);
                    // Same sort order as the round view.
                    dtvTeam.Sort = dtvParamTeamInf_Relay.Sort;

                    // Each heat starts at a possible page break labelled with the round name.
                    exlFile.AddPageBreakPoint(intRowIndex2);
                    // Round name for this heat's break.
                    exlFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    // Writes the heat and moves the row past it.
                    this.OutputROUNDKUMI(
                        dtvTeam
                        , dtvParamKyougishaInf_Relay
                        , exlFile
                        , ref intRowIndex2);

                }

                // Row moves to the lowest row the last pair reached.
                this.SetPositionFinal(ref intRowIndex2);

                // Collected over every heat of this round.
                string strFooterText = this.CommentCov.FooterText();

                // Footer gets the legend only when comments were added to the label.
                if (strFooterText.CompareTo("凡例 ") != 0)
                {
                    // "&07" sets a 7-point font in the Excel footer.
                    exlFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    // Empty footer when no comments were added.
                    exlFile.PageLeftFooder(string.Empty);
                }

                // Cleared so the next round's workbook starts with no comments.
                this.CommentCov.ListClear();

                // A completed last pair leaves the row two rows further down.
                if (m_IsFinalRow)
                {
                    // Takes two rows back before the print area is set.
                    intRowIndex2 = intRowIndex2 - 2;
                }

                // Print area runs from the header rows to one row above the final row, across 25
                // columns.
                exlFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intRowIndex2 - 1, intParamRightEndColumnIndex);

                ///印刷罫線の指定
                exlFile.SetPrintLine(intRowIndex2);

                //ラウンド名行挿入メソッドCALL
                exlFile.InsertRoundTyakudoriMei();

                // Ends the job for this round; unlike the other drivers, AllSheetPrintOn is not
                // called first.
                exlFile.EndJob(this.ValueCyohyoID);

                // Marks the job done so nothing is disposed.
                exlFile = null;

            }
            catch (Exception ex)
            {
                // Disposes the workbook if the failure came after it was created.
                if (exlFile != null)
                {
                    // Releases the workbook.
                    exlFile.Dispose();
                }
                // Clears the reference.
                exlFile = null;
                // Passes the failure on, stopping the round loop in ExecuteCalendaer.
                throw ex;
            }
        }

        /// <summary>
        /// Writes one heat: a heat heading, then one block per lane in two columns, choosing a
        /// blank, program-list or result layout from the first row's lane and the flag checks. The
        /// caller's row moves past everything written, and the view must hold at least one row.
        /// </summary>
        private void OutputROUNDKUMI(
            DataView dtvParamTeamInf_Relay
            , DataView dtvParamKyougishaInf_Relay
            , ExcelExClass exlParamExcelFile
            , ref int intParamRowIndex)
        {
            // Every row in the view shares the competition, sub, round and heat numbers, so the
            // first row gives them all.
            DataRow adrTmp = dtvParamTeamInf_Relay[0].Row;

            // Competition number used by KyogiFlgCheck.
            int intKyogiNo = MyParse.TO_Int(adrTmp["KYOGINO"]);
            // Sub number used by KyogiFlgCheck.
            int intSubNo = MyParse.TO_Int(adrTmp["SUBNO"]);
            // Round number for the lane count, blank lanes and team lists.
            int intRoundNo = MyParse.TO_Int(adrTmp["ROUNDNO"]);
            // Heat number for the heading and the member filter.
            int intKumiNo = MyParse.TO_Int(adrTmp["KUMINO"]);

            // Created but not read later in this method.
            ExcelWriteFormat exlFormat = new ExcelWriteFormat();


            // Heat heading goes at the current row and column before the lane pairs begin.
            this.OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, this.PosCol, exlParamExcelFile);

            // Starts the lane pairs one row below the heading, in the left column.
            this.SetPositionFirst(ref intParamRowIndex);

            // First lane number of the round, set by RoundChkLane.
            int intkyoginOFF;
            // Number of lanes to lay out; may be replaced below.
            int intMaxLane;
            // For example, a start of 1 with 8 lanes makes the loops below visit lanes 1 to 8.
            this.XmlCov.RoundChkLane(intRoundNo, out intkyoginOFF, out intMaxLane);

            // When the round reports the full LaneMax, the lane count from the private profile is
            // used instead.
            if (intMaxLane == this.LaneMax)
            {
                // Parsed from the profile setting.
                intMaxLane
                    = MyParse.TO_Int(PrivateProFile.Lane_Num);
                // int.MinValue is the value these parses treat as unset, so the count falls back
                // to LaneMax.
                if (intMaxLane == int.MinValue)
                {
                    // Falls back to the full lane count.
                    intMaxLane = this.LaneMax;
                }
            }



            // int.MinValue here means the teams have no lane numbers, so every lane is printed
            // empty.
            int intLane = MyParse.TO_Int(adrTmp["LANE"]);

            // Blank layout: each lane gets a header and four empty member rows, then a blank
            // results table sized to the lane count.
            if (intLane == int.MinValue)
            {
                // For example, a first lane of 1 and 8 lanes gives lanes 1 to 8, placed left,
                // right, left, right.
                for (int i = intkyoginOFF; i < (intkyoginOFF + intMaxLane); i++)
                {
                    // Header rows here use the program-list layout; LaneHeader takes the row by
                    // value, so the row is moved only by OutputBrankLane.
                    LaneHeader(intParamRowIndex, this.PosCol, exlParamExcelFile, true, i);
                    // Steps past the header rows and draws the empty member rows.
                    OutputBrankLane(
                        ref intParamRowIndex
                        , this.PosCol
                        , exlParamExcelFile
                        , i
                        , intRoundNo);

                    // Switches column after each lane; every second lane starts a new pair below
                    // the taller block.
                    this.SetPositionNext(ref intParamRowIndex);
                }
                // Puts the row below the lowest block so the next section does not overlap the
                // right column.
                this.SetPositionRound(ref intParamRowIndex);

                // Starts a new pair for the results table, which goes in the left column.
                this.SetPositionFirst(ref intParamRowIndex);
                // One empty result row per lane, so eight lanes give eight rows.
                OutputKirokuBrankList(ref intParamRowIndex, this.PosCol, intMaxLane, exlParamExcelFile);

                // Moves as if one block sat in the left column, which records where it ended.
                this.SetPositionNext(ref intParamRowIndex);
                // Puts the row one below the table.
                this.SetPositionRound(ref intParamRowIndex);
            }
            else
            {
                // Stays false when KyogiFlgCheck succeeds, which leads to the result layout.
                bool blnIsProgramListCheck = false;

                //未設定フラグ数+選手数=2以外はプログラムリストを出力（本部未設定は除く）
                if (!KyogiFlgCheck(intKyogiNo, intSubNo, intRoundNo, intKumiNo))
                {
                    // ProgramListCheck takes the view by ref and decides whether the heat is
                    // printed as a program list.
                    blnIsProgramListCheck = ProgramListCheck(ref dtvParamTeamInf_Relay);
                }


                // Program-list layout: every lane in the range is printed, filled with a team when
                // one is assigned and empty otherwise.
                if (blnIsProgramListCheck)
                {
                    // Index of the next team row to match; it moves only when a team is written.
                    int intLoop = 0;

                    //プログラムリスト用レーン毎にチーム情報をセットしてあるかを判定し、
                    //セットしていないレーンはプログラムリスト用のチーム情報を生成する。
                    for (int i = intkyoginOFF; i < (intkyoginOFF + intMaxLane); i++)
                    {
                        // Cleared when a team row matches this lane.
                        bool blnBrank = true;
                        // Result-style header rows; the row is taken by value and not moved by
                        // this call.
                        this.LaneHeader(intParamRowIndex, this.PosCol, exlParamExcelFile, false, i);
                        // Teams are matched in view order, so a team fills its lane only if the
                        // rows come in ascending lane order within the range.
                        if (intLoop < dtvParamTeamInf_Relay.Count)
                        {
                            // Next team row not yet matched.
                            adrTmp = dtvParamTeamInf_Relay[intLoop].Row;
                            // Lane of that team row.
                            intLane = MyParse.TO_Int(adrTmp["LANE"]);
                            // On a match the team is written and the index moves on; otherwise the
                            // lane is printed blank.
                            if (intLane == i)     // レーン番号が合ってたら
                            {
                                // Returns the row after the team's last member row.
                                intParamRowIndex = OutputTeamList(adrTmp
                                    , dtvParamKyougishaInf_Relay
                                    , intParamRowIndex
                                    , this.PosCol
                                    , exlParamExcelFile
                                    , intRoundNo
                                    , intKumiNo
                                    , false);

                                // The lane was filled, so it is not printed blank.
                                blnBrank = false;
                                // The next lane is checked against the next team row.
                                intLoop++;
                            }
                        }

                        // No team for this lane.
                        if (blnBrank)
                        {
                            // Skips the two header rows that LaneHeader's result layout uses
                            // before drawing the empty member rows.
                            OutputBrankLane2(ref intParamRowIndex
                                , this.PosCol
                                , exlParamExcelFile
                                , i
                                , intRoundNo);
                        }
                        // Moves to the other column or down to the next pair.
                        this.SetPositionNext(ref intParamRowIndex);
                    }
                    // Puts the row below the lowest lane block.
                    this.SetPositionRound(ref intParamRowIndex);


                    // Starts the results table in the left column.
                    this.SetPositionFirst(ref intParamRowIndex);
                    // One empty result row per team in the heat, not per lane.
                    OutputKirokuBrankList(ref intParamRowIndex
                        , this.PosCol
                        , dtvParamTeamInf_Relay.Count
                        , exlParamExcelFile);

                    // Records where the table ended.
                    this.SetPositionNext(ref intParamRowIndex);
                    // Puts the row one below the table.
                    this.SetPositionRound(ref intParamRowIndex);
                }
                else
                {
                    // Result layout: only the lanes that have teams are printed, in view order.
                    for (int i = 0; i < dtvParamTeamInf_Relay.Count; i++)
                    {
                        // Team row to print.
                        adrTmp = dtvParamTeamInf_Relay[i].Row;

                        // Lane number for the header.
                        intLane = MyParse.TO_Int(adrTmp["LANE"]);
                        // Always the result header here, since the flag is false in this branch.
                        this.LaneHeader(intParamRowIndex, this.PosCol, exlParamExcelFile, blnIsProgramListCheck, intLane);
                        // Returns the row after the team's members, which SetPositionNext compares
                        // with the other column.
                        intParamRowIndex
                            = this.OutputTeamList(
                            adrTmp
                            , dtvParamKyougishaInf_Relay
                            , intParamRowIndex
                            , this.PosCol
                            , exlParamExcelFile
                            , intRoundNo
                            , intKumiNo
                            , blnIsProgramListCheck);

                        // Alternates left and right; a new pair starts below the taller of the
                        // two.
                        this.SetPositionNext(ref intParamRowIndex);
                    }
                    // Puts the row below the last pair for the next heat.
                    this.SetPositionRound(ref intParamRowIndex);
                }
            }
        }

        /// <summary>
        /// レーン番号行を出力する関数です
        /// </summary>
        /// <param name="intParamRowIndex">行位置</param>
        /// <param name="intParamColumnIndex">列位置</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っている必要あり</param>
        /// <param name="intParamLane">レーン番号</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        private void OutputBrankLane(
            ref int intParamRowIndex
            , int intParamColumnIndex
            , ExcelExClass exlParamExcelFile
            , int intParamLane
            , int intParamRoundNo)
        {

            // Moves past the one header row that LaneHeader's program-list layout writes.
            intParamRowIndex = intParamRowIndex + 1;

            // Draws four numbered empty rows and leaves the row one below them.
            this.BrankTeam(ref intParamRowIndex, exlParamExcelFile);


            // Rule under the last numbered row, from the block's column across 12 columns.
            exlParamExcelFile.Line(
                intParamRowIndex - 1,
                intParamColumnIndex,
                intParamRowIndex - 1,
                intParamColumnIndex + 11);
        }

        /// <summary>
        /// レーン番号行を出力する関数です
        /// </summary>
        /// <param name="intParamRowIndex">行位置</param>
        /// <param name="intParamColumnIndex">列位置</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っている必要あり</param>
        /// <param name="intParamLane">レーン番号</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        private void OutputBrankLane2(
            ref int intParamRowIndex
            , int intParamColumnIndex
            , ExcelExClass exlParamExcelFile
            , int intParamLane
            , int intParamRoundNo)
        {

            // Moves past the two header rows of LaneHeader's result layout; otherwise the same as
            // OutputBrankLane.
            intParamRowIndex = intParamRowIndex + 2;

            // Four empty member rows below the headers.
            this.BrankTeam(ref intParamRowIndex, exlParamExcelFile);


            // Rule under the last empty row across the block's 12 columns.
            exlParamExcelFile.Line(
                intParamRowIndex - 1,
                intParamColumnIndex,
                intParamRowIndex - 1,
                intParamColumnIndex + 11);
        }


        /// <summary>
        /// レーン番号行を出力する関数です
        /// </summary>
        /// <param name="intParamRowIndex">行位置</param>
        /// <param name="intParamColumnIndex_Start">列位置</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っている必要あり</param>
        /// <param name="blnParamIsProgramList">プログラムリスト用か？</param>
        /// <param name="intParamLane">レーン番号</param>
        private void LaneHeader(int intParamRowIndex, int intParamColumnIndex_Start, ExcelExClass exlParamExcelFile, bool blnParamIsProgramList, int intParamLane)
        {
            // Lane label format: 9-point, left, bottom.
            ExcelWriteFormat exlFormat = new ExcelWriteFormat();
            // 9-point lane label.
            exlFormat.SetFontSize = 9;
            // Lane label is left-aligned.
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            // Lane label sits at the bottom of the cell.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            // The row index is a local copy, so the row moves below never reach the caller;
            // callers step past these rows themselves.
            if (blnParamIsProgramList)
            {
                // Only the left column sets row heights, because the right column shares the same
                // rows.
                if (intParamColumnIndex_Start == 1)
                {
                    // Height 11 for the lane row.
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnIndex_Start, 11, exlFormat);
                }
                // Program-list layout: the lane label at the block's first column, with the column
                // headers on the next row.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, intParamLane.ToString() + "ﾚｰﾝ", exlFormat);
            }
            else
            {
                // Result layout: the label goes two columns in, with a merged team-name row below
                // it.
                if(this.IsEnglishResult())
                {
                    // English output puts the translated word before the lane number.
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, this.ToEnglishString("ﾚｰﾝ") + intParamLane.ToString(), exlFormat);
                }
                else
                {
                    // Japanese output puts the lane number before the word.
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, intParamLane.ToString() + "ﾚｰﾝ", exlFormat);
                }
                // Heights are set once, from the left column.
                if (intParamColumnIndex_Start == 1)
                {
                    // Height 11 for the lane row.
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnIndex_Start, 11, exlFormat);
                    // Height 11 for the team-name row below.
                    exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, intParamColumnIndex_Start, 11, exlFormat);
                }
                //結合セル印刷
                intParamRowIndex++;
                // Merges seven cells on the row below the label; OutputTeamList writes the team
                // name into this area.
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 6, string.Empty);
            }

            // Column headers go on the next row.
            intParamRowIndex++;

            //文字列変更＆センタリングしない
            exlFormat.Clear();
            // Smaller font for the column headers.
            exlFormat.SetFontSize = 8;
            // General alignment for the headers.
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            // Headers sit at the bottom of the cell.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            // English headers skip the kana column and use one affiliation label for either
            // visibility setting.
            if(this.IsEnglishResult())
            {
                //オーダー
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, this.ToEnglishString("ｵｰﾀﾞｰ"), exlFormat);
                //ナンバー
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, this.ToEnglishString("ﾅﾝﾊﾞｰ"), exlFormat);
                //氏名
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 4, this.ToEnglishString("氏名"), exlFormat);
                // Either visibility flag shows the English affiliation header at offset 9.
                if (this.IniCov.Visible_Syozokuchi || this.IniCov.Visible_Syozoku)
                {
                    //所属
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 9, this.ToEnglishString("所属"), exlFormat);
                }
            }
            else
            {

                // Japanese headers: order, number, name and kana at offsets 0, 2, 4 and 6.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, "ｵｰﾀﾞｰ", exlFormat);
                // Number header at offset 2.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, "ﾅﾝﾊﾞｰ", exlFormat);
                // Name header at offset 4.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 4, "氏名", exlFormat);
                // Kana header at offset 6.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 6, "ｶﾅ", exlFormat);

                // The affiliation-region header appears only when that setting is on.
                if(IniCov.Visible_Syozokuchi)
                {
                // Region header at offset 9.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 9, "所属地", exlFormat);
                }

                // The affiliation header appears only when that setting is on.
                if(IniCov.Visible_Syozoku)
                {
                // Affiliation header at offset 11.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 11, "所属", exlFormat);
                }
            }

            // Only the left column sets the height.
            if (intParamColumnIndex_Start == 1)
            {
                // Height 10 for the column header row.
                exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnIndex_Start, 10, exlFormat);
            }
            // Rule under the column headers, across 12 columns.
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 11);
            // Changes only the local copy.
            intParamRowIndex++;
        }

        /// <summary>
        /// レーン毎のチーム名、記録等を出力する関数です
        /// </summary>
        /// <param name="adrParamTeamInf_Relay">リレー用チーム情報</param>
        /// <param name="dtvParamKyougishaInf_Relay">リレー用チーム所属情報</param>
        /// <param name="intParamRowIndex">出力セルの行開始位置</param>
        /// <param name="intParamColumnIndex_Start">出力セルの列開始位置</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っていること</param>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamKumiNo">組番号</param>
        /// <param name="blnParamIsProgramList">プログラムリスト用か？True:プログラムリスト用</param>
        private int OutputTeamList(
            DataRow adrParamTeamInf_Relay,
            DataView dtvParamKyougishaInf_Relay,
            int intParamRowIndex,
            int intParamColumnIndex_Start,
            ExcelExClass exlParamExcelFile,
            int intParamRoundNo,
            int intParamKumiNo,
            bool blnParamIsProgramList)
        {
            //未設定フラグ格納変数
            bool blnUnsetFlg;
            //レーン番号
            int intTempLaneNo
                = MyParse.TO_Int(adrParamTeamInf_Relay["LANE"]);
            //群別所属行
            DataRow adrDataRow;
            //群別所属情報フィルタ
            dtvParamKyougishaInf_Relay.RowFilter =
                string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intParamRoundNo, intParamKumiNo, intTempLaneNo);

            //順位表示の為ここで順位を取得する
            String strJyuniKyougisya = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(adrParamTeamInf_Relay["JYUNI"]), out blnUnsetFlg);

            // Rank, advancement, record and remark are written only outside program-list mode; the
            // team name and members are written in both.
            if (!blnParamIsProgramList)
            {
                //順位
                if (strJyuniKyougisya == string.Empty
                    || strJyuniKyougisya == "OP")
                {
                    // An empty rank or "OP" is written as it is, with no suffix.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, strJyuniKyougisya, 9, true, Excel.XlHAlign.xlHAlignLeft);
                }
                else if(this.IsEnglishResult())
                {
                    // English output formats the rank through ToEnglishJyuni, which is passed
                    // LaneMax.
                    string strTemp =
                        this.ToEnglishJyuni(this.LaneMax, strJyuniKyougisya);

                    // Translated rank at the block's first column.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, strTemp, 9, true, Excel.XlHAlign.xlHAlignLeft);
                }
                else
                {
                    // Japanese output adds the place suffix to the rank.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, strJyuniKyougisya + "着", 9, true, Excel.XlHAlign.xlHAlignLeft);
                }
                //通過順位
                if (!XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    // Stays empty when the TUUKA code is not in the list.
                    string strTouka = string.Empty;

                    // Advancement code of this team.
                    int intPlus = MyParse.TO_Int(adrParamTeamInf_Relay["TUUKA"]);

                    // Looks the code up by COMMENT_NO in the advancing comment list.
                    int intPosition = this.m_AdvancingCommentList.FindIndex(r => r.COMMENT_NO == intPlus);
                    // A negative index means not found, which leaves the text empty.
                    if (0 <= intPosition)
                    {
                        // The short form of the comment is what gets printed.
                        strTouka = this.m_AdvancingCommentList[intPosition].COMMENT_RYAKU;
                    }

                    // Advancement text goes at offset 4 on the rank row.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 4, strTouka, 9, false);

                    // Looks up the comment number for that short text.
                    string CommentNo = this.CommentCov.GetCommentNo(strTouka);
                    // The returned text is not used here; the call is made for its effect on
                    // CommentCov.
                    this.CommentCov.CovRyaku(CommentNo, blnUnsetFlg);
                }
                //記録
                string strKiroku = string.Empty;
                // With a record unit of 1 the value is formatted through EventRecord; other units
                // go through mRecordingUnits.
                if (this.ValueKirokuTani == 1)
                {
                    //時間よりタイムをPRINTMODEで記録を再設定します
                    MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.EventRecord
                        tempRecord
                        = new MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.EventRecord(MyParse.TO_Decimal(adrParamTeamInf_Relay["KIROKU"]));
                    // A zero record prints as an empty cell.
                    if (tempRecord.Value == 0)
                    {
                        // Zero record gives an empty cell.
                        strKiroku = string.Empty;
                    }
                    else
                    {
                        // Formatted by KirokuKbn with 3 passed as the second argument.
                        strKiroku
                            = tempRecord.ToString(this.KirokuKbn, 3);
                    }
                }
                else
                {
                    // Display form from the record class, value, event class and record flag.
                    strKiroku
                        = this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, MyParse.TO_Decimal(adrParamTeamInf_Relay["KIROKU"]), this.SyumokuKbn, MyParse.TO_Int(adrParamTeamInf_Relay["KIROKUFLG"]));
                }


                // The record and remark go one row below the rank, on the team-name row.
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start + 9, strKiroku, 9, false, Excel.XlHAlign.xlHAlignRight);
                //備考
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start + 11, this.CommentCov.CovRyaku(MyParse.TO_Char(adrParamTeamInf_Relay["RCOMMENT"]), blnUnsetFlg), 9, false, Excel.XlHAlign.xlHAlignLeft);
            }
            // Moves to the team-name row, the merged row that LaneHeader's result layout made.
            intParamRowIndex++;
            //チーム名
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, MyParse.TO_Char(adrParamTeamInf_Relay["KYOGISYAMEI"]), 9, false);

            //1行空ける
            intParamRowIndex += 2;

            // Stays int.MinValue when the heat has no members or the first member's order does not
            // parse.
            int intSoujun = int.MinValue;
            // Filled only when the filter found members.
            if (0 < dtvParamKyougishaInf_Relay.Count)
            {
                // First member in the filtered view.
                adrDataRow = dtvParamKyougishaInf_Relay[0].Row;
                // The members are listed only if this first order number parses.
                intSoujun
                    = MyParse.TO_Int(adrDataRow["SOUJUN"]);
            }
            // Members are listed only when some exist and the first has a valid order; otherwise
            // four empty rows are drawn.
            if (0 < dtvParamKyougishaInf_Relay.Count && intSoujun != int.MinValue)
            {
                // One row per member, starting right below the column header row.
                for (int i = 0; i < dtvParamKyougishaInf_Relay.Count; i++)
                {
                    // Member row to print.
                    adrDataRow = dtvParamKyougishaInf_Relay[i].Row;
                    // Order number at the block's first column.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, MyParse.TO_Char(adrDataRow["SOUJUN"]));
                    // Member number at offset 2, built from its two parts, then fitted to the
                    // cell.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 2, Write_KyogisyaNumber(MyParse.TO_Char(adrDataRow["NUMBER1"]), MyParse.TO_Int(adrDataRow["NUMBER2"])));
                    // Fits the number into its cell.
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 2);
                    // Name at offset 4, built from the name, grade and age fields.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 4, IniCov.Write_Shimei(MyParse.TO_Char(adrDataRow["KYOGISYAMEI"]), MyParse.TO_Char(adrDataRow["GAKUNEN"]), MyParse.TO_Char(adrDataRow["SEINEN"])));
                    // Fits the name into its cell.
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 4);
                    // Kana spans offsets 6 and 7 in a merged cell.
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 6, intParamRowIndex, intParamColumnIndex_Start + 7, MyParse.TO_Char(adrDataRow["KYOGISYAKANA"]));

                    // Region column only when shown.
                    if(IniCov.Visible_Syozokuchi)
                    {
                    // Region at offset 9, fitted to the cell.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 9, MyParse.TO_Char(adrDataRow["KOJINSYOZOKUTIMEI"]));
                    // Fits the region into its cell.
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 9);
                    }

                    // Affiliation column only when shown.
                    if(IniCov.Visible_Syozoku)
                    {
                    // Affiliation at offset 11, fitted to the cell.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 11, MyParse.TO_Char(adrDataRow["SYOZOKUMEI"]));
                    // Fits the affiliation into its cell.
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 11);
                    }

                    // The next member goes on the following row.
                    intParamRowIndex++;
                }
            }
            else
            {
                // No valid members: four empty numbered rows take their place.
                this.BrankTeam(ref intParamRowIndex, exlParamExcelFile);
            }
            // Rule under the last member or empty row.
            exlParamExcelFile.Line(intParamRowIndex - 1, intParamColumnIndex_Start, intParamRowIndex - 1, intParamColumnIndex_Start + 11);
            // Returned so the caller can place the next lane block.
            return intParamRowIndex;
        }

        /// <summary>
        /// 選手の空白欄を出力する関数です
        /// </summary>
        /// <param name="intParamRowIndex">出力セルの行開始位置</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っていること</param>
        private void BrankTeam(ref int intParamRowIndex
            , ExcelExClass exlParamExcelFile)
        {
            // Right-aligned format for the row numbers.
            ExcelWriteFormat exlFmt = new ExcelWriteFormat();
            // Row numbers are right-aligned.
            exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            //空白欄の記載

            for (int i = 1; i <= 4; i++)
            {
                // Uses PosCol rather than a column argument, so the rows follow the current layout
                // column. For a start row of 20, numbers 1 to 4 land on rows 21 to 24.
                exlParamExcelFile.Write2(intParamRowIndex + 1, this.PosCol, i.ToString(), exlFmt);
                // Entry line under the number column.
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 2, intParamRowIndex, this.PosCol + 2);
                // Entry line under the name column.
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 4, intParamRowIndex, this.PosCol + 4);
                // Entry line across the kana cells.
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 6, intParamRowIndex, this.PosCol + 7);
                // Entry line under the region column.
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 9, intParamRowIndex, this.PosCol + 9);
                // Entry line under the affiliation column.
                exlParamExcelFile.Line3(intParamRowIndex + 1, this.PosCol + 11, intParamRowIndex, this.PosCol + 11);

                // Steps to the next numbered row.
                intParamRowIndex = intParamRowIndex + 1;
            }

            // Leaves the row one below the last numbered row; for a start of 20 this returns 25.
            intParamRowIndex = intParamRowIndex + 1;
        }

        /// <summary>
        /// 順位、レーン番号、通過順位毎、記録等を出力する関数です
        /// </summary>
        /// <param name="intParamRowIndex">出力セルの行開始位置</param>
        /// <param name="intParamColumnIndex_Start">出力セルの列開始位置</param>
        /// <param name="dtvParamTeamInf_Relay">リレー用チーム情報</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っていること</param>
        private void OutputJyuniList(
            ref int intParamRowIndex
            , int intParamColumnIndex_Start
            , DataView dtvParamTeamInf_Relay
            , ExcelExClass exlParamExcelFile)
        {
            // The header goes on the row above the one passed in.
            intParamRowIndex = intParamRowIndex - 1;

            // The first row gives the round number; the view must not be empty.
            DataRow adrTmp = dtvParamTeamInf_Relay[0].Row;

            // Decides whether the advancement column appears.
            int intRoundNo
                = MyParse.TO_Int(adrTmp["ROUNDNO"]);

            // Right-aligned, bottom format for the rank and lane headers.
            ExcelWriteFormat exlFormat = new ExcelWriteFormat();
            //順位
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            // Headers sit at the bottom of the cell.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            // Rank and lane headers at offsets 0 and 2, translated for English output.
            if(this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, this.ToEnglishString("順位"), exlFormat);
                //レーン
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, this.ToEnglishString("ﾚｰﾝ"), exlFormat);
            }
            else
            {
                // Japanese rank header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, "順位", exlFormat);
                //レーン
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, "ﾚｰﾝ", exlFormat);
            }

            // Team name and comment headers are left-aligned.
            exlFormat.Clear();
            //チーム名
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            // Bottom alignment for these headers.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            // The advancement header is left out in the last round, where no team moves on.
            if(this.IsEnglishResult())
            {
                // Translated team name header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 4, this.ToEnglishString("ﾁｰﾑ名"), exlFormat);
                //コメント
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 10, this.ToEnglishString("ｺﾒﾝﾄ"), exlFormat);

                // Advancement header only when a later round exists.
                if (!XmlCov.LastRoundCheck(intRoundNo))
                {
                    //通　過
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 11, this.ToEnglishString("通過"), exlFormat);
                }
            }
            else
            {
                // Japanese team name header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 4, "ﾁｰﾑ名", exlFormat);
                //コメント
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 10, "ｺﾒﾝﾄ", exlFormat);

                // Advancement header only when a later round exists.
                if (!XmlCov.LastRoundCheck(intRoundNo))
                {
                    // Advancement header at offset 11.
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 11, "通過", exlFormat);
                }
            }

            // The record header is right-aligned.
            exlFormat.Clear();
            //記　録
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            // Bottom alignment for the record header.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            // Record header at offset 8.
            if(this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 8, this.ToEnglishString("記録"), exlFormat);
            }
            else
            {
                // Japanese record header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 8, "記録", exlFormat);
            }

            // The rule stops one column short in the last round, where the advancement column is
            // missing.
            if (!XmlCov.LastRoundCheck(intRoundNo))
            {
                // Rule through offset 11, covering the advancement column.
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 11);
            }
            else
            {
                // Rule through offset 10.
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 10);
            }

            // Team rows start below the header.
            intParamRowIndex = intParamRowIndex + 1;
            // Format reset before the team rows.
            exlFormat.Clear();

            // One row per team in view order.
            for (int i = 0; i < dtvParamTeamInf_Relay.Count; i++)
            {
                // Team to print.
                adrTmp = dtvParamTeamInf_Relay[i].Row;

                // Each cell resets the format before setting its own alignment.
                exlFormat.Clear();
                //順位
                exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                // Set by JyuniDisplayCov and passed to CovRyaku below.
                bool blnIsJyunisu;
                // Display form of the stored rank.
                string strJyuniKyougisya
                = XmlCov.JyuniDisplayCov(MyParse.TO_Int(adrTmp["JYUNI"]), out blnIsJyunisu);

                // Rank at the block's first column.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, strJyuniKyougisya, exlFormat);

                //レーン
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2
                    , MyParse.TO_Char(adrTmp["LANE"]), exlFormat);
                //チーム名
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex_Start + 4, intParamRowIndex, intParamColumnIndex_Start + 6, MyParse.TO_Char(adrTmp["KYOGISYAMEI"]));

                //記録
                exlFormat.Clear();
                // Record is right-aligned.
                exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                // Record at offset 8, converted through mRecordingUnits, which must be set.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 8
                    , this.mRecordingUnits.ConvertDisplay
                    (this.KirokuKbn
                    , MyParse.TO_Decimal(adrTmp["KIROKU"])
                    , this.SyumokuKbn
                    , MyParse.TO_Int(adrTmp["KIROKUFLG"]))
                    , exlFormat);

                //コメント
                exlFormat.Clear();
                // Comment is left-aligned.
                exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                // Comment at offset 10, fitted to the cell.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 10, this.CommentCov.CovRyaku(MyParse.TO_Char(adrTmp["RCOMMENT"]), blnIsJyunisu), exlFormat);
                // Fits the comment into its cell.
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 10);

                // Advancement only when a later round exists.
                if (!XmlCov.LastRoundCheck(intRoundNo))
                {
                    // Advancement text is centred across the cell.
                    exlFormat.Clear();
                    //通過順位
                    //文字を横のみセンタリングにする
                    exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                    // Uses m_AdvancingType, so it runs only while EXECUTE holds it.
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 11
                        , this.m_AdvancingType.TitleSelect(MyParse.TO_Int(adrTmp["TUUKA"]))
                        , exlFormat);

                    // The same text is looked up again to register its comment.
                    string strTemp = this.m_AdvancingType.TitleSelect(MyParse.TO_Int(adrTmp["TUUKA"]));
                    // Comment number for that text.
                    string CommentNo = this.CommentCov.GetCommentNo(strTemp);
                    // The returned text is not used; the call updates CommentCov.
                    this.CommentCov.CovRyaku(CommentNo, blnIsJyunisu);
                }
                // Next team row.
                intParamRowIndex = intParamRowIndex + 1;
            }
        }

        /// <summary>
        /// 記録掲示用の行を出力する関数です
        /// </summary>
        /// <param name="intParamRowIndex">出力セルの行開始位置</param>
        /// <param name="intParamColumnIndex_Start">出力セルの列開始位置</param>
        /// <param name="intParamTeamSuu">チーム数</param>
        /// <param name="exlParamExcelFile">ExcelClassが入っていること</param>
        private void OutputKirokuBrankList(
            ref int intParamRowIndex
            , int intParamColumnIndex_Start
            , int intParamTeamSuu
            , ExcelExClass exlParamExcelFile)
        {

            // Both callers call SetPositionFirst right before this, so stepping back one row puts
            // the header on the row reached before that call.
            intParamRowIndex = intParamRowIndex - 1;

            // Right-aligned, bottom format for the rank header.
            ExcelWriteFormat exlFormat = new ExcelWriteFormat();
            //順位
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            // Bottom alignment for the header.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            // Rank header at the block's first column.
            if(this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, this.ToEnglishString("順位"), exlFormat);
            }
            else
            {
                // Japanese rank header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, "順位", exlFormat);
            }
            // Team name and record headers are left-aligned.
            exlFormat.Clear();
            //チーム名、記録
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            // Bottom alignment for these headers.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            // Team name header at offset 2 and record header at offset 9.
            if(this.IsEnglishResult())
            {
                // Translated team name header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, this.ToEnglishString("ﾁｰﾑ名"), exlFormat);
                // Translated record header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 9, this.ToEnglishString("記録"), exlFormat);
            }
            else
            {
                // Japanese team name header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 2, "ﾁｰﾑ名", exlFormat);
                // Japanese record header.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start + 9, "記録", exlFormat);
            }


            // Rule under the header across 12 columns.
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 11);
            // Empty rows start below the header.
            intParamRowIndex = intParamRowIndex + 1;

            // Format reset for the row numbers.
            exlFormat.Clear();
            // Row numbers are right-aligned.
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            // A team count of 0 leaves only the header; 8 gives rows numbered 1 to 8.
            for (int i = 1; i <= intParamTeamSuu; i++)
            {
                // Row number at the block's first column.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start, i.ToString(), exlFormat);
                // Blank line for the team name, offsets 2 to 7.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 2, intParamRowIndex, intParamColumnIndex_Start + 7);
                // Blank line for the record, offsets 9 to 11.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 9, intParamRowIndex, intParamColumnIndex_Start + 11);
                // Ends one row below the last numbered row.
                intParamRowIndex = intParamRowIndex + 1;

            }
        }

        /// <summary>
        /// ポジションの初期化（レーン番号モード）
        /// </summary>
        /// <param name="intRowIndex"></param>
        private void SetPositionFirst(ref int intRowIndex)
        {
            // New blocks always start in the left column.
            this.PosCol = 1;
            // The first block goes one row below the row passed in.
            intRowIndex = intRowIndex + 1;
            // Both marks start at the new row; SetPositionNext raises PosNextRow to the lowest row
            // a block reaches.
            this.PosNextRow = intRowIndex;
            // Where the right-hand block of the pair will start.
            this.PosDefaltRow = intRowIndex;
            // 1 means the next block placed is the left half of a pair.
            RecordCount = 1;
        }

        /// <summary>
        /// ポジションの初期化（レーン番号モード）
        /// </summary>
        /// <param name="intRowIndex"></param>
        private void SetPositionNext(ref int intRowIndex)
        {
            // Parity of RecordCount tells which half of the pair was just written.
            int intMod;
            // Odd count means the block just written is the left half.
            Math.DivRem(RecordCount, 2, out intMod);

            // For example, with a pair starting at row 10, a left block ending at 18 and a right
            // block ending at 16, the next pair starts at 19.
            switch (intMod)
            {
                // Left block done: go back up to the pair's start row in column 14 for the right
                // block.
                case 1:
                    // Keeps the lower end of the two blocks.
                    if (this.PosNextRow < intRowIndex)
                    {
                        // The lowest row reached so far.
                        this.PosNextRow = intRowIndex;
                    }
                    // Back up to the start row of the pair.
                    intRowIndex = this.PosDefaltRow;
                    // The right-hand block starts at sheet column 14.
                    this.PosCol = 14;
                    // Inside an unfinished pair.
                    this.m_IsFinalRow = false;
                    break;

                // Right block done: the next pair starts one row below the lower of the two
                // blocks, in column 1.
                case 0:
                    // Keeps the lower end of the two blocks.
                    if (this.PosNextRow < intRowIndex)
                    {
                        // The lowest row reached so far.
                        this.PosNextRow = intRowIndex;
                    }
                    // One row below the lower block.
                    intRowIndex = this.PosNextRow + 1;
                    // The new pair's start row.
                    this.PosDefaltRow = intRowIndex;
                    // Reset to the new start row.
                    this.PosNextRow = intRowIndex;
                    // Back to the left column.
                    this.PosCol = 1;
                    // Marks a completed pair.
                    this.m_IsFinalRow = true;
                    break;
            }

            // Counts every block placed, so parity alternates left and right.
            RecordCount++;
        }

        /// <summary>
        /// ラウンド繰り返し後の行初期設定
        /// </summary>
        /// <param name="intRowIndex"></param>
        private void SetPositionRound(ref int intRowIndex)
        {

            // After a lone left block the row is back at the pair start, above PosNextRow, so it
            // moves below it; after a completed pair it already equals PosNextRow and stays.
            if (intRowIndex < this.PosNextRow)
            {
                // One row below the lowest block.
                intRowIndex = this.PosNextRow + 1;
            }
            // The next block counts as a left half again.
            RecordCount = 1;

            // Back to the left column.
            this.PosCol = 1;

        }

        /// <summary>
        /// ポジションの設定（レーン番号モード）
        /// </summary>
        /// <param name="intRowIndex"></param>
        private void SetPositionFinal(ref int intRowIndex)
        {
            // RecordCount never drops below 1 in this class, so the remainder is 0 or 1.
            int intMod;
            // Remainder decides the case below.
            Math.DivRem(RecordCount, 2, out intMod);

            // Both cases set the row to PosNextRow, the lowest row recorded for the last pair.
            switch (intMod)
            {
                // Odd count: the row goes to the recorded lowest row.
                case 1:
                    // Row set to the lowest row recorded.
                    intRowIndex = this.PosNextRow;
                    return;
                // Even count: same result.
                case 0:
                    // Row set to the lowest row recorded.
                    intRowIndex = this.PosNextRow;
                    return;
            }

        }
        #endregion

    }
}
