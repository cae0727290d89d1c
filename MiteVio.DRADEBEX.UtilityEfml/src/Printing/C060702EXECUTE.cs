/*
 * Builds the relay program list in Excel. It loads team rows and runner rows, splits the teams by
 * round and heat (組), and lays out each heat as a two-row column header followed by one block per
 * team, with up to five runner slots per row. EXECUTE picks the layout from PrintingFormFLG: one
 * workbook per heat, one workbook with a copied sheet per heat, or sheets copied into the shared
 * all-program workbook. Each path writes the header first and then calls Output_Main for each
 * heat; Output_Main draws each team block through BrankHyo and then fills it. SQL_EkidenTeam must
 * run before any output, because it fills SyumokuKbn, which both the sort and the page-break setup
 * read.
 */
using System;
using System.Data;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /*
    // ************************************************************************
    // プログラムリスト（駅伝）
    // ************************************************************************
    */
	internal class C060702EXECUTE : C060701EXECUTE
	{
        /// <summary>
        /// 折り返し時間を取得するインデックス
        /// </summary>
        protected const int HitoOrikaeshi = 5;

        /// <summary>
        /// 表の下に開ける行数
        /// </summary>
        protected const int HyoLowRow = 3;

        /// <summary>
        /// 印刷処理を実行するメソッド
        /// </summary>
        /// <remarks>プログラムリスト（駅伝）</remarks>
        internal C060702EXECUTE()
        {
            try
            {
                // Fixes the sort key that ResultSort reads in SQL_EkidenTeam. Derived classes that
                // construct through here get the same key.
                this.ValueSortID = BaseInfo.SortID.C060702;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 印刷処理を実行するメソッド
        /// </summary>
        /// <remarks>プログラムリスト（駅伝）</remarks>
        internal void EXECUTE()
        {
            try
            {
                mRecordingUnits = new RecordingUnits();

                // Both views are loaded before branching, so every layout sees the same data. The
                // team query also fills SyumokuKbn and KirokuKbn as a side effect.
                DataView EkidenTeamView = SQL_EkidenTeam();
                DataView EkidenKyogisyaView = SQL_EkidenTeamInKyogisya();

                // Column 20 is the comment column drawn by Output_Main and the right frame edge
                // drawn by BrankHyo, so this width must stay in step with both layouts.
                int RightEndCol = 20;//マージンを考慮した右端列

                // A PrintingFormFLG value outside these three cases produces no output and raises
                // no error.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        OutputCalendar(EkidenTeamView, EkidenKyogisyaView, RightEndCol);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        OutputKyogi(EkidenTeamView, EkidenKyogisyaView, RightEndCol);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        OutputKyogiAllProgramResult(EkidenTeamView, EkidenKyogisyaView, RightEndCol);
                        break;
                }

                mRecordingUnits = null;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 印刷処理を行うメソッド
        /// </summary>
        /// <param name="EkidenTeamView">記録のDataView</param>
        /// <param name="EkidenKyogisyaView">記録のDataView</param>
        private void OutputKyogiAllProgramResult(DataView EkidenTeamView, DataView EkidenKyogisyaView, int RightEndCol)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // Tells the shared workbook logic which template sheet belongs to this list; the
                // loop below copies that sheet once for every heat.
                ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060702;
                // The combined workbook path is passed as both the template path and the output
                // path.
                string mFile = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                ExcelFile = new ExcelExClass(ValueOutputFlg, mFile, mFile);
                ExcelFile.Open();
                //--------------------------------------------------------
                // 表題作成メソッドの呼び出し
                //--------------------------------------------------------
                int ExcelRow = Output_Header(RightEndCol, ExcelFile);

                //--------------------------------------------------------
                // 本体、組で分けて出力
                //--------------------------------------------------------
                DataTable PrintTable = EkidenTeamView.ToTable(true, new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" });
                // PrintTable holds one row per distinct tournament, event, sub, round and heat, so
                // the loop runs once per heat. The row returned by Output_Header before the loop
                // is reused as the start row on every copied sheet.
                DataView PrintView = new DataView(PrintTable);
                foreach (DataRowView DataView in PrintView)
                {
                    DataRow drPrint = DataView.Row;
                    int mRoundNo = MyParse.TO_Int(drPrint["ROUNDNO"]);
                    int mKumiNo = MyParse.TO_Int(drPrint["KUMINO"]);
                    
                    //設定シートを表示
                    ExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);
                    //シートをコピー
                    int lngSheetNo = ExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
                    // SheetCopy returns the index of the new sheet; selecting it sends every write
                    // below to the copy instead of the template sheet.
                    ExcelFile.SheetsSelect(lngSheetNo);

                    int Svalue1, Svalue2;
                    // The event name is looked up on every pass only to build the sheet name; the
                    // two out values are discarded.
                    string mKyogimei = SQL_Kyogimei(out Svalue1, out Svalue2);
                    string CFtitle1 = mRoundNo.ToString();
                    string CFtitle2 = mKumiNo.ToString();
                    // Example: event 3 named X, round 1, heat 2 gives a sheet named "3_X_R1_2組".
                    ExcelFile.SetSheetMei("{0}_R{1}_{2}組", new string[] { ValueKYOGINO.ToString() + "_" + mKyogimei, CFtitle1, CFtitle2 });


                    // Narrows the shared team view to the current heat; the filter is replaced on
                    // every pass.
                    EkidenTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", mRoundNo, mKumiNo);
                    // Copying the filtered rows into a new table gives Output_Main a fixed row
                    // set, even though the shared view's filter changes on the next pass.
                    DataTable mPrintEkidenTeamTable = EkidenTeamView.ToTable();
                    DataView PrintEkidenTeamView = new DataView(mPrintEkidenTeamTable);
                    // A DataView over the copy starts unsorted, so the shared view's sort is
                    // reapplied to keep the team order from SQL_EkidenTeam.
                    PrintEkidenTeamView.Sort = EkidenTeamView.Sort;

                    //--------------------------------------------------------
                    // 本体作成メソッドの呼び出し（印刷オブジェクト引き渡し）
                    //--------------------------------------------------------
                    int EndRow = Output_Main(PrintEkidenTeamView, EkidenKyogisyaView, ExcelFile, ExcelRow + 1);
                    // Output_Main starts one row below the header, and the print and page-break
                    // ranges start HyoLowRow rows below it. Example: a header ending at row 5
                    // gives a table start at row 6 and a print start at row 8. EndRow is the first
                    // row after the last team block.
                    int PrintRow = ExcelRow + HyoLowRow;

                    //印刷範囲設定
                    ExcelFile.SetPrintArea(1, PrintRow, PrintRow + 1, 1, EndRow, RightEndCol);
                    //改ページライン指示
                    ExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, PrintRow + 1, EndRow);
                }
                // Only the last list written into the shared workbook removes sheets. They go from
                // index 28 down to 1, so no deletion shifts an index still to be deleted.
                if (this.ValueAllProgramResultOutputLast)
                {
                    //--------------------------------------------------------
                    // 不用なシートを削除
                    //--------------------------------------------------------
                    for (int i = 28; i > 0; i--)
                    { ExcelFile.DeleteSheet(i); }
                }


                //--------------------------------------------------------
                // シート内複数印刷範囲指定
                //--------------------------------------------------------
                ExcelFile.AllSheetPrintOn();

                //--------------------------------------------------------
                // 終了処理
                //--------------------------------------------------------
                ExcelFile.EndJob(this.ValueCyohyoID);
            }
            catch (Exception ex)
            {
                // The workbook is disposed only on failure; on success, EndJob is the last call
                // made on it.
                if (ExcelFile != null)
                    ExcelFile.Dispose();
                ExcelFile = null;
                throw (ex);
            }
        }

        /// <summary>
        /// 印刷処理を行うメソッド
        /// </summary>
        /// <param name="EkidenTeamView">記録のDataView</param>
        /// <param name="EkidenKyogisyaView">記録のDataView</param>
        private void OutputKyogi(DataView EkidenTeamView, DataView EkidenKyogisyaView, int RightEndCol)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                string mFile = string.Empty;
                #region Excelの出力を行う場合のOutputパスの設定
                // A named output file is built only for visible Excel output with a save folder
                // set. Otherwise mFile stays empty and is passed as the output path unchanged.
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(ValueExcelOutputSavePath))
                    {
                        int Svalue1, Svalue2;
                        string mKyogimei = SQL_Kyogimei(out Svalue1, out Svalue2);
                        // Example: an event named X is saved as "X_プログラムリスト.xls" in
                        // ValueExcelOutputSavePath.
                        mKyogimei += "_プログラムリスト.xls";
                        mFile = System.IO.Path.Combine(ValueExcelOutputSavePath, mKyogimei);
                    }
                }
                #endregion
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\060702プログラムリスト（駅伝）.xls"), mFile);
                ExcelFile.Open();
                //--------------------------------------------------------
                // 表題作成メソッドの呼び出し
                //--------------------------------------------------------
                int ExcelRow = Output_Header(RightEndCol, ExcelFile);

                //--------------------------------------------------------
                // 本体、組で分けて出力
                //--------------------------------------------------------
                DataTable PrintTable = EkidenTeamView.ToTable(true, new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" });
                DataView PrintView = new DataView(PrintTable);
                foreach (DataRowView DataView in PrintView)
                {
                    DataRow drPrint = DataView.Row;
                    int mRoundNo = MyParse.TO_Int(drPrint["ROUNDNO"]);
                    int mKumiNo = MyParse.TO_Int(drPrint["KUMINO"]);


                    // Sheet 1 of the template is the master. Each heat gets a copy of it, and the
                    // master is deleted after the loop.
                    int SheetNo = ExcelFile.SheetCopy(1);
                    ExcelFile.SheetsSelect(SheetNo);
                    // Sheets are named by round and heat only; round 2, heat 1 gives "R2_1組".
                    ExcelFile.SetSheetMei("R{0}_{1}組", new string[] { mRoundNo.ToString(), mKumiNo.ToString() });
                    EkidenTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", mRoundNo, mKumiNo);
                    DataTable mPrintEkidenTeamTable = EkidenTeamView.ToTable();
                    DataView PrintEkidenTeamView = new DataView(mPrintEkidenTeamTable);
                    PrintEkidenTeamView.Sort = EkidenTeamView.Sort;

                    //--------------------------------------------------------
                    // 本体作成メソッドの呼び出し（印刷オブジェクト引き渡し）
                    //--------------------------------------------------------
                    int EndRow = Output_Main(PrintEkidenTeamView, EkidenKyogisyaView, ExcelFile, ExcelRow + 1);
                    int PrintRow = ExcelRow + HyoLowRow;

                    //印刷範囲設定
                    ExcelFile.SetPrintArea(1, PrintRow, PrintRow + 1, 1, EndRow, RightEndCol);
                    //改ページライン指示
                    ExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, PrintRow + 1, EndRow);
                }

                //--------------------------------------------------------
                // 不用なシートを削除
                //--------------------------------------------------------
                ExcelFile.DeleteSheet(1);

                //--------------------------------------------------------
                // シート内複数印刷範囲指定
                //--------------------------------------------------------
                ExcelFile.AllSheetPrintOn();

                //--------------------------------------------------------
                // 終了処理
                //--------------------------------------------------------
                ExcelFile.EndJob(ValueCyohyoID);
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                    ExcelFile.Dispose();

                ExcelFile = null;
                throw (ex);
            }
        }

        /// <summary>
        /// 印刷処理を行うメソッド
        /// </summary>
        /// <param name="EkidenTeamView">記録のDataView</param>
        private void OutputCalendar(DataView EkidenTeamView, DataView EkidenKyogisyaView, int RightEndCol)
        {
            try
            {
                //--------------------------------------------------------
                // 組単位でワークシートを分ける
                //--------------------------------------------------------
                DataTable PrintTable = EkidenTeamView.ToTable(true, new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" });
                // Each distinct round and heat gets its own workbook through OutputCalendarKumi,
                // not a sheet in a shared file.
                DataView PrintView = new DataView(PrintTable);
                foreach (DataRowView DataView in PrintView)
                {
                    DataRow drPrint = DataView.Row;
                    int mRoundNo = MyParse.TO_Int(drPrint["ROUNDNO"]);
                    int mKumiNo = MyParse.TO_Int(drPrint["KUMINO"]);


                    EkidenTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", mRoundNo, mKumiNo);
                    DataTable mPrintEkidenTeamTable = EkidenTeamView.ToTable();
                    DataView PrintEkidenTeamView = new DataView(mPrintEkidenTeamTable);
                    PrintEkidenTeamView.Sort = EkidenTeamView.Sort;

                    // Only the heat number is passed on, so sheet names in this layout do not show
                    // the round.
                    OutputCalendarKumi(mKumiNo, PrintEkidenTeamView, EkidenKyogisyaView, RightEndCol);
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 印刷処理を行うメソッド
        /// </summary>
        /// <param name="EkidenTeamView">記録のDataView</param>
        private void OutputCalendarKumi(int KumiNo, DataView EkidenTeamView, DataView EkidenKyogisyaView, int RightEndCol)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // The template path and the output path are built from the same file name.
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\060702プログラムリスト（駅伝）.xls"), GetOutPath(@"\Printing\060702プログラムリスト（駅伝）.xls"));
                ExcelFile.Open();
                // The single sheet is named after the heat; heat 3 gives "3組".
                ExcelFile.SetSheetMei("{0}組", new string[] { KumiNo.ToString() });

                //--------------------------------------------------------
                // 表題作成メソッドの呼び出し
                //--------------------------------------------------------
                int ExcelRow = Output_Header(RightEndCol, ExcelFile);

                int EndRow = Output_Main(EkidenTeamView, EkidenKyogisyaView, ExcelFile, ExcelRow + 1);
                // ExcelRow is reused here as the print start, HyoLowRow rows below the end of the
                // header.
                ExcelRow = ExcelRow + HyoLowRow;
                //印刷範囲設定
                ExcelFile.SetPrintArea(1, ExcelRow, ExcelRow + 1, 1, EndRow, RightEndCol);
                //改ページライン指示
                ExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, ExcelRow + 1, EndRow);

                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                    ExcelFile.Dispose();
                ExcelFile = null;
                throw (ex);
            }
        }

        /// <summary>
        /// ワークシート上に表形成、データの出力を行うメソッド
        /// </summary>
        /// <param name="EkidenTeamView">記録のDataView</param>
        /// <param name="ExcelFile">ワークシートのオブジェクト</param>
        /// <param name="ExcelRow">ワークシートのスタート行</param>
        /// <returns>出力後のその先頭行</returns>
        private int Output_Main(DataView EkidenTeamView, DataView EkidenKyogisyaView, ExcelExClass ExcelFile, int ExcelRow)
        {
            try
            {
                string mRoundmei;
                // The round name comes from the first team row and is empty when the heat has no
                // teams.
                if (EkidenTeamView.Count <= 0)
                {
                    mRoundmei = string.Empty;
                }
                else
                {
                    DataRow wDR = EkidenTeamView[0].Row;
                    mRoundmei = MyParse.TO_Char(wDR["ROUNDMEI"]);
                }

                //----------------------------------------------------------------
                //1行目の部分の線種
                //----------------------------------------------------------------
                ExcelFile.Write(ExcelRow, 1, mRoundmei, 14,true );
                // The column header spans two rows, ExcelRow and ExcelRow + 1, below the round
                // name.
                ExcelRow++;
                ExcelFile.Line(ExcelRow, 1, ExcelRow + 1, 4, ExcelExClass.MyLinePosition.Vertical);
                ExcelFile.Write(ExcelRow + 1, 1, "ﾅﾝﾊﾞｰ", 8, false);
                ExcelFile.Write(ExcelRow, 2, IniCov.Write_TeamColTitleFirst(), 8, false);
                ExcelFile.Write(ExcelRow + 1, 2, IniCov.Write_TeamColTitleSecond(), 8, false);
                ExcelFile.Write(ExcelRow + 1, 3, "順位", 8, false, Excel.XlHAlign.xlHAlignCenter);
                ExcelFile.Write(ExcelRow + 1, 4, "記録", 8, false, Excel.XlHAlign.xlHAlignCenter);
                int StartCol = 1;
                // Draws five runner slots of three columns each: the order label sits at columns
                // 5, 8, 11, 14 and 17, with the name label one column to the right. When the loop
                // ends, StartCol is 18.
                for (int i = 0; i < 5; i++)
                {
                    StartCol = 5 + i * 3;
                    ExcelFile.Line(ExcelRow, StartCol, ExcelRow + 1, StartCol, ExcelExClass.MyLinePosition.Left);
                    ExcelFile.Write(ExcelRow + 1, StartCol, "ｵｰﾀﾞｰ", 6, false);
                    StartCol++;
                    ExcelFile.Line(ExcelRow + 1, StartCol, ExcelRow + 1, StartCol, ExcelExClass.MyLinePosition.Left);
                    ExcelFile.Write(ExcelRow + 1, StartCol, "氏名");
                }
                // 18 + 2 gives column 20, the comment column, which matches RightEndCol and the
                // frame drawn by BrankHyo.
                StartCol += 2;
                ExcelFile.Line(ExcelRow, StartCol, ExcelRow + 1, StartCol, ExcelExClass.MyLinePosition.Left);
                ExcelFile.Write(ExcelRow + 1, StartCol, "ｺﾒﾝﾄ");
                ExcelFile.Line(ExcelRow, 5, ExcelRow, StartCol);
                ExcelFile.Line(ExcelRow, 1, ExcelRow + 1, StartCol, ExcelExClass.MyLinePosition.Fream, ExcelExClass.MyLineBold.B3_Medium);

                // Team rows start directly below the two header rows.
                ExcelRow += 2;

                // With no teams, LaneMax empty blocks of three rows each are drawn so the sheet
                // still shows a blank table, and the row after them is returned.
                if (EkidenTeamView.Count < 1)
                {
                    if (0 < EkidenTeamView.Count)
                    {
                        DataRow wDR = EkidenTeamView[0].Row;
                        int mLANE = MyParse.TO_Int(wDR["LANE"]);
                        if (mLANE == int.MinValue)
                        {
                            for (int lngCounter = 0; lngCounter < this.LaneMax; lngCounter++)
                            {
                                ExcelRow = BrankHyo(ExcelRow, 0, ExcelFile);
                            }
                        }
                    }
                    else
                    {
                        for (int lngCounter = 0; lngCounter < this.LaneMax; lngCounter++)
                        {
                            ExcelRow = BrankHyo(ExcelRow, 0, ExcelFile);
                        }
                    }

                    return ExcelRow;
                }

                for (int i = 0; i < EkidenTeamView.Count; i++)
                {
                    {
                        // The team number goes in column 1, and the kana, name and affiliation
                        // fill three rows of column 2. This matches the minimum block height of
                        // three rows from BrankHyo.
                        DataRow wDR = EkidenTeamView[i].Row;
                        ExcelFile.Write(ExcelRow + 1, 1, MyParse.TO_Char(wDR["KYOGISYANO"]));
                        ExcelFile.Write(ExcelRow, 2, MyParse.TO_Char(wDR["KYOGISYAKANA"]));
                        ExcelFile.Write(ExcelRow + 1, 2, MyParse.TO_Char(wDR["KYOGISYAMEI"]));
                        ExcelFile.Write(ExcelRow + 2, 2, IniCov.WriteTeamCol(MyParse.TO_Char(wDR["SYOZOKUMEI"]), MyParse.TO_Char(wDR["KOJINSYOZOKUTIMEI"])), 8, false, Excel.XlHAlign.xlHAlignRight);
                        ExcelFile.TextFit(ExcelRow, 2);
                        ExcelFile.TextFit(ExcelRow + 1, 2);
                        ExcelFile.TextFit(ExcelRow +2, 2);

                        //----------------------------------------------------------------
                        // 走者一覧
                        //----------------------------------------------------------------
                        int iRoundNo = MyParse.TO_Int(wDR["ROUNDNO"]);
                        int iKumiNo = MyParse.TO_Int(wDR["KUMINO"]);
                        int iLane = MyParse.TO_Int(wDR["LANE"]);

                        // Runners are matched to the team by round, heat and lane, so the runner
                        // rows must carry the same LANE values as the team rows. This filter stays
                        // on the shared runner view after the method returns.
                        EkidenKyogisyaView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", iRoundNo, iKumiNo, iLane);

                        // The block is drawn before the names are written. EndRow is the first row
                        // after this team's block.
                        int EndRow = BrankHyo(ExcelRow, EkidenKyogisyaView.Count, ExcelFile);

                        int KyogisyaCount = 0;
                        for (int j = 0; j < EkidenKyogisyaView.Count; j++)
                        {
                            #region 走者情報を書き込む
                            // Gives the name column of the current slot: slot 0 is column 6 and
                            // slot 4 is column 18.
                            StartCol = 5 + KyogisyaCount * 3 + 1;

                            DataRow wRowKyogisyaDR = EkidenKyogisyaView[j].Row;

                            //氏名
                            string mKyogisyaMei = MyParse.TO_Char(wRowKyogisyaDR["KYOGISYAMEI"]);
                            string mKyogisyaSeinen = MyParse.TO_Char(wRowKyogisyaDR["SEINEN"]);
                            string mKyogisyaGakuNen = MyParse.TO_Char(wRowKyogisyaDR["GAKUNEN"]);
                            ExcelFile.Write(ExcelRow, StartCol, IniCov.Write_Shimei(mKyogisyaMei, mKyogisyaGakuNen,  mKyogisyaSeinen));
                            #endregion
                            long lngWork;
                            // After every fifth runner, the slot resets and writing moves down one
                            // row. Example: with 7 runners, runners 1 to 5 fill columns 6 to 18 of
                            // the first row, and runners 6 and 7 go to columns 6 and 9 of the next
                            // row.
                            Math.DivRem(KyogisyaCount + 1, 5, out lngWork);
                            if (lngWork == 0)
                            {
                                KyogisyaCount = 0;
                                ExcelRow++;
                            }
                            else
                            {
                                KyogisyaCount++;
                            }
                        }

                        // Jumps to the row after the block, discarding the per-runner row steps,
                        // so the next team starts below the whole block even when fewer rows were
                        // used.
                        ExcelRow = EndRow;
                    }
                }

                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// ワークシート上に表形成を行うメソッド
        /// </summary>
        /// <param name="ExcelRow">ワークシートのスタート行</param>
        /// <param name="KyogisyaSu">走者の人数</param>
        /// <param name="ExcelFile">ワークシートのオブジェクト</param>
        /// <returns>出力後のその先頭行</returns>
        private int BrankHyo(int ExcelRow, int KyogisyaSu, ExcelExClass ExcelFile)
        {
            try
            {
                // A block is at least three rows high. That holds 15 runners at five per row, plus
                // the three team lines written by Output_Main.
                int RowKyogisya5Rev = 3;
                int ReturnRow;
                int StartCol;
                // Above 15 runners, the height is the runner count divided by five, rounded up: 16
                // runners give 4 rows and 21 give 5.
                if (KyogisyaSu > 15)
                {
                    //データ件数が15件を超える場合は、選手を表示する行を
                    //計算し、変数ReturnRow に格納する。
                    double KyogisyaSuRev = KyogisyaSu / 5.0;
                    KyogisyaSuRev = Math.Ceiling(KyogisyaSuRev);
                    RowKyogisya5Rev = (int)KyogisyaSuRev;
                }
                // ReturnRow is the last row of the block; a start at row 10 with 3 rows gives 12.
                ReturnRow = ExcelRow + RowKyogisya5Rev - 1;
                ExcelFile.Line(ExcelRow, 1, ReturnRow, 4, ExcelExClass.MyLinePosition.Vertical);
                // Lines run across the runner area, columns 5 to 19, over every row of the block.
                ExcelFile.Line(ExcelRow, 5, ReturnRow, 19, ExcelExClass.MyLinePosition.Horizontal);
                // Left borders split each of the five three-column slots at its order column and
                // at its name column, matching the header drawn in Output_Main.
                for (int j = 0; j < 5; j++)
                {
                    StartCol = 5 + j * 3;
                    ExcelFile.Line(ExcelRow, StartCol, ReturnRow, StartCol, ExcelExClass.MyLinePosition.Left);
                    ExcelFile.Line(ExcelRow, StartCol + 1, ReturnRow, StartCol + 1, ExcelExClass.MyLinePosition.Left);
                }
                ExcelFile.Line(ExcelRow, 20, ReturnRow, 20, ExcelExClass.MyLinePosition.Left);

                // A medium frame around columns 1 to 20 outlines the whole team block.
                ExcelFile.Line(ExcelRow, 1, ReturnRow, 20, ExcelExClass.MyLinePosition.Fream, ExcelExClass.MyLineBold.B3_Medium);
                // Returns the row after the block, so consecutive calls stack blocks directly
                // under each other.
                return ReturnRow + 1;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #region データベース検索メソッド

        #region SQL_EkidenTeam
        /// <summary>
        /// プログラム（駅伝組）の情報を取得するメソッド
        /// </summary>
        /// <returns>取得したプログラム（駅伝組）のDataView</returns>
		protected DataView SQL_EkidenTeam()
		{
			try
            {
                var SQLWk = new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa711Parameters();
                SQLWk.TAIKAINO = this.ValueTAIKAINO;
                SQLWk.KYOGINO = this.ValueKYOGINO;
                SQLWk.SUBNO = this.ValueSubNo;
                // Loads the teams for the current tournament, event and sub number.
                var R_View = PrintForPrinting.ExecuteSQL_SELa711(SQLWk);
                // Fills the shared SyumokuKbn and KirokuKbn fields. This must happen before the
                // sort below, which reads SyumokuKbn, and before any page-break setup.
                SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);
                ResultSort mResultSort = new ResultSort(this.ValueSortID);
                // The output methods later reapply this view's sort to each heat's view.
                DataView mEkidenTeamView = mResultSort.PrintProgramListSort(SyumokuKbn, R_View.ResultSet.Tables[0]);
                // ValueRowFilter0 limits the rows from which the list of heats is built.
                mEkidenTeamView.RowFilter = this.ValueRowFilter0;
                return mEkidenTeamView;
			}
			catch ( Exception ex )
			{
				throw (ex);
			}
		}
		#endregion

        #region SQL_EkidenTeamInKyogisya
        /// <summary>
        /// プログラム（駅伝組）　走者情報を取得するメソッド
        /// </summary>
        /// <returns>取得したプログラム（駅伝組）　走者情報のDataView</returns>
		protected DataView SQL_EkidenTeamInKyogisya()
		{
			try
            {
                var SQLWk = new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa712Parameters();
                SQLWk.TAIKAINO = this.ValueTAIKAINO;
                SQLWk.KYOGINO = this.ValueKYOGINO;
                SQLWk.SUBNO = this.ValueSubNo;
                // Loads the runners for the same tournament, event and sub number. No filter is
                // set here; Output_Main filters them team by team.
                var R_View = PrintForPrinting.ExecuteSQL_SELa712(SQLWk);
                DataView mEkidenTeamView = new DataView(R_View.ResultSet.Tables[0]);
                // Output_Main changes only RowFilter, so each team's runners are written in this
                // TEAMID order.
                mEkidenTeamView.Sort = "TEAMID";
                return mEkidenTeamView;
			}
			catch ( Exception ex )
			{
				throw (ex);
			}
		}
		#endregion
        #endregion
    }
}
