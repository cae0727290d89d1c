/*
 * Writes a program list into an Excel workbook. Each ROUNDNO and KUMINO pair becomes one block of
 * lane rows, and three blocks sit side by side at columns 1, 13 and 25 before the layout wraps to
 * a new band below. EXECUTE picks one of three output modes. Each mode splits the main query into
 * those pairs and hands a filtered copy of each pair's rows to OutputROUNDKUMI, which writes the
 * block and then calls SetPositionNext. The layout cursor lives in the inherited fields PosCol,
 * PosNextRow, PosDefaltRow and RecordCount, which the four SetPosition methods share:
 * SetPositionFirst must run before the first block, SetPositionRound when ROUNDNO changes, and
 * SetPositionFinal after the last block, so that aRow bounds the lap table and the print area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 混成トラック プログラムリスト（３列） C060604
    /// </summary>
    class C060604EXECUTE : C060602EXECUTE
    {

        /// <summary>
        /// 列開始位置の設定 - 1 - 1段目起点
        /// </summary>
        /// <param name="Row"></param>
        private void SetPositionFirst(ref int Row)
        {
            try
            {
                // Starts a band at Row in column 1. PosNextRow and PosDefaltRow both take Row, and
                // RecordCount restarts at 1, so the next SetPositionNext sees 1 % 3 = 1 and moves
                // to column 13.
                PosCol = 1;
                PosNextRow = Row;
                PosDefaltRow = Row;
                RecordCount = 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 列開始位置の設定 - 2 - 2段目以降次列処理
        /// </summary>
        /// <param name="Row"></param>
        private void SetPositionNext(ref int Row)
        {
            try
            {
                // RecordCount is one more than the number of blocks placed since the last reset,
                // and it is not reset at a band wrap. Its remainder modulo 3 therefore names the
                // column the finished block used: 1 for column 1, 2 for column 13, 0 for column
                // 25. Example: counts 4, 5 and 6 place the second band's blocks the same way as 1,
                // 2 and 3.
                int DivCount = 0;
                Math.DivRem(RecordCount, 3, out DivCount);

                switch (DivCount)
                {
                    case 1:
                        // Each case first raises PosNextRow to the row the finished block ended
                        // on, so PosNextRow always holds the lowest row reached by any block in
                        // the current band.
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }
                        // Rewinding Row to the band's top row makes the next block start level
                        // with the first one.
                        Row = PosDefaltRow;
                        PosCol = 13;
                        break;
                    case 2:
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }
                        Row = PosDefaltRow;
                        // Blocks are 12 columns apart and use offsets 0 to 10 from their start
                        // column, which leaves a one-column gap between neighbours.
                        PosCol = 25;
                        break;
                    case 0:
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }
                        // After the column-25 block the next band starts two rows under the
                        // tallest block. Example: band top 10 with blocks leaving Row at 30, 28
                        // and 30 gives PosNextRow 30, so the next band begins at row 32 in column
                        // 1.
                        Row = PosNextRow + 2;
                        PosDefaltRow = Row;
                        PosNextRow = Row;
                        PosCol = 1;
                        break;
                }
                // The count is incremented after the switch, so the remainder tested on the next
                // call refers to the block written before that call.
                RecordCount = RecordCount + 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 列開始位置の設定 - 3 - 組が変わった場合の処理
        /// </summary>
        /// <param name="Row"></param>
        private void SetPositionRound(ref int Row)
        {
            // If the last block was in column 1 or 13, Row sits at the band top and jumps to two
            // rows below the band's lowest block. After a wrap, Row already sits there and is left
            // alone. Together with the extra row below, a new round therefore starts three rows
            // under the previous round's lowest block.
            if (Row < PosNextRow)
            {
                Row = PosNextRow + 2;
            }
            Row = Row + 1;  //組印刷後、不要な色塗りが行われないように1行空ける
            // Only the counter and column are reset here. The callers then call SetPositionFirst,
            // which makes the adjusted Row the new band's top.
            RecordCount = 1;
            PosCol = 1;
        }

        /// <summary>
        /// 列開始位置の設定 - 4 - 最終印刷処理
        /// </summary>
        /// <param name="Row"></param>
        private void SetPositionFinal(ref int Row)
        {
            try
            {
                int DivCount = 0;
                // Uses the same modulo-3 reading of RecordCount as SetPositionNext to decide where
                // the written area ends.
                Math.DivRem(RecordCount, 3, out DivCount);


                switch (DivCount)
                {
                    // A remainder of 1 means either that nothing was written since the last reset
                    // or that SetPositionNext has just wrapped and put PosNextRow two rows below
                    // the band. Example: a tallest block leaving Row at 30 set PosNextRow to 32 at
                    // the wrap, so Row becomes 31.
                    case 1:

                        //1個でおわりだと１列めが残っているので、一行戻す
                        Row = PosNextRow - 1; 

                        break;
                    // With one or two blocks in the last band, PosNextRow already holds the lowest
                    // row they reached, so Row takes it directly.
                    case 0:
                    case 2:
                        Row = PosNextRow;
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
           
        /// <summary>
        /// プログラムリストEXCELファイル出力処理
        /// </summary>
        internal void EXECUTE()
        {
            try
            {
                // Both helpers are created fresh for each run. mAthleticEvents answers the
                // lap-table and lane-type questions asked later by the output methods. Both fields
                // are cleared after a run that completes without an exception.
                mRecordingUnits = new RecordingUnits();
                mAthleticEvents = new AthleticEvents();

                DataView MainView = SQLTrack();
                // 35 is the right edge used for the print area and borders: the third block starts
                // at column 25 and its widest cells reach column 25 + 10 = 35.
                int ExcelRightEndCol = 35;

                DataView LapView = SQL_LapView();
                // Only the three listed forms produce output; any other PrintingFormFLG value
                // writes nothing.
                switch (PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        ExecuteCalendaer(MainView, ExcelRightEndCol, LapView);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        ExecuteAll(MainView, ExcelRightEndCol, LapView);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        ExecuteAllProgramResult(MainView, ExcelRightEndCol, LapView);
                        break;
                }

                mRecordingUnits = null;
                mAthleticEvents = null;
                
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// 全プログラムの成績がありEXCELへ編集を行います。
        /// </summary>
        /// <param name="MainView">メインSQL</param>
        /// <param name="ExcelRightEndCol">印刷範囲⇒罫線</param>
        /// <param name="LapView">ラップSQL</param>
        private void ExecuteAllProgramResult(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            // ExcelFile is set back to null right after EndJob, so the catch block disposes the
            // workbook only when an earlier step failed.
            ExcelExClass ExcelFile = null;

            try
            {
                //シートSeetIndexセット
                this.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060604;
               
                //出力先
                string OutputPath = System.IO.Path.Combine(base.AllProgramResultSavePath, base.AllProgramResultFileName);
                
                // The same path is given as template and output, so each call opens the result
                // workbook, copies the sheet at ValueAllProgramListSeetIndex and writes on the
                // copy.
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, OutputPath, OutputPath);
                ExcelFile.Open();

                //出力するシートの選択
                ExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);

                //全プログラムの成績Excelは全プロ専用の0シートをコピーして使用
                int addSeetIndex = ExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
               
                //書き込むシートの切り替え
                ExcelFile.SheetsSelect(addSeetIndex);

                //シート名の記載
                int sKaipaku, sBasyoMei;
                string KYOGIMEI = this.SQL_Kyogimei(out sKaipaku, out sBasyoMei);
                // The sheet name joins ValueKYOGINO, ValueSubNo and the name returned by
                // SQL_Kyogimei with underscores.
                ExcelFile.SetSheetMei(this.ValueKYOGINO + "_" + this.ValueSubNo + "_" + KYOGIMEI);

                //ヘッダー出力
                int targetPosition = this.Output_Header3(ExcelRightEndCol, ExcelFile);

                //掲示用ラップの表を出力するために、メインのSQLから取り出したROUNUNO情報を入れるリスト
                List<String> RoundKumiHyoListStart = new List<string>();

                //ヘッダー2行目の下に2行開けて、表の1組目を書き出す
                int aRow = targetPosition + 2;

                #region メインSQLからRoundで組で区切って、用目一覧表を作るまでの流れ

                //メインSQLでのROUND,KUMINOの取得→DataTableへ→DataViewへ

                DataTable TempTable = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // ToTable(true, ...) keeps one row per distinct ROUNDNO and KUMINO pair. Sorting
                // this copy fixes the order in which blocks are placed.
                DataView TempView = new DataView(TempTable);
                TempView.Sort = "ROUNDNO,KUMINO";


                DataRow aTempViewRow;
                DataTable WKTable;
                DataView WorkViewMain;
                int ROUNDNO = 0;
                // WKROUNDNO stays int.MinValue only when there are no rows. In that case the loop
                // never runs, and SetPositionFinal moves aRow one row up from its start.
                int WKROUNDNO = int.MinValue;
                int KUMINO = 0;

                if (0 < TempView.Count)
                {
                    // Starting WKROUNDNO at the first round keeps SetPositionRound from running on
                    // the first pass.
                    WKROUNDNO = MyParse.TO_Int(TempView[0].Row["ROUNDNO"]);
                }

                //１列め開始位置を設定
                SetPositionFirst(ref aRow);

                for (int VC = 0; VC < TempView.Count; VC++)
                {
                    aTempViewRow = TempView[VC].Row;
                    ROUNDNO = MyParse.TO_Int(aTempViewRow["ROUNDNO"]);
                    KUMINO = MyParse.TO_Int(aTempViewRow["KUMINO"]);

                    //メインのSQL取得情報から、Round、KUMINOを指定したWhere文を実行し、
                    //作業用のDataTableへ格納し、DataViewへ変換
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", ROUNDNO, KUMINO);
                    // ToTable copies the filtered rows, so the pair's view keeps its rows when
                    // RowFilter changes on the next pass. Copying MainView.Sort keeps the main
                    // query's order inside the block.
                    WKTable = MainView.ToTable();
                    WorkViewMain = new DataView(WKTable);
                    WorkViewMain.Sort = MainView.Sort;


                    //ページの区切りは、Excel2010にない開始行が1~2行のみのページが作成される場合がある。
                    //その為、2列目(ピッチ2列める)から出力時にページ区切りの線を入れるように設定でよけるように対応
                    bool PageBreakMake = false;
                    // A page break is added at the current row before every block whose
                    // RecordCount is odd (1, 3, 5, ...). This happens before the round-change
                    // adjustment below, so on a round change the break uses the row left by
                    // SetPositionNext.
                    int DivCount = 0;
                    Math.DivRem(RecordCount, 2, out DivCount);

                    if (DivCount == 1)
                    {
                        PageBreakMake = true;
                    }
                    if (PageBreakMake)
                    {
                        ExcelFile.AddPageBreakPoint(aRow);
                    }

                    //組が変わって、かつSetPositionRoundメソッドが呼ばれた場合には処理される
                    //折り返し印刷を行わずに、組毎に改ページで次の組の開始位置を決めている
                    if (WKROUNDNO != ROUNDNO)
                    {
                        SetPositionRound(ref aRow);
                    }

                    //VC = "ViewCount" = "0"の時⇒最初のView時⇒次組開始位置設定
                    //※MainSQLにて複数条件でのSortをしているので、RoundNoが変わった時にのみ次組の開始位置を決める
                    if (VC == 0 || WKROUNDNO != ROUNDNO)
                    {
                        // On the first pass and after each round change, SetPositionFirst makes
                        // aRow the top of a fresh band with RecordCount 1.
                        WKROUNDNO = ROUNDNO;
                        SetPositionFirst(ref aRow);
                    }

                    // OutputROUNDKUMI writes the block at aRow and PosCol, moves aRow through
                    // SetPositionNext and returns the pair's title string. The titles are
                    // collected in placement order for the lap table.
                    RoundKumiHyoListStart.Add(OutputROUNDKUMI(WorkViewMain, ExcelFile, ref aRow));
                }

                //1箇所終わった時と、からっぽビューを作った場合、かつレース数が"0"個の時を対象に列位置を調整する
                SetPositionFinal(ref aRow);
                #endregion

                #region ラップ出力
                // When SyumokuKbn has a lap table, it starts at the row SetPositionFinal settled
                // on, after its own page break. ExcelRightEndCol is passed by reference, so the
                // print area uses whatever value OutputLapHyo leaves.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    //ラップ用の1枚目の改ページを入れる
                    ExcelFile.AddPageBreakPoint(aRow);

                    //対象SQL、ラップ一覧で使用する組情報の一覧、書込み先の行情報、右端TAG
                    OutputLapHyo(LapView, RoundKumiHyoListStart, ref aRow, ref ExcelRightEndCol, ExcelFile);
                }
                #endregion

                //行の高さの自動調整
                ExcelFile.AutoFitRow();

                //印刷範囲の指定
                ExcelFile.SetPrintArea(1, targetPosition, targetPosition + 1, 1, aRow, ExcelRightEndCol);

                //最終行の線の設定
                ExcelFile.SetPrintLine(aRow);
                //全プログラムの成績書出しの最後の場合、コピー元のシートを削除する。
                if (this.ValueAllProgramResultOutputLast == true)
                {
                    //28番目のシートから1番目のシートまでを削除します。
                    for (int i = 28; i > 0; i--)
                    {
                        // Deleting from index 28 down to 1 means no removal renumbers a sheet
                        // still waiting to be deleted.
                        ExcelFile.DeleteSheet(i);
                    }
                }

                //全シートの印刷設定
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception e)
            {
                // On failure the open workbook is disposed before the exception is rethrown.
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw e;
            }
        }



        /// <summary>
        /// プログラムリストEXCELファイル出力処理
        /// ⇒出力形式「全プログラム及び枠順」の場合
        ///  MainView
        /// </summary>
        private void ExecuteAll(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;

            try
            {

                // OutputPath stays empty unless the output flag is ExcelVisible and a save folder
                // is set. The empty value is still handed to ExcelExClass as the output path.
                string OutputPath = string.Empty;
                //出力方法：ファイル出力 &&    出力パス：設定されている
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    int sKaipaku, sBasyoMei;
                    string KYOGIMEI = this.SQL_Kyogimei(out sKaipaku, out sBasyoMei);

                    // The file name comes from GetFileNameForKyougiPrint, passes through
                    // SheetMeiCheck and then gets the program-list suffix and .xls extension.
                    KYOGIMEI = this.GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref KYOGIMEI);

                    KYOGIMEI = KYOGIMEI + "_プログラムリスト.xls";
                    OutputPath = System.IO.Path.Combine(ValueExcelOutputSavePath, KYOGIMEI);
                }

                // Unlike the result mode, no sheet is selected or copied here; writing starts on
                // the template as opened.
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060604プログラムリスト（混成トラック３列）.xls"), OutputPath);
                ExcelFile.Open();


                //ヘッダー出力
                int targetPosition = Output_Header3(ExcelRightEndCol, ExcelFile);

                //掲示用ラップの表を出力するために、メインのSQLから取り出したROUNUNO情報を入れるリスト
                List<String> RoundKumiHyoListStart = new List<string>();

                //ヘッダー2行目の下に2行開けて、表の1組目を書き出す
                int aRow = targetPosition + 2;

                #region メインSQLからRoundで組で区切って、用目一覧表を作るまでの流れ

                //メインSQLでのROUND,KUMINOの取得→DataTableへ→DataViewへ

                DataTable TempTable = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // From here on, the placement loop matches ExecuteAllProgramResult step for step,
                // so a layout change in one normally needs the same change in the other.
                DataView TempView = new DataView(TempTable);
                TempView.Sort = "ROUNDNO,KUMINO";


                DataRow aTempViewRow;
                DataTable WKTable;
                DataView WorkViewMain;
                int ROUNDNO = 0;
                int WKROUNDNO = int.MinValue;
                int KUMINO = 0;

                if (0 < TempView.Count)
                {
                    WKROUNDNO = MyParse.TO_Int(TempView[0].Row["ROUNDNO"]);
                }

                //１列め開始位置を設定
                SetPositionFirst(ref aRow);

                for (int VC = 0; VC < TempView.Count; VC++)
                {
                    aTempViewRow = TempView[VC].Row;
                    ROUNDNO = MyParse.TO_Int(aTempViewRow["ROUNDNO"]);
                    KUMINO = MyParse.TO_Int(aTempViewRow["KUMINO"]);

                    //メインのSQL取得情報から、Round、KUMINOを指定したWhere文を実行し、
                    //作業用のDataTableへ格納し、DataViewへ変換
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", ROUNDNO, KUMINO);
                    WKTable = MainView.ToTable();
                    WorkViewMain = new DataView(WKTable);
                    WorkViewMain.Sort = MainView.Sort;


                    //ページの区切りは、Excel2010にない開始行が1~2行のみのページが作成される場合がある。
                    //その為、2列目(ピッチ2列める)から出力時にページ区切りの線を入れるように設定でよけるように対応
                    bool PageBreakMake = false;
                    int DivCount = 0;
                    Math.DivRem(RecordCount, 2, out DivCount);

                    if (DivCount == 1)
                    {
                        PageBreakMake = true;
                    }
                    if (PageBreakMake)
                    {
                        ExcelFile.AddPageBreakPoint(aRow);
                    }
                    //組が変わって、かつSetPositionRoundメソッドが呼ばれた場合には処理される
                    //折り返し印刷を行わずに、組毎に改ページで次の組の開始位置を決めている
                    if (WKROUNDNO != ROUNDNO)
                    {
                        SetPositionRound(ref aRow);
                    }

                    //VC = "ViewCount" = "0"の時⇒最初のView時⇒次組開始位置設定
                    //※MainSQLにて複数条件でのSortをしているので、RoundNoが変わった時にのみ次組の開始位置を決める
                    if (VC == 0 || WKROUNDNO != ROUNDNO)
                    {
                        WKROUNDNO = ROUNDNO;
                        SetPositionFirst(ref aRow);
                    }

                    RoundKumiHyoListStart.Add(OutputROUNDKUMI(WorkViewMain, ExcelFile, ref aRow));
                }

                //1箇所終わった時と、からっぽビューを作った場合、かつレース数が"0"個の時を対象に列位置を調整する
                SetPositionFinal(ref aRow);
                #endregion

                #region ラップ出力
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    //ラップ用の1枚目の改ページを入れる
                    ExcelFile.AddPageBreakPoint(aRow);
                    
                    //対象SQL、ラップ一覧で使用する組情報の一覧、書込み先の行情報、右端TAG
                    OutputLapHyo(LapView, RoundKumiHyoListStart, ref aRow, ref ExcelRightEndCol, ExcelFile);
                }
                #endregion
                
                //行の高さの自動調整
                ExcelFile.AutoFitRow();

                //印刷範囲の指定
                ExcelFile.SetPrintArea(1, targetPosition, targetPosition + 1, 1, aRow, ExcelRightEndCol);
                // ExecuteAll draws the last-row border and turns printing on for all sheets, but
                // deletes no sheets.
                ExcelFile.SetPrintLine(aRow);
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception e)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// プログラムリストEXCELファイル出力処理
        /// ⇒出力形式「日程及び枠順」の場合
        /// </summary>
        private void ExecuteCalendaer(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            try
            {
                //出力するラウンドNO一覧セットを作成
                DataTable TempTable = MainView.ToTable(true, new string[] { "ROUNDNO" });
                // Produces one workbook per round. Each distinct ROUNDNO filters a copy of the
                // main rows, and ExecuteRound writes that copy with its own layout reset.
                DataView TempView = new DataView(TempTable);
                TempView.Sort = "ROUNDNO";


                //出力するラウンドナンバーを順番に取り出していて、メインのSQLでそのROUNDNOだけを出力する
                DataTable WKTable;
                DataView WorkViewMain;
                int ROUNDNO = 0;
                for (int VC = 0; VC < TempView.Count; VC++)
                {
                    ROUNDNO = MyParse.TO_Int(TempView[VC].Row["ROUNDNO"]);
                    MainView.RowFilter = string.Format("ROUNDNO = {0}", ROUNDNO);
                    WKTable = MainView.ToTable();
                    WorkViewMain = new DataView(WKTable);
                    WorkViewMain.Sort = MainView.Sort;

                    // LapView is passed unfiltered to every round; each round's lap table gets
                    // only that round's collected titles.
                    ExecuteRound(WorkViewMain, ROUNDNO, ExcelRightEndCol, LapView);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// プログラムリストEXCELファイル出力処理
        /// ⇒出力形式「日程及び枠順」の場合ROUND単位で処理
        /// </summary>
        private void ExecuteRound(DataView MainView ,int RoundNo, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;

            try
            {
                // Template and output paths both come from the same template name, through
                // GetTempletePath and GetOutPath.
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060604プログラムリスト（混成トラック３列）.xls"), GetOutPath("\\Printing\\060604プログラムリスト（混成トラック３列）.xls"));
                ExcelFile.Open();

                //出力するシートの選択
                ExcelFile.SheetsSelect(1);

                //ヘッダー出力
                int targetPosition = Output_Header3(ExcelRightEndCol, ExcelFile);

                //ヘッダー2行目の下に2行開けて、表を書き出す
                int aRow = targetPosition + 2;
                // The view holds a single round, so the loop only walks KUMINO values, never calls
                // SetPositionRound and adds no page breaks.
                DataTable TempTable = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView TempView = new DataView(TempTable);
                TempView.Sort = "ROUNDNO,KUMINO";

                DataRow aTempViewRow;
                DataTable WKTable;
                DataView WorkViewMain;
                int KUMINO = 0;
                List<String> RoundKumiHyoListStart = new List<string>();
                //１列め開始位置を設定
                SetPositionFirst(ref aRow);

                for (int VC = 0; VC < TempView.Count; VC++)
                {
                    aTempViewRow = TempView[VC].Row;
                    KUMINO = MyParse.TO_Int(aTempViewRow["KUMINO"]);

                    // RoundNo comes from the parameter, which equals every row's ROUNDNO because
                    // the caller filtered on it.
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, KUMINO);
                    WKTable = MainView.ToTable();
                    WorkViewMain = new DataView(WKTable);
                    WorkViewMain.Sort = MainView.Sort;
                    RoundKumiHyoListStart.Add(OutputROUNDKUMI(WorkViewMain, ExcelFile, ref aRow));
                }

                //1箇所終わった時と、からっぽビューを作った場合、かつレース数が"0"個の時を対象に列位置を調整する
                SetPositionFinal(ref aRow);

                //「掲示用ラップ」出力
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    // Here the lap table follows the blocks with no page break before it. The
                    // method ends without SetPrintLine or AllSheetPrintOn.
                    OutputLapHyo(LapView, RoundKumiHyoListStart, ref aRow, ref ExcelRightEndCol, ExcelFile);
                }

                //行の高さの自動調整
                ExcelFile.AutoFitRow();

                //印刷範囲の指定
                ExcelFile.SetPrintArea(1, targetPosition, targetPosition + 1, 1, aRow, ExcelRightEndCol);

                // Clearing the reference after EndJob keeps the catch block from disposing a
                // finished workbook.
                ExcelFile.EndJob(ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception e)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// Writes one block at ExcelRow and PosCol and leaves ExcelRow and PosCol at the next
        /// block's slot. The view must hold at least one row, because the round, KUMINO, KUMISUU
        /// and ROUNDMEI are read from its first row, and MainView[0] throws on an empty view.
        /// </summary>
        private string OutputROUNDKUMI(DataView MainView, ExcelExClass ExcelFile, ref int ExcelRow)
        {
            try
            {
                //2013/06/12 プログラムリスト印刷画面で「印刷(B)」ボタンで「しないを選択」した後に
                //「印刷(B)」を行った場合にここでエラー (間に「掲示用ラップ一覧表印刷メニュー」を起動して、そこで印刷しない時など)
                DataRow TempViewRow = MainView[0].Row;
                int roundno = MyParse.TO_Int(TempViewRow["ROUNDNO"]);
                int kumino = MyParse.TO_Int(TempViewRow["KUMINO"]);
                //⇒通常はレーンは組によって決まっているので、ここは使用しないで良いのでは？
                int lane = MyParse.TO_Int(TempViewRow["LANE"]);
                // KUMISUU and ROUNDMEI are used only in the title string returned at the end,
                // together with the last-round flag from XmlCov.
                int maxlane = MyParse.TO_Int(TempViewRow["KUMISUU"]);
                string roundRetuName = MyParse.TO_Char(TempViewRow["ROUNDMEI"]);

                Hashtable Value_yomiage = new Hashtable();

                // The title goes on the block's first row at PosCol and the wind value eight
                // columns to the right.
                OutputKumi(roundno, kumino, ExcelRow, PosCol, ExcelFile);

                //風
                OutputKaze(ExcelRow, PosCol + 8, ExcelFile);
                // One row for the title, two heading rows from OutputKumiHeader, and two rows per
                // lane from OutputMainList make up the block height that SetPositionNext compares
                // against PosNextRow.
                ExcelRow = ExcelRow + 1;
                OutputKumiHeader(PosCol, roundno, ref ExcelRow, ExcelFile);

                //選手一覧
                OutputMainList(MainView, ExcelFile, ref ExcelRow, PosCol);

                //次の出力位置を決める
                SetPositionNext(ref ExcelRow);

                //掲示用ラップ一覧出力対象を入れている。
                return RoundTitle(roundno, roundRetuName, maxlane, kumino ,XmlCov.LastRoundCheck(roundno));
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills the lane rows of one block, two rows per lane, and leaves ExcelRow on the first
        /// row after them.
        /// </summary>
        private void OutputMainList(DataView MainView, ExcelExClass ExcelFile, ref int ExcelRow, int ExcelColStart)
        {
            try
            {
                //各種見出し設定
                DataRow TempView = MainView[0].Row;

                // ROUND番号
                int roundno = MyParse.TO_Int(TempView["ROUNDNO"]);
                // レーン
                int Lane = MyParse.TO_Int(TempView["LANE"]);
                         
                Hashtable CourseNoList = new Hashtable();

                //選手の行数を記録する。
                int fieldStartPotison, fieldEndPotison,fieldMaxLine;

                XmlCov.RoundChkLane(roundno, out fieldStartPotison, out fieldMaxLine);
                // RoundChkLane gives the round's first lane and lane count, and fieldEndPotison is
                // exclusive. Example: start 1 and count 8 give end 9, covering lanes 1 to 8.
                fieldEndPotison = fieldStartPotison + fieldMaxLine;


                //レーンがない場合はブランク出力
                if (Lane == int.MinValue)
                {
                    // Only the first row's LANE is checked. When it parses to int.MinValue, the
                    // whole block is drawn as empty lanes from fieldStartPotison and no athletes
                    // are written.
                    ExcelRow = BrankKUMI(ExcelRow, ExcelColStart, fieldStartPotison, fieldMaxLine, ExcelFile);

                }
                else
                {
                    // Lane types other than KOTEI and HENDOU write no rows and leave ExcelRow
                    // unchanged.
                    switch (mAthleticEvents.GetLaneType(SyumokuKbn))
                    {
                        case AthleticEvents.LANETYPE.KOTEI:

                            //レーン固定
                            //SQLの結果が不安定な為、明示的に選手のLaneをKeyにすることで、安定化を保つ
                            for (int TempView_C = 0; TempView_C < MainView.Count; TempView_C++)
                            {
                                TempView = MainView[TempView_C].Row;
                                Lane = MyParse.TO_Int(TempView["LANE"]);
                                
                                // The table maps each lane to its position in the view. When two
                                // rows share a lane, the first in view order is kept.
                                if (!CourseNoList.Contains(Lane))
                                {
                                    CourseNoList.Add(Lane, TempView_C);
                                }
                            }


                            // Every lane in range gets two rows, filled or blank, so the block
                            // height does not depend on which lanes are used. Rows whose lane
                            // falls outside the range are not written.
                            for (int aLane = fieldStartPotison; aLane < fieldEndPotison; aLane++)
                            {
                                if (CourseNoList.Contains(aLane))
                                {
                                    TempView = MainView[(int)CourseNoList[aLane]].Row;
                                    roundno = MyParse.TO_Int(TempView["ROUNDNO"]);
                                    int kumino = MyParse.TO_Int(TempView["KUMINO"]);
                                    Lane = aLane;
                                    OutputBanhen(TempView, ExcelRow, ExcelColStart, ExcelFile);
                                }
                                else
                                {
                                    BrankLane(ExcelRow, ExcelColStart, aLane, ExcelFile);
                                }
                                ExcelRow = ExcelRow + 2;
                            }
                            //最大レーン数に満たない分の行を空ける
                            if (fieldMaxLine < LaneMax)
                            {
                                // Pads the block to LaneMax lanes so blocks of rounds with fewer
                                // lanes end level with the tallest layout. Example: LaneMax 9 with
                                // 8 lanes adds 2 * (9 - 8) = 2 rows.
                                ExcelRow = ExcelRow + (2 * (LaneMax - fieldMaxLine));
                            }

                            break;

                        case AthleticEvents.LANETYPE.HENDOU:

                            // HENDOU writes rows in the view's sort order with no padding, so the
                            // block height follows the number of rows in the group.
                            for (int TempView_C = 0; TempView_C < MainView.Count; TempView_C++)
                            {
                                TempView = MainView[TempView_C].Row;
                                roundno = MyParse.TO_Int(TempView["ROUNDNO"]);
                                int kumino = MyParse.TO_Int(TempView["KUMINO"]);
                                Lane = MyParse.TO_Int(TempView["LANE"]);
                                OutputBanhen(TempView, ExcelRow, ExcelColStart, ExcelFile);
                                ExcelRow = ExcelRow + 2;
                            }
                            break;
                    }
                   
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 選手を配置しない場合の、空白罫線
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelCol"></param>
        /// <param name="LaneSu"></param>
        /// <param name="ExcelFile"></param>
        /// <returns></returns>
        private int BrankKUMI(int ExcelRow, int ExcelCol,int StartLane, int LaneSu, ExcelExClass ExcelFile)
        {

            try
            {
                // Writes each lane number and the empty cell borders, two rows per lane, and
                // returns the row after the last lane. A LaneSu of zero or less writes nothing and
                // returns ExcelRow unchanged.
                int LaneCount = 0;
                for (int aLane = StartLane; aLane < StartLane + LaneSu; aLane++)
                {
                    LaneCount = aLane;

                    ExcelFile.Write(ExcelRow, ExcelCol, LaneCount.ToString());
                    // First row: borders on the number column (+2) and the name column (+4).
                    ExcelFile.Line(ExcelRow, ExcelCol + 2, ExcelRow, ExcelCol + 2);
                    ExcelFile.Line(ExcelRow, ExcelCol + 4, ExcelRow, ExcelCol + 4);

                    // This border spans from the second row back up to the first at column +4,
                    // covering name and affiliation together. The following calls border rank
                    // (+6), record (+8) and points (+10) on the second row.
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 4, ExcelRow, ExcelCol + 4);
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 6, ExcelRow + 1, ExcelCol + 6);
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 8, ExcelRow + 1, ExcelCol + 8);
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 10, ExcelRow + 1, ExcelCol + 10);

                    ExcelRow = ExcelRow + 2;
                }

                return ExcelRow;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 選手を配置しない場合の、空白罫線
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelCol"></param>
        /// <param name="Lane"></param>
        /// <param name="ExcelFile"></param>
        private void BrankLane(int ExcelRow, int ExcelCol, int Lane, ExcelExClass ExcelFile)
        {
            try
            {
                // Unlike BrankKUMI, only the lane number and the rank, record and points borders
                // are drawn, and the caller advances the row.
                ExcelFile.Write(ExcelRow, ExcelCol, Lane.ToString());
                ExcelFile.Line(ExcelRow + 1, ExcelCol + 6, ExcelRow + 1, ExcelCol + 6);
                ExcelFile.Line(ExcelRow + 1, ExcelCol + 8, ExcelRow + 1, ExcelCol + 8);
                ExcelFile.Line(ExcelRow + 1, ExcelCol + 10, ExcelRow + 1, ExcelCol + 10);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void OutputKumiHeader(int ExclColStart, int RoundNo, ref int Row, ExcelExClass ExcelFile)
        {
            try
            {
                // Writes the two heading rows with the same offsets the athlete rows use: 0 lane,
                // 2 number, 4 name over affiliation, 6 rank, 8 record, 10 points. It then moves
                // Row down two.
                ExcelWriteFormat ExWriteFormat = new ExcelWriteFormat();
                ExWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;


                ExcelFile.Write2(Row + 1, ExclColStart, XmlCov.LeanTitle(), ExWriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 2, "ﾅﾝﾊﾞｰ", ExWriteFormat);
                ExcelFile.Write2(Row, ExclColStart + 4, IniCov.Write_ShimeiTitle(), ExWriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 4, IniCov.SyozokuChiSyozokuTitle(), ExWriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 6, "順位", ExWriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 8, "記録", ExWriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 10, "得点", ExWriteFormat);
                // A single border call covers the whole heading area, from Row + 1 at the start
                // column to Row at column +10.
                ExcelFile.Line(Row + 1, ExclColStart, Row, ExclColStart + 10);
                Row = Row + 2;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void OutputBanhen(DataRow MainRow, int Row, int ColStart, ExcelExClass ExcelFile)
        {

            //プログラムリストEXCELファイル出力処理
            //⇒選手編集（1選手2行）
            try
            {
                // Writes one athlete in two rows starting at Row without moving it; OutputMainList
                // adds the two rows afterwards.
                ExcelFile.Write(Row, ColStart, MyParse.TO_Char(MyParse.TO_Int(MainRow["LANE"])));
                // The competitor number is built from NUMBER1 and NUMBER2 by Write_KyogisyaNumber.
                ExcelFile.Write(Row, ColStart + 2, Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])));
                // The name cell combines KYOGISYAMEI with GAKUNEN and SEINEN through IniCov. The
                // affiliation below combines KOJINSYOZOKUTIMEI and SYOZOKUMEI.
                ExcelFile.Write(Row, ColStart + 4, IniCov.Write_Shimei(MyParse.TO_Char(MainRow["KYOGISYAMEI"]), MyParse.TO_Char(MainRow["GAKUNEN"]), MyParse.TO_Char(MainRow["SEINEN"])));
                ExcelFile.TextFit(Row, ColStart + 4);
                ExcelFile.Write(Row + 1, ColStart + 4, IniCov.SyozokuChiSyozoku(MyParse.TO_Char(MainRow["KOJINSYOZOKUTIMEI"]), MyParse.TO_Char(MainRow["SYOZOKUMEI"])));
                ExcelFile.TextFit(Row + 1, ColStart + 4);
                
                // Only an OPENFLG of exactly 1 puts a centred "OP" in the rank cell. The rank,
                // record and points borders are drawn for every athlete.
                if (MyParse.TO_Int(MainRow["OPENFLG"]) == 1)
                {
                    ExcelFile.Write4(Row + 1, ColStart + 6, "OP", Excel.XlHAlign.xlHAlignCenter);
                }
        
                ExcelFile.Line(Row + 1, ColStart + 6, Row + 1, ColStart + 6);
                ExcelFile.Line(Row + 1, ColStart + 8, Row + 1, ColStart + 8);
                ExcelFile.Line(Row + 1, ColStart + 10, Row + 1, ColStart + 10);
            }
            catch (Exception e)
            {
                throw e;

            }
        }
    }
}
