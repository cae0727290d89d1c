/*
 * Prints a two-column result list for track groups into an Excel workbook. The entry point loads
 * competitor and lap data, then picks one of three layouts. Each layout splits the competitors
 * into distinct round/group pairs and prints each group as a block through OutputROUNDKUMI. Blocks
 * alternate between a left column starting at column 1 and a right column starting at column 19.
 * The shared fields PosCol, PosNextRow, PosDefaltRow and RecordCount track placement:
 * SetPositionFirst must reset them before the first block, and SetPositionNext moves them on after
 * each one. The LapRow returned for each group is collected and passed to OutputLapHyo when the
 * event's lap table is enabled, after which the print area, the legend footer and the job end are
 * set on the workbook helper.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.Printing {
    using System;
    using System.Data;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
    using MiteVio.DRADEBEX.ClientUtilities;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
    
    
    /// <summary>
    /// Builds on C061402EXECUTE and uses its header, lap-table, title and cell-writing helpers.
    /// Each block spans 17 columns (start to start+16), so the left block covers 1–17 and the right
    /// block covers 19–35, which is why the right end column passed around is 35.
    /// </summary>
    internal class C061403EXECUTE : C061402EXECUTE {
        
        /// <summary>
        /// The three helper objects created here are used by the printing methods: mAthleticEvents
        /// for lap visibility and lane type, mRecordingUnits for record display. They are set back
        /// to null once the chosen layout finishes, so the private printing methods depend on being
        /// reached through this call.
        /// </summary>
        internal void EXECUTE() {
            this.mRecordingUnits = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
            this.mAdvancingType = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AdvancingType();
            this.mAthleticEvents = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents();
            // These two comment strings are matched in OutputBanhen against each competitor's
            // comment to decide whether an empty score cell is printed as 0.
            this.mCommentStr = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            this.mCommentStr2 = PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;
            // Competitor rows for the event. Every layout narrows this view with RowFilter and
            // copies the filtered rows, so its Sort decides the order of competitors inside each
            // group.
            DataView dtrParamKyougishaInf = this.SQLTrack() ;
            // 35 is the right edge of the right-hand block (19 + 16). It is used as the print area
            // width.
            int intParamRightEndColumnIndex = 35 ;
            DataView dtvParamLapInf = this.SQL_LapView() ;
            DataView dtvParamLapInf_Result = this.SQL_LapResultView() ;
            // A form value outside these three prints nothing, but the helper objects are still
            // released below.
            switch (PrintingFormFLG) {
                case BaseInfo.PrintingForm.Calendar:
                    this.ExecuteCalendaer(dtrParamKyougishaInf, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    this.ExecuteAll(dtrParamKyougishaInf, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    this.ExecuteAllProgramResult(dtrParamKyougishaInf, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
                    break;
                default:
                    break;
            }
            mRecordingUnits = null;
            mAdvancingType = null;
            mAthleticEvents = null;
        }
        
        /// <summary>
        /// Adds one sheet per event to a shared all-programme workbook. The same path is given as
        /// template and output, so each call opens the file saved by the previous one, copies the
        /// format sheet and prints into the copy.
        /// </summary>
        private void ExecuteAllProgramResult(DataView dtrParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result) {
            ExcelExClass exlExcelFile = null ;
            try {
                // Chooses which format sheet inside the shared workbook is copied for this layout.
                this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061403; //課題51対応（テンプークラス変更）
                string strOutputPath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                // オブジェクト生成
                exlExcelFile = new ExcelExClass(ValueOutputFlg, strOutputPath, strOutputPath);
                exlExcelFile.Open();

                // シート（書式シート）コピー
                int intNewSheetIndex = exlExcelFile.SheetCopy((int)this.ValueAllResultListSeetIndex);
                // シートを選択
                exlExcelFile.SheetsSelect(intNewSheetIndex); //課題53対応（テンプークラス変更）

                // シート名設定
                int intKyougiNo, intSubNo;
                // The sheet name joins event number, sub number and event name with underscores.
                // The two out values from SQL_Kyogimei are not used here.
                exlExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_" + this.SQL_Kyogimei(out intKyougiNo, out intSubNo));

                //Header部印字
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile); //課題51対応（テンプークラス変更）
                //ラップシート用配列初期化
                List<C060901EXECUTE.LapRow> mylist = new List<C060901EXECUTE.LapRow>();
                // 次の印字位置
                int intRowIndexTmp = intRowIndex + 1;
                //課題53対応（テンプークラス変更）
                ExcelWriteFormat mExlWriteFormat = new ExcelWriteFormat();
                // A 15-point row followed by a 6-point spacer row separates the header from the
                // first group block. The row index moves past both.
                exlExcelFile.SetRowHeight(intRowIndexTmp, 1, 15, mExlWriteFormat);
                intRowIndexTmp = intRowIndexTmp + 1;
                exlExcelFile.SetRowHeight(intRowIndexTmp, 1, 6, mExlWriteFormat);
                intRowIndexTmp = intRowIndexTmp + 1;
                //課題53対応（テンプークラス変更）ここまで
                // ２ラウンド－組番バッティングチェック用
                DataTable dttLoop = dtrParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // Distinct (ROUNDNO, KUMINO) pairs in ascending order drive the loop, so each
                // group is printed once however many competitor rows it has.
                DataView dttLoop_Copy = new DataView(dttLoop);
                dttLoop_Copy.Sort = "ROUNDNO,KUMINO";
                DataRowView drvTmp;
                DataTable dttTmp;
                DataView dttTmp2;
                // 組毎印字ループ
                //課題52対応（テンプークラス変更）
                int intROUNDNO = 0;
                // Seeding the previous round with the first pair's round keeps the first iteration
                // from being treated as a round change. int.MinValue remains only when there are
                // no pairs, and then the loop does not run.
                int intBeforeROUNDNO = int.MinValue; //課題56対応
                int intKUMINO = 0 ;
                if (0 < dttLoop_Copy.Count) {
                    intBeforeROUNDNO = MyParse.TO_Int(dttLoop_Copy[0].Row["ROUNDNO"]); //課題56対応
                }
                //課題53対応（テンプークラス変更）
                SetPositionFirst(ref intRowIndexTmp);
                //課題53対応（テンプークラス変更）ここまで
                for(int intLoopRow = 0; intLoopRow < dttLoop_Copy.Count; intLoopRow++){
                    drvTmp = dttLoop_Copy[intLoopRow];
                    intROUNDNO = MyParse.TO_Int(drvTmp.Row["ROUNDNO"]);
                    intKUMINO = MyParse.TO_Int(drvTmp.Row["KUMINO"]);
                    // 組ファイルｻﾌﾞCｸﾗｽ作成
                    dtrParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intROUNDNO, intKUMINO);
                    dttTmp = dtrParamKyougishaInf.ToTable();
                    dttTmp2 = new DataView(dttTmp);
                    dttTmp2.Sort = dtrParamKyougishaInf.Sort;
                    // 1行あたり2組は印字させます。同一手ニューに3組以上は印字しないので、
                    // ROUNDNOが変わったら、印字位置を初期化
                    // ２件印字するごとにページ区切りを行います
                    bool blnPageBreak_R = false;
                    int intRMainDiv, intRAmari;
                    // SetPositionFirst sets RecordCount to 1 and SetPositionNext raises it by one
                    // after every block, so an odd value means the next block starts a new
                    // left-column row pair. For example, a page break point is added before the
                    // 1st, 3rd and 5th group of a round. This check uses the count from before any
                    // round reset below.
                    intRMainDiv = Math.DivRem(this.RecordCount, 2, out intRAmari);
                    if (intRAmari == 1) {
                        blnPageBreak_R = true;
                    }
                    // ページ区切りを終了させるページか
                    // １．件目を印字するセルが不正な場所だったら
                    // ２．走高跳、棒高跳だったら
                    // 当てはまったら、印字場所は変わらないのに、ページ区切りだけ移動することがあるのでキャンセル
                    if (blnPageBreak_R) {
                        exlExcelFile.AddPageBreakPoint(intRowIndexTmp);
                    }
                    // 改ページ！
                    if (intBeforeROUNDNO != intROUNDNO) {
                        // On a round change, if the last block went to the left column (even
                        // RecordCount), SetPositionRound moves below that pair so the new round
                        // does not share a row with the previous round.
                        this.SetPositionRound(ref intRowIndexTmp);
                    }
                    // ブランクを印字
                    if (intLoopRow == 0
                        || intBeforeROUNDNO != intROUNDNO) {
                        intBeforeROUNDNO = intROUNDNO;
                        // Puts the column back to the left, both row markers on the current row
                        // and RecordCount at 1, so the new round's groups pair up from scratch.
                        this.SetPositionFirst(ref intRowIndexTmp);
                    }
                    //課題53対応（テンプークラス変更）ここまで

                    // 組別印字
                    mylist.Add(OutputROUNDKUMI(dttTmp2, exlExcelFile, ref intRowIndexTmp));
              }

                //課題53対応（テンプークラス変更）
                // 記録表の後にページ区切り
                // 内訳表は朱、棄権
                this.SetPositionFinal(ref intRowIndexTmp);
                // ラップ表印刷フラグをファイル記載通りにして、
                if (this.mAthleticEvents.TrackLapVisible(SyumokuKbn) &&
                    this.IniCov.Visible_LapHyo == true) {
                    //ページ区切り
                    exlExcelFile.AddPageBreakPoint(intRowIndexTmp);
                    // 表題無しのページ区切り
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    // SetPositionFinal has already moved the index below the last block. The
                    // LapRow list, in loop order, feeds the lap table, and the row index and right
                    // column are passed by reference, so the print area below uses whatever values
                    // come back.
                    OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, mylist, ref intRowIndexTmp, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // プリントエリアを設定
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1),1,intRowIndexTmp, intParamRightEndColumnIndex);

                // 印刷幅調整と印刷範囲設定
                exlExcelFile.SetPrintLine(intRowIndexTmp);
                //課題53対応（テンプークラス変更）ここまで
                // 凡例セット
                string footer = this.CommentCov.FooterText();
                // A footer equal to just the legend label with its trailing space means no legend
                // entries were collected, so the footer is cleared. Otherwise "&07" is the Excel
                // footer code for a 7-point font.
                if ( footer.CompareTo("凡例 ") != 0 ) {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                } else {
                    exlExcelFile.PageLeftFooder(string.Empty); // 課題53対応（テンプークラス変更）
                }

                // 凡例データクリア
                this.CommentCov.ListClear();
                // 課題70対応
                if (ValueAllProgramResultOutputLast == true) {
                    // テキスト名称最大１シート数を削除
                    for (int cnt = 35; cnt > 0; cnt--) {
                        // This runs only for the last event of the run. Sheets 35 down to 1 are
                        // deleted, counting downwards so each deletion does not renumber the
                        // sheets still to be removed.
                        exlExcelFile.DeleteSheet(cnt);
                    }
                }
                // 課題70end
                exlExcelFile.AllSheetPrintOn();
                //	＜EXCEL印刷終了＞
                exlExcelFile.EndJob(ValueCyohyoID);
                // インスタンス破棄
                exlExcelFile = null;
            }catch(System.Exception){
                if(exlExcelFile != null){
                    // On any failure the helper is disposed and the exception rethrown. On success
                    // it is only dropped after EndJob.
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw;
            }

        }
        // 課題13対応
        private void ExecuteAll(DataView dtrParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result) {
            // Prints every round of the event into one workbook made from the fixed template. The
            // block loop matches the all-programme layout, but there is no sheet copying, sheet
            // naming or sheet deletion.
            ExcelExClass exlExcelFile = null ; // EXCEL操作用クラス
            try {
                string strOutputPath = string.Empty;
                // The output path depends on the output flag. Visible Excel output with a save
                // folder gets a file named after the event plus "_リザルトリスト.xls". HTML output uses
                // the configured HTML path. Any other case leaves the path empty.
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible) {
                    if (!string.IsNullOrEmpty(ValueExcelOutputSavePath)) {
                        int intKyougiNo, intSubNo;
                        string strFile = this.SQL_Kyogimei(out intKyougiNo, out intSubNo);
                        // The name from SQL_Kyogimei is replaced by GetFileNameForKyougiPrint.
                        // SheetMeiCheck may then change it by reference before the suffix is
                        // added.
                        strFile = this.GetFileNameForKyougiPrint(); // 課題50対応
                        //課題２対応
                        this.SheetMeiCheck(ref strFile);
                        strFile += "_リザルトリスト.xls";
                        strOutputPath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strFile);
                    }
                } else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html) {
                    strOutputPath = ValueHtmlOutputPath;
                }
                // オブジェクト生成
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\061403リザルトリスト（混成トラック２列ふりがな無）.xls"), strOutputPath);
                exlExcelFile.Open();

                //Header部印字
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile); //課題51対応（テンプークラス変更）
                //ラップシート用配列初期化
                List<C060901EXECUTE.LapRow> mylist = new List<C060901EXECUTE.LapRow>();
                // 次の印字位置
                int intRowIndexTmp = intRowIndex + 1;
                //課題53対応（テンプークラス変更）
                ExcelWriteFormat mExlWriteFormat = new ExcelWriteFormat();
                exlExcelFile.SetRowHeight(intRowIndexTmp, 1, 15, mExlWriteFormat);
                intRowIndexTmp = intRowIndexTmp + 1;
                exlExcelFile.SetRowHeight(intRowIndexTmp, 1, 6, mExlWriteFormat);
                intRowIndexTmp = intRowIndexTmp + 1;
                //課題53対応（テンプークラス変更）ここまで
                // ２ラウンド－組番バッティングチェック用
                DataTable dttLoop = dtrParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // Same distinct round/group pairs and placement rules as in
                // ExecuteAllProgramResult. The two loops must change together if the layout
                // changes.
                DataView dttLoop_Copy = new DataView(dttLoop);
                dttLoop_Copy.Sort = "ROUNDNO,KUMINO";
                DataRowView drvTmp;
                DataTable dttTmp;
                DataView dttTmp2;
                // 組毎印字ループ
                //課題52対応（テンプークラス変更）
                int intROUNDNO = 0;
                int intBeforeROUNDNO = int.MinValue; //課題56対応
                int intKUMINO = 0 ;
                if (0 < dttLoop_Copy.Count) {
                    intBeforeROUNDNO = MyParse.TO_Int(dttLoop_Copy[0].Row["ROUNDNO"]); //課題56対応
                }
                //課題53対応（テンプークラス変更）
                SetPositionFirst(ref intRowIndexTmp);
                //課題53対応（テンプークラス変更）ここまで
                for(int intLoopRow = 0; intLoopRow < dttLoop_Copy.Count; intLoopRow++){
                    drvTmp = dttLoop_Copy[intLoopRow];
                    intROUNDNO = MyParse.TO_Int(drvTmp.Row["ROUNDNO"]);
                    intKUMINO = MyParse.TO_Int(drvTmp.Row["KUMINO"]);
                    // 組ファイルｻﾌﾞCｸﾗｽ作成
                    dtrParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intROUNDNO, intKUMINO);
                    dttTmp = dtrParamKyougishaInf.ToTable();
                    dttTmp2 = new DataView(dttTmp);
                    dttTmp2.Sort = dtrParamKyougishaInf.Sort;
                    // 1行あたり2組は印字させます。同一手ニューに3組以上は印字しないので、
                    // ROUNDNOが変わったら、印字位置を初期化
                    // ２件印字するごとにページ区切りを行います
                    bool blnPageBreak_R = false;
                    int intRMainDiv, intRAmari;
                    // An odd RecordCount means the next block opens a new left-column row, so a
                    // page break point is added there before any round reset.
                    intRMainDiv = Math.DivRem(this.RecordCount, 2, out intRAmari);
                    if (intRAmari == 1) {
                        blnPageBreak_R = true;
                    }
                    // ページ区切りを終了させるページか
                    // １．件目を印字するセルが不正な場所だったら
                    // ２．走高跳、棒高跳だったら
                    // 当てはまったら、印字場所は変わらないのに、ページ区切りだけ移動することがあるのでキャンセル
                    if (blnPageBreak_R) {
                        exlExcelFile.AddPageBreakPoint(intRowIndexTmp);
                    }
                    // 改ページ！
                    if (intBeforeROUNDNO != intROUNDNO) {
                        // When the previous block ended in the left column, this closes that pair
                        // so the new round starts on a fresh row pair.
                        this.SetPositionRound(ref intRowIndexTmp);
                    }
                    // ブランクを印字
                    if (intLoopRow == 0
                        || intBeforeROUNDNO != intROUNDNO) {
                        intBeforeROUNDNO = intROUNDNO;
                        this.SetPositionFirst(ref intRowIndexTmp);
                    }
                    //課題53対応（テンプークラス変更）ここまで

                    // 組別印字
                    mylist.Add(OutputROUNDKUMI(dttTmp2, exlExcelFile, ref intRowIndexTmp));
              }

                //課題53対応（テンプークラス変更）
                // 記録表の後にページ区切り
                // 内訳表は朱、棄権
                this.SetPositionFinal(ref intRowIndexTmp);
                // ラップ表印刷フラグをファイル記載通りにして、
                if (this.mAthleticEvents.TrackLapVisible(SyumokuKbn) &&
                    this.IniCov.Visible_LapHyo == true) {
                    //ページ区切り
                    exlExcelFile.AddPageBreakPoint(intRowIndexTmp);
                    // 表題無しのページ区切り
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    // The collected LapRow list feeds the lap table after an untitled page break.
                    // The row index may come back moved for the print area.
                    OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, mylist, ref intRowIndexTmp, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // プリントエリアを設定
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1),1,intRowIndexTmp, intParamRightEndColumnIndex);

                // 印刷幅調整と印刷範囲設定
                exlExcelFile.SetPrintLine(intRowIndexTmp);
                //課題53対応（テンプークラス変更）ここまで
                // 凡例セット
                string footer = this.CommentCov.FooterText();
                // Clears the footer when the legend text is only its label. Otherwise it writes
                // the legend in 7-point type.
                if ( footer.CompareTo("凡例 ") != 0 ) {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                } else {
                    exlExcelFile.PageLeftFooder(string.Empty); // 課題53対応（テンプークラス変更）
                }

                // 凡例データクリア
                this.CommentCov.ListClear();
                // Turns printing on for every sheet before the job is ended.
                exlExcelFile.AllSheetPrintOn();
                //	＜EXCEL印刷終了＞
                exlExcelFile.EndJob(ValueCyohyoID);
                // インスタンス破棄
                exlExcelFile = null;
            }catch(System.Exception ex){
                // The helper is disposed only on the failure path before the exception propagates.
                if(exlExcelFile != null){
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }

        }
        // 課題13対応ここまで
        
        private void ExecuteCalendaer(DataView dtrParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result) {
            //課題52対応（テンプークラス変更）
            // ROUNDNOで回す
            DataTable dttLoop = dtrParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO" });
            // Splits the competitors by round and prints each round as its own workbook through
            // ExecuteRound, in ascending round order.
            DataView dttLoop_Copy = new DataView(dttLoop);
            dttLoop_Copy.Sort = "ROUNDNO";
            DataTable dttTmp;
            DataView dttTmp2;
            int intROUNDNO = 0;
            for (int intLoopRow = 0; intLoopRow < dttLoop_Copy.Count; intLoopRow++) {
                intROUNDNO = MyParse.TO_Int(dttLoop_Copy[intLoopRow]["ROUNDNO"]);
                // The filter is applied to the caller's view and the filtered rows are copied, so
                // ExecuteRound receives a separate view with the same Sort.
                dtrParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", intROUNDNO);
                dttTmp = dtrParamKyougishaInf.ToTable();
                dttTmp2 = new DataView(dttTmp);
                dttTmp2.Sort = dtrParamKyougishaInf.Sort;
                ExecuteRound(dttTmp2, intROUNDNO, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
            }
            //課題52対応ここまで
        }
        
        // 課題52対応（テンプークラス変更）
        private void ExecuteRound(DataView dtrParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result) {
            // Prints one round into a fresh copy of the template. Because all groups here share
            // one round, it adds no page breaks between row pairs and does no round-change
            // positioning.
            ExcelExClass exlExcelFile = null ; // EXCEL操作用クラス
            try {
                // オブジェクト生成
                exlExcelFile = new ExcelExClass(ValueOutputFlg, this.GetTempletePath("\\Printing\\061403リザルトリスト（混成トラック２列ふりがな無）.xls"), this.GetOutPath("\\Printing\\061403リザルトリスト（混成トラック２列ふりがな無）.xls"));

                exlExcelFile.Open();
                // Printing goes to the first sheet of the template.
                exlExcelFile.SheetsSelect(1);
                //Header部印字
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                //課題52対応（テンプークラス変更）ここまで
                // ２ラウンド－組番バッティングチェック用
                DataTable dttLoop = dtrParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dttLoop_Copy = new DataView(dttLoop);
                // Distinct group numbers of this round in ascending order. ROUNDNO is the same on
                // every row of this view.
                dttLoop_Copy.Sort = "ROUNDNO,KUMINO";
                DataRowView drvTmp;
                DataTable dttTmp;
                DataView dttTmp2;
                // 組毎印字ループ
                int intKUMINO = 0 ;
                //課題52対応（テンプークラス変更）
                // 2015.11.12 次の印字位置
                int intRowIndexTmp = intRowIndex + 1;
                List<C060901EXECUTE.LapRow> mylist = new List<C060901EXECUTE.LapRow>();
                //課題53対応（テンプークラス変更）
                ExcelWriteFormat mExlWriteFormat = new ExcelWriteFormat();
                // Same 15-point and 6-point spacer rows as in the other layouts.
                exlExcelFile.SetRowHeight(intRowIndexTmp, 1, 15, mExlWriteFormat);
                intRowIndexTmp = intRowIndexTmp + 1;
                exlExcelFile.SetRowHeight(intRowIndexTmp, 1, 6, mExlWriteFormat);
                intRowIndexTmp = intRowIndexTmp + 1;
                //課題53対応（テンプークラス変更）ここまで
                // 組毎印字ループ
                //課題53対応（テンプークラス変更）
                SetPositionFirst(ref intRowIndexTmp);
                //課題53対応（テンプークラス変更）ここまで
                for(int intLoopRow = 0; intLoopRow < dttLoop_Copy.Count; intLoopRow++){
                    intKUMINO = MyParse.TO_Int(dttLoop_Copy[intLoopRow]["KUMINO"]);
                    // 組ファイルｻﾌﾞCｸﾗｽ作成
                    dtrParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKUMINO);
                    // The filter above uses the round number passed in, not a value read from the
                    // pair row.
                    dttTmp = dtrParamKyougishaInf.ToTable();
                    dttTmp2 = new DataView(dttTmp);
                    dttTmp2.Sort = dtrParamKyougishaInf.Sort;
                    // 組別印字
                    mylist.Add(OutputROUNDKUMI(dttTmp2, exlExcelFile, ref intRowIndexTmp));
                    //課題52対応（テンプークラス変更）ここまで
                }
                //課題53対応（テンプークラス変更）
                this.SetPositionFinal(ref intRowIndexTmp);
                //課題53対応（テンプークラス変更）ここまで
                //課題52対応（テンプークラス変更）
                // ラップ表印刷フラグをファイル記載通りにして、
                if (this.mAthleticEvents.TrackLapVisible(SyumokuKbn) && 
                    this.IniCov.Visible_LapHyo == true) {
                    // The lap table gets a page break here but no untitled round-name break,
                    // unlike the other two layouts.
                    exlExcelFile.AddPageBreakPoint(intRowIndexTmp);
                    OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, mylist, ref intRowIndexTmp, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // 凡例セット
                string footer = this.CommentCov.FooterText();
                // Same legend rule as the other layouts: a bare label clears the footer, and
                // anything more is written in 7-point type.
                if ( footer.CompareTo("凡例 ") != 0 ) {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                } else {
                    exlExcelFile.PageLeftFooder(string.Empty); // 課題53対応（テンプークラス変更）
                }

                // 凡例データクリア
                this.CommentCov.ListClear();
                // プリントエリアを設定
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1),1,intRowIndexTmp, intParamRightEndColumnIndex);
                //課題52対応（テンプークラス変更）ここまで

                //	＜EXCEL印刷終了＞
                exlExcelFile.EndJob(ValueCyohyoID);
                // インスタンス破棄
                exlExcelFile = null;
            }catch(System.Exception ex){
                if(exlExcelFile != null){
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }

        }

        /// <summary>
        /// Prints one group block at the current row and column PosCol, and returns its round
        /// number, title and group number for the lap table. The view must hold at least one row,
        /// because round, group, lane and group count are read from its first row; the callers only
        /// pass groups built from values present in the data. After printing, SetPositionNext moves
        /// the row index and PosCol to the next block position.
        /// </summary>
        private C060901EXECUTE.LapRow OutputROUNDKUMI(DataView dtrParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex) {
            // 2015.11.12 用紙毎のラウンド、組印字用Struct
            C060901EXECUTE.LapRow lrRtn;

            // 選手レコードを作成
            DataRow drwKyogisyaInf;
            drwKyogisyaInf = dtrParamKyougishaInf[0].Row;
            // 共通設定(1人目の情報からからとるので大丈夫)
            int intParamRoundNo;
            string strParam_ROUNDMEI;
            int intParamKumiNo;

            int intParamLaneMax;
            string strwKaze;

            intParamRoundNo = MyParse.TO_Int(drwKyogisyaInf["ROUNDNO"]);
            strParam_ROUNDMEI = MyParse.TO_Char(drwKyogisyaInf["ROUNDMEI"]);
            intParamKumiNo = MyParse.TO_Int(drwKyogisyaInf["KUMINO"]);
            int intParamLaneStart = MyParse.TO_Int(drwKyogisyaInf["LANE"]);
            // KUMISUU from the first row is passed to RoundTitle together with the group number.
            intParamLaneMax = MyParse.TO_Int(drwKyogisyaInf["KUMISUU"]);

            //課題50対応 印字するべきかどうかの戻り値
            // 2015.11.12 ラウンド、組印字用Struct
            lrRtn.RoundNo = intParamRoundNo;
            // The title is built from the round number, its name, the KUMISUU value and group
            // number, plus XmlCov.LastRoundCheck for this round.
            lrRtn.RoundMei = this.RoundTitle(intParamRoundNo, strParam_ROUNDMEI, intParamLaneMax, intParamKumiNo, XmlCov.LastRoundCheck(intParamRoundNo));
            lrRtn.KumiNo = intParamKumiNo;
            // 課題13対応
            Hashtable htPrintLaneNoCheck = new Hashtable();
            // 課題13対応ここまで

            ResultSort rsMain = new ResultSort(this.ValueSortID);
            // 印字フラグをつくる
            if (rsMain.PrintKyogiFlgCheck(ref dtrParamKyougishaInf, 0, SyumokuKbn)) {
                // When PrintKyogiFlgCheck returns true, the block is printed without results.
                // ResultFlg is shared state read by OutputKumiHeader, OutputMainList and
                // OutputBanhen, so it must be set before they run. The view is passed by reference
                // and may come back replaced.
                this.ResultFlg = false;
            } else {
                this.ResultFlg = true;
            }

            // 印字
            this.OutputKumi2(intParamRoundNo,intParamKumiNo,intParamRowIndex, PosCol, exlParamExcelFile); //課題53対応（テンプークラス変更）
            strwKaze = string.Empty;
            // int.MinValue in LANE is treated as no lane, and then the wind cell is left empty.
            if (intParamLaneStart != int.MinValue) {
                strwKaze = MyParse.TO_Char(drwKyogisyaInf["KAZE"]);
            }
            if (this.ResultFlg){
                // Wind is written in the record column, +12 in the results layout and +14
                // otherwise, matching where OutputKumiHeader puts the record heading.
                this.OutputKaze2(intParamRowIndex, PosCol +12, strwKaze, exlParamExcelFile ); //課題53対応（テンプークラス変更）
            } else {
                this.OutputKaze2(intParamRowIndex, PosCol +14, strwKaze, exlParamExcelFile ); //課題53対応（テンプークラス変更）
            }
            // 次の行(1行あけて印字開始)
            intParamRowIndex++;
            // ヘッダ印字
            OutputKumiHeader(PosCol, intParamRoundNo, ref intParamRowIndex, exlParamExcelFile);
            
            // 明細出力
            OutputMainList(dtrParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex,PosCol);
            //課題53対応（テンプークラス変更）
            this.SetPositionNext(ref intParamRowIndex);
            //課題53対応（テンプークラス変更）ここまで

            return lrRtn;
        }

        // 明細出力
        // 組のレーン順にソートし印字
        private void OutputMainList(DataView dtrParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex,int intParamColumnIndex_Start) {
            // 選手レコードを作成
            DataRow drwKyogisyaInf;
            // Prints the competitor rows of one group under its heading and leaves the row index
            // after the last row or padding. The two blocks of a pair can therefore differ in
            // height, and PosNextRow later keeps the taller one.
            drwKyogisyaInf = dtrParamKyougishaInf[0].Row;
            // 共通設定
            int intParamRPounsNo;
            int intParamLane_NoStart = 0;
            int intParamLane_NoSuu = 0;
            int intParamLane;

            intParamRPounsNo = MyParse.TO_Int(drwKyogisyaInf["ROUNDNO"]);
            intParamLane = MyParse.TO_Int(drwKyogisyaInf["LANE"]);

            // 課題13対応
            Hashtable htPrintLaneNoCheck = new Hashtable();

            // Returns the round's first lane and lane count. They decide which lane numbers the
            // empty-group and no-result layouts print.
            this.XmlCov.RoundChkLane(intParamRPounsNo, out intParamLane_NoStart, out intParamLane_NoSuu);

            // A missing lane on the first row means the group is printed as empty ruled rows only.
            if (intParamLane == int.MinValue) {
                // レーンが無ければブランク
                intParamRowIndex = BrankKUMI(intParamRowIndex,intParamColumnIndex_Start,intParamLane_NoStart,intParamLane_NoSuu,exlParamExcelFile);
            } else {
                AthleticEvents.LANETYPE lType = this.mAthleticEvents.GetLaneType(SyumokuKbn);
                switch(lType) {
                            // 個走
                    case AthleticEvents.LANETYPE.KOTEI:
                        // Results layout: rows are printed in the view's order, so its Sort
                        // decides the printed order, and at most LaneMax rows are printed.
                        if (ResultFlg == true) {
                            // 組内人数印刷
                            int intCntRE;
                            for(intCntRE = 0; intCntRE < dtrParamKyougishaInf.Count; intCntRE++){
                            //課題52対応（テンプークラス変更）
                                if (LaneMax <= intCntRE) {
                                    break;
                                }
                                drwKyogisyaInf = dtrParamKyougishaInf[intCntRE].Row;
                                this.OutputBanhen(drwKyogisyaInf,intParamRowIndex,intParamColumnIndex_Start,exlParamExcelFile);
                                // After the rows, the index moves on by LaneMax - 1 - printed when
                                // that is positive. For example, LaneMax 8 with 5 competitors adds
                                // 2 empty rows, for 7 in all, while a full group of 8 adds none.
                                intParamRowIndex = intParamRowIndex + 1;
                            }
                            //課題52対応（テンプークラス変更）ここまで
                            for (int intCntVB = intCntRE; intCntVB < LaneMax - 1; intCntVB++) {
                                //課題52対応（テンプークラス変更）ここまで
                                intParamRowIndex = intParamRowIndex + 1;
                            }
                        } else {
                            // 順位で並び替え
                            for(int intCntKR = 0; intCntKR < dtrParamKyougishaInf.Count; intCntKR++) {
                                // No-result layout: maps each lane to the first row index holding
                                // it, so a later row with the same lane is ignored.
                                drwKyogisyaInf = dtrParamKyougishaInf[intCntKR].Row;
                                int intLane = MyParse.TO_Int(drwKyogisyaInf["LANE"]);
                                if (!htPrintLaneNoCheck.Contains(intLane)) {
                                    htPrintLaneNoCheck.Add(intLane,intCntKR);
                                }
                            }
                            // Walks every lane in the round's range, printing the competitor on
                            // that lane or a blank lane row, one row per lane. For example, start
                            // 1 and count 8 always gives 8 rows. A competitor whose lane falls
                            // outside the range is not printed.
                            for(int intCntKR = intParamLane_NoStart; intCntKR < intParamLane_NoStart + intParamLane_NoSuu;intCntKR++) {
                                if (htPrintLaneNoCheck.Contains(intCntKR)) {
                                    int intArrayNo = MyParse.TO_Int(htPrintLaneNoCheck[intCntKR]);
                                    drwKyogisyaInf = dtrParamKyougishaInf[intArrayNo].Row;
                                    intParamRPounsNo = MyParse.TO_Int(drwKyogisyaInf["ROUNDNO"]);
                                    int intKumiNo = MyParse.TO_Int(drwKyogisyaInf["KUMINO"]);
                                    intParamLane = intCntKR;
                                    this.OutputBanhen(drwKyogisyaInf,intParamRowIndex,intParamColumnIndex_Start,exlParamExcelFile);
                                } else {
                                    this.BrankLane(intParamRowIndex,intParamColumnIndex_Start,intCntKR,exlParamExcelFile);
                                }
                                intParamRowIndex = intParamRowIndex + 1;
                            }

                        }
                        break;
                            // または走
                    case AthleticEvents.LANETYPE.HENDOU:
                        // 組内人数印刷
                        for(int intPrintCnt = 0; intPrintCnt < dtrParamKyougishaInf.Count; intPrintCnt++){
                            // Lane type HENDOU prints every row in view order with no cap and no
                            // padding.
                            drwKyogisyaInf = dtrParamKyougishaInf[intPrintCnt].Row;
                            this.OutputBanhen(drwKyogisyaInf,intParamRowIndex,intParamColumnIndex_Start,exlParamExcelFile);
                            intParamRowIndex = intParamRowIndex + 1;
                        }
                        break;
                    // Any other lane type prints no rows and leaves the row index unchanged.
                    default:
                        //なにもしない
                        break;
                }

            }
        }
        
        
        // 課題70対応
        // ブランク（組内人数すくないならば印字）
        // ただし、戻り値を作成する
        private int BrankKUMI (int intParamRowIndex,int intParamColumnIndex,int intParamLane_Start,int intParamLaneSuu ,ExcelExClass exlParamExcelFile) {
            // Draws one empty ruled row per lane in the round's range across the lane, number,
            // name, affiliation, rank, record/score and comment columns, then skips rows up to
            // LaneMax. It returns the row after the block. For example, start 1, count 6 and
            // LaneMax 8 draw 6 rows and skip 2, moving the index by 8.
            ExcelWriteFormat formatCenterYoko = new ExcelWriteFormat();
            formatCenterYoko.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            
            for (int intBranksKUMICnt = intParamLane_Start; intBranksKUMICnt < intParamLane_Start + intParamLaneSuu; intBranksKUMICnt++) {
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 2, intParamRowIndex, intParamColumnIndex +2);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex +4);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex +6);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex +8);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex +10);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex +14);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 16, intParamRowIndex, intParamColumnIndex +16);
                intParamRowIndex++;
            }
            
            // 行指定
            if (intParamLaneSuu <= LaneMax) {
                // When the lane count exceeds LaneMax, nothing is skipped and the block is as tall
                // as the lane count.
                intParamRowIndex = intParamRowIndex + (LaneMax  - intParamLaneSuu);
            }
            return intParamRowIndex;
        }
        
        // 課題13対応
        // 空欄の時に一応印字する
        private void BrankLane (int intParamRowIndex,int intParamColumnIndex,int intParamLane,ExcelExClass exlParamExcelFile) {
            // Fills one empty lane in the no-result layout. It writes the lane number in the lane
            // column and rules the cells where rank, record/score and comment would go, matching
            // the lines OutputBanhen draws in that layout.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, intParamLane.ToString());
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex +10);
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex +14);
            exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 16, intParamRowIndex, intParamColumnIndex +16);
        }
        // 課題13対応ここまで
        
        // 課題70対応ここまで
        
        private void OutputKumiHeader(int intParamColumnIndex_Start, int intParamRoundNo, ref int intParamRowIndex, ExcelExClass exlParamExcelFile) {
            // Writes the column headings of a block on the current row and moves the index one row
            // down.
            ExcelWriteFormat formatCenterYoko = new ExcelWriteFormat();
            formatCenterYoko.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            // 右寄せ、小
            ExcelWriteFormat formatRightYoko = new ExcelWriteFormat();
            formatRightYoko.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            formatRightYoko.SetFontSize = 8;
            ExcelWriteFormat formatRightYoko2 = new ExcelWriteFormat();
            formatRightYoko2.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            formatRightYoko2.SetFontSize = 8;
            // 書式設定
            if (this.ResultFlg) {
                // Results layout: rank first, then the lane title from XmlCov, number, name and
                // affiliation, then record and score right-aligned in 8 point, then comment. The
                // line runs across all 17 columns.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start						, "順位" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +2				, this.XmlCov.LeanTitle() , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +4				, "ﾅﾝﾊﾞｰ" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +6				, "氏名" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +8				, "所属" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +12				, "記録"  , formatRightYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +14				, "得点"   , formatRightYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +16				, "ｺﾒﾝﾄ" , formatCenterYoko);
                //課題２対応
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start, intParamRowIndex, intParamColumnIndex_Start + 16);
            } else {
                // No-result layout leaves the first column empty: rank moves to +10, record to +14
                // and score to +16, and the line starts at the lane column.
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +2				, this.XmlCov.LeanTitle() , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +4				, "ﾅﾝﾊﾞｰ" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +6				, "氏名" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +8				, "所属" , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +10				, "順位"  , formatCenterYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +14				, "記録"   , formatRightYoko);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex_Start +16				, "得点" , formatRightYoko);
                //課題２対応
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex_Start + 2, intParamRowIndex, intParamColumnIndex_Start + 16);
            }
            intParamRowIndex = intParamRowIndex + 1;
        }
        
        /// <summary>
        /// Writes one competitor row at the given row without moving it; the caller advances the
        /// index. Which columns are filled depends on ResultFlg, set per group in OutputROUNDKUMI.
        /// </summary>
        private void OutputBanhen(DataRow dtrParamKyougishaInf, int intParamRowIndex, int intParamColumnIndex_Start, ExcelExClass exlParamExcelFile) {
            //課題50対応
            bool blnCommentShow = false;
            if(this.ResultFlg){
                // JyuniDisplayCov returns the rank text and sets blnCommentShow, which is passed
                // to CovRyaku for the comment below. Outside the results layout the flag stays
                // false.
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start,	this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]),out blnCommentShow));
            }
            //課題50対応おわり
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start +2,	MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"]))	);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start +4, 	this.Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]),MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"]))	);
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start +6,		this.IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]),MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]),MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));
            // The name, affiliation and comment cells each get TextFit right after they are
            // written.
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start +6); //課題53対応（テンプークラス変更）
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start +8,		this.IniCov.SyozokuChiSyozoku(MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]),MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"])));
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start +8); //課題53対応（テンプークラス変更）
            string strKirokuDisp;
            // 総得点ゼロ っていったら 0 になっても仕様だったりしたので対応
            decimal decKiroku;
            int intKirokuFlg;
            EventRecord evRcd;

            if (this.ResultFlg) {
                //課題52対応（テンプークラス変更）ここまで
                int intROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);//課題１対応
                decKiroku = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);
                intKirokuFlg = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);
                // When ValueKirokuTani is 1, the raw record goes through EventRecord with
                // KirokuKbn and 3, and a zero value prints as empty. Otherwise mRecordingUnits
                // converts it using KirokuKbn, the event and KIROKUFLG.
                if (ValueKirokuTani == 1) {
                    evRcd = new EventRecord(decKiroku);
                    // 記録なしの時は印字しないことにする（棄権対応）
                    if (evRcd.Value == 0) {
                        strKirokuDisp = string.Empty;
                    } else {
                        strKirokuDisp = evRcd.ToString(KirokuKbn,3);
                    }
                } else {
                    strKirokuDisp = this.mRecordingUnits.ConvertDisplay(KirokuKbn, decKiroku, SyumokuKbn,intKirokuFlg);
                }
                exlParamExcelFile.Write(intParamRowIndex,intParamColumnIndex_Start + 12, 	strKirokuDisp);
                // The score text is written as stored and may be overwritten just below.
                exlParamExcelFile.Write(intParamRowIndex,intParamColumnIndex_Start + 14, 	MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]));
                //課題52対応（テンプークラス変更）ここまで
                // 文字列印刷
                string strComOut = CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]),blnCommentShow);
                string strTokutenOut = MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]);
                // If the shortened comment contains either setting string read in EXECUTE and the
                // score field is empty, the score cell is overwritten with "0".
                if (strComOut.Contains(mCommentStr) || strComOut.Contains(mCommentStr2)) {
                        if (string.IsNullOrEmpty(strTokutenOut)) {
                        exlParamExcelFile.Write(intParamRowIndex,intParamColumnIndex_Start + 14, "0");
                    }
                }
                exlParamExcelFile.Write(intParamRowIndex,intParamColumnIndex_Start + 16, strComOut);
                //課題52対応（テンプークラス変更）ここまで
                exlParamExcelFile.TextFit(intParamRowIndex,intParamColumnIndex_Start + 16);
            } else {
                // No-result layout: ruled cells replace the rank, record/score and comment
                // columns.
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 10, intParamRowIndex, intParamColumnIndex_Start +10);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 12, intParamRowIndex, intParamColumnIndex_Start +14);
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex_Start + 16, intParamRowIndex, intParamColumnIndex_Start +16);
            }
            // スポ大：8
            // フォントサイズ指定
            ExcelWriteFormat formatCell8Font = new ExcelWriteFormat();
            formatCell8Font.SetFontSize = 8;
            // The 8-point font is set on the row below this one across columns start to start+16,
            // ahead of anything written there later.
            exlParamExcelFile.SetFormat(intParamRowIndex +1, intParamColumnIndex_Start, intParamRowIndex +1, intParamColumnIndex_Start +16, formatCell8Font);
        }

        // 課題53対応（テンプークラス変更）
        /// <summary>
        /// 位置を初期化
        /// 繰り返されるループの途中でbreakすると影響が出る為、並列でもたせる
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFirst(ref int intParamRowIndex) {
            // Starts a fresh row pair at the given row: left column, both row markers set to that
            // row, and RecordCount 1. The row index itself is not changed.
            PosCol = 1;
            PosNextRow = intParamRowIndex;
            PosDefaltRow = intParamRowIndex;
            RecordCount = 1;
        }
        /// <summary>
        /// 位置情報を元に右列、左列の印字位置を決定
        /// </summary>
        /// <param name="intParamRowIndex">intRowIndex_Tmp 現在の印字行</param>
        /// <remarks></remarks>
        private void SetPositionNext(ref int intParamRowIndex) {
            int intAmari;
            // Called after each block. An odd RecordCount means the block was in the left column,
            // so the index returns to the pair's top row and PosCol becomes 19. An even count
            // means the right block is done, so the index moves 2 rows below the taller block and
            // back to column 1. For example, with top row 10, a left block ending at 20 and a
            // right block ending at 18, the right block starts at 10 and the next pair at 22.
            Math.DivRem(RecordCount, 2, out intAmari);
            switch (intAmari)
            {
                case 1: //右列に移動しろ
                    // PosNextRow keeps the lowest row reached by either block of the pair.
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = PosDefaltRow;
                    // PosCol = 左列か右列
                    PosCol = 19;
                    break;
                case 0: //左列に移動しろ
                    // 次に印字する行決定
                    if (PosNextRow < intParamRowIndex)
                    {
                        PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = PosNextRow + 2;
                    PosDefaltRow = intParamRowIndex;
                    PosNextRow = intParamRowIndex;
                    //Start行初期化
                    PosCol = 1;
                    break;
            }
            // The count rises after every block, so its parity always tells which column comes
            // next.
            RecordCount = RecordCount + 1;
        }
        
        /// <summary>
        /// ラウンドで改ページ
        /// </summary>
        /// <param name="intParamRowIndex">intRowIndex_Tmp 現在の印字行</param>
        /// <remarks>右列が空欄の時は次の行へ</remarks>
        private void SetPositionRound(ref int intParamRowIndex) {
            int intAmari;
            // Acts only when the next block would go into the right column, closing the pair the
            // same way SetPositionNext does. When the left column is next, the index is already
            // below the previous pair.
            Math.DivRem(RecordCount, 2, out intAmari);
            switch (intAmari)
            {
                //右列空欄の時に次の行へ(左列は改ページしたら必ず空欄なので、処理を分けている）
                case 0:
                    // 構成メソッド呼び出し
                    this.SetPositionNext(ref intParamRowIndex);
                    break;
                case 1:
                    break;
            }
        }
        
        /// <summary>
        /// Sets the index to the row used for the lap table and the print area. With odd
        /// RecordCount the last pair is closed and PosNextRow is 2 past the taller block's end, so
        /// the result is 1 past that end. With even RecordCount only a left block is open, and the
        /// result is its end row. When no group was printed, RecordCount is 1 and the index ends
        /// one row above the first block position.
        /// </summary>
        private void SetPositionFinal(ref int intParamRowIndex) {
            int intAmari;
            Math.DivRem(RecordCount, 2, out intAmari);
            switch (intAmari)
            {
                case 1:
                    intParamRowIndex = PosNextRow - 1;
                    break;
                case 0:
                    intParamRowIndex = PosNextRow;
                    break;
            }
        }
        // 課題53対応（テンプークラス変更）ここまで
    }
}
