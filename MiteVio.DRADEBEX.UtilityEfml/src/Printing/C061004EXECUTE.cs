/*
 * Writes team and member rows from the views returned by SQLRelayTeam and SQLRelayKyogisya into
 * Excel workbooks, with lane blocks laid out three across. EXECUTE picks one of three layouts by
 * PrintingFormFLG: one workbook per ROUNDNO, one workbook for all rows, or one copied sheet in a
 * shared workbook. Each layout walks the distinct ROUNDNO/KUMINO pairs in order, adds page breaks
 * with a label, and hands each pair to OutputROUNDKUMI. The SetPosition helpers share PosCol,
 * PosNextRow, PosDefaltRow, RecordCount and m_IsFinalRow, so their calls must keep the order
 * shown. m_AdvancingType and mRecordingUnits exist only while EXECUTE runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Microsoft.VisualBasic;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// リザルトリスト作成のメッソド呼出し
    /// </summary>
    /// <remarks>
    /// ■機能説明　リザルトリストを作成する
    /// </remarks>
    /// <history>
    /// ●履歴
    /// [新規作成]2013.06.01
    /// </history>
    internal class C061004EXECUTE : C061002EXECUTE
    {
        #region プロパティー

        /// <summary>
        /// Label returned by GetRoundTyakudoriStr for the pair being written; it is passed to
        /// AddPageBreakPointRoundmei at each page break, so it must be refreshed before that break
        /// is added.
        /// </summary>
        private string m_RoundMei_Chakudori = string.Empty;

        /// <summary>
        /// Set true by SetPositionNext only when the third block of a line closes. That case leaves
        /// PosNextRow one row past the blocks, so the callers subtract one after SetPositionFinal
        /// to end the print area on the last written row.
        /// </summary>
        private bool m_IsFinalRow = false; //Final行の設定

        /// <summary>
        /// 通過タイトルの結果区分構造体名
        /// </summary>
        /// <remarks>
        /// ・フィールド
        /// ・コンストラクタで初期化
        /// </remarks>
        private AdvancingType m_AdvancingType;

        #endregion

        #region メソッド

        /// <summary>
        /// リザルトリスト作成のメッソド呼出し
        /// </summary>
        /// <remarks>
        /// ■機能説明　リザルトリストを作成する
        /// </remarks>
        /// <history>
        /// ●履歴
        /// [新規作成]2013.06.01
        /// </history>
        internal void EXECUTE()
        {
            // Both helper objects are created on every call and dropped on success and on failure
            // alike, so OutputTeamList and OutputJyuniList only work while EXECUTE is running.
            try
            {
                //記録単位処理クラスのインスタンス生成
                this.mRecordingUnits = new RecordingUnits();
                //通過タイトルの結果区分構造体情報取得
                m_AdvancingType = new AdvancingType();
                //リレーチーム情報取得
                System.Data.DataView RelayTeamView = this.SQLRelayTeam();
                //リレー競技者情報取得
                System.Data.DataView RelayKyogisyaView = this.SQLRelayKyogisya();

                // Last column of the print area: lane blocks start at columns 1, 12 and 23 and
                // each spans ten columns, so the third ends at 23 + 9 = 32.
                int ExcelRightEndCol = 32; //最終ページ 終わり列
                //出力帳票の区分による処理
                switch (this.PrintingFormFLG) {
                    case BaseInfo.PrintingForm.Calendar:
                        //カレンダー別の作成
                        this.ExecuteCalendaer(RelayTeamView, RelayKyogisyaView, ExcelRightEndCol);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        //競技別の一括作成
                        this.ExecuteAll(RelayTeamView, RelayKyogisyaView, ExcelRightEndCol);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        //ﾌﾟﾛｸﾞﾗﾑリザルト用
                        this.ExecuteAllProgramResult(RelayTeamView, RelayKyogisyaView, ExcelRightEndCol);
                        break;
                }

                this.mRecordingUnits = null;
                this.m_AdvancingType = null;
            }
            catch (Exception ex) {
                this.mRecordingUnits = null;
                this.m_AdvancingType = null;
                throw ex;
            }
        }
        /// <summary>
        /// プログラムリザルト用を作成
        /// 一括作成
        /// </summary>
        /// <param name="RelayTeamView">チーム情報</param>
        /// <param name="RelayKyogisyaView">競技者情報</param>
        /// <param name="ExcelRightEndCol">印刷範囲最終列</param>
        private void ExecuteAllProgramResult(System.Data.DataView RelayTeamView, System.Data.DataView RelayKyogisyaView, int ExcelRightEndCol)
        {
            // Declared outside the try so the catch can dispose a workbook that was already
            // created when the failure happened; on success EndJob is the last call made on it and
            // only the reference is dropped.
            ExcelExClass ExcelFile = null;
            try
            {
                //ﾌﾟﾛｸﾞﾗﾑ一括の項目Index取得
                this.ValueAllResultListSeetIndex = MiteVio.DRADEBEX.UtilityEfml.BaseInfo.AllResultListSeetIndex.C061004;
                // The same path is given for both path arguments, while the other layouts pass a
                // template path and a separate output path.
                string SavePath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, SavePath, SavePath);

                ExcelFile.Open();

                // SheetCopy returns the number of the new sheet, which is selected so the writes
                // that follow go to the copy and not to the sheet it was copied from.
                int SheetMakeNo = ExcelFile.SheetCopy((int)this.ValueAllResultListSeetIndex);
                ExcelFile.SheetsSelect(SheetMakeNo);
                int EventNo;
                int TitleID;
                // The sheet name is ValueKYOGINO, an underscore and the name returned by
                // SQL_Kyogimei; for example 12 and a name N give "12_N".
                ExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.SQL_Kyogimei(out EventNo, out TitleID));

                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();

                // The row returned here is kept in PosRow and anchors the print area at the end.
                int PosRow = Output_Header3(ExcelRightEndCol, ExcelFile);
                List<string> CommentList = new List<string>();

                int ExcelRow = PosRow;

                // ToTable(true, ...) keeps one row per distinct ROUNDNO/KUMINO pair. The sort
                // makes the loop visit them by ROUNDNO first and then by KUMINO, so all pairs of a
                // ROUNDNO come one after another.
                System.Data.DataTable RoundTeamNoDataTable = RelayTeamView.ToTable(true, "ROUNDNO", "KUMINO");
                System.Data.DataView RoundTeamNoView = new DataView(RoundTeamNoDataTable);
                RoundTeamNoView.Sort = "ROUNDNO,KUMINO";
                // No holds the ROUNDNO that last got a heading; it stays int.MinValue only when
                // the view is empty.
                int No = int.MinValue; 
                System.Data.DataRow RelayTeamRow;
                int RoundNo;
                int KumiNo;
                System.Data.DataRow KyogisyaRow = null;
                System.Data.DataTable RoundKumiDaraTable;
                System.Data.DataView KumiView;
                System.Data.DataRow RoundTyakudoriRow;

                
                // Seeding No with the first ROUNDNO makes the first pair look unchanged, which is
                // why the loop also tests i == 0.
                if (0 < RoundTeamNoView.Count) {
                    RelayTeamRow = RoundTeamNoView[0].Row;
                    No = MyParse.TO_Int(RelayTeamRow["ROUNDNO"]);
                }

                // Moves ExcelRow one row down and resets the shared position state before anything
                // is laid out.
                this.SetPositionFirst(ref ExcelRow);
                
                for (int i = 0; i < RoundTeamNoView.Count; i++) {

                    RelayTeamRow = RoundTeamNoView[i].Row;
                    RoundNo = MyParse.TO_Int(RelayTeamRow["ROUNDNO"]);
                    KumiNo = MyParse.TO_Int(RelayTeamRow["KUMINO"]);
                    // This RowFilter is set on the caller's team view itself and stays on it after
                    // the loop, holding the last pair.
                    RelayTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", 
                                                                  RoundNo, KumiNo);

                    // ToTable copies the filtered rows, so KumiView no longer follows later filter
                    // changes; it takes over the same Sort.
                    RoundKumiDaraTable = RelayTeamView.ToTable();
                    KumiView = new System.Data.DataView(RoundKumiDaraTable);
                    KumiView.Sort = RelayTeamView.Sort;

                    //着取テーブルの取得
                    //順位に使用したい為、最初の行のみ取得する
                    RoundTyakudoriRow = RelayTeamView[0].Row;
                    // The first filtered row of the pair supplies the label; the pair was taken
                    // from this data, so the filter never leaves the view empty here.
                    m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(RoundTyakudoriRow, true);


                    // A new ROUNDNO gets a page break, its label, a heading row built from the
                    // pair's first row, a spacer row of height 6 and a fresh position start. A
                    // further KUMINO of the same ROUNDNO gets only the page break and label.
                    if (i == 0 || No != RoundNo) {
                        ExcelFile.AddPageBreakPoint(ExcelRow);
                        ExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                        No = RoundNo;

                        KyogisyaRow = KumiView[0].Row;

                        OutputTyakudori2(KyogisyaRow, ExcelRow, 1, ExcelFile, true);
                        // Example: a heading at row 10 makes row 11 the spacer, and
                        // SetPositionFirst moves on to row 12, where OutputROUNDKUMI writes the
                        // pair's heading.
                        ExcelRow++;
                        ExcelFile.SetRowHeight(ExcelRow, 1, 6, ExcelFormat); //ヘッダー行を入れるための余白
                        this.SetPositionFirst(ref ExcelRow);
                    } else {
                        ExcelFile.AddPageBreakPoint(ExcelRow);
                        ExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    }
                    // ExcelRow comes back below everything written for the pair, and the next page
                    // break goes there.
                    this.OutputROUNDKUMI(KumiView, RelayKyogisyaView, ExcelFile, ref ExcelRow);
                }

                // SetPositionFinal puts ExcelRow on PosNextRow; after a closed line of three that
                // row is one too far, which the m_IsFinalRow check takes back.
                this.SetPositionFinal(ref ExcelRow);
                if (this.m_IsFinalRow) {
                    ExcelRow--;
                }
                // The print area ends one row above ExcelRow and at column ExcelRightEndCol, and
                // SetPrintLine gets ExcelRow itself.
                ExcelFile.SetPrintArea(1, PosRow, PosRow + 1, 1, ExcelRow - 1, ExcelRightEndCol);
                ExcelFile.SetPrintLine(ExcelRow);

                // CommentCov's footer text is compared with the fixed label literal and only other
                // text goes to the left footer; the "&07" prefix is Excel's header and footer code
                // for a 7-point font.
                string FooterText = this.CommentCov.FooterText();

                //凡例の文字列ではない場合は、フッタに出力
                if (FooterText.CompareTo("凡例 ") != 0)
                {
                    //フッタにコメントとして出力する
                    ExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    // When the text equals the literal, the left footer is set to empty text.
                    ExcelFile.PageLeftFooder("");
                }
                // Clearing the list after the footer is built keeps this sheet's entries out of
                // the next footer built from CommentCov.
                this.CommentCov.ListClear();
                ExcelFile.InsertRoundTyakudoriMei();
                // When this is the last program output, sheets 35 down to 1 are deleted; counting
                // down means deleting a sheet never renumbers the lower sheets still to be
                // deleted, so each position from 35 to 1 is removed once.
                if (this.ValueAllProgramResultOutputLast){
                    for (int sn = 35; sn > 0; sn--)
                    {
                        ExcelFile.DeleteSheet(sn);
                    }
                }
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);

                ExcelFile = null;
            }
            catch (Exception ex) {
                // Only a workbook that was created is disposed; the exception then goes back to
                // EXECUTE, which clears its own fields and rethrows.
                if (!(ExcelFile == null)) {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ順、競技順作成
        /// 一括作成
        /// </summary>
        /// <param name="RelayTeamView">チーム情報</param>
        /// <param name="RelayKyogisyaView">競技者情報</param>
        /// <param name="ExcelRightEndCol">印刷範囲最終列</param>
        /// <remarks>
        /// ExcelFile.SetRowHeight(対象行, 開始列, 高さ);
        /// ExcelFile.TextFit(対象行, 開始列) : セルの自動縮小を行う
        /// ExcelFile.MergeCells() : 結合
        /// ExcelFile.MergeCellsTextFit(対象行, 開始列, 終了行, 終了列)：結合して自動縮小
        /// </remarks>
        private void ExecuteAll(System.Data.DataView RelayTeamView, System.Data.DataView RelayKyogisyaView, int ExcelRightEndCol)
        {
            // Declared outside the try so the catch can dispose it; on success only the reference
            // is dropped after EndJob.
            ExcelExClass ExcelFile = null;
            try
            {
                // The workbook starts from the fixed template under the Printing folder and gets
                // ValueHtmlOutputPath as its other path; no sheet is copied or selected in this
                // layout.
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\061004リザルトリスト（リレー３列ふりがな無）.xls"), this.ValueHtmlOutputPath);
                ExcelFile.Open();
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();

                int PosRow = Output_Header3(ExcelRightEndCol, ExcelFile);
                List<string> CommentList = new List<string>();

                int ExcelRow = PosRow;

                // Distinct ROUNDNO/KUMINO pairs in sorted order, handled as in
                // ExecuteAllProgramResult.
                System.Data.DataTable RoundTeamNoDataTable = RelayTeamView.ToTable(true, "ROUNDNO", "KUMINO");
                System.Data.DataView RoundTeamNoView = new DataView(RoundTeamNoDataTable);
                RoundTeamNoView.Sort = "ROUNDNO,KUMINO";
                int No = int.MinValue;
                System.Data.DataRow RelayTeamRow;
                int RoundNo;
                int KumiNo;
                System.Data.DataRow KyogisyaRow = null;
                System.Data.DataTable RoundKumiDaraTable;
                System.Data.DataView KumiView;
                System.Data.DataRow RoundTyakudoriRow;

                if (0 < RoundTeamNoView.Count) {
                    RelayTeamRow = RoundTeamNoView[0].Row;
                    No = MyParse.TO_Int(RelayTeamRow["ROUNDNO"]);
                }

               this.SetPositionFirst(ref ExcelRow);

                // Each pass writes one pair, again filtering the caller's team view and copying
                // the match into KumiView.
                for (int i = 0; i < RoundTeamNoView.Count; i++) {
                    RelayTeamRow = RoundTeamNoView[i].Row;
                    RoundNo = MyParse.TO_Int(RelayTeamRow["ROUNDNO"]);
                    KumiNo = MyParse.TO_Int(RelayTeamRow["KUMINO"]);
                    RelayTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, KumiNo);

                    RoundKumiDaraTable = RelayTeamView.ToTable();
                    KumiView = new System.Data.DataView(RoundKumiDaraTable);
                    KumiView.Sort = RelayTeamView.Sort;

                    //着取テーブルの取得
                    //順位に使用したい為、最初の行のみ取得する
                    RoundTyakudoriRow = RelayTeamView[0].Row;
                    m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(RoundTyakudoriRow, true);


                    // Example: pairs (1,1), (1,2), (2,1) give a break with heading for (1,1) and
                    // (2,1) and a plain break with the label for (1,2).
                    if (i == 0 || No != RoundNo) {
                        ExcelFile.AddPageBreakPoint(ExcelRow);
                        ExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                        No = RoundNo;

                        KyogisyaRow = KumiView[0].Row;

                        OutputTyakudori2(KyogisyaRow, ExcelRow, 1, ExcelFile, true);
                        ExcelRow++;
                        ExcelFile.SetRowHeight(ExcelRow, 1, 6, ExcelFormat); //ヘッダー行を入れるための余白
                        this.SetPositionFirst(ref ExcelRow);
                    } else {
                        ExcelFile.AddPageBreakPoint(ExcelRow);
                        ExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    }
                    this.OutputROUNDKUMI(KumiView, RelayKyogisyaView, ExcelFile, ref ExcelRow);
                }

                // Same end step as in the program layout: Row goes to PosNextRow and loses one row
                // after a closed line of three.
                this.SetPositionFinal(ref ExcelRow);
                if (this.m_IsFinalRow) {
                    ExcelRow--;
                }
                //印刷範囲セット
                ExcelFile.SetPrintArea(1, PosRow, PosRow + 1, 1, ExcelRow - 1, ExcelRightEndCol);  //印刷範囲
                ExcelFile.SetPrintLine(ExcelRow);  //印刷範囲

                string FooterText = this.CommentCov.FooterText();

                //凡例の文字列ではない場合は、フッタに出力
                if (FooterText.CompareTo("凡例 ") != 0)
                {
                    //フッタにコメントとして出力する
                    ExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                } 
                else
                {
                    ExcelFile.PageLeftFooder("");
                }
                //登録済みコメントのリストクリア
                this.CommentCov.ListClear();
                // Unlike the program layout, no sheets are deleted before printing is switched on
                // and the job is ended.
                ExcelFile.InsertRoundTyakudoriMei();
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);

                ExcelFile = null;
            }
            catch (Exception ex) {
                if (!(ExcelFile == null)) {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ順、競技順作成
        /// ｶﾚﾝﾀﾞｰ作成
        /// </summary>
        /// <param name="RelayTeamView">チーム情報</param>
        /// <param name="RelayKyogisyaView">競技者情報</param>
        /// <param name="ExcelRightEndCol">印刷範囲最終列</param>
        private void ExecuteCalendaer(System.Data.DataView RelayTeamView, System.Data.DataView RelayKyogisyaView, int ExcelRightEndCol)
        {
            try {
                // One pass per distinct ROUNDNO in ascending order, each producing its own
                // workbook through ExecuteRound.
                System.Data.DataTable RoundNoDataTable = RelayTeamView.ToTable(true, "ROUNDNO");
                System.Data.DataView RoundView = new DataView(RoundNoDataTable);
                RoundView.Sort = "ROUNDNO";
                int RoundNo;
                System.Data.DataTable SriteRelayTeamDataTable;
                System.Data.DataView SriteRelayTeamView;

                for (int i = 0; i < RoundView.Count; i++) {
                    // When printing only, each workbook after the first waits three seconds before
                    // it is built; the first is never delayed.
                    if (!(i == 0) && this.ValueOutputFlg == MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.PrintOnly) {
                        System.Threading.Thread.Sleep(3000);
                    }
                    RoundNo = MyParse.TO_Int(RoundView[i].Row["ROUNDNO"]);
                    // The filter is replaced on each pass, and the copy made by ToTable gives
                    // ExecuteRound a view it can filter further without touching the caller's
                    // view.
                    RelayTeamView.RowFilter = string.Format("ROUNDNO = {0}", RoundNo);

                    SriteRelayTeamDataTable = RelayTeamView.ToTable();
                    SriteRelayTeamView = new System.Data.DataView(SriteRelayTeamDataTable);
                    // The copy keeps the same Sort, so rows reach ExecuteRound in the same order
                    // as in the caller's view.
                    SriteRelayTeamView.Sort = RelayTeamView.Sort;
                    this.ExecuteRound(SriteRelayTeamView, RelayKyogisyaView, RoundNo, ExcelRightEndCol);
                }

            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Roundに対しての作成
        /// </summary>
        /// <param name="RelayTeamView">チーム情報</param>
        /// <param name="RelayKyogisyaView">競技者情報</param>
        /// <param name="RoundNo">作成対象の決勝回</param>
        /// <param name="ExcelRightEndCol">印刷範囲最終列</param>
        private void ExecuteRound(System.Data.DataView RelayTeamView, System.Data.DataView RelayKyogisyaView, int RoundNo, int ExcelRightEndCol)
        {
            ExcelExClass ExcelFile = null;
            try {
                // Template and output path are built from the same relative file name.
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\061004リザルトリスト（リレー３列ふりがな無）.xls"), this.GetOutPath("\\Printing\\061004リザルトリスト（リレー３列ふりがな無）.xls"));
                ExcelFile.Open();
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();

                // Sheet 1 is selected before the header is written.
                ExcelFile.SheetsSelect(1);

                int PosRow = Output_Header3(ExcelRightEndCol, ExcelFile);

                // All rows here share RoundNo, so the distinct pairs differ only by KUMINO.
                System.Data.DataTable RoundTeamNoDataTable = RelayTeamView.ToTable(true, "ROUNDNO", "KUMINO");
                System.Data.DataView RoundTeamNoView = new DataView(RoundTeamNoDataTable);
                RoundTeamNoView.Sort = "ROUNDNO,KUMINO";
                System.Data.DataTable RoundKumiDaraTable;
                System.Data.DataView KumiView;
                System.Data.DataRow RelayTeamRow;
                int KumiNo;
                // Writing starts one row below the row returned by Output_Header3.
                int ExcelRow = PosRow + 1;

                //'重複を避けるためにコメント用リスト取得
                List<string> CommentList = new List<string>();

                //着取テーブルの取得
                //順位に使用したい為、最初の行のみ取得する
                RelayTeamRow = RelayTeamView[0].Row;
                // The view is a per-round copy holding at least one row, because the round was
                // taken from the same data, so index 0 exists.
                m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(RelayTeamRow, true);

                // One page break with the round label goes before the heading; this layout writes
                // the heading with OutputTyakudori, once per workbook.
                ExcelFile.AddPageBreakPoint(ExcelRow);
                ExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);

                //着取情報出力
                OutputTyakudori(RelayTeamRow, ExcelRow, 1, ExcelFile, true);
                // Example: a heading at row 6 makes row 7 the spacer and row 8 the first row for
                // OutputROUNDKUMI; no SetPositionFirst call is made here, and OutputROUNDKUMI
                // calls it after its own heading.
                ExcelRow++;

                ExcelFile.SetRowHeight(ExcelRow, 1, 6, ExcelFormat); //ヘッダー行を入れるための余白
                ExcelRow++;

                // Each KUMINO gets a page break with the same round label before its blocks.
                for (int i = 0; i < RoundTeamNoView.Count; i++) {
                    //このタイミングで改ページ
                    KumiNo = MyParse.TO_Int(RoundTeamNoView[i].Row["KUMINO"]);
                    // RoundNo comes from the parameter; this filter narrows the per-round copy,
                    // not the caller's view.
                    RelayTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}",RoundNo, KumiNo);

                    RoundKumiDaraTable = RelayTeamView.ToTable();
                    KumiView = new System.Data.DataView(RoundKumiDaraTable);
                    KumiView.Sort = RelayTeamView.Sort;

                    ExcelFile.AddPageBreakPoint(ExcelRow);
                    ExcelFile.AddPageBreakPointRoundmei(this.m_RoundMei_Chakudori);
                    this.OutputROUNDKUMI(KumiView, RelayKyogisyaView, ExcelFile, ref ExcelRow);
                }

                // Row is fixed on PosNextRow before the footer; the m_IsFinalRow correction below
                // is independent of the comment list, so doing it after ListClear gives the same
                // row.
                this.SetPositionFinal(ref ExcelRow);
                //フッタにコメント表示
                string FooterText = this.CommentCov.FooterText();

                //凡例の文字列ではない場合は、フッタに出力
                if (FooterText.CompareTo("凡例 ") != 0)
                {
                    //フッタにコメントとして出力する
                    ExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    ExcelFile.PageLeftFooder("");
                }
                //登録済みコメントのリストクリア
                this.CommentCov.ListClear();
                if (this.m_IsFinalRow) {
                    ExcelRow--;
                }

                ExcelFile.SetPrintArea(1, PosRow, PosRow + 1, 1, ExcelRow - 1, ExcelRightEndCol);  //印刷範囲
                ExcelFile.SetPrintLine(ExcelRow);  //印刷範囲

                //シートタイトルを着取名に変更
                ExcelFile.InsertRoundTyakudoriMei();
                // Printing is not switched on with AllSheetPrintOn in this layout; EndJob is the
                // last call on the workbook.
                ExcelFile.EndJob(this.ValueCyohyoID);

                ExcelFile = null;
            }
            catch (Exception ex) {
                if (!(ExcelFile == null)) {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }
        }


        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ順、競技順作成
        /// </summary>
        /// <param name="RelayTeamView">チーム情報</param>
        /// <param name="RelayKyogisyaView">競技者情報</param>
        /// <param name="ExcelFile">Excelファイルの管理クラス</param>
        /// <param name="ExcelRow">対象行</param>
        private void OutputROUNDKUMI(System.Data.DataView RelayTeamView, System.Data.DataView RelayKyogisyaView, ExcelExClass ExcelFile, ref int ExcelRow)
        {
            try {
                // The view holds one ROUNDNO/KUMINO pair, so its first row gives both numbers and
                // the first LANE.
                System.Data.DataRow RelayTeamRow = RelayTeamView[0].Row;

                int RoundNo = MyParse.TO_Int(RelayTeamRow["ROUNDNO"]);
                int KumiNo = MyParse.TO_Int(RelayTeamRow["KUMINO"]);
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();

                // The pair's heading goes at the current row and column with row height 13, and
                // SetPositionFirst then opens a new line of blocks below it.
                OutputKumi2(RoundNo, KumiNo, ExcelRow, this.PosCol, ExcelFile);
                ExcelFile.SetRowHeight(ExcelRow, 1, 13, ExcelFormat); //13行 競技組み見出し
                this.SetPositionFirst(ref ExcelRow);
                int PmLane;
                int pm_ROUNDLANE2;
                // RoundChkLane gives the first lane number and the lane count for the round;
                // blocks run from PmLane to PmLane + count - 1.
                XmlCov.RoundChkLane(RoundNo, out PmLane, out pm_ROUNDLANE2);
                //レーン数が最大値の場合は設定ファイルのレーン数を使用する
                if (pm_ROUNDLANE2 == this.LaneMax)
                {
                    // When the count equals LaneMax, the value from Lane_Num is used; if that
                    // parses to int.MinValue, LaneMax is kept. Example: LaneMax 9 and Lane_Num 8
                    // give 8 blocks.
                    pm_ROUNDLANE2 = MyParse.TO_Int(PrivateProFile.Lane_Num);
                    if (pm_ROUNDLANE2 == int.MinValue) {
                        pm_ROUNDLANE2 = this.LaneMax;
                    }
                }
                int proglane = MyParse.TO_Int(RelayTeamRow["LANE"]);
                // A first row whose LANE parses to int.MinValue means the pair has no lanes set,
                // and every lane in the range is drawn as a blank block.
                if (proglane == int.MinValue) {
                    //ブランクレーン出力
                    for (int i = PmLane; i < PmLane + pm_ROUNDLANE2; i++) {

                        // Each blank block is drawn at the current row and column, then
                        // SetPositionNext moves to the next of three columns or down to a new
                        // line.
                        OutputBrankLane(ref ExcelRow, PosCol, ExcelFile, i, RoundNo);
                        SetPositionNext(ref ExcelRow);

                    }
                    // SetPositionRound drops below the tallest block, and SetPositionFirst opens a
                    // new line for the empty record table sized to the lane count.
                    SetPositionRound(ref ExcelRow);
                    SetPositionFirst(ref ExcelRow);

                    OutputKirokuBrankList(ref ExcelRow, pm_ROUNDLANE2, ExcelFile);
                    // Example: SetPositionFirst leaves Row R and the table ends at R + 3;
                    // SetPositionNext stores R + 3 in PosNextRow and returns to R;
                    // SetPositionRound then moves to R + 4 for the next pair.
                    SetPositionNext(ref ExcelRow);
                    SetPositionRound(ref ExcelRow);

                }else {

                    //ﾌﾟﾛｸﾞﾗﾑ情報がある場合
                    bool igiBLANK = this.ProgramListCheck(ref RelayTeamView);
                    // When ProgramListCheck returns true, lanes and team rows are merged: j walks
                    // the rows while i walks the lanes, so the rows must come in ascending LANE
                    // order inside the range. Example: lanes 1 to 4 and rows with LANE 2 and 4
                    // give blank, team, blank, team.
                    if (igiBLANK) {
                        //ﾌﾟﾛｸﾞﾗﾑﾃﾞｰﾀがセットされていても、何かコメントをそのﾚｰﾝにセットしている場合は記録等を出力せず、プログラム情報を表示
                        bool BLANK;
                        int j = 0;
                        //'実際の連数で回す
                        for (int i = PmLane; i < PmLane + pm_ROUNDLANE2; i++) {
                            BLANK = true;
                            //'連数がプログラム情報以下か
                             if (j < RelayTeamView.Count) {
                                // A row is used only when its LANE equals the current lane;
                                // otherwise j stays on it and the lane is drawn blank.
                                RelayTeamRow = RelayTeamView[j].Row;
                                proglane = MyParse.TO_Int(RelayTeamRow["LANE"]);
                                if (proglane == i) {
                                    //プログラム情報をExcelに出力
                                    ExcelRow = OutputTeamList(RelayTeamRow, RelayKyogisyaView, ExcelRow, PosCol, ExcelFile, RoundNo, KumiNo, false);
                                    BLANK = false;
                                    j++;
                                }

                            }

                            //'BLANK=Trueの場合ブランクﾚｰﾝ出力
                            if (BLANK) {
                                // The blank block uses the three-row header variant, the same as a
                                // team block, so its placeholder rows line up with team blocks
                                // beside it.
                                OutputBrankLane2(ref ExcelRow, PosCol, ExcelFile, i, RoundNo);
                            }

                            SetPositionNext(ref ExcelRow);
                        }
                        SetPositionRound(ref ExcelRow);
                        SetPositionFirst(ref ExcelRow);

                        // Same empty record table and step down to the next pair as in the no-lane
                        // case.
                        OutputKirokuBrankList(ref ExcelRow, pm_ROUNDLANE2, ExcelFile);
                        SetPositionNext(ref ExcelRow);
                        SetPositionRound(ref ExcelRow);
                    } else {
                        //プログラム情報を記録情報にセットしてる場合、プログラム情報を表示（なおかつ上部の記録もセットされてる）
                        for (int i = 0; i < RelayTeamView.Count; i++) {
                            // Only the rows present are written, one block each, and no empty
                            // record table follows; igiBLANK is false on this path, so ProgramChk
                            // is false here too.
                            RelayTeamRow = RelayTeamView[i].Row;
                            proglane = MyParse.TO_Int(RelayTeamRow["LANE"]);
                            ExcelRow = OutputTeamList(RelayTeamRow, RelayKyogisyaView, ExcelRow, PosCol, ExcelFile, RoundNo, KumiNo, igiBLANK);
                            SetPositionNext(ref ExcelRow);
                        }
                        SetPositionRound(ref ExcelRow);
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ情報がない場合の情報出力
        /// </summary>
        /// <param name="ExcelRow">行</param>
        /// <param name="PosCol">列</param>
        /// <param name="ExcelFile">ﾌｧｲﾙ情報</param>
        /// <param name="Lane">ﾚｰﾝ</param>
        /// <param name="RoundNo">回数</param>
        private void OutputBrankLane(ref int ExcelRow, int PosCol, ExcelExClass ExcelFile, int Lane, int RoundNo)
        {
            try {
                LaneHeader(ExcelRow, PosCol, ExcelFile, true, Lane);
                // With ProgramChk true the header takes two rows, lane label and column labels, so
                // the placeholder rows start two rows down.
                ExcelRow = ExcelRow + 2;
                BrankTeam(ref ExcelRow, ExcelFile);
                // ExcelRow - 1 is the last placeholder row, because BrankTeam leaves ExcelRow one
                // below it; the line spans the block's ten columns.
                ExcelFile.Line(ExcelRow - 1, PosCol, ExcelRow - 1, PosCol + 9);
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ情報がない場合の情報出力
        /// </summary>
        /// <param name="ExcelRow">行</param>
        /// <param name="PosCol">列</param>
        /// <param name="ExcelFile">ﾌｧｲﾙ情報</param>
        /// <param name="Lane">ﾚｰﾝ</param>
        /// <param name="RoundNo">回数</param>
        private void OutputBrankLane2(ref int ExcelRow, int PosCol, ExcelExClass ExcelFile, int Lane, int RoundNo)
        {
            try {
                // Differs from OutputBrankLane only by the three-row header variant, so the offset
                // is three and the lane label sits two columns right.
                LaneHeader(ExcelRow, PosCol, ExcelFile, false, Lane);
                ExcelRow = ExcelRow + 3;
                BrankTeam(ref ExcelRow, ExcelFile);
                ExcelFile.Line(ExcelRow - 1, PosCol, ExcelRow - 1, PosCol + 9);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// ﾚｰﾝヘッダー情報
        /// </summary>
        /// <param name="Row">行位置</param>
        /// <param name="ColSt">列位置</param>
        /// <param name="ExcelFile">ﾌｧｲﾙ</param>
        /// <param name="ProgramChk">ﾌﾟﾛｸﾞﾗﾑ情報が存在するか</param>
        /// <remarks></remarks>
        private void LaneHeader(int Row, int ColSt, ExcelExClass ExcelFile, bool ProgramChk, int Lane)
        {
            try {
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();
                // Row is a copy, so the increments below only place the writes inside this method;
                // callers add their own offset of 2 or 3.
                ExcelFormat.SetFontSize = 9;
                ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                ExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
                if (ProgramChk) {

                    // Row heights belong to the whole sheet row, so only the block in column 1
                    // sets them; blocks at 12 and 23 share the same rows.
                    if (ColSt == 1) {
                        ExcelFile.SetRowHeight(Row, ColSt, 11.0, ExcelFormat); //プログラムのみのチーム情報にはふりがなは無い
                    }
                    ExcelFile.Write2(Row, ColSt, Lane.ToString() + "ﾚｰﾝ", ExcelFormat);

                } else {
                    // With ProgramChk false the lane label goes two columns right and the next row
                    // becomes an empty merged cell over five columns, where OutputTeamList later
                    // writes the team name.
                    ExcelFile.Write2(Row, ColSt + 2, Lane.ToString() + "ﾚｰﾝ", ExcelFormat);
                    if (ColSt == 1) {
                        ExcelFile.SetRowHeight(Row, ColSt, 11.0, ExcelFormat);
                        ExcelFile.SetRowHeight(Row + 1, ColSt, 11, ExcelFormat);
                    }
                    Row += 1;
                    ExcelFile.MergeCellsTextFit(Row, ColSt, Row, ColSt + 4, "");
                }

                Row += 1;
                ExcelFormat.Clear();
                ExcelFormat.SetFontSize = 7;
                ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
                ExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
                // Column labels sit at offsets 0, 2, 4 and 7, the same offsets that OutputTeamList
                // and BrankTeam write member cells to.
                ExcelFile.Write2(Row, ColSt, "ｵｰﾀﾞｰ", ExcelFormat);
                ExcelFile.Write2(Row, ColSt + 2, "ﾅﾝﾊﾞｰ", ExcelFormat);
                ExcelFile.Write2(Row, ColSt + 4, "氏名", ExcelFormat);
                // This label at offset 7 is written again by the branch below, either as the same
                // text or as empty text.
                ExcelFile.Write2(Row, ColSt + 7, "所属", ExcelFormat);

                //所属地のみ表示する設定の場合は所属見出しを表示しない
                if (IniCov.Visible_Syozokuchi && !IniCov.Visible_Syozoku)
                {
                  // Empty when Visible_Syozokuchi is set without Visible_Syozoku; OutputTeamList
                  // blanks the member cells under the same condition.
                  ExcelFile.Write2(Row, ColSt + 7, "", ExcelFormat);
                }
                else
                {
                  ExcelFile.Write2(Row, ColSt + 7, "所属", ExcelFormat);
                }

                if (ColSt == 1) {
                    ExcelFile.SetRowHeight(Row, ColSt, 8.5, ExcelFormat); //8.5行 競技者情報区分見出し
                }
                // The line under the label row spans the block's ten columns, ColSt to ColSt + 9.
                ExcelFile.Line(Row, ColSt, Row, ColSt + 9);
                Row += 1;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ情報を出力するメソッド
        /// </summary>
        /// <param name="RelayTeamRow">行</param>
        /// <param name="RelayKyogisyaView">競技者情報</param>
        /// <param name="Row">行</param>
        /// <param name="ColSt">列</param>
        /// <param name="ExcelFile">ﾌｧｲﾙ</param>
        /// <param name="RoundNo">何回戦</param>
        /// <param name="KumiNo">何組</param>
        /// <param name="ProgramChk">ﾌﾟﾛｸﾞﾗﾑ情報有か無し</param>
        /// <remarks></remarks>
        private int OutputTeamList(System.Data.DataRow RelayTeamRow, System.Data.DataView RelayKyogisyaView, int Row, int ColSt, ExcelExClass ExcelFile, int RoundNo, int KumiNo, bool ProgramChk)
        {
            // Writes one team block from Row and returns the row below it: label row, name row,
            // column-label row, then one row per member or four placeholder rows.
            try {
                bool pm_ShoriHAIKA;
                System.Data.DataRow RelayKyogisyaRow;
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();
                ExcelFormat.SetFontSize = 10;
                ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                int proglane = MyParse.TO_Int(RelayTeamRow["LANE"]);
                // Callers pass PosCol as ColSt, so the header and the writes below target the same
                // block.
                LaneHeader(Row, PosCol, ExcelFile, ProgramChk, proglane);

                // This RowFilter stays on the shared member view after the call and is replaced
                // for the next team.
                RelayKyogisyaView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", RoundNo, KumiNo, proglane);
                //記録着取表示構造体取得メソッド（順位桁揃え）
                //取得した情報を各変数に当てはめて使用する
                string pm_KirokuJyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(RelayTeamRow["JYUNI"]), out pm_ShoriHAIKA);
                // With ProgramChk false the rank, TUUKA title, record and RCOMMENT are written;
                // with true only the name and member rows are.
                if (!ProgramChk) {

                    //'順位がない場合ﾌﾞﾗﾝｸ
                    if (pm_KirokuJyuni == string.Empty || pm_KirokuJyuni == "OP") {
                        // An empty rank or "OP" is written unchanged; any other value gets the
                        // suffix, e.g. "3" becomes "3着".
                        ExcelFile.Write(Row, ColSt, pm_KirokuJyuni, 9, true, Excel.XlHAlign.xlHAlignLeft);
                    } else {
                        ExcelFile.Write(Row, ColSt, pm_KirokuJyuni + "着", 9, true, Excel.XlHAlign.xlHAlignLeft);
                    }

                    //　"決勝回数が最終回以外なら
                    //          '　記録着取表の通過記号情報を含んだ連想配列（ディレクトリ構造体）から
                    //          'タイトル文字列を取得する
                    if (!XmlCov.LastRoundCheck(RoundNo)) {
                        // For a round that is not the last, the TUUKA title goes four columns
                        // right on the label row, and its comment number is passed to CovRyaku
                        // with the flag from JyuniDisplayCov; the returned text is not used here.
                        ExcelFile.Write(Row, ColSt + 4, m_AdvancingType.TitleSelect(MyParse.TO_Int(RelayTeamRow["TUUKA"])), 9, false);
                        string pm_Chakuhyoguid = m_AdvancingType.TitleSelect(MyParse.TO_Int(RelayTeamRow["TUUKA"]));
                        string pm_Chakuhyo = CommentCov.GetCommentNo(pm_Chakuhyoguid);

                        CommentCov.CovRyaku(pm_Chakuhyo, pm_ShoriHAIKA);
                    }

                    // ValueKirokuTani 1 formats KIROKU with EventRecord and shows a zero value as
                    // empty; any other setting goes through mRecordingUnits with KirokuKbn,
                    // SyumokuKbn and KIROKUFLG.
                    string pm_KirokuDisplay = string.Empty;
                    if (ValueKirokuTani == 1) {//記録単位設定ﾌﾗｸﾞ
                        //*秒
                        //記録情報
                        EventRecord pm_Record = new EventRecord(MyParse.TO_Decimal(RelayTeamRow["KIROKU"]));
                        if (pm_Record.Value == 0) {
                            pm_KirokuDisplay = string.Empty;
                        } else {
                            pm_KirokuDisplay = pm_Record.ToString(KirokuKbn, 3);
                        }
                    } else {
                        //競技番号毎の記録単位の処理を行う
                        //記録処理（共通表示）
                        //記録単位が複数存在する場合は、
                        //最終記録単位を記録単位テーブルより取得し処理を行う
                        pm_KirokuDisplay = mRecordingUnits.ConvertDisplay(KirokuKbn, MyParse.TO_Decimal(RelayTeamRow["KIROKU"]), SyumokuKbn, MyParse.TO_Int(RelayTeamRow["KIROKUFLG"]));
                    }
                    // Record and RCOMMENT share the name row, at offsets 7 and 9.
                    ExcelFile.Write(Row + 1, ColSt + 7, pm_KirokuDisplay, 9, false, Excel.XlHAlign.xlHAlignRight);

                    ExcelFile.Write(Row + 1, ColSt + 9, CommentCov.CovRyaku(MyParse.TO_Char(RelayTeamRow["RCOMMENT"]), pm_ShoriHAIKA), 9, false, Excel.XlHAlign.xlHAlignLeft);
                }

                // Row now points at the merged name cell created by LaneHeader.
                Row += 1;
                string pm_Meimei = MyParse.TO_Char(RelayTeamRow["KYOGISYAMEI"]);

                // A PrintTeamSyozokuchi value of 1 appends SYOZOKUTIMEI in parentheses, e.g. name
                // A and value B give "A(B)"; any other value leaves the name as it is.
                int pm_InitSyozokuChi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);

                //'設定がある場合所属地を表示
                if (pm_InitSyozokuChi == 1) {
                    string pm_Syozokumei = MyParse.TO_Char(RelayTeamRow["SYOZOKUTIMEI"]);
                    pm_Meimei = pm_Meimei + "("+pm_Syozokumei+")";
                }

                ExcelFile.Write(Row, ColSt, pm_Meimei, 9, false);

                // Skips the column-label row to reach the first member row.
                Row += 2;

                // SOUJUN of the first member decides the layout: members are listed only when the
                // filter matched at least one and that value parses; otherwise four placeholder
                // rows are drawn.
                int pm_Soujyun = int.MinValue;
                if (0 < RelayKyogisyaView.Count) {
                    RelayKyogisyaRow = RelayKyogisyaView[0].Row;
                    pm_Soujyun = MyParse.TO_Int(RelayKyogisyaRow["SOUJUN"]);
                }

                // Both checks are evaluated; pm_Soujyun already covers the empty case, since it
                // stays int.MinValue when no member matched.
                if ((0 < RelayKyogisyaView.Count) & (pm_Soujyun != int.MinValue)) {
                    for (int k = 0; k < RelayKyogisyaView.Count; k++) {//競技者情報の数
                        if (ColSt == 1) {
                            ExcelFormat.Clear();
                            ExcelFormat.SetFontSize = 7;
                            ExcelFile.SetRowHeight(Row, ColSt, 9.0, ExcelFormat); //9行 競技者情報区分見出し
                        }
                        RelayKyogisyaRow = RelayKyogisyaView[k].Row;
                        // Each member fills one row: SOUJUN, the number built from NUMBER1 and
                        // NUMBER2, the name merged over two columns, then the affiliation merged
                        // over three or empty under the same setting as LaneHeader.
                        ExcelFile.Write(Row, ColSt, MyParse.TO_Char(RelayKyogisyaRow["SOUJUN"]), 7, false, Excel.XlHAlign.xlHAlignRight);
                        ExcelFile.Write(Row, ColSt + 2, this.Write_KyogisyaNumber(MyParse.TO_Char(RelayKyogisyaRow["NUMBER1"]), MyParse.TO_Int(RelayKyogisyaRow["NUMBER2"])), 7, false, Excel.XlHAlign.xlHAlignRight);
                        //ふりがなは印字しない
                        ExcelFile.MergeCellsTextFit(Row, ColSt + 4, Row, ColSt + 5, IniCov.Write_Shimei(MyParse.TO_Char(RelayKyogisyaRow["KYOGISYAMEI"]), MyParse.TO_Char(RelayKyogisyaRow["GAKUNEN"]), MyParse.TO_Char(RelayKyogisyaRow["SEINEN"])), 7);

                        //所属地のみ表示する設定の場合は所属を表示しない
                        if (IniCov.Visible_Syozokuchi && !IniCov.Visible_Syozoku)
                        {
                          ExcelFile.MergeCellsTextFit(Row, ColSt + 7, Row, ColSt + 9, "", 7);
                        }
                        else
                        {
                          ExcelFile.MergeCellsTextFit(Row, ColSt + 7, Row, ColSt + 9, IniCov.SyozokuChiSyozoku(MyParse.TO_Char(RelayKyogisyaRow["KOJINSYOZOKUTIMEI"]), MyParse.TO_Char(RelayKyogisyaRow["SYOZOKUMEI"])), 7);
                        }
                        
                        Row += 1;
                    }
                } else {
                    BrankTeam(ref Row, ExcelFile);
                }
                // The row below the block gets height 9, set only from the first column.
                if (ColSt == 1) {
                    ExcelFile.SetRowHeight(Row, ColSt, 9, ExcelFormat);//9行 競技者情報区分見出し
                }
                // Example: a team starting at row 20 with four members returns 27: label 20, name
                // 21, column labels 22, members 23 to 26.
                return Row;
            }catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// チーム情報がない場合の処理
        /// </summary>
        /// <param name="ExcelRow">行</param>
        /// <param name="ExcelFile">ﾌｧｲﾙ</param>
        private void BrankTeam(ref int ExcelRow, ExcelExClass ExcelFile)
        {
            // Draws four placeholder rows numbered 1 to 4 at PosCol, with underline cells at the
            // member offsets, and advances ExcelRow by four.
            try {
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();
                for (int k = 1; k <= 4; k++) {
                    if (PosCol == 1) {
                        ExcelFile.SetRowHeight(ExcelRow, PosCol, 8.5, ExcelFormat); //8.5行 競技者情報出力用
                    }
                    ExcelFile.Write(ExcelRow, PosCol, k.ToString(), 7, false, Excel.XlHAlign.xlHAlignRight);
                    ExcelFile.Line3(ExcelRow, PosCol + 2, ExcelRow, PosCol + 2);
                    ExcelFile.Line3(ExcelRow, PosCol + 4, ExcelRow, PosCol + 5);
                    ExcelFile.Line3(ExcelRow, PosCol + 7, ExcelRow, PosCol + 9);

                    ExcelRow = ExcelRow + 1;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 順位一覧出力
        /// </summary>
        private void OutputJyuniList(ref int Row, System.Data.DataView RelayTeamView, ExcelExClass ExcelFile)
        {
            try {
                System.Data.DataRow RelayTeamRow;
                //団体使用変数
                int RoundNo;
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();

                // All rows of the view share one round, so the first row's ROUNDNO decides whether
                // TUUKA titles are shown; an empty view fails here.
                RelayTeamRow = RelayTeamView[0].Row;
                RoundNo = MyParse.TO_Int(RelayTeamRow["ROUNDNO"]);

                int ExcelRow = Row - 1;
                int KumiTeamCount = RelayTeamView.Count;
                // Rows are split into groups of three, rounded up: 7 rows give 2 + 1 = 3 groups.
                int TateTeamCount = KumiTeamCount / 3;
                int MomTeamCount = KumiTeamCount % 3;
                if (0 < MomTeamCount) {
                    TateTeamCount += 1;
                }

                bool Chutei = false;
                int No = 0;
                int KyoStCol = 1;

                int TateCount;
                int YokoCount;
                bool pm_BLANK_LANE;
                string pm_Kekka;

                // Each group writes its own labels on the shared header row Row - 1, then up to
                // three entries below it.
                for (TateCount = 0; TateCount < TateTeamCount; TateCount++) {
                    //一行目
                    ExcelFormat.Clear();
                    ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    ExcelFile.Write2(ExcelRow, KyoStCol + 4, "ﾚｰﾝ", ExcelFormat);
                    ExcelFile.Write2(ExcelRow, KyoStCol + 12, "記録", ExcelFormat);

                    ExcelFormat.Clear();
                    ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                    ExcelFile.Write2(ExcelRow, KyoStCol, "順位", ExcelFormat);
                    ExcelFile.Write2(ExcelRow, KyoStCol + 6, "ﾁｰﾑ名", ExcelFormat);
                    ExcelFile.Write2(ExcelRow, KyoStCol + 14, "ｺﾒﾝﾄ", ExcelFormat);
                    ExcelFile.Write2(ExcelRow, KyoStCol + 15, "通過", ExcelFormat);
                    ExcelFile.Line(ExcelRow, KyoStCol, ExcelRow, KyoStCol + 15);

                    ExcelRow += 1;

                    //ヨコ
                    for (YokoCount = 0; YokoCount < 3; YokoCount++) {
                        // Once every row is written, the group stops early and no further group
                        // starts.
                        if (No < KumiTeamCount) {
                            RelayTeamRow = RelayTeamView[No].Row;

                            ExcelFormat.Clear();
                            ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                            string IL_Jyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(RelayTeamRow["JYUNI"]), out pm_BLANK_LANE);
                            ExcelFile.Write2(ExcelRow, KyoStCol, IL_Jyuni, ExcelFormat);
                            ExcelFile.Write2(ExcelRow, KyoStCol + 4, MyParse.TO_Char(RelayTeamRow["LANE"]), ExcelFormat);
                            ExcelFile.Write2(ExcelRow, KyoStCol + 12, this.mRecordingUnits.ConvertDisplay(KirokuKbn, MyParse.TO_Decimal(RelayTeamRow["KIROKU"]), SyumokuKbn, MyParse.TO_Int(RelayTeamRow["KIROKUFLG"])), ExcelFormat);
                            ExcelFormat.Clear();
                            ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                            ExcelFile.MergeCells(ExcelRow, KyoStCol + 6, ExcelRow, KyoStCol + 8);
                            ExcelFile.Write2(ExcelRow, KyoStCol + 6, MyParse.TO_Char(RelayTeamRow["KYOGISYAMEI"]), ExcelFormat);
                            ExcelFile.TextFit(ExcelRow, KyoStCol + 6);
                            ExcelFile.Write2(ExcelRow, KyoStCol + 14, this.CommentCov.CovRyaku(MyParse.TO_Char(RelayTeamRow["RCOMMENT"]), pm_BLANK_LANE), ExcelFormat);
                            ExcelFile.TextFit(ExcelRow, KyoStCol + 14);

                            //最終判定回以外なら
                            if (!XmlCov.LastRoundCheck(RoundNo)) {
                                ExcelFormat.Clear();
                                ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                                ExcelFile.Write2(ExcelRow, KyoStCol + 15, this.m_AdvancingType.TitleSelect(MyParse.TO_Int(RelayTeamRow["TUUKA"])), ExcelFormat);
                                pm_Kekka = this.m_AdvancingType.TitleSelect(MyParse.TO_Int(RelayTeamRow["TUUKA"]));
                                string pm_Chakuhyo = this.CommentCov.GetCommentNo(pm_Kekka);
                                //'順位に対するコメント記号のコメントを
                                //'取得する
                                this.CommentCov.CovRyaku(pm_Chakuhyo, pm_BLANK_LANE);
                            }
                            No += 1;
                            ExcelRow += 1;


                        } else {
                            Chutei = true;
                            break;
                        }
                    }
                    if (Chutei) {
                        break;
                    }
                    // The next group starts 17 columns right and back on the header row: four rows
                    // up, the header plus three entries.
                    KyoStCol += 17;
                    ExcelRow -= 4;
                }

                // GoalRow turns the stop row into a fixed end: with 7 rows the last group stops at
                // Row + 1 and 4 - 1 = 3 is added; with 6 it stops at Row - 1 and 5 is added; both
                // end at Row + 4.
                int GoalRow = 0;
                if (MomTeamCount == 0) {
                    GoalRow = 5;
                }else {
                    GoalRow = 4 - MomTeamCount;
                }
                Row = ExcelRow + GoalRow;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 記録帳票（空白）出力
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="TeamSu"></param>
        /// <param name="ExcelFile"></param>
        private void OutputKirokuBrankList(ref int Row, int TeamSu, ExcelExClass ExcelFile)
        {
            try {
                ExcelWriteFormat ExcelFormat = new ExcelWriteFormat();

                // Groups of three numbered rows, 11 columns wide, at columns 1, 12, 23 and on;
                // each group's labels go on row Row - 1.
                int ExcelRow = Row - 1;
                int KumiTeamCount = TeamSu;
                int TateTeamCount = KumiTeamCount / 3;
                int MomTeamCount = KumiTeamCount % 3;
                if (0 < MomTeamCount) {
                    TateTeamCount += 1;
                }
                bool Chutei = false;
                int No = 1;
                int KyoStCol = 1;
                int pm_Kekka;
                int TateCount;
                int YokoCount;
                for (TateCount = 0; TateCount < TateTeamCount; TateCount++) {

                    //ここから一行目
                    //10行 記録帳票 記録集計表
                    if (KyoStCol == 1) {
                        // Only the group in column 1 sets row heights, since the other groups
                        // share its rows.
                        ExcelFile.SetRowHeight(ExcelRow, KyoStCol, 10.0, ExcelFormat);
                    }
                    ExcelFormat.Clear();
                    ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                    ExcelFormat.SetFontSize = 7;
                    ExcelFile.Write2(ExcelRow, KyoStCol, "順位", ExcelFormat);
                    ExcelFormat.Clear();
                    ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                    ExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                    ExcelFormat.SetFontSize = 7;
                    ExcelFile.Write2(ExcelRow, KyoStCol + 2, "ﾁｰﾑ名", ExcelFormat);
                    ExcelFile.Write2(ExcelRow, KyoStCol + 7, "記録", ExcelFormat);
                    ExcelFile.Line(ExcelRow, KyoStCol, ExcelRow, KyoStCol + 9);
                    ExcelRow += 1;

                    //ここから二行目
                    ExcelFormat.Clear();
                    ExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                    ExcelFormat.SetFontSize = 7;
                    for (YokoCount = 0; YokoCount < 3; YokoCount++) {
                        // The check comes before writing, so numbering stops at TeamSu; with
                        // TeamSu 0 no group is drawn.
                        if (TeamSu < No) {
                            Chutei = true;
                            break;
                        }
                        //ここから1チーム
                        //9行 記録帳票 記録集計表
                        if (KyoStCol == 1) {
                            ExcelFile.SetRowHeight(ExcelRow, KyoStCol, 9.0, ExcelFormat);
                        }
                        ExcelFile.Write2(ExcelRow, KyoStCol, No.ToString(), ExcelFormat);

                        ExcelFile.Line3(ExcelRow, KyoStCol + 2, ExcelRow, KyoStCol + 5);
                        ExcelFile.Line3(ExcelRow, KyoStCol + 7, ExcelRow, KyoStCol + 9);
                        No += 1;
                        ExcelRow += 1;
                    }
                    if (Chutei) {
                        break;
                    }
                    // The next group starts 11 columns right and four rows up, back on the header
                    // row.
                    KyoStCol += 11;
                    ExcelRow -= 4;
                }

                

                // Example: TeamSu 8 stops the third group at Row + 2 and adds 3 - 2 = 1; TeamSu 6
                // stops at Row - 1 and adds 4; TeamSu 0 also adds 4; Row always ends at Row + 3.
                pm_Kekka = 0;
                if (MomTeamCount == 0)  {
                    pm_Kekka = 4;

                }else {
                    pm_Kekka = 3 - MomTeamCount;
                }
                Row = ExcelRow + pm_Kekka;
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// 位置取の初期化
        /// </summary>
        /// <param name="Row">Excelの行</param>
        private void SetPositionFirst(ref int Row)
        {
            try
            {
                this.PosCol = 1;
                // Starts a new line of blocks one row below Row, at column 1 with RecordCount 1;
                // e.g. Row 12 becomes 13, which is both the line's top row and the lowest row seen
                // so far.
                Row = Row + 1;
                this.PosNextRow = Row;
                this.PosDefaltRow = Row;
                this.RecordCount = 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 位置取
        /// 3列ごとに次の行へ移る
        /// </summary>
        /// <param name="Row">Excelの行</param>
        private void SetPositionNext(ref int Row)
        {
            try
            {
                int Amari;
                int Syou;
                // RecordCount counts the blocks of the current line from 1, and its remainder by 3
                // tells which column just closed. Example: a line at row 10 whose blocks end at
                // 17, 16 and 18 leaves PosNextRow at 17, 17, then 18, and the next line starts at
                // 19 in column 1.
                Syou = System.Math.DivRem(this.RecordCount, 3, out Amari);
                switch (Amari)
                {
                    case 1:
                        // After the first block, keep the lowest row reached, go back up to the
                        // line's top row and move to column 12.
                        if (this.PosNextRow < Row)
                        {
                            this.PosNextRow = Row;
                        }
                        Row = this.PosDefaltRow;
                        this.PosCol = 12;
                        m_IsFinalRow = false;
                        break;
                    case 2:
                        // After the second block, the same step moves to column 23.
                        if (this.PosNextRow < Row)
                        {
                            this.PosNextRow = Row;
                        }
                        Row = this.PosDefaltRow;
                        this.PosCol = 23;
                        m_IsFinalRow = false;
                        break;
                    case 0:
                        // After the third block, the next line starts one row below the lowest row
                        // reached by any of the three, and m_IsFinalRow records that PosNextRow
                        // now points at that new, still empty row.
                        if (this.PosNextRow < Row)
                        {
                            this.PosNextRow = Row;
                        }
                        Row = this.PosNextRow + 1;
                        this.PosDefaltRow = Row;
                        this.PosNextRow = Row;
                        this.PosCol = 1;
                        m_IsFinalRow = true;
                        break;
                }
                this.RecordCount += 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // + +---------+---------+---------+
        // + |         |         |         |
        // + | PgRes_1 | PgRes_2 | PgRes_3 |
        // + |         |         |         |
        // + +---------+---------+---------+
        // + |         |         |         |
        // + | PgRes_4 | PgRes_5 | PgRes_6 |
        // + |         |         |         |
        // + +---------+---------+---------+
        // + |         |         |         |
        // + | PgRes_7 | PgRes_8 | PgRes_9 |
        // + |         |         |         |
        /// <summary>
        /// 各組出力行位置
        /// </summary>
        /// <param name="Row">開始行</param>
        private void SetPositionRound(ref int Row)
        {

            // Moves below the tallest block only if Row is still above PosNextRow, then restarts
            // counting at column 1; PosDefaltRow and PosNextRow are left for SetPositionFirst or
            // the next SetPositionNext to update.
            if (Row < this.PosNextRow) {
                Row = this.PosNextRow + 1;
            }

            this.RecordCount = 1;
            this.PosCol = 1;
        }

        /// <summary>
        /// 最終ページの行位置
        /// </summary>
        /// <param name="Row">Excelの行</param>
        private void SetPositionFinal(ref int Row)
        {
            try {

                int Amari;
                int Syou;
                // RecordCount is set to 1 and then only incremented, so the remainder is always 0,
                // 1 or 2, and every case puts Row on PosNextRow.
                Syou = System.Math.DivRem(this.RecordCount, 3, out Amari);
                switch (Amari) {
                    case 1:
                        Row = this.PosNextRow;
                        break;
                    case 0:
                    case 2:
                        Row = this.PosNextRow;
                        break;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        #endregion
    }
}
