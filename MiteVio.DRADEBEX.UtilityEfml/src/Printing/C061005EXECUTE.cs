/*
 * Builds a team result list, in which each team carries ordered member rows, as an Excel workbook,
 * an HTML file or a print job, depending on the output flag; team and member rows come from the
 * data layer. EXECUTE picks the team query by IsEnglishResult and routes to one of three drivers:
 * one file per round, all rounds in one file, or a new sheet inside a shared all-results workbook.
 * Each driver walks distinct ROUNDNO/KUMINO pairs, and OutputROUNDKUMI and OutputTeamList write
 * each group as a block in a two-column grid. The grid's rows and columns are tracked by
 * m_PosDefaltRow, m_PosNextRow, m_PosCol and the inherited RecordCount through the SetPosition
 * methods. Page-break points and round labels are registered while writing, then footer, print
 * area, divider lines and EndJob are applied in a fixed closing order, after any totals for rounds
 * 7 and 6.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    // リザルトリスト作成クラス
    internal class C061005EXECUTE : C061002EXECUTE
    {
        #region 定数
        /// <summary>
        /// Despite its name, every use passes this value to SetRowHeight as the height of the thin
        /// spacer row written just below a round heading.
        /// </summary>
        private const int CS_REACTIONTIME_FONT_SIZE = 6;// フォントサイズ
        #endregion

        #region メンバ変数
		/// <summary>
		/// Top row of the current two-column tier. SetPositionNext sends the row index back here
		/// when it moves to the right column, so both columns of a tier start level.
		/// </summary>
		private int m_PosDefaltRow;
		/// <summary>
		/// Lowest row reached so far by a block in the current tier. The next tier starts one row
		/// below it, and SetPositionRound and SetPositionFinal read it to get past the taller
		/// column.
		/// </summary>
		private int m_PosNextRow;
		/// <summary>
		/// Column where the next group block starts: 1 for the left column and 17 for the right
		/// column.
		/// </summary>
		private int m_PosCol;
        private AdvancingType m_AdvancingType;
        /// <summary>
        /// Distinct copy of the team rows. ExecuteAll fills it, and OutputTeamList reads it for the
        /// duplicate-record check; while it is null that check is skipped.
        /// </summary>
        private DataTable m_dtbKyougishaInf;
		/// <summary>
		/// Round heading text for the group being written. It comes from GetRoundTyakudoriStr and
		/// is attached to each page-break point registered after it.
		/// </summary>
		private string m_RoundTyakudoriMei = string.Empty;
        //Excelの右端につく右端罫線列(既定値：A4 31  A3 46
        private int m_ExcelRightEndCol = 31;//Excelセル罫線参照用

      #endregion

        #region コンストラクタ

        #region 「internal C061005EXECUTE()」 

        /// <summary>
        /// 「internal C061005EXECUTE()」 
        /// </summary>
        internal C061005EXECUTE()
        {
            // Sets the inherited PosCol, which is the column the round-7 total output receives;
            // block placement uses m_PosCol instead.
            this.PosCol = 1;
        }

        #endregion

        #endregion

        #region 処理メソッド

        #region EXECUTE

        /// <summary>
        /// 出力処理
        /// </summary>
        internal void EXECUTE()
        {
            try
            {
                // OutputTeamList needs mRecordingUnits to format records when ValueKirokuTani is
                // not 1, so it must exist before any driver runs. It is released on both the
                // normal path and the failure path.
                mRecordingUnits = new RecordingUnits();
                m_AdvancingType = new AdvancingType();

                DataView dtvRelayTeamInf = null;
                // English output reads teams through a different query and field set. Both queries
                // return a view that is sorted, filtered and copied in the same way by the
                // SQLRelayTeam methods.
                if (IsEnglishResult())
                {
                    dtvRelayTeamInf = SQLRelayTeam_1859();
                }
                else
                {
                    dtvRelayTeamInf = SQLRelayTeam_1839();
                }
                // Member rows for every team. OutputTeamList sets a ROUNDNO, KUMINO and LANE
                // filter on this view for each team it writes, so each call replaces the filter
                // left by the previous one.
                DataView dtvRelayKyogisyaInf = SQLRelayKyogisya();

                // Only Calendar, Competition and AllProgramResult produce output. Any other form
                // falls through, and the run ends with the helpers cleared and nothing written.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        this.ExecuteCalendaer(dtvRelayTeamInf, dtvRelayKyogisyaInf);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        this.ExecuteAll(dtvRelayTeamInf, dtvRelayKyogisyaInf);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        this.ExecuteAllProgramResult(dtvRelayTeamInf, dtvRelayKyogisyaInf);
                        break;
                    default://暦以外、競技単位印刷命令以外は、この関数は実行しないため、ここにはこないはず。
                        break;
                }

                mRecordingUnits = null;
                m_AdvancingType = null;
            }
            catch (Exception exp)
            {
                // The helpers are cleared before the exception is rethrown, so a failed run does
                // not leave them set on this instance.
                mRecordingUnits = null;
                m_AdvancingType = null;

                throw exp;
            }
        }
        #endregion

        #region ExecuteCalendaer

        /// <summary>
        /// 暦単位動く処理
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyougishaInf"></param>
        private void ExecuteCalendaer(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyougishaInf)
        {

            // Each distinct ROUNDNO drives one ExecuteRound call, so this form produces a separate
            // workbook or job for each round.
            DataTable dtbRoundNoKumiNo = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO");
            DataView dtvRoundNoKumiNo = new DataView(dtbRoundNoKumiNo);
            dtvRoundNoKumiNo.Sort = "ROUNDNO";

            DataTable dtbdtvParamRelayTeamInf;
            DataView dtvwdtvParamRelayTeamInf;
            int RoundNo;
            for (int i = 0; i < dtvRoundNoKumiNo.Count; i++)
            {
                // The pause is skipped before the first round and is applied only to print-only
                // output, spacing consecutive jobs three seconds apart.
                if (i != 0)
                {
                    if (ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                    {
                        System.Threading.Thread.Sleep(3000);//ExcelのBugにより、繰り返し印刷に時間差をつける
                    }
                }

                RoundNo = MyParse.TO_Int(dtvRoundNoKumiNo[i].Row["ROUNDNO"]);

                // RowFilter replaces any filter the view already had, and ToTable copies only the
                // matching rows. ExecuteRound therefore gets its own table, and its later
                // filtering cannot change the caller's view.
                dtvParamRelayTeamInf.RowFilter = "ROUNDNO = " + RoundNo;
                dtbdtvParamRelayTeamInf = dtvParamRelayTeamInf.ToTable();
                dtvwdtvParamRelayTeamInf = new DataView(dtbdtvParamRelayTeamInf);
                // A new DataView starts with no Sort, so the original sort expression is copied
                // across before the rows are walked.
                dtvwdtvParamRelayTeamInf.Sort = dtvParamRelayTeamInf.Sort;
                this.ExecuteRound(dtvwdtvParamRelayTeamInf, dtvParamRelayKyougishaInf, RoundNo);
            }
        }
        #endregion
        #region ExecuteAll

        /// <summary>
        /// 全競技単位出力
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyougishaInf"></param>
        private void ExecuteAll(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyougishaInf)
        {
            // Declared outside the try so the catch can dispose of a workbook that was opened but
            // not finished.
            ExcelExClass mExclFile = null;
            try
            {
                ExcelWriteFormat exlFmt = new ExcelWriteFormat();
                //ExcelOutputSavePathが空欄の場合は、自動生成されます
                string path = string.Empty;

                // A file name is built here only for visible-Excel output with a save folder set.
                // HTML output takes ValueHtmlOutputPath, and every other case passes an empty
                // path.
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)//Excelファイルの場合//保存パスの自動設定は、この場合だけです
                {
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                    {
                        int miSyumokucd, miKirokucd;
                        //競技名を取得
                        string SetumeiName = this.SQL_Kyogimei(out miSyumokucd, out miKirokucd);
                        SetumeiName = GetFileNameForKyougiPrint();
                        //競技名の文字チェック
                        this.SheetMeiCheck(ref SetumeiName);

                        // The checked name gets a fixed suffix and extension; for example, a base
                        // name X becomes X_リザルトリスト.xls inside ValueExcelOutputSavePath.
                        SetumeiName = SetumeiName + "_リザルトリスト.xls";
                        path = System.IO.Path.Combine(this.ValueExcelOutputSavePath, SetumeiName);
                    }
                }
                else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    path = this.ValueHtmlOutputPath;
                }

                // Uses the same template as ExecuteRound. Open must run before any write, and
                // every later call in this method works on the opened copy.
                mExclFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061005リザルトリスト（リレー２列１頁４組）.xls"), path);
                mExclFile.Open();

                //ヘッダー
                int imiRowIndex = this.Output_Header3(m_ExcelRightEndCol, mExclFile);
                // The row just below the page header is kept so that SetPrintArea can start the
                // print range there after imiRowIndex has moved to the end.
                int PointRowIndex = imiRowIndex;

                // One row for each distinct ROUNDNO/KUMINO pair, taken from the view as currently
                // filtered. Each pair becomes one group block below.
                DataTable dtbdtvParamRelayTeamInf = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO", "KUMINO");

                //2014/04/18 競技者情報は、競技者名表示の有無を出力するために使います
                if (this.m_dtbKyougishaInf == null)
                {
                    this.m_dtbKyougishaInf = new DataTable();
                }
                // Replaced with a full distinct copy of the team rows. OutputTeamList compares
                // each team against it when deciding whether to add a bracketed finer record.
                this.m_dtbKyougishaInf = dtvParamRelayTeamInf.ToTable(true);

                DataView dtvwdtvParamRelayTeamInf = new DataView(dtbdtvParamRelayTeamInf);
                // Sorting by ROUNDNO and then KUMINO keeps each round's groups together, which the
                // round-change test against RoundNoBack depends on.
                dtvwdtvParamRelayTeamInf.Sort = "ROUNDNO,KUMINO";

                DataRow drwdtvParamRelayKyougishaInf;

                DataTable dtbdtvParamRelayKyougishaInf;
                DataView dtvwdtvParamRelayKyougishaInf;
                int RoundNo;
                // int.MinValue means that no pair has been seen. With an empty view it keeps this
                // value, the loops below do not run, and the round-7 total test after them fails.
                int RoundNoBack = int.MinValue;
                int KumiNo;
                bool AnyTimeRaceRegKyogiFlg = false;
                // Pre-scan. RoundNoBack starts at the first pair's round so that the first group
                // is not treated as a round change. The scan stops at the first pair in round 6
                // and asks IsAnyTimeRaceRegKyogi whether the extra totals after the main loop are
                // needed.
                if (dtvwdtvParamRelayTeamInf.Count > 0)
                {
                    RoundNoBack = MyParse.TO_Int(dtvwdtvParamRelayTeamInf[0].Row["ROUNDNO"]);
                    for (int i = 0; i < dtvwdtvParamRelayTeamInf.Count; i++)
                    {
                        DataRow drw = dtvwdtvParamRelayTeamInf[i].Row;
                        int tmpRoundNo = MyParse.TO_Int(drw["ROUNDNO"]);
                        if (tmpRoundNo == 6)
                        {
                            AnyTimeRaceRegKyogiFlg = this.IsAnyTimeRaceRegKyogi(
                                                                                    this.ValueKYOGINO,
                                                                                    this.ValueSubNo,
                                                                                    tmpRoundNo
                                                                               );
                            break;
                        }
                    }
                }

                // Starts the two-column grid one row below the header with RecordCount at 1. The
                // parity test below reads this as meaning that the next block opens a new tier.
                this.SetPositionFirst(ref imiRowIndex);

                bool isAdd;
                bool isAddAnyTime = false;
                for (int i = 0; i < dtvwdtvParamRelayTeamInf.Count; i++)
                {
                    //ラウンド単位ループ開始
                    drwdtvParamRelayKyougishaInf = dtvwdtvParamRelayTeamInf[i].Row;
                    RoundNo = MyParse.TO_Int(drwdtvParamRelayKyougishaInf["ROUNDNO"]);
                    this.m_RoundNo = RoundNo;
                    KumiNo = MyParse.TO_Int(drwdtvParamRelayKyougishaInf["KUMINO"]);

                    // Narrows the caller's team view to this one group and copies the rows, so the
                    // block gets a stable table even though the same view is filtered again for
                    // the next pair.
                    dtvParamRelayTeamInf.RowFilter = "ROUNDNO = " + RoundNo + " AND KUMINO = " + KumiNo;
                    dtbdtvParamRelayKyougishaInf = dtvParamRelayTeamInf.ToTable();

                    dtvwdtvParamRelayKyougishaInf = new DataView(dtbdtvParamRelayKyougishaInf);
                    dtvwdtvParamRelayKyougishaInf.Sort = dtvParamRelayTeamInf.Sort;

                    // The first team of the filtered group supplies the round heading text used
                    // for this pass's page-break labels.
                    DataRow drw1 = dtvParamRelayTeamInf[0].Row;
                    this.m_RoundTyakudoriMei = this.GetRoundTyakudoriStr(drw1, true);


                    isAdd = false;
                    int imiRemainder;
                    // An odd RecordCount (1 after SetPositionFirst, 3 after two blocks) means the
                    // next block goes to the left column of a new tier, so a page-break point is
                    // wanted at the current row.
                    Math.DivRem(this.RecordCount, 2, out imiRemainder);
                    if (imiRemainder == 1)
                    {
                        isAdd = true;
                    }

                    // Deferred break for a round change seen on the previous pass. That pass wrote
                    // the heading at row R, SetPositionFirst moved to R+2, and the block's
                    // SetPositionNext returned to R+2 for the right column. So imiRowIndex - 2
                    // lands back on heading row R, and this break takes priority over the parity
                    // break.
                    if (isAddAnyTime)
                    {
                        //前のラウンドがタイムレースのときの判断処理を先に実行
                        mExclFile.AddPageBreakPoint(imiRowIndex - 2);
                        mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);
                        isAddAnyTime = false;
                    }
                    else if (isAdd)
                    {
                        mExclFile.AddPageBreakPoint(imiRowIndex);
                        mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);
                    }

                    // A new round moves below both columns of the finished tier and resets
                    // RecordCount and m_PosCol. Its page break is placed one pass later, or in the
                    // same pass for round 6.
                    if (RoundNoBack != RoundNo)
                    {
                        this.SetPositionRound(ref imiRowIndex);
                        isAddAnyTime = true;
                    }
                    // The heading is written for the very first group and for each new round,
                    // using the group's first row. A spacer row follows it before any block
                    // starts.
                    if (i == 0 || RoundNoBack != RoundNo)
                    {
                        RoundNoBack = RoundNo;
                        DataRow drw = dtvwdtvParamRelayKyougishaInf[0].Row;
                        //着取り行は出力しない。
                        this.OutputTyakudori2(drw, imiRowIndex, 1, mExclFile, true);
                        //着取りの後にできれば1行入れること
                        imiRowIndex++;
                        // The spacer row after the heading gets the small height. SetPositionFirst
                        // then advances one more row and restarts the tier there with RecordCount
                        // 1.
                        mExclFile.SetRowHeight(imiRowIndex, 1, CS_REACTIONTIME_FONT_SIZE, exlFmt);
                        this.SetPositionFirst(ref imiRowIndex);
                    }
                    //1.ROUNDKUMI
                    this.OutputROUNDKUMI(dtvwdtvParamRelayKyougishaInf, dtvParamRelayKyougishaInf, mExclFile, ref imiRowIndex);



                    // In round 6 the pending break is placed in this same pass, using the same
                    // imiRowIndex - 2 arithmetic, instead of waiting for the next group. The flag
                    // is then cleared so that the next pass adds no second break for it.
                    if (RoundNo == 6)
                    {
                        //タイムレースの場合は、総当たり戦結果を追加する
                        if (isAddAnyTime)
                        {
                            mExclFile.AddPageBreakPoint(imiRowIndex - 2);
                            mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);
                            isAddAnyTime = false;
                        }
                    }
                }

                // RoundNoBack holds the round of the last pair processed. When that round is 7, a
                // total block is added below the grid on its own page-break point, using the
                // English or standard layout that matches the query chosen in EXECUTE.
                if (RoundNoBack == 7)
                {
                    this.SetPositionRound(ref imiRowIndex);
                    mExclFile.AddPageBreakPoint(imiRowIndex);
                    imiRowIndex++;
                    if (IsEnglishResult())
                    {
                        this.OutputTimeraceTotal_1859(ref imiRowIndex, this.PosCol, mExclFile);
                    }
                    else
                    {
                        this.OutputTimeraceTotal_1839(ref imiRowIndex, this.PosCol, mExclFile);
                    }
                    
                    this.SetPositionNext(ref imiRowIndex);
                }

                // The pre-scan sets this flag only when round 6 exists and IsAnyTimeRaceRegKyogi
                // agrees. Each total number returned for round 6 then becomes one more block.
                if (AnyTimeRaceRegKyogiFlg)
                {
                    SQL_SELa743 EL0a743Info = this.GetAnyTimeRaceSyukeiNo(this.ValueKYOGINO, this.ValueSubNo, 6);

                    bool IsFirst = true;

                    foreach (SQL_SELa743Unit item in EL0a743Info)
                    {
                        // SetPositionRound runs once, before the first total, so that these blocks
                        // start below the grid. Later totals are placed by SetPositionNext.
                        if (IsFirst)
                        {
                            this.SetPositionRound(ref imiRowIndex);
                            IsFirst = false;
                        }

                        SQL_SELa744 EL0a744Info = this.GetAnyTimeRaceSyukeiRegInfo(item.SYUKEINO);
                        // With at most one registration entry, the block is written without a
                        // title, so OutputAnyTimeraceTotal falls back to its fixed heading.
                        if (EL0a744Info.Items.Length <= 1)
                        {
                            mExclFile.AddPageBreakPoint(imiRowIndex);
                            this.OutputAnyTimeraceTotal(ref imiRowIndex, m_PosCol, mExclFile, string.Empty, item.SYUKEINO);
                            this.SetPositionNext(ref imiRowIndex);
                        }
                        else
                        {
                            // Only the first entry is used. Its name, or its English name for
                            // English output, titles the block, and the loop exits after one pass.
                            foreach (SQL_SELa744Unit itemSyukei in EL0a744Info)
                            {
                                mExclFile.AddPageBreakPoint(imiRowIndex);
                                string tmpTitle = itemSyukei.SYUKEIMEI;
                                if (this.IsEnglishResult())
                                {
                                    tmpTitle = itemSyukei.SYUKEIMEI_E;

                                }
                                this.OutputAnyTimeraceTotal(ref imiRowIndex, m_PosCol, mExclFile, tmpTitle, item.SYUKEINO);
                                this.SetPositionNext(ref imiRowIndex);
                                break;
                            }
                        }
                    }
                }

                // For a non-negative RecordCount this moves imiRowIndex to m_PosNextRow, the
                // lowest row recorded for the grid. The print area and divider lines below are
                // measured from that row.
                this.SetPositionFinal(ref imiRowIndex);//最後の行を格納する

                //凡例（フッター）を記述する
                string footerString = CommentCov.FooterText();
                // When the legend text equals the bare label with nothing after it, an empty
                // footer is set instead of the label alone.
                if (footerString.CompareTo("凡例 ") != 0)
                {
                    // The &07 prefix is an Excel header/footer code that sets a 7-point font for
                    // the legend text that follows it.
                    mExclFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    mExclFile.PageLeftFooder(string.Empty);//ダミー文字対応
                }
                //コメント格納領域をクリアする
                CommentCov.ListClear();


                //印刷領域
                mExclFile.SetPrintArea(1, PointRowIndex, PointRowIndex + 1, 1, imiRowIndex - 1, m_ExcelRightEndCol);

                //区分線出力用呼出しメソッドを呼出し
                mExclFile.SetPrintLine(imiRowIndex);

                // Round names attached to the page-break points are inserted after the print area
                // and divider lines are set. Print-all and EndJob come last.
                mExclFile.InsertRoundTyakudoriMei();
                //2012/06/26 順番を修正
                mExclFile.AllSheetPrintOn();//最後に全ページ印刷処理ON
                // The reference is cleared only after EndJob returns. The catch disposes of the
                // workbook only while the reference is still set, so a failure before or inside
                // EndJob still releases the workbook.
                mExclFile.EndJob(this.ValueCyohyoID);
                mExclFile = null;
            }
            catch (Exception exp)
            {
                if (mExclFile != null)
                {
                    mExclFile.Dispose();
                }
                mExclFile = null;
                throw exp;
            }
        }
        #endregion

        #region 全停競技結果一覧の処理
        /// <summary>
        /// 全停競技結果一覧の処理
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyougishaInf"></param>
        private void ExecuteAllProgramResult(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyougishaInf)
        {
            // Uses the same grid, page-break and total logic as ExecuteAll, but the output is a
            // new sheet inside the shared all-results workbook instead of a file built from the
            // template.
            ExcelExClass mExclFile = null;
            try
            {
                ExcelWriteFormat exlFmt = new ExcelWriteFormat();

                // Chooses which template sheet SheetCopy duplicates for this list.
                this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061005;

                string path = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                // Template and destination are the same file, so the new sheet is added to
                // whatever that workbook already holds.
                mExclFile = new ExcelExClass(ValueOutputFlg, path, path);
                mExclFile.Open();

                // SheetCopy returns the copy's index, which is then selected so that all later
                // writes go to the new sheet rather than to the template sheet.
                int sheetIndex = mExclFile.SheetCopy((int)this.ValueAllResultListSeetIndex);
                mExclFile.SheetsSelect(sheetIndex);

                int miSyumokucd, miKirokucd;
                // The sheet name is the event number, an underscore and the event name from
                // SQL_Kyogimei; for example, event 12 named X gives 12_X.
                mExclFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.SQL_Kyogimei(out miSyumokucd, out miKirokucd), new string[0]);

                //ヘッダー
                int imiRowIndex = this.Output_Header3(m_ExcelRightEndCol, mExclFile);
                int PointRowIndex = imiRowIndex;

                // Unlike ExecuteAll, this method does not refresh m_dtbKyougishaInf.
                // OutputTeamList uses whatever that field already holds and skips the finer-record
                // check while it is null.
                DataTable dtbdtvParamRelayTeamInf = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO", "KUMINO");

                DataView dtvwdtvParamRelayTeamInf = new DataView(dtbdtvParamRelayTeamInf);
                dtvwdtvParamRelayTeamInf.Sort = "ROUNDNO,KUMINO";

                DataRow drwdtvParamRelayKyougishaInf;

                DataTable dtbdtvParamRelayKyougishaInf;
                DataView dtvwdtvParamRelayKyougishaInf;
                int RoundNo;
                int RoundNoBack = int.MinValue;
                int KumiNo;
                bool AnyTimeRaceRegKyogiFlg = false;
                if (dtvwdtvParamRelayTeamInf.Count > 0)
                {
                    RoundNoBack = MyParse.TO_Int(dtvwdtvParamRelayTeamInf[0].Row["ROUNDNO"]);
                    for (int i = 0; i < dtvwdtvParamRelayTeamInf.Count; i++)
                    {
                        DataRow drw = dtvwdtvParamRelayTeamInf[i].Row;
                        int tmpRoundNo = MyParse.TO_Int(drw["ROUNDNO"]);
                        if (tmpRoundNo == 6)
                        {
                            AnyTimeRaceRegKyogiFlg = this.IsAnyTimeRaceRegKyogi(
                                                                                    this.ValueKYOGINO,
                                                                                    this.ValueSubNo,
                                                                                    tmpRoundNo
                                                                               );
                            break;
                        }
                    }
                }

                this.SetPositionFirst(ref imiRowIndex);

                bool isAdd;
                bool isAddAnyTime = false;
                for (int i = 0; i < dtvwdtvParamRelayTeamInf.Count; i++)
                {
                    //ラウンド単位ループ開始
                    drwdtvParamRelayKyougishaInf = dtvwdtvParamRelayTeamInf[i].Row;
                    RoundNo = MyParse.TO_Int(drwdtvParamRelayKyougishaInf["ROUNDNO"]);
                    this.m_RoundNo = RoundNo;
                    KumiNo = MyParse.TO_Int(drwdtvParamRelayKyougishaInf["KUMINO"]);

                    dtvParamRelayTeamInf.RowFilter = "ROUNDNO = " + RoundNo + " AND KUMINO = " + KumiNo;
                    dtbdtvParamRelayKyougishaInf = dtvParamRelayTeamInf.ToTable();

                    dtvwdtvParamRelayKyougishaInf = new DataView(dtbdtvParamRelayKyougishaInf);
                    dtvwdtvParamRelayKyougishaInf.Sort = dtvParamRelayTeamInf.Sort;

                    DataRow drw1 = dtvParamRelayTeamInf[0].Row;
                    this.m_RoundTyakudoriMei = this.GetRoundTyakudoriStr(drw1, true);


                    isAdd = false;
                    int imiRemainder;
                    Math.DivRem(this.RecordCount, 2, out imiRemainder);
                    if (imiRemainder == 1)
                    {
                        isAdd = true;
                    }

                    if (isAddAnyTime)
                    {
                        //前のラウンドがタイムレースのときの判断処理を先に実行
                        mExclFile.AddPageBreakPoint(imiRowIndex - 2);
                        mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);
                        isAddAnyTime = false;
                    }
                    else if (isAdd)
                    {
                        mExclFile.AddPageBreakPoint(imiRowIndex);
                        mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);
                    }

                    if (RoundNoBack != RoundNo)
                    {
                        this.SetPositionRound(ref imiRowIndex);
                        isAddAnyTime = true;
                    }
                    if (i == 0 || RoundNoBack != RoundNo)
                    {
                        RoundNoBack = RoundNo;
                        DataRow drw = dtvwdtvParamRelayKyougishaInf[0].Row;
                        //着取り行は出力しない。
                        this.OutputTyakudori2(drw, imiRowIndex, 1, mExclFile, true);
                        //着取りの後にできれば1行入れること
                        imiRowIndex++;
                        mExclFile.SetRowHeight(imiRowIndex, 1, CS_REACTIONTIME_FONT_SIZE, exlFmt);
                        this.SetPositionFirst(ref imiRowIndex);
                    }
                    //1.ROUNDKUMI
                    this.OutputROUNDKUMI(dtvwdtvParamRelayKyougishaInf, dtvParamRelayKyougishaInf, mExclFile, ref imiRowIndex);



                    if (RoundNo == 6)
                    {
                        //タイムレースの場合は、総当たり戦結果を追加する
                        if (isAddAnyTime)
                        {
                            mExclFile.AddPageBreakPoint(imiRowIndex - 2);
                            mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);
                            isAddAnyTime = false;
                        }
                    }
                }

                // The round-7 total here is written through the standard layout, whatever
                // IsEnglishResult returns.
                if (RoundNoBack == 7)
                {
                    this.SetPositionRound(ref imiRowIndex);
                    mExclFile.AddPageBreakPoint(imiRowIndex);
                    imiRowIndex++;
                    this.OutputTimeraceTotal_1839(ref imiRowIndex, this.PosCol, mExclFile);
                    this.SetPositionNext(ref imiRowIndex);
                }

                if (AnyTimeRaceRegKyogiFlg)
                {
                    SQL_SELa743 EL0a743Info = this.GetAnyTimeRaceSyukeiNo(this.ValueKYOGINO, this.ValueSubNo, 6);

                    bool IsFirst = true;

                    foreach (SQL_SELa743Unit item in EL0a743Info)
                    {
                        if (IsFirst)
                        {
                            this.SetPositionRound(ref imiRowIndex);
                            IsFirst = false;
                        }

                        SQL_SELa744 EL0a744Info = this.GetAnyTimeRaceSyukeiRegInfo(item.SYUKEINO);
                        if (EL0a744Info.Items.Length <= 1)
                        {
                            mExclFile.AddPageBreakPoint(imiRowIndex);
                            this.OutputAnyTimeraceTotal(ref imiRowIndex, m_PosCol, mExclFile, string.Empty, item.SYUKEINO);
                            this.SetPositionNext(ref imiRowIndex);
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit itemSyukei in EL0a744Info)
                            {
                                mExclFile.AddPageBreakPoint(imiRowIndex);
                                string tmpTitle = itemSyukei.SYUKEIMEI;
                                if (this.IsEnglishResult())
                                {
                                    tmpTitle = itemSyukei.SYUKEIMEI_E;

                                }
                                this.OutputAnyTimeraceTotal(ref imiRowIndex, m_PosCol, mExclFile, tmpTitle, item.SYUKEINO);
                                this.SetPositionNext(ref imiRowIndex);
                                break;
                            }
                        }
                    }
                }

                this.SetPositionFinal(ref imiRowIndex);//最後の行を格納する

                //凡例（フッター）を記述する
                string footerString = CommentCov.FooterText();
                if (footerString.CompareTo("凡例 ") != 0)
                {
                    mExclFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    mExclFile.PageLeftFooder(string.Empty);//ダミー文字対応
                }
                //コメント格納領域をクリアする
                CommentCov.ListClear();


                //印刷領域
                mExclFile.SetPrintArea(1, PointRowIndex, PointRowIndex + 1, 1, imiRowIndex - 1, m_ExcelRightEndCol);

                //区分線出力用呼出しメソッドを呼出し
                mExclFile.SetPrintLine(imiRowIndex);

                mExclFile.InsertRoundTyakudoriMei();
                //最後に処理を行なう
                //2014/01/15 順番を修正
                //シート削除処理
                if (ValueAllProgramResultOutputLast)
                {
                    // Deletion runs from index 35 down to 1, so removing a sheet never shifts the
                    // index of a sheet still waiting to be deleted. It happens only when
                    // ValueAllProgramResultOutputLast is set.
                    for (int i = 35; i > 0; i--)
                    {
                        mExclFile.DeleteSheet(i);
                    }
                }
                // Print-all and EndJob come after the sheet deletion, so they act on the workbook
                // with those sheets already removed.
                mExclFile.AllSheetPrintOn();//最後に全ページ印刷処理ON
                mExclFile.EndJob(ValueCyohyoID);
                mExclFile = null;

            }
            catch (Exception exp)
            {
                if (mExclFile != null)
                {
                    mExclFile.Dispose();
                }
                mExclFile = null;
                throw exp;
            }
        }
        #endregion

        #region ExecuteRound

        #region ｜指定したラウンド単位で出力する
        /// <summary>
        /// 指定したラウンド単位で出力する
        /// </summary>
        /// <param name="dtvParamRelayTeamInf"></param>
        /// <param name="dtvParamRelayKyougishaInf"></param>
        /// <param name="intParamRoundNo"></param>
        private void ExecuteRound(DataView dtvParamRelayTeamInf, DataView dtvParamRelayKyougishaInf, int intParamRoundNo)
        {
            // Writes one round into its own workbook from the shared template; GetOutPath chooses
            // the destination from the template name.
            ExcelExClass mExclFile = null;
            try
            {
                mExclFile = new ExcelExClass(ValueOutputFlg,
                                            GetTempletePath(@"\Printing\061005リザルトリスト（リレー２列１頁４組）.xls"),
                                            GetOutPath(@"\Printing\061005リザルトリスト（リレー２列１頁４組）.xls"));

                mExclFile.Open();

                ExcelWriteFormat exlFmt = new ExcelWriteFormat();

                //ヘッダ－
                int imiRowIndex = this.Output_Header3(m_ExcelRightEndCol, mExclFile);
                int PointRowIndex = imiRowIndex;

                // Holds only this round's groups, because the caller passes a copy containing a
                // single ROUNDNO.
                DataTable dtbdtvParamRelayTeamInf = dtvParamRelayTeamInf.ToTable(true, "ROUNDNO", "KUMINO");

                DataView dtvwdtvParamRelayTeamInf = new DataView(dtbdtvParamRelayTeamInf);
                dtvwdtvParamRelayTeamInf.Sort = "ROUNDNO,KUMINO";

                // The heading is written once, above the first group, with a page-break point and
                // round label on the same row.
                DataRow drw1 = dtvParamRelayTeamInf[0].Row;
                this.m_RoundTyakudoriMei = this.GetRoundTyakudoriStr(drw1, true);
                mExclFile.AddPageBreakPoint(imiRowIndex);
                mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);

                this.OutputTyakudori2(drw1, imiRowIndex, 1, mExclFile, true);
                //着取りの後にできれば1行入れること
                imiRowIndex++;
                mExclFile.SetRowHeight(imiRowIndex, 1, CS_REACTIONTIME_FONT_SIZE, exlFmt);

                // Unlike ExecuteAll, an extra row is skipped here. With the advance inside
                // SetPositionFirst, blocks start three rows below the heading: heading at R,
                // spacer at R+1, first block at R+3.
                imiRowIndex++;
                this.SetPositionFirst(ref imiRowIndex);

                DataRow drwdtvParamRelayKyougishaInf;

                DataTable dtbdtvParamRelayKyougishaInf;
                DataView dtvwdtvParamRelayKyougishaInf;
                int KumiNo;
                for (int i = 0; i < dtvwdtvParamRelayTeamInf.Count; i++)
                {
                    drwdtvParamRelayKyougishaInf = dtvwdtvParamRelayTeamInf[i].Row;
                    KumiNo = MyParse.TO_Int(drwdtvParamRelayKyougishaInf["KUMINO"]);

                    // The filter uses intParamRoundNo for ROUNDNO, because every row in this view
                    // belongs to that round.
                    dtvParamRelayTeamInf.RowFilter = "ROUNDNO = " + intParamRoundNo + " AND KUMINO = " + KumiNo;
                    dtbdtvParamRelayKyougishaInf = dtvParamRelayTeamInf.ToTable();

                    dtvwdtvParamRelayKyougishaInf = new DataView(dtbdtvParamRelayKyougishaInf);
                    dtvwdtvParamRelayKyougishaInf.Sort = dtvParamRelayTeamInf.Sort;

                    // A page-break point and round label are registered before every group here,
                    // whichever column the group lands in.
                    mExclFile.AddPageBreakPoint(imiRowIndex);
                    mExclFile.AddPageBreakPointRoundmei(this.m_RoundTyakudoriMei);

                    OutputROUNDKUMI(dtvwdtvParamRelayKyougishaInf, dtvParamRelayKyougishaInf, mExclFile, ref imiRowIndex);
                }

                this.SetPositionFinal(ref imiRowIndex);//最後の行を格納する

                //凡例（フッター）を記述する
                string footerString = CommentCov.FooterText();
                if (footerString.CompareTo("凡例 ") != 0)
                {
                    mExclFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                //ダミー文字対応
                else
                {
                    mExclFile.PageLeftFooder(string.Empty);
                }
                //コメント格納領域をクリアする
                CommentCov.ListClear();


                //印刷領域
                mExclFile.SetPrintArea(1, PointRowIndex, PointRowIndex + 1, 1, imiRowIndex - 1, m_ExcelRightEndCol);
                //区分線出力用呼出しメソッドを呼出し
                mExclFile.SetPrintLine(imiRowIndex);

                mExclFile.InsertRoundTyakudoriMei();
                //2012/06/26 順番を修正
                mExclFile.AllSheetPrintOn();//最後に全ページ印刷処理ON
                mExclFile.EndJob(this.ValueCyohyoID);
                mExclFile = null;
            }
            catch (Exception exp)
            {
                if (mExclFile != null)
                {
                    mExclFile.Dispose();
                }
                mExclFile = null;
                throw exp;
            }
        }
        #endregion

        #endregion

        #region OutputROUNDKUMI
        /// <summary>
        /// 出場者から出力
        /// </summary>
        /// <param name="dtvParamRelayTeamInf">チーム情報</param>
        /// <param name="dtvParamRelayKyougishaInf">競技者情報</param>
        /// <param name="exlParamExcelFile">Excel書込み情報</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        private void OutputROUNDKUMI(
                                        DataView dtvParamRelayTeamInf,
                                        DataView dtvParamRelayKyougishaInf, 
                                        ExcelExClass exlParamExcelFile, 
                                        ref int intParamRowIndex
                                    )
        {
            // The group's first team supplies the keys and the lane tested below. The view must
            // hold at least one row, because index 0 is read without a check.
            DataRow drwRelayTeamInf = dtvParamRelayTeamInf[0].Row;
            int KyogiNo = MyParse.TO_Int(drwRelayTeamInf["KYOGINO"]);
            int SubNo = MyParse.TO_Int(drwRelayTeamInf["SUBNO"]);
            int RoundNo = MyParse.TO_Int(drwRelayTeamInf["ROUNDNO"]);
            int KumiNo = MyParse.TO_Int(drwRelayTeamInf["KUMINO"]);

            // The column is captured once so that the title, header and every team in the group
            // share the same left edge, even though SetPositionNext changes m_PosCol at the end.
            int ipcol = m_PosCol;
            int ipRowIndex = intParamRowIndex; 
            // The group title goes on the starting row, and the header follows one row down.
            this.OutputKumi2(RoundNo, KumiNo, ipRowIndex, ipcol, exlParamExcelFile);
            intParamRowIndex = intParamRowIndex + 1;
            // Rows are reserved for LaneMax - 1 teams at four rows each. For example, with LaneMax
            // 9 the limit is 8 teams, and a group of 6 teams gets 2 × 4 = 8 padding rows after its
            // last team.
            int ilaneMax = LaneMax - 1;
            int Lane = MyParse.TO_Int(drwRelayTeamInf["LANE"]);
            // When the first team's lane equals int.MinValue, no team is written. Only the header
            // is output, and ilaneMax × 4 rows are skipped so the block has the height of a full
            // one.
            if (Lane == int.MinValue)
            {
                this.OutputKumiHeader(intParamRowIndex, ipcol, exlParamExcelFile);
                intParamRowIndex = intParamRowIndex + 1;
                for (int i = 0; i < ilaneMax; i++)
                {
                    intParamRowIndex = intParamRowIndex + 4;
                }
                this.SetPositionNext(ref intParamRowIndex);
                return;
            }

            // ヘッダー出力
            this.OutputKumiHeader(intParamRowIndex, ipcol, exlParamExcelFile);
            intParamRowIndex = intParamRowIndex + 1;

            // １組分の出力
            for (int i = 0; i < dtvParamRelayTeamInf.Count; i++)
            {
                drwRelayTeamInf = dtvParamRelayTeamInf[i].Row;
                // Each team returns the row after its own block, and that row becomes the next
                // team's start.
                intParamRowIndex = this.OutputTeamList(
                                                        drwRelayTeamInf,
                                                        dtvParamRelayKyougishaInf,
                                                        intParamRowIndex,
                                                        ipcol,
                                                        exlParamExcelFile,
                                                        RoundNo,
                                                        KumiNo
                                                     );
            }
            // Padding counts four rows per missing team, the same height OutputTeamList gives a
            // team without listed members. A team with more member rows makes the block taller
            // than the padded height.
            if (dtvParamRelayTeamInf.Count < ilaneMax)
            {
                int ilane = ilaneMax - dtvParamRelayTeamInf.Count;
                for (int i = 0; i < ilane; i++)
                {
                    intParamRowIndex = intParamRowIndex + 4;
                }
            }

            // Moves to the other column or to the next tier for the following group;
            // SetPositionNext holds the row arithmetic.
            this.SetPositionNext(ref intParamRowIndex);
        }
        
        #endregion

        #region OutputKumiHeader

        /// <summary>
		/// 組ヘッダー出力処理
		/// </summary>
		/// <param name="intParamRowIndex">行インデックス</param>
		/// <param name="intParamColumnStartIndex">列インデックス</param>
		/// <param name="exlParamExcelFile">Excel書込み情報</param>
        private void OutputKumiHeader(int intParamRowIndex, int intParamColumnStartIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exlFmt = new ExcelWriteFormat();

            // The header row height is set to 10 before the captions are written.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, intParamColumnStartIndex, 10, exlFmt);
            // English captions pass through ToEnglishString and have no kana column. Both layouts
            // use offsets 0, 2, 4, 6, 8, 12 and 14 from the block's left column, the same offsets
            // OutputTeamList writes to.
            if (IsEnglishResult())
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex, ToEnglishString("順位"), 7, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 2, ToEnglishString("ﾚｰﾝ"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 4, ToEnglishString("ﾁｰﾑ"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 6, ToEnglishString("ﾅﾝﾊﾞｰ"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 8, ToEnglishString("ｵｰﾀﾞｰ"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 12, ToEnglishString("記録"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 14, ToEnglishString("ｺﾒﾝﾄ"));
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex, "順位", 7, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 2, "ﾚｰﾝ");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 4, "ﾁｰﾑ");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 6, "ﾅﾝﾊﾞｰ");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 8, "ｵｰﾀﾞｰ");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 10, "ｶﾅ");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 12, "記録");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 14, "ｺﾒﾝﾄ");
            }

            // The underline spans the block width, from the left column to 14 columns to its
            // right.
            exlParamExcelFile.Line(
                                    intParamRowIndex,
                                    intParamColumnStartIndex,
                                    intParamRowIndex,
                                    intParamColumnStartIndex + 14
                                  );
        }

        #endregion

        #region OutputTeamList

        /// <summary>
        /// チーム情報を出力
        /// </summary>
        /// <param name="dtrParamRelayTeamInf">チーム情報</param>
        /// <param name="dtvParamRelayKyougishaInf">競技者情報</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnStartIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">Excel書込み情報</param>
        /// <param name="intParamRoundNo">ラウンドNO</param>
        /// <param name="intParamKumiNo">組NO</param>
        /// <returns></returns>
        private int OutputTeamList(DataRow dtrParamRelayTeamInf,
                                    DataView dtvParamRelayKyougishaInf,

                                    int intParamRowIndex,
                                    int intParamColumnStartIndex,
                                    ExcelExClass exlParamExcelFile,

                                    int intParamRoundNo,
                                    int intParamKumiNo)
        {
            // The lane links the team row to its members; together with round and group it forms
            // the filter applied to the shared member view.
            int iLane = MyParse.TO_Int(dtrParamRelayTeamInf["LANE"]);

            // RowFilter replaces the previous team's filter on the caller's member view, so the
            // members are read again for each team.
            dtvParamRelayKyougishaInf.RowFilter = "ROUNDNO = " + intParamRoundNo + " AND KUMINO = " + intParamKumiNo + " AND LANE = " + iLane;
            DataRow drwdtvParamRelayKyougishaInf;

            bool bumatu;
            // JyuniDisplayCov returns the rank text and sets bumatu, which is passed on to each
            // CovRyaku call below for this team.
            string Jyuni = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamRelayTeamInf["JYUNI"]), out bumatu);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex, Jyuni);

            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 2, iLane.ToString());

            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 4, MyParse.TO_Char(dtrParamRelayTeamInf["KYOGISYAMEI"]));

            // When PrintTeamSyozokuchi parses to 1, the affiliation goes in parentheses on the row
            // below the team name; an empty affiliation writes nothing. The same setting gates the
            // English affiliation on row + 3.
            int iPrint = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            if (iPrint == 1)
            {
                string tmpSyozokucho = MyParse.TO_Char(dtrParamRelayTeamInf["SYOZOKUTIMEI"]);
                if (!string.IsNullOrEmpty(tmpSyozokucho))
                {
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnStartIndex + 4, "(" + tmpSyozokucho + ")");
                }
            }
            // The English name goes on row + 2 only when ExistsMultiByteString finds no multi-byte
            // characters in it. Otherwise both English lines are left blank.
            if (IsEnglishResult() && !ExistsMultiByteString(MyParse.TO_Char(dtrParamRelayTeamInf["KYOGISYAMEI_E"])))
            {
                exlParamExcelFile.Write(intParamRowIndex + 2, intParamColumnStartIndex + 4, MyParse.TO_Char(dtrParamRelayTeamInf["KYOGISYAMEI_E"]));
                if (iPrint == 1
                    && !ExistsMultiByteString(MyParse.TO_Char(dtrParamRelayTeamInf["SYOZOKUTIMEI_E"])))
                {
                    string tmpSyozokucho_E = MyParse.TO_Char(dtrParamRelayTeamInf["SYOZOKUTIMEI_E"]);
                    if (!string.IsNullOrEmpty(tmpSyozokucho_E))
                    {
                        exlParamExcelFile.Write(intParamRowIndex + 2 + 1, intParamColumnStartIndex + 4, "(" + tmpSyozokucho_E + ")");
                    }
                }
            }

            string tmpKiroku = string.Empty;
            EventRecord BufferEventRecord;
            // With ValueKirokuTani 1, KIROKU becomes an EventRecord: a zero value prints as blank,
            // and any other value is formatted with ToString(KirokuKbn, 3). Any other unit goes
            // through mRecordingUnits.ConvertDisplay, together with the KIROKUFLG value.
            if (this.ValueKirokuTani == 1)
            {
                //m秒2桁
                BufferEventRecord = new EventRecord(
                                        MyParse.TO_Decimal(dtrParamRelayTeamInf["KIROKU"])
                                    );
                if (BufferEventRecord.Value == 0)
                {
                    tmpKiroku = string.Empty;
                }
                else
                {
                    tmpKiroku = BufferEventRecord.ToString(this.KirokuKbn, 3);
                }
            }
            else
            {
                //m秒3桁
                tmpKiroku = mRecordingUnits.ConvertDisplay(
                                                    this.KirokuKbn,
                                                    MyParse.TO_Decimal(dtrParamRelayTeamInf["KIROKU"]),
                                                    this.SyumokuKbn,
                                                    MyParse.TO_Int(dtrParamRelayTeamInf["KIROKUFLG"])
                                                    );
            }
            // The bracketed finer record is considered only when m_dtbKyougishaInf has been filled
            // and the unit is not 1.
            if (m_dtbKyougishaInf != null && this.ValueKirokuTani != 1)
            {
                bool tisNeedKyougisyaName = false;
                // ExistsDuplicateKiroku receives true when LastRoundCheck fails for this round or
                // the round equals the TimeRace code from GenericCodeMap, and false otherwise.
                if (!XmlCov.LastRoundCheck(intParamRoundNo) || intParamRoundNo.Equals(
                    GenericCodeMap.GroupOf("RoundCode")["TimeRace"].Code))
                {
                    // 決勝とタイムレースは並びでチェックする
                    tisNeedKyougisyaName = ExistsDuplicateKiroku(dtrParamRelayTeamInf, m_dtbKyougishaInf, true);
                }
                else
                {
                    // 決勝以外は着順でチェックする
                    tisNeedKyougisyaName = ExistsDuplicateKiroku(dtrParamRelayTeamInf, m_dtbKyougishaInf, false);
                }

                // When ExistsDuplicateKiroku returns true, the record is formatted again with
                // ToString(KirokuKbn, 3) and written in brackets at row + 3 as a 6-point
                // left-aligned cell; a formatted value V appears as [V]. A zero record adds
                // nothing.
                if (tisNeedKyougisyaName)
                {
                    BufferEventRecord = new EventRecord(
                                            MyParse.TO_Decimal(dtrParamRelayTeamInf["KIROKU"])
                                        );
                    string tmpFineKiroku = string.Empty;
                    if (BufferEventRecord.Value != 0)
                    {
                        tmpFineKiroku = BufferEventRecord.ToString(
                            this.KirokuKbn, 3);
                        tmpFineKiroku = string.Format("[{0}]", tmpFineKiroku);

                        exlParamExcelFile.Write(intParamRowIndex + 3, intParamColumnStartIndex + 12, tmpFineKiroku, 6, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                }
            }
            // The main record goes on the team's first row, after any bracketed record has been
            // placed three rows below it.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 12, tmpKiroku);
            // 反則があった場合
            if (MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value != null && MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value == "0" && dtrParamRelayTeamInf["EXTEND5"] != null && !dtrParamRelayTeamInf["EXTEND5"].ToString().Equals(string.Empty))
            {
                // Written only when the FalseStart Use setting is exactly "0" and EXTEND5 is
                // non-empty. The text goes at row + 2 in the record column, right-aligned in 6
                // point.
                string tmpFalse = dtrParamRelayTeamInf["EXTEND5"].ToString();
                exlParamExcelFile.Write(intParamRowIndex + 2, intParamColumnStartIndex + 12, tmpFalse, 6, false, Excel.XlHAlign.xlHAlignRight);
            }
            // For rounds where LastRoundCheck fails, TUUKA is matched against COMMENT_NO in
            // m_AdvancingCommentList. The matching abbreviation is written one row below the
            // record; with no match, an empty string is written there.
            if (!XmlCov.LastRoundCheck(intParamRoundNo))
            {
                string pattedanCd = string.Empty;

                int intPlus = MyParse.TO_Int(dtrParamRelayTeamInf["TUUKA"]);

                int intRtn = this.m_AdvancingCommentList.FindIndex(
                delegate(BaseExecute.ADVANCING_COMMENT_INFO info)
                {
                    return info.COMMENT_NO == intPlus;
                }
                    );
                if (intRtn >= 0)
                {
                    pattedanCd = m_AdvancingCommentList[intRtn].COMMENT_RYAKU;
                }
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnStartIndex + 12, pattedanCd); //通過段

                // The abbreviation is mapped through CommentCov.GetCommentNo and passed to
                // CovRyaku with this team's bumatu; the return value is not used here.
                string cmmentcls = CommentCov.GetCommentNo(pattedanCd);
                CommentCov.CovRyaku(cmmentcls, bumatu);
            }
            // The comment column gets RCOMMENT converted by CovRyaku with the same bumatu as the
            // rank.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 14, CommentCov.CovRyaku(
                                                    MyParse.TO_Char(dtrParamRelayTeamInf["RCOMMENT"]), bumatu));
            // The first member's SOUJUN decides whether members are listed. A value of
            // int.MinValue there, or an empty member view, leaves the member columns empty.
            int Soujun = int.MinValue;
            if (dtvParamRelayKyougishaInf.Count > 0)
            {
                drwdtvParamRelayKyougishaInf = dtvParamRelayKyougishaInf[0].Row;
                Soujun = MyParse.TO_Int(drwdtvParamRelayKyougishaInf["SOUJUN"]);
            }
            if (dtvParamRelayKyougishaInf.Count > 0 && Soujun != int.MinValue)
            {

                for (int i = 0; i < dtvParamRelayKyougishaInf.Count; i++)
                {
                    drwdtvParamRelayKyougishaInf = dtvParamRelayKyougishaInf[i].Row;

                    // Each member takes one row, starting from the team's first row, with the
                    // number, the Write_Shimei name and the kana in columns 6, 8 and 10. The team
                    // block is therefore as tall as its member list.
                    string NumSyozoku = Write_KyogisyaNumber(MyParse.TO_Char(drwdtvParamRelayKyougishaInf["NUMBER1"]), MyParse.TO_Int(drwdtvParamRelayKyougishaInf["NUMBER2"]));

                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 6, NumSyozoku);

                    string Name = this.IniCov.Write_Shimei(MyParse.TO_Char(drwdtvParamRelayKyougishaInf["KYOGISYAMEI"]),
                        MyParse.TO_Char(drwdtvParamRelayKyougishaInf["GAKUNEN"]),
                        MyParse.TO_Char(drwdtvParamRelayKyougishaInf["SEINEN"]));
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 8, Name);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 10, MyParse.TO_Char(drwdtvParamRelayKyougishaInf["KYOGISYAKANA"]));
                    intParamRowIndex++;
                }
            }
            // Without listed members, the block is given four rows, the same height
            // OutputROUNDKUMI uses to pad missing teams.
            if (Soujun == int.MinValue)
            {
                intParamRowIndex = intParamRowIndex + 4;
            }

            // 2012/09/04 検Bで発覚した不具合を修正
            exlParamExcelFile.Line3(intParamRowIndex - 1, intParamColumnStartIndex, intParamRowIndex - 1, intParamColumnStartIndex + 14);
            // The dividing line is drawn on the block's last row, and the row after it is returned
            // as the next team's start.
            return intParamRowIndex;
        }
        #endregion

        #region OutputTimeraceTotal
        /// <summary>
        /// タイムレース組合せ取得
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Reads the event's totals through SEL0c0b. A first pass over the rows only records
            // whether any row exists and whether any row has EXTEND5 text, and this decides the
            // column layout before anything is written.
            bool isExistsKyogiKekka = false;
            bool isExistsFalseStart = false;
            SQL_SEL0c0bParameters Param = new SQL_SEL0c0bParameters();
            Param.TAIKAINO = this.ValueTAIKAINO;
            Param.KYOGINO = this.ValueKYOGINO;
            SQL_SEL0c0b WK_SEL_TIM = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c0b(Param);
            foreach (SQL_SEL0c0bUnit item in WK_SEL_TIM)
            {
                isExistsKyogiKekka = true;
                if (!string.IsNullOrEmpty(item.EXTEND5))
                {
                    isExistsFalseStart = true;
                }
            }
            // Steps back one row, undoing the caller's increment, so the title lands on the row
            // where the caller registered a page break.
            intParamRowIndex = intParamRowIndex - 1;


            // ヘッダー
            {
                ExcelWriteFormat exlFmt = new ExcelWriteFormat();
                exlFmt.SetFontSize = 11;
                exlFmt.SetFontBold = true;
                exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                exlFmt.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
                // Writes a title row of height 15, then a gap row of height 6, then the caption
                // row.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", exlFmt);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, exlFmt);
                intParamRowIndex = intParamRowIndex + 1;

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6, exlFmt);
                intParamRowIndex = intParamRowIndex + 1;

                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, "順位", 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾁｰﾑ名", 7, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, "記録", 7, false, Excel.XlHAlign.xlHAlignRight);
                // When any row has false-start text, the comment caption moves from column 12 to
                // column 14, merged with 15, so column 12 can hold EXTEND5. The underline then
                // runs unbroken from column 1 to 29 instead of two segments, 1–13 and 16–29.
                if (isExistsFalseStart)
                {
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex + 14, intParamRowIndex, intParamColumnIndex + 15, string.Empty);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, "ｺﾒﾝﾄ", 7, false, Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "ｺﾒﾝﾄ", 7, false, Excel.XlHAlign.xlHAlignRight);
                }

                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 16, "ｵｰﾀﾞｰ", 7, false, Excel.XlHAlign.xlHAlignLeft);

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 12, exlFmt);
                if (isExistsFalseStart)
                {
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 29);
                }
                else
                {
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 13);
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 16, intParamRowIndex, intParamColumnIndex + 29);
                }

                // 明細
                foreach (SQL_SEL0c0bUnit item in WK_SEL_TIM)
                {
                    // Each result takes a single row. The team name is merged across columns 4 to
                    // 8, and the member names across columns 16 to 29.
                    intParamRowIndex = intParamRowIndex + 1;
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, (item.JYUNI).ToString(), 7, false, Excel.XlHAlign.xlHAlignRight);
                    string tmpTeamName = item.KYOGISYAMEI;
                    // With PrintTeamSyozokuchi at 1, the affiliation is appended to the team name
                    // in parentheses on the same row.
                    int iPrint = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
                    if (iPrint == 1)
                    {
                        tmpTeamName = tmpTeamName + "(" + item.SYOZOKUTIMEI + ")";
                    }
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 8, string.Empty);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, tmpTeamName, 7, false, Excel.XlHAlign.xlHAlignLeft);
                    string tmpKiroku = string.Empty;
                    // Blank records stay blank. With ValueKirokuTani 1 the fraction is padded to
                    // three digits, so 10.5 becomes 10.500 and 10.52 becomes 10.520. KIROKU must
                    // contain a point, because the part after it is indexed without a check.
                    if (!string.IsNullOrEmpty(item.KIROKU))
                    {
                        //桁が足りない場合は、ゼロを補う
                        if (this.ValueKirokuTani == 1)
                        {
                            tmpKiroku = item.KIROKU;
                            string[] strtemp = item.KIROKU.Split(new char[] { '.' });

                            if (strtemp[1].Length == 1)
                            {
                                tmpKiroku = tmpKiroku + "00";
                            }
                            if (strtemp[1].Length == 2)
                            {
                                tmpKiroku = tmpKiroku + "0";
                            }
                        }
                        else
                        {
                            // For other units, a value with one or two fractional digits is shown
                            // as stored, and anything else is reformatted by Convert_Kiroku; for
                            // example, 12.345 goes through the conversion.
                            bool firstcheck = true;
                            string[] strtemp = item.KIROKU.Split(new char[] { '.' });
                            if (strtemp[1].Length == 1)
                            {
                                firstcheck = false;
                            }
                            if (strtemp[1].Length == 2)
                            {
                                firstcheck = false;
                            }
                            if (firstcheck)
                            {
                                tmpKiroku = Convert_Kiroku(item.KIROKU);
                            }
                            else
                            {
                                tmpKiroku = item.KIROKU;
                            }

                        }
                    }
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, tmpKiroku, 7, false, Excel.XlHAlign.xlHAlignRight);
                    if (isExistsFalseStart)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, item.EXTEND5, 7, false, Excel.XlHAlign.xlHAlignRight);
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, CommentCov.CovRyaku(item.RCOMMENT, true), 7, false, Excel.XlHAlign.xlHAlignRight);
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, CommentCov.CovRyaku(item.RCOMMENT, true), 7, false, Excel.XlHAlign.xlHAlignRight);
                    }
                    // Members are fetched for each result by group and lane through SEL0c0c.
                    SQL_SEL0c0cParameters Param_Meisai = new SQL_SEL0c0cParameters();
                    Param_Meisai.TAIKAINO = this.ValueTAIKAINO;
                    Param_Meisai.KYOGINO = this.ValueKYOGINO;
                    Param_Meisai.KUMINO = item.KUMI;
                    Param_Meisai.LANE = item.LANE;

                    SQL_SEL0c0c WK_SEL0c0c = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c0c(Param_Meisai);

                    string txt_Name = string.Empty;
                    foreach (SQL_SEL0c0cUnit item_Meisai in WK_SEL0c0c)
                    {
                        // 氏名
                        txt_Name = txt_Name + this.IniCov.Write_Shimei(item_Meisai.KYOGISYAMEI, item_Meisai.GAKUNEN, item_Meisai.SEINEN) + " / ";
                    }
                    // Names are joined with " / ", then the three characters of the trailing
                    // separator are removed, so "A / B / " becomes "A / B". With no members the
                    // text stays empty.
                    if (txt_Name.Length > 0)
                    {
                        txt_Name = txt_Name.Remove(txt_Name.Length - 3);
                    }

                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnIndex + 16, intParamRowIndex, intParamColumnIndex + 29, string.Empty);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 16, txt_Name, 7, false, Excel.XlHAlign.xlHAlignLeft);

                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16, exlFmt);
                }

                // With no result rows, eight numbered rows with empty underlined fields are drawn
                // instead.
                if (!isExistsKyogiKekka)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        intParamRowIndex = intParamRowIndex + 1;
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, (i + 1).ToString());
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 8);
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 16, intParamRowIndex, intParamColumnIndex + 29);
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 16, exlFmt);
                    };
                }
            }
            // Leaves the index one row below the last row written.
            intParamRowIndex = intParamRowIndex + 1;
        }
        #region Convert_Kiroku
        /// <summary>
        /// 記録変換
        /// </summary>
        /// <param name="strParamKiroku"></param>
        /// <returns></returns>
        private string Convert_Kiroku(string strParamKiroku)
        {
            // Null or empty input returns null.
            if (string.IsNullOrEmpty(strParamKiroku))
            {
                return null;
            }
            // Short forms are padded on the left to twelve characters: three colon-separated pairs
            // followed by a point and three digits. Lengths 11, 9, 8, 6 and 5 get "0", "00:",
            // "00:0", "00:00:" and "00:00:0" respectively, so 12.345 becomes 00:00:12.345. Every
            // padded form reaches twelve characters, so no later check fires again; other lengths
            // pass through unchanged.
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

            // The point becomes a colon so that one Split yields four parts; for example,
            // 00:00:12:345 gives 00, 00, 12 and 345. RecordConverter turns these into a decimal
            // and then back into display text.
            strParamKiroku = strParamKiroku.Replace(".", ":");
            string[] itmp = strParamKiroku.Split(':');
            return RecordConverter.ConvertToString(5, 2, RecordConverter.ConvertToDecimal(5, 3, itmp));
        }
        #endregion
        #endregion

        #region OutputTimeraceTotal_1839

	/// <summary>
	/// タイムレース組合せ取得
	/// </summary>
	/// <param name="intParamRowIndex">行インデックス</param>
	/// <param name="intParamColumnIndex">列インデックス</param>
	/// <param name="exlParamExcelFile">Excel書込み情報</param>
        private void OutputTimeraceTotal_1839(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {

            // Reads the totals through SEL0c0b, writes the shared header, then writes either the
            // detail blocks or eight blank entries.
            SQL_SEL0c0bParameters sel0c0bParamTimeraceInfoParam = new SQL_SEL0c0bParameters();
            sel0c0bParamTimeraceInfoParam.TAIKAINO = this.ValueTAIKAINO;
            sel0c0bParamTimeraceInfoParam.KYOGINO = this.ValueKYOGINO;

            SQL_SEL0c0b sel0c0bParamTimeraceInfo = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c0b(sel0c0bParamTimeraceInfoParam);

            // Steps back one row, undoing the caller's increment, so the title sits on the row
            // where the caller registered the page break.
            intParamRowIndex = intParamRowIndex - 1;


            // ヘッダー
            intParamRowIndex = this.OutputHeader(intParamRowIndex, intParamColumnIndex, exlParamExcelFile);
            // 明細
            if (sel0c0bParamTimeraceInfo.ResultSet.Tables[0].Rows.Count > 0)
            {
                // OutputMeisai and OutputMeisai_Blanc both return the row after their last block,
                // and one more row is added as a gap.
                intParamRowIndex = this.OutputMeisai(intParamRowIndex, intParamColumnIndex, exlParamExcelFile,sel0c0bParamTimeraceInfo);
                intParamRowIndex = intParamRowIndex + 1;
            }
            else
            {
                // Runs when the totals table has no rows; the same gap row is added afterwards.
                intParamRowIndex = this.OutputMeisai_Blanc(intParamRowIndex, intParamColumnIndex, exlParamExcelFile);
                intParamRowIndex = intParamRowIndex + 1;
            }

        }



        #region OutputHeader

        /// <summary>
		/// ヘッダ出力処理
		/// </summary>
		/// <param name="intParamRowIndex">行インデックス</param>
		/// <param name="intParamColumnIndex">列インデックス</param>
		/// <param name="exlParamExcelFile">Excel書込み情報</param>
        /// <returns>行インデックス</returns>
        private int OutputHeader(int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes the title, a gap row and the caption row, starting at the given row. It
            // returns the caption row itself, so detail writers start one row below the returned
            // index.
            int curRow = intParamRowIndex;

            ExcelWriteFormat exlFmt = new ExcelWriteFormat();
            exlFmt.SetFontSize = 11;
            exlFmt.SetFontBold = true;
            exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;//左
            exlFmt.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;//中央

            // English output translates the title and captions and, as in OutputKumiHeader, has no
            // kana caption.
            if (IsEnglishResult())
            {
                exlParamExcelFile.Write2(curRow, intParamColumnIndex, ToEnglishString("タイムレース上位8位"), exlFmt);
            }
            else
            {
                exlParamExcelFile.Write2(curRow, intParamColumnIndex, "タイムレース上位8位", exlFmt);
            }
            exlParamExcelFile.SetRowHeight(curRow, 1, 15, exlFmt);
            curRow++;

            exlParamExcelFile.SetRowHeight(curRow, 1, 6, exlFmt);
            curRow++;

            if (IsEnglishResult())
            {
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 2, ToEnglishString("順位"), 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(curRow, intParamColumnIndex + 2);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 4, ToEnglishString("ﾁｰﾑ"), 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 6, ToEnglishString("ﾅﾝﾊﾞｰ"), 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 8, ToEnglishString("ｵｰﾀﾞｰ"), 7, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 12, ToEnglishString("記録"), 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 14, ToEnglishString("ｺﾒﾝﾄ"), 7, false, Excel.XlHAlign.xlHAlignRight);
            }
            else
            {
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 2, "順位", 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 4, "ﾁｰﾑ", 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 6, "ﾅﾝﾊﾞｰ", 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 8, "ｵｰﾀﾞｰ", 7, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 10, "ｶﾅ", 7, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 12, "記録", 7, false, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 14, "ｺﾒﾝﾄ", 7, false, Excel.XlHAlign.xlHAlignRight);
            }

            // The caption row gets height 10 and an underline from 1 to 14 columns right of the
            // left column.
            exlParamExcelFile.SetRowHeight(curRow, 1, 10, exlFmt);
            
            exlParamExcelFile.Line(
                                    curRow,
                                    intParamColumnIndex + 1,
                                    curRow,
                                    intParamColumnIndex + 14
                                   );

            return curRow;
        }
        #endregion


        #region OutputMeisai
        /// <summary>
        /// Writes one block per totals row. Rank, team name, record and comment go on the block's
        /// first row, the affiliation one row below and any false-start text two rows below.
        /// Members are listed one per row from the first row down.
        /// </summary>
        private int OutputMeisai(int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile, SQL_SEL0c0b SEL0c0bParamTimeraceInfo)
        {
            int curRow = intParamRowIndex;
            ExcelWriteFormat exlFmt = new ExcelWriteFormat();
            exlFmt.SetFontSize = 11;
            exlFmt.SetFontBold = true;
            exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exlFmt.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            curRow += 1;
            // The flag is reset for each row only while the FalseStart Use setting is "0". With
            // any other setting it stays false, so EXTEND5 is not shown.
            bool isExistsFalseStart = false;
            foreach (SQL_SEL0c0bUnit itemSel0c0b in SEL0c0bParamTimeraceInfo)
            {
                if (MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value != null && MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value == "0")
                {
                    isExistsFalseStart = false;
                    if (!string.IsNullOrEmpty(itemSel0c0b.EXTEND5))
                    {
                        isExistsFalseStart = true;
                    }
                }
                // 列挙 着順
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 2, (itemSel0c0b.JYUNI).ToString());
                // 列挙 チーム名
                string txt_Name = itemSel0c0b.KYOGISYAMEI;
                int iPrint = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);

                if (iPrint == 1)
                {
                    if (!string.IsNullOrEmpty(itemSel0c0b.SYOZOKUTIMEI))
                    {
                        string shozokucyo = "(" + itemSel0c0b.SYOZOKUTIMEI + ")";
                        exlParamExcelFile.Write(curRow + 1, intParamColumnIndex + 4, shozokucyo);
                    }
                }
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 4, txt_Name);
                // 列挙 記録
                string tmpKiroku = string.Empty;

                // Same record rules as OutputTimeraceTotal: unit 1 pads the fraction to three
                // digits; otherwise one or two fractional digits are kept and other values go
                // through Convert_Kiroku.
                if (!string.IsNullOrEmpty(itemSel0c0b.KIROKU))
                {
                    //桁が足りない場合は、ゼロを補う
                    if (this.ValueKirokuTani == 1)
                    {
                        tmpKiroku = itemSel0c0b.KIROKU;
                        string[] strtemp = itemSel0c0b.KIROKU.Split(new char[] { '.' });

                        if (strtemp[1].Length == 1)
                        {
                            tmpKiroku = tmpKiroku + "00";
                        }
                        if (strtemp[1].Length == 2)
                        {
                            tmpKiroku = tmpKiroku + "0";
                        }
                    }
                    else
                    {
                        bool firstcheck = true;
                        string[] strtemp = itemSel0c0b.KIROKU.Split(new char[] { '.' });
                        if (strtemp[1].Length == 1)
                        {
                            firstcheck = false;
                        }
                        if (strtemp[1].Length == 2)
                        {
                            firstcheck = false;
                        }
                        if (firstcheck)
                        {
                            tmpKiroku = this.Convert_Kiroku(itemSel0c0b.KIROKU);
                        }
                        else
                        {
                            tmpKiroku = itemSel0c0b.KIROKU;
                        }

                    }
                }

                exlParamExcelFile.Write(curRow, intParamColumnIndex + 12, tmpKiroku);
                //反則タイムがあるとき
                if (isExistsFalseStart)
                {
                    exlParamExcelFile.Write(curRow + 2, intParamColumnIndex + 12, itemSel0c0b.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
                }

                exlParamExcelFile.Write(curRow, intParamColumnIndex + 14, CommentCov.CovRyaku(itemSel0c0b.RCOMMENT, true));

                // ﾒﾝﾊﾞ取得から

                SQL_SELb715Parameters sel0c0cParamParameters = new SQL_SELb715Parameters();

                sel0c0cParamParameters.TAIKAINO = this.ValueTAIKAINO;
                sel0c0cParamParameters.KYOGINO = this.ValueKYOGINO;
                sel0c0cParamParameters.KUMINO = itemSel0c0b.KUMI;
                sel0c0cParamParameters.LANE = itemSel0c0b.LANE;

                // Members for this result come from SELb715 by group and lane.
                SQL_SELb715 sel0c0cParam = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SELb715(sel0c0cParamParameters);

                string zekken = string.Empty;
                string txtname = string.Empty;

                // Each member row advances curRow, so the team block is as tall as its member list
                // and the next team starts right after it.
                foreach (SQL_SELb715Unit itemSel0c0b1 in sel0c0cParam)
                {
                    // ゼッケン
                    zekken = Write_KyogisyaNumber(MyParse.TO_Char(itemSel0c0b1.NUMBER1), MyParse.TO_Int(itemSel0c0b1.NUMBER2));
                    exlParamExcelFile.Write(curRow, intParamColumnIndex + 6, zekken);
                    // 氏名
                    txtname = this.IniCov.Write_Shimei(itemSel0c0b1.KYOGISYAMEI, itemSel0c0b1.GAKUNEN, itemSel0c0b1.SEINEN);
                    exlParamExcelFile.Write(curRow, intParamColumnIndex + 8, txtname);
                    // カナ
                    txtname = itemSel0c0b1.KYOGISYAKANA;
                    exlParamExcelFile.Write(curRow, intParamColumnIndex + 10, txtname);
                    curRow += 1;
                }
                // Draws the underline on the block's last row, from column 2 to column 14.
                exlParamExcelFile.Line3(curRow - 1, intParamColumnIndex + 2, curRow - 1, intParamColumnIndex + 14);
            }
            // The row after the last block gets height 9 and is returned to the caller.
            exlParamExcelFile.SetRowHeight(curRow, 1, 9, exlFmt);
            return curRow;
        }
        #endregion
        #region OutputMeisai_Blanc
        /// <summary>
        /// Draws eight numbered empty entries, each four rows tall, which is the height of a block
        /// with four members.
        /// </summary>
        private int OutputMeisai_Blanc(int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {

            int curRow = intParamRowIndex;
            ExcelWriteFormat exlFmt = new ExcelWriteFormat();
            exlFmt.SetFontSize = 11;
            exlFmt.SetFontBold = true;
            exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exlFmt.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            // For a start row S, entry n (counting from 0) covers rows S+4n+1 to S+4n+4, with the
            // number on the first row and the underline on the last. For example, S = 20 puts
            // number 1 on row 21 and its line on row 24, and the method returns S + 32 = 52.
            for (int items = 0; items < 8; items++)
            {
                // 8行設けること
                curRow += 4;
                // 先着順
                exlParamExcelFile.Write(curRow - 3, intParamColumnIndex + 2, (items + 1).ToString());
                // 線を追加
                exlParamExcelFile.Line3(curRow, intParamColumnIndex + 4, curRow, intParamColumnIndex + 14);
            }

            exlParamExcelFile.SetRowHeight(curRow, 1, 9, exlFmt);
            return curRow;
        }
        #endregion

        #endregion


        #region OutputTimeraceTotal_1859

        /// <summary>
        /// タイムレース組合せ取得
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">Excel書込み情報</param>
        private void OutputTimeraceTotal_1859(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // English counterpart of OutputTimeraceTotal_1839. Totals come from SELb738, and the
            // detail rows are written by OutputTimeraceTotal_Meisai_1859, with the same header,
            // blank fallback and row arithmetic.
            SQL_SELb738Parameters TimeInfoParam = new SQL_SELb738Parameters();
            TimeInfoParam.TAIKAINO = this.ValueTAIKAINO;
            TimeInfoParam.KYOGINO = this.ValueKYOGINO;

            SQL_SELb738 WK_SEL_TIM = PrintForPrinting.ExecuteSQL_SELb738(TimeInfoParam);

            // The same one-row step back as in OutputTimeraceTotal_1839, so the title lands on the
            // caller's page-break row.
            intParamRowIndex = intParamRowIndex - 1;

            // ヘッダー
            intParamRowIndex = this.OutputHeader(intParamRowIndex, intParamColumnIndex, exlParamExcelFile);
            // 明細
            if (WK_SEL_TIM.ResultSet.Tables[0].Rows.Count > 0)
            {
                intParamRowIndex = this.OutputTimeraceTotal_Meisai_1859(intParamRowIndex, intParamColumnIndex, exlParamExcelFile, WK_SEL_TIM);
                intParamRowIndex = intParamRowIndex + 1;
            }
            else
            {
                intParamRowIndex = this.OutputMeisai_Blanc(intParamRowIndex, intParamColumnIndex, exlParamExcelFile);
                intParamRowIndex = intParamRowIndex + 1;
            }
        }

        #region OutputTimeraceTotal_Meisai_1859
        /// <summary>
        /// タイムレース組合せ取得明細
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">Excel書込み情報</param>
        /// <param name="SEL0c0bParamTimeraceInfo"></param>
        /// <returns></returns>
        private int OutputTimeraceTotal_Meisai_1859(int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile, SQL_SELb738 SEL0c0bParamTimeraceInfo)
        {
            // Block layout follows OutputMeisai, and adds the English team name on row + 2 and the
            // English affiliation on row + 3 when those values pass the multi-byte check.
            int curRow = intParamRowIndex;
            ExcelWriteFormat exlFmt = new ExcelWriteFormat();
            exlFmt.SetFontSize = 11;
            exlFmt.SetFontBold = true;
            exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exlFmt.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            curRow += 1;
            bool isExistsFalseStart = false;
            foreach (SQL_SELb738Unit itemSel0c0b in SEL0c0bParamTimeraceInfo)
            {
                if (MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value != null && MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value == "0")
                {
                    isExistsFalseStart = false;
                    if (!string.IsNullOrEmpty(itemSel0c0b.EXTEND5))
                    {
                        isExistsFalseStart = true;
                    }
                }
                // 列挙 着順
                exlParamExcelFile.Write(curRow, intParamColumnIndex + 2, (itemSel0c0b.JYUNI).ToString());
                // 列挙 チーム名
                string txt_Name = itemSel0c0b.KYOGISYAMEI;

                exlParamExcelFile.Write(curRow, intParamColumnIndex + 4, txt_Name);
                int iPrint = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);

                if (iPrint == 1)
                {
                    if (!string.IsNullOrEmpty(itemSel0c0b.SYOZOKUTIMEI))
                    {
                        string shozokucyo = "(" + itemSel0c0b.SYOZOKUTIMEI + ")";
                        exlParamExcelFile.Write(curRow + 1, intParamColumnIndex + 4, shozokucyo);
                    }
                }
                // The English affiliation check sits inside the English name check, so an English
                // affiliation appears only together with an English name.
                if (!this.ExistsMultiByteString(itemSel0c0b.KYOGISYAMEI_E))
                {
                    exlParamExcelFile.Write(curRow + 2, intParamColumnIndex + 4, itemSel0c0b.KYOGISYAMEI_E);

                    if (iPrint == 1)
                    {
                        if (!this.ExistsMultiByteString(itemSel0c0b.SYOZOKUTIMEI_E))
                        {
                            exlParamExcelFile.Write(curRow + 2 + 1, intParamColumnIndex + 4, itemSel0c0b.SYOZOKUTIMEI_E);
                        }
                    }
                }
                // 列挙 記録
                string tmpKiroku = string.Empty;

                // Here only a two-digit fraction is kept as stored; one or three digits go through
                // Convert_Kiroku, and ValueKirokuTani is not read.
                if (!string.IsNullOrEmpty(itemSel0c0b.KIROKU))
                {
                    bool firstcheck = true;
                    string[] strtemp = itemSel0c0b.KIROKU.Split(new char[] { '.' });
                    if (strtemp[1].Length == 2)
                    {
                        firstcheck = false;
                    }
                    if (firstcheck)
                    {
                        tmpKiroku = this.Convert_Kiroku(itemSel0c0b.KIROKU);
                    }
                    else
                    {
                        tmpKiroku = itemSel0c0b.KIROKU;
                    }
                }

                exlParamExcelFile.Write(curRow, intParamColumnIndex + 12, tmpKiroku, 7, false, Excel.XlHAlign.xlHAlignRight);
                //反則タイムがあるとき
                if (isExistsFalseStart)
                {
                    exlParamExcelFile.Write(curRow + 2, intParamColumnIndex + 12, itemSel0c0b.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
                }

                exlParamExcelFile.Write(curRow, intParamColumnIndex + 14, CommentCov.CovRyaku(itemSel0c0b.RCOMMENT, true), 7, false, Excel.XlHAlign.xlHAlignRight);

                // ﾒﾝﾊﾞ取得から

                SQL_SELb737Parameters param = new SQL_SELb737Parameters();

                param.TAIKAINO = this.ValueTAIKAINO;
                param.KYOGINO = this.ValueKYOGINO;
                param.KUMINO = itemSel0c0b.KUMI;
                param.LANE = itemSel0c0b.LANE;

                SQL_SELb737 wk_SELb737 = PrintForPrinting.ExecuteSQL_SELb737(param);

                // 氏名
                string txtname = string.Empty;

                // Members come from SELb737. The number column shows NUMBER1 followed by NUMBER2
                // as text, without going through Write_KyogisyaNumber.
                foreach (SQL_SELb737Unit itemSel0c0b1 in wk_SELb737)
                {
                    // ゼッケン
                    exlParamExcelFile.Write(curRow, intParamColumnIndex + 6, itemSel0c0b1.NUMBER1 + itemSel0c0b1.NUMBER2.ToString());
                    // 氏名
                    txtname = this.IniCov.Write_Shimei(itemSel0c0b1.KYOGISYAMEI, itemSel0c0b1.GAKUNEN, itemSel0c0b1.SEINEN);
                    exlParamExcelFile.Write(curRow, intParamColumnIndex + 8, txtname);
                    // カナ
                    txtname = itemSel0c0b1.KYOGISYAKANA ;
                    exlParamExcelFile.Write(curRow, intParamColumnIndex + 10, txtname);
                    curRow = curRow + 1;
                }
                // The underline for the block goes on its last member row, from column 2 to column
                // 14.
                exlParamExcelFile.Line3(curRow - 1, intParamColumnIndex + 2, curRow - 1, intParamColumnIndex + 14);
            }
            exlParamExcelFile.SetRowHeight(curRow, 1, 9, exlFmt);
            return curRow;
        }
        #endregion

        #endregion

        #region OutputAnyTimeraceTotal
        /// <summary>
        /// 随時出力
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="strTitle"></param>
        /// <param name="intParamSyukeiNo"></param>
        private void OutputAnyTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile, string strTitle,int intParamSyukeiNo)
        {
            // Writes the top results for one total number. A first pass records whether any row
            // exists and, only when the FalseStart Use setting is "0", whether any row has EXTEND5
            // text.
            bool isExistsKyogiKekka = false;
            bool isExistsFalseStart = false;
            SQL_SELa745 WK_SEL_TIM = this.GetAnyTimeRaceSyukeiKekkaTop8(intParamSyukeiNo);
            foreach (SQL_SELa745Unit item in WK_SEL_TIM)
            {
                isExistsKyogiKekka = true;
                if (MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value != null && MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["FalseStart"]["Use"].Value == "0")
                {
                    if (!string.IsNullOrEmpty(item.EXTEND5))
                    {
                        isExistsFalseStart = true;
                    }
                }
            }

            // ヘッダー

            {
                ExcelWriteFormat exlFmt = new ExcelWriteFormat();
                exlFmt.SetFontSize = 11;
                exlFmt.SetFontBold = true;
                exlFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                exlFmt.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
                // An empty title selects the fixed heading. A given title gets a language-specific
                // suffix, and in Japanese the title row is first merged across 13 columns, from
                // the left column to 12 to its right.
                if (string.IsNullOrEmpty(strTitle))
                {
                    if (this.IsEnglishResult())
                    {
                        exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "Time Race Summary Top8", exlFmt);
                    }
                    else
                    {
                        exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", exlFmt);
                    }
                }
                else
                {
                    if (this.IsEnglishResult())
                    {
                        exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strTitle + " Summary Top8", exlFmt);
                    }
                    else
                    {
                        exlParamExcelFile.MergeCells(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);
                        exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strTitle + " 上位8位(合算)", exlFmt);
                    }
                }
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, exlFmt);
                intParamRowIndex = intParamRowIndex + 1;

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 6, exlFmt);
                intParamRowIndex = intParamRowIndex + 1;

                // Captions use the same offsets as OutputHeader, but this method writes them
                // itself and then moves the index one row below the caption row.
                if (this.IsEnglishResult())
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, ToEnglishString("順位"), 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 2);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, ToEnglishString("ﾁｰﾑ"), 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, ToEnglishString("ﾅﾝﾊﾞｰ"), 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, ToEnglishString("ｵｰﾀﾞｰ"), 7, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, ToEnglishString("記録"), 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, ToEnglishString("ｺﾒﾝﾄ"), 7, false, Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, "順位", 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾁｰﾑ", 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, "ﾅﾝﾊﾞｰ", 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, "ｵｰﾀﾞｰ", 7, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, "ｶﾅ", 7, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "記録", 7, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, "ｺﾒﾝﾄ", 7, false, Excel.XlHAlign.xlHAlignRight);
                }
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10, exlFmt);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 1, intParamRowIndex, intParamColumnIndex + 14);
                intParamRowIndex = intParamRowIndex + 1;

                // 明細
                foreach (SQL_SELa745Unit item in WK_SEL_TIM)
                {
                    // Each result block starts with rank and team name on its first row. The
                    // affiliation goes on the next row when PrintTeamSyozokuchi is 1.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, (item.JYUNI).ToString());
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, item.KYOGISYAMEI);
                    int iPrint = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);

                    if (iPrint == 1)
                    {
                        if (!string.IsNullOrEmpty(item.SYOZOKUTIMEI))
                        {
                            exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 4, "(" + item.SYOZOKUTIMEI + ")");
                        }
                    }
                    // English output puts the English name on row + 2. When the Japanese
                    // affiliation is non-empty, row + 3 gets the affiliation and COUNTRY joined by
                    // a space.
                    if (this.IsEnglishResult())
                    {
                        exlParamExcelFile.Write(intParamRowIndex + 2, intParamColumnIndex + 4, item.KYOGISYAMEI_E);
                        if (!string.IsNullOrEmpty(item.SYOZOKUTIMEI))
                        {
                            exlParamExcelFile.Write(intParamRowIndex + 2 + 1, intParamColumnIndex + 4, string.Format("{0} {1}", item.SYOZOKUTIMEI, item.COUNTRY));
                        }
                    }
                    string tmpKiroku = string.Empty;
                    // The record cell is written only for a non-empty KIROKU. With unit 1, only a
                    // one-digit fraction is padded (10.5 becomes 10.500 while 10.52 stays as it
                    // is). Otherwise a three-digit fraction goes through Convert_Kiroku, and other
                    // values are kept.
                    if (!string.IsNullOrEmpty(item.KIROKU))
                    {
                        if (ValueKirokuTani == 1)
                        {
                            tmpKiroku = item.KIROKU;
                            string[] strtemp = item.KIROKU.Split(new char[] { '.' });

                            if (strtemp[1].Length == 1)
                            {
                                tmpKiroku = tmpKiroku + "00";
                            }

                        }
                        else
                        {
                            string[] strtemp = item.KIROKU.Split(new char[] { '.' });
                            if (strtemp[1].Length == 3)
                            {
                                tmpKiroku = Convert_Kiroku(item.KIROKU);
                            }
                            else
                            {
                                tmpKiroku = item.KIROKU;
                            }

                        }
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, tmpKiroku, 7, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    //反則タイムがあるとき
                    if (isExistsFalseStart)
                    {
                        // False-start text goes two rows below the record in 6 point, only when
                        // the first pass found some.
                        exlParamExcelFile.Write(intParamRowIndex + 2, intParamColumnIndex + 12, item.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, CommentCov.CovRyaku(item.RCOMMENT, true), 7, false, Excel.XlHAlign.xlHAlignRight);

                    // ﾒﾝﾊﾞ取得から

                    SQL_SELa747Parameters param = new SQL_SELa747Parameters();

                    param.TAIKAINO = this.ValueTAIKAINO;
                    // Members are fetched with the result row's own KYOGINO rather than
                    // ValueKYOGINO, together with its group and lane.
                    param.KYOGINO = item.KYOGINO;
                    param.KUMINO = item.KUMI;
                    param.LANE = item.LANE;

                    SQL_SELa747 WK_SEL0a747 = PrintForPrinting.ExecuteSQL_SELa747(param);
                    // A result without members reserves four rows for its block; otherwise each
                    // member takes one row.
                    if (WK_SEL0a747.Items.Length == 0)
                    {
                        intParamRowIndex = intParamRowIndex + 4;
                    }

                    foreach (SQL_SELa747Unit item0a747 in WK_SEL0a747)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, item0a747.NUMBER1 + item0a747.NUMBER2.ToString());

                        string txt_Name = this.IniCov.Write_Shimei(item0a747.KYOGISYAMEI, item0a747.GAKUNEN, item0a747.SEINEN);
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, txt_Name);
                        txt_Name = item0a747.KYOGISYAKANA;
                        // In English output, the kana column shows the member's English name when
                        // one is present.
                        if (this.IsEnglishResult() && !string.IsNullOrEmpty(item0a747.KYOGISYAMEI_E))
                        {
                            txt_Name = item0a747.KYOGISYAMEI_E;
                        }
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, txt_Name);
                        intParamRowIndex = intParamRowIndex + 1;
                    }
                    // The underline goes on the block's last row. For a block without members,
                    // that is the last of the four reserved rows.
                    exlParamExcelFile.Line3(intParamRowIndex - 1, intParamColumnIndex + 2, intParamRowIndex - 1, intParamColumnIndex + 14);
                }

                // With no rows, the index steps back one and eight four-row entries are drawn,
                // numbered on their first row and underlined on their last. For example, starting
                // from row 30 the entries cover rows 30 to 61 and the index ends at 62.
                if (!isExistsKyogiKekka)
                {
                    intParamRowIndex = intParamRowIndex - 1;
                    for (int i = 0; i < 8; i++)
                    {
                        intParamRowIndex = intParamRowIndex + 4;
                        exlParamExcelFile.Write(intParamRowIndex - 3, intParamColumnIndex + 2, (i + 1).ToString());
                        exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 14);
                    };
                    intParamRowIndex = intParamRowIndex + 1;
                }
            }
        }
        #endregion

        #region 出力位置制御

        /// <summary>
        /// 出力位置を初期化する
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            // Restarts the grid one row below the given index: left column, both tier markers on
            // the new row, and RecordCount 1.
            m_PosCol = 1;
            intParamRowIndex = intParamRowIndex + 1;
            m_PosNextRow = intParamRowIndex;
            m_PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }

        /// <summary>
        /// 次の組の出力位置へ移動する（左列→右列→次の段）
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            // An odd RecordCount means the block just written is in the left column, so its bottom
            // is kept and the index goes back up to the tier top in column 17. An even count means
            // the right column is done, so the next tier starts one row below the taller of the
            // two columns.
            int imiRemainder;
            Math.DivRem(RecordCount, 2, out imiRemainder);
            switch (imiRemainder)
            {
                // Example: the tier starts at row 11 and the left block ends at 31, so
                // m_PosNextRow becomes 31 and the index returns to 11 in column 17.
                case 1:
                    // 右列へ
                    if (m_PosNextRow < intParamRowIndex)
                    {
                        m_PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = m_PosDefaltRow;
                    m_PosCol = 17;
                    break;
                // Continuing the example: the right block ends at 28, so m_PosNextRow stays 31 and
                // the next tier starts at 32, which becomes both the tier top and the new bottom.
                case 0:
                    // 次の段の左列へ
                    if (m_PosNextRow < intParamRowIndex)
                    {
                        m_PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = m_PosNextRow + 1;
                    m_PosDefaltRow = intParamRowIndex;
                    m_PosNextRow = intParamRowIndex;
                    m_PosCol = 1;
                    break;
            }
            // Counted after every block, so the parity seen by the next call and by the drivers'
            // page-break test reflects how many blocks the grid has taken.
            RecordCount++;
        }

        /// <summary>
        /// ラウンドが変わったときの出力位置を設定する
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            // Moves below the current tier only when the index is above m_PosNextRow; an index at
            // or below that row is kept as it is.
            if (intParamRowIndex < m_PosNextRow)
            {
                intParamRowIndex = m_PosNextRow + 1;
            }
            RecordCount = 1;
            m_PosCol = 1;
        }

        /// <summary>
        /// 最後の行を設定する
        /// </summary>
        /// <param name="intParamRowIndex">行インデックス</param>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            // For a non-negative RecordCount the remainder is 0 or 1, so the index becomes
            // m_PosNextRow, the lowest row recorded for the grid.
            int imiRemainder;
            Math.DivRem(RecordCount, 2, out imiRemainder);
            if (imiRemainder == 0 || imiRemainder == 1)
            {
                intParamRowIndex = m_PosNextRow;
            }
        }

        #endregion

        #region SQL系メソッド
        #region SQLRelayTeam
        #region ●SQL文：チーム情報取得
        /// <summary>
        /// チーム情報取得
        /// </summary>
        private DataView SQLRelayTeam_1839()
        {
            // Reads the team rows for this event and sub number through SELb716, then applies
            // ordering and the caller's row filter.
            SQL_SELb716Parameters sel0616Param = new SQL_SELb716Parameters();
            sel0616Param.TAIKAINO = this.ValueTAIKAINO ;
            sel0616Param.KYOGINO = this.ValueKYOGINO;
            sel0616Param.SUBNO = this.ValueSubNo;
            SQL_SELb716 SqlSEL0616 = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SELb716(sel0616Param);

            // 処理-------------->
            this.SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            // SQL_Kyogimei fills SyumokuKbn and KirokuKbn just before this line, and both sorts
            // take SyumokuKbn, so that call has to stay first. KirokuKbn is later used by
            // OutputTeamList to format records.
            ResultSort sortManager = new ResultSort(ValueSortID);
            DataView Sorted = sortManager.PrintProgramListSort(SyumokuKbn, SqlSEL0616.ResultSet.Tables[0]);

            // ValueRowFilter0 is applied and the rows are copied, so the filter is fixed in the
            // new table. Later RowFilter assignments on the returned view replace any earlier
            // filter, yet still see only these rows.
            Sorted.RowFilter = ValueRowFilter0;
            DataTable WorkTable = Sorted.ToTable();
            DataView codefil = new DataView(WorkTable);
            codefil.Sort = Sorted.Sort;

            // A second sort, for result order, is applied to the copied and filtered rows, and
            // that view is returned.
            DataView dtvwdtvParamRelayTeamInf = sortManager.PrintResultListSort(SyumokuKbn, codefil);

            return dtvwdtvParamRelayTeamInf;
        }
        #endregion

        #region ●SQL文：チーム情報取得
        /// <summary>
        /// チーム情報取得
        /// </summary>
        private DataView SQLRelayTeam_1859()
        {
            // Same steps as SQLRelayTeam_1839, but reads through SELb733; EXECUTE uses it when
            // IsEnglishResult is true.
            SQL_SELb733Parameters sel0c17Param = new SQL_SELb733Parameters();
            sel0c17Param.TAIKAINO = this.ValueTAIKAINO;
            sel0c17Param.KYOGINO = this.ValueKYOGINO;
            sel0c17Param.SUBNO = this.ValueSubNo;
            SQL_SELb733 SqlSEL0c17 = PrintForPrinting.ExecuteSQL_SELb733(sel0c17Param);

            // 処理-------------->
            this.SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            ResultSort sortManager = new ResultSort(ValueSortID);
            DataView Sorted = sortManager.PrintProgramListSort(SyumokuKbn, SqlSEL0c17.ResultSet.Tables[0]);

            Sorted.RowFilter = ValueRowFilter0;
            DataTable WorkTable = Sorted.ToTable();
            DataView codefil = new DataView(WorkTable);
            codefil.Sort = Sorted.Sort;

            DataView dtvwdtvParamRelayTeamInf = sortManager.PrintResultListSort(SyumokuKbn, codefil);

            return dtvwdtvParamRelayTeamInf;
        }
        #endregion

        #endregion
        #endregion

        #endregion
    }
}
