/*
 * Builds a two-column relay program sheet in Excel from two query results: team entries keyed by
 * round, heat and lane, and the members of each relay team. EXECUTE picks one of three outputs by
 * PrintingFormFLG: one workbook per round, one workbook for the whole event, or a sheet copied
 * into an existing results workbook. Each path walks the distinct round/heat pairs in order and
 * writes a round heading when the round changes. OutputROUNDKUMI then lays out one block per lane,
 * alternating between the left and right column, followed by a ranking entry table. The position
 * fields carry that layout from call to call, so SetPositionFirst must run before SetPositionNext,
 * SetPositionRound or SetPositionFinal.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;

using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;



namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    //*****************************************************
    // 060202.プログラムリスト（リレー２列）
    //*****************************************************
    internal class C060202EXECUTE : C060201EXECUTE
    {
        /// <summary>
        /// Top row of the current pair of side-by-side blocks; a right-column block goes back up to
        /// this row so it lines up with its left-hand neighbour.
        /// </summary>
        protected int PosDefaltRow;
        /// <summary>
        /// Row just past the lowest block written so far in the current pair; the next pair starts
        /// one row below it.
        /// </summary>
        protected int PosNextRow;
        /// <summary>
        /// Start column of the next block: 1 for the left column, 14 for the right one. Blocks span
        /// columns +0 to +11, so the right one ends at 25, the right-end column EXECUTE uses.
        /// </summary>
        protected int PosCol;
        /// <summary>
        /// Counts the blocks since the last SetPositionFirst, starting at 1; an odd value sends the
        /// next block to the left column and an even value to the right one.
        /// </summary>
        protected int RecordCount;
        protected int KirokuBrankListPos;

        /// <summary>
        /// プログラムの配置計算
        /// </summary>
        private void SetPositionFirst(ref int Row)
        {
            // Moves Row one line down past what was just written and starts a fresh pair there in
            // column 1 with RecordCount 1. Example: Row 10 becomes 11, and PosDefaltRow and
            // PosNextRow both become 11.
            try
            {
                // デフォルト値
                PosCol = 1;

                // 次開始位置の取得（初回のみ）
                Row = Row + 1;
                PosNextRow = Row;

                // default初期位置
                PosDefaltRow = Row;

                // レコード件数をカウントする(最後に出力をクリアするため)
                RecordCount = 1;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Called after each block is written, with Row one past the block's last row: keeps the
        /// larger of that row and PosNextRow, places Row and PosCol for the next block, then counts
        /// the block.
        /// </summary>
        private void SetPositionNext(ref int Row)
        {
            try
            {
                // 偶数の時は最終行更新と初期位置更新
                int ret;
                // ret is RecordCount modulo 2, which tells whether the block just written sat in
                // the left or the right column.
                Math.DivRem(RecordCount, 2, out ret);

                switch (ret)
                {
                    // Odd: the block was on the left, so the next one goes to column 14 back at
                    // the pair's top row. Example: after SetPositionFirst at row 11, a left block
                    // ending with Row 17 gives PosNextRow 17, Row 11 and PosCol 14.
                    case 1:
                        // 最終行を取ってから戻る
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }
                        Row = PosDefaltRow;
                        PosCol = 14;
                        break;
                    // Even: the pair is complete, so a new pair opens with one empty row below the
                    // taller block. Continuing the example, a right block ending with Row 15
                    // leaves PosNextRow at 17, and Row, PosDefaltRow and PosNextRow all become 18
                    // with PosCol 1.
                    case 0:
                        // 最終行を取ってから戻る
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }

                        Row = PosNextRow + 1;
                        PosDefaltRow = Row;
                        PosNextRow = Row;
                        PosCol = 1;

                        break;
                }

                RecordCount++;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// プログラムの配置計算（２列プリントのため、必要に応じて次へ移動する）
        /// </summary>
        private void SetPositionRound(ref int Row)
        {
            // Closes a list of blocks. An even RecordCount means the cursor sits in the right
            // column beside a lone left block, so SetPositionNext drops it below that pair. An odd
            // count means it already stands at column 1 of a fresh pair, and nothing moves. Either
            // way PosCol ends at 1.
            int ret;
            Math.DivRem(RecordCount, 2, out ret);

            // 端数の時は次へ移動する
            switch (ret)
            {
                case 0:
                    SetPositionNext(ref Row);
                    break;
                case 1:
                    break;
            }
        }
        /// <summary>
        /// Row becomes PosNextRow in both parity cases. After the SetPositionRound that ends each
        /// heat, that value equals Row, two rows below the last written row; callers then step back
        /// one row.
        /// </summary>
        private void SetPositionFinal(ref int Row)
        {
            try
            {
                int ret;
                Math.DivRem(RecordCount, 2, out ret);

                // 偶数の時
                switch (ret)
                {
                    case 1:
                        // 計算されたPosNextRowを利用する
                        Row = PosNextRow;
                        break;
                    case 0:
                        Row = PosNextRow;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Round label built by GetRoundTyakudoriStr from the first team row of the current heat.
        /// It is registered with every page-break point of that heat, and InsertRoundTyakudoriMei
        /// runs once all points are in.
        /// </summary>
        private string m_RoundMei_Chakudori = string.Empty;

        /// <summary>
        /// PosCol starts at 1 because ExecuteRound reaches its first OutputKumi2 without calling
        /// SetPositionFirst, and the heat header is written at PosCol.
        /// </summary>
        internal C060202EXECUTE()
        {
            // デフォルト値
            PosCol = 1;
        }

        /// <summary>
        /// Runs both queries once and hands the same two views to the chosen output path, which
        /// changes their RowFilter as it goes.
        /// </summary>
        internal void EXECUTE()
        {
            mRecordingUnits = new RecordingUnits();

            //SQL(リレー競技者別情報テーブル)の実行
            DataView dtvParamTeamInf_Relay = SQLRelayTeam();

            //SQL(リレー競技者別情報テーブルread)の実行
            DataView dtvKyougishaInf_Relay = SQLRelayKyogisya();


            //右端列の指定
            int intParamRightEndColumnIndex = 25; //列

            // Only these three PrintingFormFLG values produce output; any other value writes
            // nothing.
            switch (PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    // 検索カレンダー表示（ラウンド毎にパス分割）
                    ExecuteCalendaer(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intParamRightEndColumnIndex);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    // プログラム全印刷
                    ExecuteAll(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intParamRightEndColumnIndex);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    // プログラム全印刷（記録記入用）
                    ExecuteAllProgramResult(dtvParamTeamInf_Relay, dtvKyougishaInf_Relay, intParamRightEndColumnIndex);
                    break;
            }

            mRecordingUnits = null;
        }

        /// <summary>
        /// Writes the listing into a copy of a template sheet inside the existing results workbook,
        /// using the same heat loop and closing arithmetic as ExecuteAll.
        /// </summary>
        private void ExecuteAllProgramResult(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay, int intParamRightEndColumnIndex)
        {
            ExcelExClass exlFile = null;
            try
            {
                //出力Sheetの切り替え
                ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060202;

                // This one path is passed to ExcelExClass as both the source and the destination.
                string strPath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                exlFile = new ExcelExClass(ValueOutputFlg, strPath, strPath);
                exlFile.Open();
                ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();

                //テンプレート名、書き込みシートのインデックス番号
                exlFile.SheetsSelect((int)ValueAllProgramListSeetIndex);
                // SheetCopy returns the index of the new sheet, which is selected next so the
                // writes that follow go to the copy rather than the template sheet.
                int iMK = exlFile.SheetCopy((int)ValueAllProgramListSeetIndex);

                // 使用するシートを選択する
                exlFile.SheetsSelect(iMK);

                //シート名設定
                int miKyogino;
                int iKinmode;
                // The sheet name is the event number, an underscore and the event name returned by
                // SQL_Kyogimei.
                exlFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out miKyogino, out iKinmode), new string[] { });

                //競技会名称見出し
                int j = Output_Header3(intParamRightEndColumnIndex, exlFile);

                //初期セル位置
                int intRowIndex = j;

                //********************
                //プログラム出力
                //********************

                //トランザクション表
                //1ラウンド毎に出力する
                DataTable dtbtranzaction;
                // Distinct round/heat pairs, sorted by round and then heat, drive the loop; each
                // pair becomes one heat block.
                dtbtranzaction = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });

                DataView dtvData;
                dtvData = new DataView(dtbtranzaction);
                dtvData.Sort = "ROUNDNO,KUMINO";

                DataRow dtrRow;
                DataTable dtbWork;
                DataView dtvWork;
                DataRow dtvRowWork;
                int iROUNDNOTMP = int.MinValue;
                int iROUNDNO;
                // The previous-round marker starts at the first round, so the l == 0 test below is
                // what prints the first round heading; with no rows the loop never runs.
                if (0 < dtvData.Count)
                {
                    iROUNDNOTMP = MyParse.TO_Int(dtvData[0].Row["ROUNDNO"]);
                }
                // Starting from header row j, this sets the row to j + 1, the same starting row
                // ExecuteRound uses for its round heading.
                SetPositionFirst(ref intRowIndex);     // 最初の出力位置設定
                for (int l = 0; l < dtvData.Count; l++)
                {
                    dtrRow = dtvData[l].Row;
                    iROUNDNO = MyParse.TO_Int(dtrRow["ROUNDNO"]);
                    int iKUMINO = MyParse.TO_Int(dtrRow["KUMINO"]);

                    //トランザクション表作成(ダウンロード用)
                    dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", iROUNDNO, iKUMINO);
                    // The filtered heat rows are copied into their own table, whose view keeps the
                    // source sort; OutputROUNDKUMI reads that copy.
                    dtbWork = dtvParamTeamInf_Relay.ToTable();
                    dtvWork = new DataView(dtbWork);
                    dtvWork.Sort = dtvParamTeamInf_Relay.Sort;   //対象()

                    // Reads from the filtered view, so the label comes from the first team row of
                    // this heat.
                    DataRow dtr = dtvParamTeamInf_Relay[0].Row;
                    m_RoundMei_Chakudori = GetRoundTyakudoriStr(dtr, true);

                    // A new round registers a page-break point, then gets a heading, a spacer row
                    // set to height 6 and a fresh pair below them. A later heat of the same round
                    // only registers a page-break point at its start row.
                    if (l == 0 || (iROUNDNOTMP != iROUNDNO))
                    {
                        exlFile.AddPageBreakPoint(intRowIndex);
                        exlFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori);

                        //ラウンドが変わるため出力位置を空ける
                        iROUNDNOTMP = iROUNDNO;

                        // The heading uses the first row of the heat copy. Example with header row
                        // j = 5: heading on 6, spacer on 7, and SetPositionFirst moves the heat
                        // header to row 8.
                        dtvRowWork = dtvWork[0].Row;
                        OutputTyakudori2(dtvRowWork, intRowIndex, 1, exlFile, true);    //着取区分設定
                        intRowIndex++;
                        exlFile.SetRowHeight(intRowIndex, 1, 6, oefExcelFormat);
                        SetPositionFirst(ref intRowIndex);     // 最初の出力位置設定
                    }
                    else
                    {
                        exlFile.AddPageBreakPoint(intRowIndex);
                        exlFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori);
                    }
                    OutputROUNDKUMI(dtvWork, dtvKyougishaInf_Relay, exlFile, ref intRowIndex);  //Roundへ設定する
                }
                // Trace: if the last ranking table ends on row 40, PosNextRow is 42, so the row
                // becomes 42 here and 41 after the decrement. SetPrintArea then gets 40, the last
                // written row, with column 25, and SetPrintLine gets 41.
                SetPositionFinal(ref intRowIndex);      // 最後の出力位置確定

                //ROW再設定
                intRowIndex--;

                //印刷範囲
                exlFile.SetPrintArea(1, j, j + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
                //罫線
                exlFile.SetPrintLine(intRowIndex);

                exlFile.InsertRoundTyakudoriMei();

                // 以下のシートは削除する処理を追加
                if (ValueAllProgramResultOutputLast)
                {
                    // When ValueAllProgramResultOutputLast is set, DeleteSheet is called for
                    // indices 28 down to 1, highest first, so removing one sheet cannot shift an
                    // index still waiting to be deleted.
                    for (int ri = 28; ri > 0; ri--)
                    {
                        exlFile.DeleteSheet(ri);
                    }
                }

                //全シート印刷ON
                exlFile.AllSheetPrintOn();

                // 終了処理
                exlFile.EndJob(ValueCyohyoID);
                exlFile = null;
            }
            catch (System.Exception ex)
            {
                // exlFile is non-null here only if the failure came before EndJob returned; the
                // wrapper is disposed and the exception is passed on.
                if (exlFile != null)
                {
                    exlFile.Dispose();
                }
                exlFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// 全体用出力
        /// </summary>
        private void ExecuteAll(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay, int intParamRightEndColumnIndex)
        {
            // Same heat loop as ExecuteAllProgramResult, but the workbook comes from the relay
            // two-column template and is written as a whole new file.
            ExcelExClass exlFile = null;
            try
            {
                string exlFilePath = string.Empty;
                // When Excel is shown and a save folder is set, the file name is
                // GetFileNameForKyougiPrint's result adjusted by SheetMeiCheck, followed by the
                // program-list suffix and .xls, inside ValueExcelOutputSavePath.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible
                    && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    int miKyogino, iKinmode;
                    string strKyogimei = SQL_Kyogimei(out miKyogino, out iKinmode);

                    strKyogimei = GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref strKyogimei);
                    strKyogimei += "_プログラムリスト.xls";
                    exlFilePath = System.IO.Path.Combine(ValueExcelOutputSavePath, strKyogimei);
                }
                exlFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060202プログラムリスト（リレー２列）.xls"), exlFilePath);
                exlFile.Open();

                ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();

                //競技会名称見出し
                int j = Output_Header3(intParamRightEndColumnIndex, exlFile);

                //初期セル位置
                int intRowIndex = j;

                //********************
                //プログラム出力
                //********************

                //トランザクション表
                //1ラウンド毎に出力する
                DataTable dtbtranzaction;
                dtbtranzaction = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO", "KUMINO"});

                DataView dtvData;
                dtvData = new DataView(dtbtranzaction);
                dtvData.Sort = "ROUNDNO,KUMINO";

                DataRow dtrRow;
                DataTable dtbWork;
                DataView dtvWork;
                DataRow dtvRowWork;
                int iROUNDNOTMP = int.MinValue;
                int iROUNDNO;
                if (0 < dtvData.Count)
                {
                    iROUNDNOTMP = MyParse.TO_Int(dtvData[0].Row["ROUNDNO"]);
                }
                SetPositionFirst(ref intRowIndex);     // 最初の出力位置設定
                for (int l = 0; l < dtvData.Count; l++)
                {
                    dtrRow = dtvData[l].Row;
                    iROUNDNO = MyParse.TO_Int(dtrRow["ROUNDNO"]);
                    int iKUMINO = MyParse.TO_Int(dtrRow["KUMINO"]);

                    //トランザクション表作成(ダウンロード用)
                    dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", iROUNDNO, iKUMINO);
                    dtbWork = dtvParamTeamInf_Relay.ToTable();
                    dtvWork = new DataView(dtbWork);
                    dtvWork.Sort = dtvParamTeamInf_Relay.Sort;   //対象()

                    DataRow dtr = dtvParamTeamInf_Relay[0].Row;
                    m_RoundMei_Chakudori = GetRoundTyakudoriStr(dtr, true);

                    if (l == 0 || (iROUNDNOTMP != iROUNDNO))
                    {
                        exlFile.AddPageBreakPoint(intRowIndex);
                        exlFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori);

                        //ラウンドが変わるため出力位置を空ける
                        iROUNDNOTMP = iROUNDNO;

                        dtvRowWork = dtvWork[0].Row;
                        OutputTyakudori2(dtvRowWork, intRowIndex, 1, exlFile, true);    //着取区分設定
                        intRowIndex++;
                        exlFile.SetRowHeight(intRowIndex, 1, 6, oefExcelFormat);
                        SetPositionFirst(ref intRowIndex);     // 最初の出力位置設定
                    }
                    else
                    {
                        exlFile.AddPageBreakPoint(intRowIndex);
                        exlFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori);
                    }
                    OutputROUNDKUMI(dtvWork, dtvKyougishaInf_Relay, exlFile, ref intRowIndex);  //Roundへ設定する
                }
                SetPositionFinal(ref intRowIndex);      // 最後の出力位置確定

				//ROW再設定
				intRowIndex--;
				
				//印刷範囲
				exlFile.SetPrintArea(1, j, j + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
                //罫線
				exlFile.SetPrintLine(intRowIndex);

                exlFile.InsertRoundTyakudoriMei();

                //全シート印刷ON
                exlFile.AllSheetPrintOn();

                // 終了処理
                exlFile.EndJob(ValueCyohyoID);
                exlFile = null;
            }
            catch (System.Exception ex)
            {
                if (exlFile != null)
                {
                    exlFile.Dispose();
                }
                exlFile = null;
                throw ex;
            }
        }
        /// <summary>
        /// Splits the output into one workbook per round. Distinct round numbers are taken in
        /// ascending order, each is filtered into its own copied table and sorted view, and the
        /// result is handed to ExecuteRound.
        /// </summary>
        private void ExecuteCalendaer(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay, int intParamRightEndColumnIndex)
        {
            //ラウンド番号毎に出力
            DataView dtvRound;
            DataTable dtbRound;
            DataTable dtbTmp = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO" });
            DataView dtvTmpSort = new DataView(dtbTmp);
            dtvTmpSort.Sort = "ROUNDNO";
            for (int roundIndex = 0; roundIndex < dtvTmpSort.Count; roundIndex++)
            {
                // With print-only output, the loop waits 3000 ms before each round after the
                // first; the first round and other output modes do not wait.
                if (roundIndex != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    Thread.Sleep(3000);
                }

                int iRoundNo = MyParse.TO_Int(dtvTmpSort[roundIndex].Row["ROUNDNO"]);
                // Replaces any earlier filter on the team view. ExecuteRound gets the copy, so the
                // filters it sets do not touch this view.
                dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0}", iRoundNo);
                dtbRound = dtvParamTeamInf_Relay.ToTable();
                dtvRound = new DataView(dtbRound);
                dtvRound.Sort = dtvParamTeamInf_Relay.Sort;   //対象()

                ExecuteRound(dtvRound, dtvKyougishaInf_Relay, iRoundNo, intParamRightEndColumnIndex);
            }
        }

        /// <summary>
        /// 大会プログラムの作成(ラウンド毎)
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        private void ExecuteRound(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay, int intParamRoundNo, int intParamRightEndColumnIndex)
        {
            // Writes one round into its own workbook from the template. It relies on PosCol
            // already being 1, left by the constructor or by the previous round's closing
            // SetPositionRound.
            ExcelExClass exlFile = null;
            try
            {
                //出力先フォーマットの指定
                exlFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060202プログラムリスト（リレー２列）.xls"), GetOutPath("\\Printing\\060202プログラムリスト（リレー２列）.xls"));
                exlFile.Open();

                ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();

                //テンプレート名、書き込みシートのインデックス番号					
                exlFile.SheetsSelect(1);
				
                //競技会名称見出し
                int j = Output_Header3(intParamRightEndColumnIndex, exlFile);

                //********************
                //プログラム出力
                //********************

                //トランザクション表
                //1ラウンド内は組順に出力する
                DataTable dtbtranzaction;
                dtbtranzaction = dtvParamTeamInf_Relay.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });

                DataView dtvData;
                dtvData = new DataView(dtbtranzaction);
                dtvData.Sort = "ROUNDNO,KUMINO";

                DataRow dtvRowWork;
                // First row below the header: the round heading goes here, the spacer on the next
                // row and the first heat header two rows down. Example: j = 5 gives heading 6,
                // spacer 7 and heat header 8.
                int intRowIndex = j + 1;   //セル位置

                // ラウンド着取表示
                dtvRowWork = dtvParamTeamInf_Relay[0].Row;  //着取区分は最初の組の値を採用する様にする

                // The label comes from the first row of the round view in its sort order; that
                // view has no RowFilter yet at this point.
                m_RoundMei_Chakudori = GetRoundTyakudoriStr(dtvRowWork, true);

                exlFile.AddPageBreakPoint(intRowIndex);
                exlFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori);

                // ラウンド着取へ変更
                OutputTyakudori2(dtvRowWork, intRowIndex, 1, exlFile, true);
                intRowIndex++;

                // 区切り行挿入
                exlFile.SetRowHeight(intRowIndex, 1, 6, oefExcelFormat);
                intRowIndex++;
                
                // 組出力
                for (int l = 0; l < dtvData.Count; l++)
                {
                    // Each heat is filtered from the round view by this round and heat number and
                    // copied before layout, and it registers a page-break point at its start row.
                    int iKUMINO = MyParse.TO_Int(dtvData[l].Row["KUMINO"]);

                    //トランザクション表作成(ダウンロード用)
                    dtvParamTeamInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, iKUMINO);
                    DataTable dtbWork = dtvParamTeamInf_Relay.ToTable();
                    DataView dtvWork = new DataView(dtbWork);
                    dtvWork.Sort = dtvParamTeamInf_Relay.Sort;   //対象()

                    exlFile.AddPageBreakPoint(intRowIndex);
                    exlFile.AddPageBreakPointRoundmei(m_RoundMei_Chakudori);

                    // ラウンド着取へ変更
                    OutputROUNDKUMI(dtvWork, dtvKyougishaInf_Relay, exlFile, ref intRowIndex);
                }
                // PosNextRow was left by the last heat's SetPositionRound, so the closing row
                // arithmetic matches the other two output paths.
                SetPositionFinal(ref intRowIndex);

				//ROW再設定
				intRowIndex--;
				
				//印刷範囲
				exlFile.SetPrintArea(1, j, j + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
				//罫線
				exlFile.SetPrintLine(intRowIndex);

                exlFile.InsertRoundTyakudoriMei();

				// 終了処理
				exlFile.EndJob(ValueCyohyoID);

                exlFile = null;
            }
            catch (System.Exception ex)
            {
                if (exlFile != null)
                {
                    exlFile.Dispose();
                }
                exlFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// ラウンド組の作成
        /// </summary>
        private void OutputROUNDKUMI(DataView dtvParamTeamInf_Relay, DataView dtvKyougishaInf_Relay,
                                ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Lays out one heat: its header, then one block per team or per lane, then a ranking
            // entry table, all through the shared position fields. The first team row supplies the
            // round, the heat and the lane test.
            DataRow dtvRow = dtvParamTeamInf_Relay[0].Row;
            int iRoundno = MyParse.TO_Int(dtvRow["ROUNDNO"]);
            int iKUMINO = MyParse.TO_Int(dtvRow["KUMINO"]);

            //組数フォーマット
            OutputKumi2(iRoundno, iKUMINO, intParamRowIndex, PosCol, exlParamExcelFile);
            // The heat header takes one row. SetPositionFirst moves below it and resets the count,
            // so the first block lands in column 1.
            SetPositionFirst(ref intParamRowIndex);     // 最初の出力位置設定

            int iLANE = MyParse.TO_Int(dtvRow["LANE"]);

            //全レーンか要選択か
            //レーン数取得と開始位置
            int iLaneStart;
            int iLaneSuu;
            // RoundChkLane supplies the first lane number and the lane count for this round.
            XmlCov.RoundChkLane(iRoundno, out iLaneStart, out iLaneSuu);

            // 最大レーン数を取得
            if (iLaneSuu == LaneMax)
            {
                // When the round uses LaneMax lanes, the count comes from PrivateProFile.Lane_Num
                // instead, falling back to LaneMax if that value parses to int.MinValue.
                iLaneSuu = MyParse.TO_Int(PrivateProFile.Lane_Num);
                if (iLaneSuu == int.MinValue)
                {
                    iLaneSuu = LaneMax;
                }
            }

            // If the first row's lane parses to int.MinValue, every lane of the round gets a blank
            // block instead of team data.
            if (iLANE == int.MinValue)
            {
                // Covers lanes iLaneStart to iLaneStart + iLaneSuu - 1; for example, start 1 and
                // count 8 gives lanes 1 to 8, eight blank blocks in four pairs.
                for (int k = iLaneStart; k < iLaneStart + iLaneSuu; k++)
                {
                    //チーム名、ブランク項目出力
                    LaneHeader(iRoundno, k, intParamRowIndex, PosCol, exlParamExcelFile);
                    // Skips the lane and column-title rows written by LaneHeader. BrankTeam then
                    // adds four rows, so each blank block is six rows tall.
                    intParamRowIndex = intParamRowIndex + 2;
                    BrankTeam(ref intParamRowIndex, exlParamExcelFile);

                    SetPositionNext(ref intParamRowIndex);     // 次の出力位置設定
                }
                // Closes the last pair so the ranking table starts at column 1 below every block.
                SetPositionRound(ref intParamRowIndex);   // 次のラウンドへの移動判定

                //記録用紙
                SetPositionFirst(ref intParamRowIndex);     // 最初の出力位置設定
                // SetPositionFirst adds a row and OutputKirokuBrankList steps back one for its
                // title, so the title lands on the row SetPositionRound left. The table gets one
                // entry row per lane.
                OutputKirokuBrankList(ref intParamRowIndex, PosCol, iLaneSuu, exlParamExcelFile);

                // This Next/Round step skips the right column beside the table and leaves the row
                // two below its last entry row, ready for the next heat header.
                SetPositionNext(ref intParamRowIndex);      // 次の出力位置設定
                SetPositionRound(ref intParamRowIndex);   // 次のラウンドへの移動判定

                // Returns here so the closing ranking-table steps below run only for heats with
                // assigned lanes.
                return;
            }
            else
            {
                //選出項目出力
                for (int l = 0; l < dtvParamTeamInf_Relay.Count; l++)
                {
                    dtvRow = dtvParamTeamInf_Relay[l].Row;

                    // Each team row gives its lane; the lane header and then that lane's team
                    // block are written at the current column.
                    iLANE = MyParse.TO_Int(dtvRow["LANE"]);

                    //チーム名
                    LaneHeader(iRoundno, iLANE, intParamRowIndex, PosCol, exlParamExcelFile);

                    //メンバー取得
                    dtvKyougishaInf_Relay.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", iRoundno, iKUMINO, iLANE);
                    DataTable dtbWork = dtvKyougishaInf_Relay.ToTable();
                    DataView dtvWork = new DataView(dtbWork);
                    dtvWork.Sort = dtvKyougishaInf_Relay.Sort;

                    // OutputTeamList reads the member view filtered just above, so the filter must
                    // be set before this call. It returns the row just below the block.
                    intParamRowIndex = OutputTeamList(dtvRow, dtvKyougishaInf_Relay, intParamRowIndex, PosCol, exlParamExcelFile);

                    SetPositionNext(ref intParamRowIndex);     // 次の出力位置設定
                }
            }
            SetPositionRound(ref intParamRowIndex);   // 次のラウンドへの移動判定

            //記録用紙
            SetPositionFirst(ref intParamRowIndex);     // 最初の出力位置設定
            // Same closing as the blank branch, but the ranking table gets one entry row per team
            // row in this heat.
            OutputKirokuBrankList(ref intParamRowIndex, PosCol, dtvParamTeamInf_Relay.Count, exlParamExcelFile);

            SetPositionNext(ref intParamRowIndex);      // 次の出力位置設定
            SetPositionRound(ref intParamRowIndex);   // 次のラウンドへの移動判定
        }

        /// <summary>
        /// ラウンドﾁｰﾑ一覧設定(ヘッダー)
        /// </summary>
        /// <param name="intParamLane">レーン番号</param>
        /// <param name="intParamRowIndex">出力行</param>
        private void LaneHeader(int intParamRoundNo, int intParamLane,
                                int intParamRowIndex, int intParamColumnStart,
                                ExcelExClass exlParamExcelFile)
        {
            // Writes the two-row lane header at the given row and column without moving the row,
            // so callers advance by two. Row one holds the lane number with ﾚｰﾝ and an empty merge
            // over columns +2 to +6, where OutputTeamList later writes the team name. Row two
            // holds the column titles and a Line across +0 to +11.
            ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();
            oefExcelFormat.SetFontSize = 10;
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            oefExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            // ﾚｰﾝ
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart, intParamLane.ToString() + "ﾚｰﾝ", oefExcelFormat);
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 12, oefExcelFormat);
            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnStart + 2, intParamRowIndex, intParamColumnStart + 6, string.Empty);

            oefExcelFormat.Clear();
            oefExcelFormat.SetFontSize = 8;
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            oefExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

            // オーダー(フォント設定)
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnStart, "ｵｰﾀﾞｰ", oefExcelFormat);
            // ナンバー
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnStart + 2, "ﾅﾝﾊﾞｰ", oefExcelFormat);
            // 氏名
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnStart + 4, "氏名", oefExcelFormat);
            // カナ
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnStart + 6, "ｶﾅ", oefExcelFormat);
                        
            // 所属
            if (IniCov.Visible_Syozokuchi)
            {
                // Region and affiliation titles appear only when the matching IniCov flags are
                // set, in the same columns OutputTeamList and BrankTeam use.
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnStart + 9, "所属地", oefExcelFormat);
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnStart + 11, "所属", oefExcelFormat);
            }
            exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 12, oefExcelFormat);

            exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnStart, intParamRowIndex + 1, intParamColumnStart + 11);
        }

        /// <summary>
        /// ラウンドﾁｰﾑ一覧設定(ﾃﾞｰﾀ)
        /// </summary>
        /// <param name="dtrTream">ﾘﾚｰﾁｰﾑ情報</param>
        /// <param name="dtvKyougishaInf_Relay">ﾘﾚｰ競技者情報</param>
        /// <param name="intParamRowIndex">出力行</param>
        /// <param name="intParamColumnStart">列開始位置</param>
        /// <param name="exlParamExcelFile">excelﾌｧｲﾙ</param>
        /// <returns>次の出力場所の行</returns>
        private int OutputTeamList(DataRow dtrTream, DataView dtvKyougishaInf_Relay, int intParamRowIndex,
                                    int intParamColumnStart, ExcelExClass exlParamExcelFile)
        {
            // Fills one team block below its LaneHeader: the team name and any record on the
            // header row, then one row per member from the filtered member view, or a blank
            // four-row table when there are no real members.
            ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();

            // チーム名
            oefExcelFormat.SetFontSize = 10;
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            oefExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart + 2, MyParse.TO_Char(dtrTream["KYOGISYAMEI"]), oefExcelFormat);

            //記録出力
            string strTeihanbetu = string.Empty;
            string strKiroku = string.Empty;
            int iROUNDNO = MyParse.TO_Int(dtrTream["ROUNDNO"]);
            // For the round equal to XmlCov.RoundCodeByFirstYosen, the record is built from the
            // entry record value and its flag with KirokuKbn and SyumokuKbn. Other rounds use
            // GetKirokuBf. The label and the record share one cell at column +11.
            if (iROUNDNO == XmlCov.RoundCodeByFirstYosen)
            {
                strTeihanbetu = "資格記録 ";

                decimal miKiroku = MyParse.TO_Decimal(dtrTream["SANKAKYOGI_KIROKU"]);
                int iKiroku = MyParse.TO_Int(dtrTream["SANKAKYOGI_KIROKUFLG"]);
                strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, miKiroku, iKiroku);
            }
            else
            {
                strTeihanbetu = "前記録 ";
                strKiroku = GetKirokuBf(dtrTream);
            }
            // Nothing is written when the formatted record is empty, so such a team shows only its
            // name.
            if (!string.IsNullOrEmpty(strKiroku))
            {
                oefExcelFormat.Clear();
                oefExcelFormat.SetFontSize = 8;
                oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                oefExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart + 11, strTeihanbetu + strKiroku, oefExcelFormat);
            }

            // Moves past the header row and the column-title row from LaneHeader.
            intParamRowIndex += 2;

            DataRow dr;
            // 空の行のみの場合は、空行を出力
            bool brnkFlg = false;
            // The block counts as blank when the member view is empty, or when it holds one row
            // whose TEAMID parses to zero or less.
            if (dtvKyougishaInf_Relay.Count <= 0)
            {
                brnkFlg = true;
            }
            else if (dtvKyougishaInf_Relay.Count == 1 && MyParse.TO_Int(dtvKyougishaInf_Relay[0]["TEAMID"]) <= 0)
            {
                brnkFlg = true;
            }
            if (brnkFlg == false)
            {
                // Each member takes one row: an empty order slot, the number from NUMBER1 and
                // NUMBER2, the formatted name, the kana merged over two columns, and region and
                // affiliation when enabled.
                for (int textCnt = 0; textCnt < dtvKyougishaInf_Relay.Count; textCnt++)
                {
                    dr = dtvKyougishaInf_Relay[textCnt].Row;

                    // オーダー()
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnStart, "(   )");

                    // ﾅﾝﾊﾞｰ
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnStart + 2, Write_KyogisyaNumber(MyParse.TO_Char(dr["NUMBER1"]), MyParse.TO_Int(dr["NUMBER2"])));
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStart + 2);

                    // 氏名
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnStart + 4, IniCov.Write_Shimei(MyParse.TO_Char(dr["KYOGISYAMEI"]), MyParse.TO_Char(dr["GAKUNEN"]), MyParse.TO_Char(dr["SEINEN"])));
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStart + 4);

                    // カナ
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intParamColumnStart + 6, intParamRowIndex, intParamColumnStart + 7, MyParse.TO_Char(dr["KYOGISYAKANA"]));

                    // 所属
                    if (IniCov.Visible_Syozokuchi)
                    {
                        // 所属地は学年を持たない
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnStart + 9, MyParse.TO_Char(dr["KOJINSYOZOKUTIMEI"]));
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStart + 9);
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnStart + 11, MyParse.TO_Char(dr["SYOZOKUMEI"]));
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStart + 11);
                    }

                    intParamRowIndex = intParamRowIndex + 1;
                }
                // Draws a Line under the last member row across the block's twelve columns.
                exlParamExcelFile.Line(intParamRowIndex - 1, intParamColumnStart, intParamRowIndex - 1, intParamColumnStart + 11);
            }
            else
            {
                BrankTeam(ref intParamRowIndex, exlParamExcelFile);
            }

            return intParamRowIndex;
        }

        /// <summary>
        /// 対校ﾘﾚｰﾁｰﾑ出力(4人分)
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void BrankTeam(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes four numbered entry rows at column PosCol, the field rather than a parameter,
            // so PosCol must already point at the block's column. intParamRowIndex ends four rows
            // lower.
            ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            // ﾃｰﾌﾞﾙの作成
            for (int textCnt = 1; textCnt <= 4; textCnt++)
            {
                // オーダー()
                exlParamExcelFile.Write2(intParamRowIndex, PosCol,  textCnt.ToString(), oefExcelFormat);

                // ナンバー
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 2, intParamRowIndex, PosCol + 2);

                // 氏名
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 4, intParamRowIndex, PosCol + 4);

                // カナ
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 6, intParamRowIndex, PosCol + 7);

                // 所属
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 9, intParamRowIndex, PosCol + 9);
                exlParamExcelFile.Line3(intParamRowIndex, PosCol + 11, intParamRowIndex, PosCol + 11);

                intParamRowIndex = intParamRowIndex + 1;
            }

            // Draws a Line under the fourth row across columns PosCol to PosCol + 11.
            exlParamExcelFile.Line(intParamRowIndex - 1, PosCol, intParamRowIndex - 1, PosCol + 11);
        }

        /// <summary>
        /// 記録記入用の順位表を出力する
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnStart"></param>
        /// <param name="intParamTeamSuu"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKirokuBrankList(ref int intParamRowIndex, int intParamColumnStart, int intParamTeamSuu, ExcelExClass exlParamExcelFile)
        {
            // 1行目は項目タイトルなので、通常行の出力の前に１行分戻る
            intParamRowIndex = intParamRowIndex - 1;

            //順位
            ExcelWriteFormat oefExcelFormat = new ExcelWriteFormat();
            // Writes a ranking table: a title row with rank, team and record headings and a Line,
            // then rows ranked 1 to intParamTeamSuu with Line3 over the team and record columns.
            // Starting one row up puts the title on the row that preceded SetPositionFirst. A
            // count of zero or less writes only the title. Example: a title on 30 with 8 teams
            // leaves the row at 39.
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            oefExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart, "順位", oefExcelFormat);

            //ﾁｰﾑ名
            oefExcelFormat.Clear();
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            oefExcelFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart + 2, "ﾁｰﾑ名", oefExcelFormat);

            //記録
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart + 9, "記録", oefExcelFormat);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnStart, intParamRowIndex, intParamColumnStart + 11);
            intParamRowIndex++;

            oefExcelFormat.Clear();
            oefExcelFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            for (int i = 1; i <= intParamTeamSuu; i++)
            {
                //順位
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStart, i.ToString(), oefExcelFormat); 
                
                //ﾁｰﾑ
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnStart + 2, intParamRowIndex, intParamColumnStart + 7);

                //記録
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnStart + 9, intParamRowIndex, intParamColumnStart + 11);
                intParamRowIndex++;
            }
        }
    }
}
