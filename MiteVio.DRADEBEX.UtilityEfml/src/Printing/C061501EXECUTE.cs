/*
 * Builds the overall lap-result sheets in an Excel workbook for a road race. Each entry point
 * copies a template sheet and lets the inherited Output_Header fill in the meet header. It then
 * calls Output_Main, which draws a grid with two rows per competitor holding the goal record,
 * cumulative and split lap times and a comment, and finally sets the print area, page breaks and
 * the legend footer. OutputCalendar puts the whole competitor view on one sheet, while
 * OutputKyogiAllProgramResult and OutputKyogi make one sheet per distinct round and heat. Each
 * entry point calls MyConstructors first, which creates the mRecordingUnits converter that
 * Output_Main formats with and loads the lap rows once; MyDestructors releases the converter at
 * the end. CommentCov gathers notes while rows are written and is cleared after each sheet's
 * footer, so notes never carry over to the next sheet.
 */
using System;
using System.Collections;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

using DataLib = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using QueryLib = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using EfmlLib = MiteVio.DRADEBEX.UtilityEfml.Printing;
using LocalLib = MiteVio.DRADEBEX.UtilityEfml.Common;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// C0615EXECUTE の概要の説明です
    /// </summary>
    [CLSCompliant(false)]
    class C061501EXECUTE : C0615
    {
        #region 定数宣言
        /// <summary>テンプレートシート</summary>
        private const int TemplateSheetIndex = 1;
        #endregion

        #region 実行ロジック（通常用）
        /// <summary>
        /// C0615EXECUTE constructor
        /// </summary>
        internal C061501EXECUTE()
        {
            //-----------------------------------
            //　総合帳票を作成する
            //-----------------------------------
            ProgramCyohyo = false;
        }

        /// <summary>
        /// </summary>
        private void MyConstructors(
            out C060701EXECUTE.MyHyoCol MyCol
            , DataView LapView
            , out DataView RoadLapView
            )
        {
            // Shared with Output_Main, which formats every goal, lap and split time through this
            // converter. It is recreated on each call and set back to null by MyDestructors, so
            // Output_Main can only run between the two calls.
            mRecordingUnits = new LocalLib.Xml.RecordingUnits();
            //EFXML項目クラスの生成

            MyCol.RightEnd = LapView.Count + 6;
            // The right end set above is the comment column Output_Main writes: five fixed
            // columns, one column per lap from column 6, then the comment. With 3 laps, the laps
            // fill columns 6 to 8 and the comment and print area end at column 9; column 6 is also
            // where LapStart points.
            MyCol.LapTitle = 4;
            MyCol.LapStart = 6;
            // Loads all lap rows for the current meet, event and sub number once. Output_Main
            // filters this same view again for each competitor instead of querying per row.
            RoadLapView = SQL_RoadLap();
        }

        /// <summary>
        /// </summary>
        private void MyDestructors()
        {
            // Releases the converter; any later Output_Main call needs MyConstructors to run again
            // first.
            mRecordingUnits = null;
            //EFXML項目クラスの解放
        }

        //-----------------------------------
        //　総合帳票を作成する
        //-----------------------------------
        /// <summary>
        /// 総合帳票を作成
        /// </summary>
        internal void OutputCalendar(
            DataView RoadKyogisyaView
            , DataView LapView
            , LocalLib.Xls.ExcelExClass ExcelFile
            )
        {
            try
            {
                //帳票共通定義
                C060701EXECUTE.MyHyoCol MyCol;

                //テーブルの初期化
                DataView RoadLapView;
                // Must come before the header call, since MyCol is filled here, is passed by ref
                // to Output_Header, and supplies the print area's right edge below.
                MyConstructors(out MyCol, LapView, out RoadLapView);
                //-----------------------------------
                //　帳票ファイルを選択する
                //-----------------------------------
                int ExcelSheetIndex;
                // Copies template sheet 1 so the template stays unchanged for later copies.
                // SheetCopy returns the new sheet's index, which is selected so every write below
                // lands on the copy.
                ExcelSheetIndex = ExcelFile.SheetCopy(TemplateSheetIndex);
                ExcelFile.SheetsSelect(ExcelSheetIndex);
                ExcelFile.SetSheetMei("総合");

                //-----------------------------------
                //　大会ヘッダー情報を設定
                //-----------------------------------
                int ExcelRow;
                // Output_Header returns the last header row; the result table starts on the row
                // after it.
                ExcelRow = Output_Header(LapView
                                         , ref MyCol
                                         , ExcelFile
                                         );

                int ExcelRowEnd;
                // Passes the whole competitor view as one table. The return value is the row just
                // past the last row Output_Main used, and it bounds the print area and the page
                // breaks.
                ExcelRowEnd = Output_Main(RoadKyogisyaView
                                        , RoadLapView
                                        , LapView
                                        , ExcelFile
                                        , ExcelRow + 1
                                        );

                // ExcelRow now points at the table's title row; SetPrintArea receives it and the
                // row after it, then the end row and the right end column.
                ExcelRow++;

                ExcelFile.SetPrintArea(1
                                        , ExcelRow
                                        , (ExcelRow + 1)
                                        , 1
                                        , ExcelRowEnd
                                        , MyCol.RightEnd
                                        );

                // Page breaks are placed over the data rows, from the first competitor row down to
                // the end row, using the event kind and the sub number.
                ExcelFile.SetPageBreakLine(
                            SyumokuKbn
                            , ValueSubNo
                            , (ExcelRow + 1)
                            , ExcelRowEnd
                            );

                //-----------------------------------
                //　画面で注釈を設定している場合に、注釈のフッターを出力する
                //-----------------------------------
                string strFooterBuff;
                // When no note is set on screen, the footer text is only the legend label with its
                // trailing space. The exact comparison decides between writing the notes with the
                // "&07" prefix and clearing the left footer.
                strFooterBuff = CommentCov.FooterText();
                if (strFooterBuff.CompareTo(@"凡例 ") != 0)
                {
                    //−−−フッターを出力
                    ExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    // Nothing beyond the legend label, so the left footer is written as empty.
                    ExcelFile.PageLeftFooder("");
                }
                //-----------------------------------
                //　ローカル変数の解放
                //-----------------------------------
                CommentCov.ListClear();

                // Runs only on success; if an exception is rethrown above, mRecordingUnits stays
                // set until the next MyDestructors.
                MyDestructors();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //-----------------------------------
        //　競技会ごとに総合帳票を作成する
        //-----------------------------------

        /// <summary>
        /// 競技会ごとに総合帳票を作成
        /// </summary>
        /// <param name="RoadKyogisyaView">走路の競技者</param>
        /// <param name="LapView">ラップ</param>
        /// <param name="ExcelFile">Excelファイル</param>
        internal void OutputKyogiAllProgramResult(
            DataView RoadKyogisyaView
            , DataView LapView
            , LocalLib.Xls.ExcelExClass ExcelFile
            )
        {
            try
            {
                //帳票共通定義
                C060701EXECUTE.MyHyoCol MyCol;

                //テーブルの初期化
                DataView RoadLapView;
                MyConstructors(out MyCol, LapView, out RoadLapView);

                // 走路の競技者でラウンド組の抽出
                DataTable KyogisyaTable;
                // ToTable with distinct set to true keeps one row per combination of these five
                // columns, so each round and heat yields one sheet. The list is built once before
                // the loop, so the RowFilter set inside the loop does not change it, though a
                // filter already on the caller's view does.
                KyogisyaTable = RoadKyogisyaView.ToTable(true
                    , new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" }
                    );
                DataView KyogisyaView = new DataView(KyogisyaTable);
                foreach (DataRowView KyogisyaRowView in KyogisyaView)
                {
                    DataRow KyogisyaRow = KyogisyaRowView.Row;
                    //-----------------------------------
                    //　帳留め出力対象ORQのWHEREを作成
                    //-----------------------------------
                    int iROUNDNO = MyParse.TO_Int(KyogisyaRow[@"ROUNDNO"]);
                    // The round and heat go both into the sheet name and into the row filter
                    // below.
                    int iKUMINO = MyParse.TO_Int(KyogisyaRow[@"KUMINO"]);

                    //帳票ファイルを選択する
                    int ExcelSheetIndex;
                    // Unlike the other entry points, this one copies sheet 29 of the workbook and
                    // writes the header again on every new copy.
                    ExcelSheetIndex = ExcelFile.SheetCopy(29);
                    ExcelFile.SheetsSelect(ExcelSheetIndex);
                    //大会ヘッダー情報を設定
                    int ExcelRow;
                    ExcelRow = Output_Header(LapView
                                             , ref MyCol
                                             , ExcelFile
                                             );
                    //シート名を　"競技名_総合_R?_?組" で設定する。
                    {
                        int iDummyRound, iDummyKumi;
                        // Only the returned event name is used; the round and heat it outputs are
                        // discarded in favour of the values from the current distinct row.
                        string strSheetKyogi = SQL_Kyogimei(out iDummyRound, out iDummyKumi);
                        string strRound = iROUNDNO.ToString();
                        string strKumi = iKUMINO.ToString();
                        // For example, event name E, round 2 and heat 3 give the sheet name
                        // E_総合_R2_3組.
                        ExcelFile.SetSheetMei("{0}_総合_R{1}_{2}組", strSheetKyogi, strRound, strKumi);
                    }

                    // 抽出したラウンド組を走路の競技者から検索
                    RoadKyogisyaView.RowFilter = string.Format(
                          "ROUNDNO = {0} AND KUMINO = {1}"
                        , iROUNDNO
                        , iKUMINO
                        );

                    DataTable KyogisyaTable2;
                    // The filter set above on the caller's view replaces any filter it had and is
                    // still in place after this method returns. ToTable copies only the matching
                    // rows into a new table, and the new view takes the caller's sort, so
                    // Output_Main sees the competitors in the same order.
                    KyogisyaTable2 = RoadKyogisyaView.ToTable();
                    DataView KyogisyaView2 = new DataView(KyogisyaTable2);
                    KyogisyaView2.Sort = RoadKyogisyaView.Sort;
                    int ExcelRowEnd;
                    ExcelRowEnd = Output_Main(KyogisyaView2
                                            , RoadLapView
                                            , LapView
                                            , ExcelFile
                                            , ExcelRow + 1
                                            );
                    ExcelRow++;

                    // Same print area and page-break handling as OutputCalendar, applied to this
                    // round and heat's sheet.
                    ExcelFile.SetPrintArea(1
                                            , ExcelRow
                                            , (ExcelRow + 1)
                                            , 1
                                            , ExcelRowEnd
                                            , MyCol.RightEnd
                                            );

                    ExcelFile.SetPageBreakLine(
                                SyumokuKbn
                                , ValueSubNo
                                , (ExcelRow + 1)
                                , ExcelRowEnd
                                );

                    //画面で注釈を設定している場合に、注釈のフッターを出力する
                    string strFooterBuff;
                    strFooterBuff = CommentCov.FooterText();
                    if (strFooterBuff.CompareTo(@"凡例 ") != 0)
                    {
                        //−−−フッターを出力
                        ExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                    }
                    else
                    {
                        ExcelFile.PageLeftFooder("");
                    }
                    //ローカル変数の解放
                    CommentCov.ListClear();
                }

                MyDestructors();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        #region 実行ロジック（リクエストラウンド組編成用）
        /// <summary>
        /// 総合帳票を作成
        /// </summary>
        /// <param name="RoadKyogisyaView">走路の競技者</param>
        /// <param name="LapView">ラップ</param>
        /// <param name="ExcelFile">Excelファイル</param>
        internal void OutputKyogi(
            DataView RoadKyogisyaView
            , DataView LapView
            , LocalLib.Xls.ExcelExClass ExcelFile
            )
        {
            try
            {
                //帳票共通定義
                C060701EXECUTE.MyHyoCol MyCol;

                //テーブルの初期化
                DataView RoadLapView;
                MyConstructors(out MyCol, LapView, out RoadLapView);

                //-----------------------------------
                //　帳票ファイルを選択する
                //-----------------------------------
                ExcelFile.SheetsSelect(TemplateSheetIndex);

                //-----------------------------------
                //　大会ヘッダー情報を設定
                //-----------------------------------
                int ExcelRow;
                // The header is written once, on template sheet 1, before any copy is made. Every
                // copied sheet therefore already carries it, and ExcelRow is the same start row
                // for all of them.
                ExcelRow = Output_Header(LapView
                                         , ref MyCol
                                         , ExcelFile
                                         );

                // 走路の競技者でラウンド組の抽出
                DataTable KyogisyaTable;
                // One sheet per distinct round and heat, built as in OutputKyogiAllProgramResult,
                // but without rewriting the header on each copy.
                KyogisyaTable = RoadKyogisyaView.ToTable(true
                    , new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" }
                    );
                DataView KyogisyaView = new DataView(KyogisyaTable);
                foreach (DataRowView KyogisyaRowView in KyogisyaView)
                {
                    DataRow KyogisyaRow = KyogisyaRowView.Row;

                    //-----------------------------------
                    //　帳留め出力対象ORQのWHEREを作成
                    //-----------------------------------
                    int iROUNDNO = MyParse.TO_Int(KyogisyaRow[@"ROUNDNO"]);
                    int iKUMINO = MyParse.TO_Int(KyogisyaRow[@"KUMINO"]);

                    //-----------------------------------
                    //　シートをコピーする
                    //-----------------------------------
                    int ExcelSheetIndex;
                    // Copies the template that now holds the header, so the new sheet needs only
                    // its table.
                    ExcelSheetIndex = ExcelFile.SheetCopy(TemplateSheetIndex);
                    ExcelFile.SheetsSelect(ExcelSheetIndex);

                    //シート名を　"総合R?_?組" で設定する。
                    ExcelFile.SetSheetMei("総合R{0}_{1}組", iROUNDNO.ToString(), iKUMINO.ToString());

                    // 抽出したラウンド組を走路の競技者から検索
                    RoadKyogisyaView.RowFilter = string.Format(
                          "ROUNDNO = {0} AND KUMINO = {1}"
                        , iROUNDNO
                        , iKUMINO
                        );

                    DataTable KyogisyaTable2;
                    // Narrows the caller's view to this round and heat and copies those rows; the
                    // filter stays on the caller's view after the loop.
                    KyogisyaTable2 = RoadKyogisyaView.ToTable();
                    DataView KyogisyaView2 = new DataView(KyogisyaTable2);
                    KyogisyaView2.Sort = RoadKyogisyaView.Sort;

                    //帳票定義確定
                    int ExcelRowEnd;
                    ExcelRowEnd = Output_Main(KyogisyaView2
                                            , RoadLapView
                                            , LapView
                                            , ExcelFile
                                            , ExcelRow + 1
                                            );

                    ExcelRow++;

                    ExcelFile.SetPrintArea(1
                                            , ExcelRow
                                            , (ExcelRow + 1)
                                            , 1
                                            , ExcelRowEnd
                                            , MyCol.RightEnd
                                            );

                    ExcelFile.SetPageBreakLine(
                                SyumokuKbn
                                , ValueSubNo
                                , (ExcelRow + 1)
                                , ExcelRowEnd
                                );

                    // Undoes the increment above, so the next sheet's table again starts right
                    // after the shared header. Without it, each later sheet would start one row
                    // lower than the one before.
                    ExcelRow--;

                    //-----------------------------------
                    //　画面で注釈を設定している場合に、注釈のフッターを出力する
                    //-----------------------------------
                    string strFooterBuff;
                    strFooterBuff = CommentCov.FooterText();
                    if (strFooterBuff.CompareTo(@"凡例 ") != 0)
                    {
                        //−−−フッターを出力
                        ExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                    }
                    else
                    {
                        ExcelFile.PageLeftFooder("");
                    }
                    //-----------------------------------
                    //　ローカル変数の解放
                    //-----------------------------------
                    CommentCov.ListClear();
                }

                MyDestructors();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        /// <summary>
        /// 印刷
        /// </summary>
        /// <param name="RoadKyogisyaView"></param>
        /// <param name="RoadLapView"></param>
        /// <param name="LapView"></param>
        /// <param name="ExcelFile"></param>
        /// <param name="ExcelRow"></param>
        /// <returns></returns>
        private int Output_Main(
            DataView RoadKyogisyaView
            , DataView RoadLapView
            , DataView LapView
            , LocalLib.Xls.ExcelExClass ExcelFile
            , int ExcelRow
            )
        {
            //-----------------------------------
            //　ローカル変数
            //-----------------------------------
            DataRow RoadKyogisyaRow;
            // Set when there is nothing to rank: either no competitors, or a single competitor
            // whose lane parses to int.MinValue, which the code treats as unset. An empty grid
            // numbered by lane up to LaneMax is then drawn instead of results.
            bool bAsIs = false;

            int iLapCount = 0;
            int iLane = 0;

            string strBuff = string.Empty;
            string strDispData = string.Empty;

            //=======定義終了=======
            try
            {
                iLapCount = LapView.Count;
                // With two or more competitors the lanes are not checked, and the ranked layout is
                // always used.
                if (RoadKyogisyaView.Count <= 0)
                {
                    //　競技者がいないときは空の枠を配置する。
                    bAsIs = true;
                }
                else if (RoadKyogisyaView.Count <= 1)
                {
                    //　競技者データあり
                    //　１件しかないときにはレーンが設定されているかを調べる
                    RoadKyogisyaRow = RoadKyogisyaView[0].Row;
                    iLane = MyParse.TO_Int(RoadKyogisyaRow[@"LANE"]);
                    if (iLane == int.MinValue)
                    {
                        //−−−−レーン未設定
                        bAsIs = true;
                    }
                }

                int ExcelRowEnd;
                if (bAsIs == false)
                {
                    // Each competitor takes two rows below the title row. With 8 competitors and
                    // the title on row 10, the frame runs from row 10 to row 26.
                    ExcelRowEnd = ExcelRow + RoadKyogisyaView.Count * 2;
                }
                else
                {
                    // The empty grid reserves two rows for every lane up to LaneMax, whatever the
                    // number of competitors.
                    ExcelRowEnd = ExcelRow + LaneMax * 2;
                }

                //枠を作る
                ExcelFile.Line(ExcelRow //開始行
                    , 1 //開始列
                    , ExcelRowEnd //終了行
                    , 6 + iLapCount //終了列
                    , LocalLib.Xls.ExcelBaseClass.MyLinePosition.FreamAndVertical //外枠と縦線を引く
                    );

                //タイトル行
                int iColBuff = 1;
                // Column 1's title depends on the layout: ranks when results exist, lane numbers
                // for the empty grid.
                if (bAsIs == false)
                {
                    ExcelFile.Write(ExcelRow, iColBuff++, @"順位");
                }
                else
                {
                    ExcelFile.Write(ExcelRow, iColBuff++, @"番号");
                }
                ExcelFile.Write(ExcelRow, iColBuff++, @"ﾅﾝﾊﾞｰ");
                strDispData = IniCov.Write_ShimeiTitle();

                ExcelFile.Write(ExcelRow, iColBuff++, strDispData);

                // Column 4 holds two stacked values. The line break is always written, so the area
                // label sits above and the affiliation label below, even when one of them is
                // hidden.
                strDispData = string.Empty;
                if (IniCov.Visible_Syozokuchi)
                {
                    strDispData = strDispData + @"所属地";
                }
                strDispData = strDispData + "\n";
                if (IniCov.Visible_Syozoku)
                {
                    strDispData = strDispData + @"所　属";
                }
                ExcelFile.Write(ExcelRow, iColBuff++, strDispData);

                ExcelFile.Write(ExcelRow, iColBuff++, @"ｺﾞｰﾙ記録");

                // Lap columns start right after the five fixed columns, at column 6, which matches
                // MyCol.LapStart.
                int ColLapStart = iColBuff;
                System.Collections.Hashtable LapLocationHash = new System.Collections.Hashtable();
                int iLapNo;
                LocalLib.Xls.ExcelWriteFormat LapFmt = new LocalLib.Xls.ExcelWriteFormat();
                LapFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                for (int iLapIndex = 0; iLapIndex < iLapCount; iLapIndex++)
                {
                    iLapNo = MyParse.TO_Int(LapView[iLapIndex].Row[@"LAPNO"]);
                    strBuff = MyParse.TO_Char(LapView[iLapIndex].Row[@"LAPMEI"]);
                    // Maps each LAPNO to its column so lap rows can later be placed by number.
                    // Hashtable.Add throws on a repeated key, so LapView must list each LAPNO only
                    // once.
                    LapLocationHash.Add(iLapNo, iColBuff);
                    ExcelFile.Write2(ExcelRow, iColBuff++, strBuff, LapFmt);
                }
                // With 3 laps, the lap columns are 6 to 8, ColLapEnd is 8 and the comment column
                // ends up at 9.
                int ColLapEnd = iColBuff - 1;

                LocalLib.Xls.ExcelWriteFormat CommentFmt = new LocalLib.Xls.ExcelWriteFormat();
                CommentFmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                ExcelFile.Write2(ExcelRow, iColBuff, @"ｺﾒﾝﾄ", CommentFmt);


                // Line under the title row, from column 1 to the comment column.
                ExcelFile.Line(ExcelRow, 1, ExcelRow, iColBuff); //行を引く

                ExcelRow++;
                int ColComment = iColBuff;

                if (bAsIs == true)
                {
                    // In the empty grid each lane takes a pair of rows: the lane number goes on
                    // the lower row, a line spans the lap columns on the upper row, and a solid
                    // line closes the pair.
                    for (int LaneIndex = 1; LaneIndex <= LaneMax; LaneIndex++)
                    {
                        ExcelFile.Write(ExcelRow + 1, 1, LaneIndex.ToString()); //コースを出力
                        ExcelFile.Line(ExcelRow
                                            , ColLapStart
                                            , ExcelRow
                                            , ColLapEnd
                                            ); //点線不足部分
                        ExcelRow++;
                        ExcelFile.Line(ExcelRow, 1, ExcelRow, ColComment); //実線
                        ExcelRow++;
                    }
                    // Returns early with the row just past the last lane pair, so none of the
                    // result rows below are written in this layout.
                    return ExcelRow;
                }

                iColBuff = 1;

                //-----------------------------------
                // 走路の競技者から表示順位と表示記録を出力
                //-----------------------------------
                //表示順位と表示記録を再セット
                LocalLib.ResultSort MyResult = new LocalLib.ResultSort(ValueSortID);

                // Recomputes the display ranks and records before the rows are read. The view is
                // passed by ref, so the loop reads whatever view this call leaves behind.
                MyResult.PrintKIROKUNullCheck(ref RoadKyogisyaView, 0, SyumokuKbn); //正式記録考慮型

                for (int i = 0; i < RoadKyogisyaView.Count; i++)
                {
                    bool bPrintKirokuKbn;
                    RoadKyogisyaRow = RoadKyogisyaView[i].Row;
                    iColBuff = 1;
                    // JyuniDisplayCov also reports through bPrintKirokuKbn whether the record
                    // counts as printed, and that flag is passed to CovRyaku for this row's
                    // comment.
                    ExcelFile.Write(ExcelRow + 1, iColBuff++, XmlCov.JyuniDisplayCov(MyParse.TO_Int(RoadKyogisyaRow[@"JYUNI"]), out bPrintKirokuKbn));

                    // Each competitor uses two rows. The upper row holds kana, area, goal record
                    // and cumulative lap times; the lower row holds rank, number, name,
                    // affiliation, splits and the comment.
                    ExcelFile.Write(ExcelRow + 1, iColBuff++, Write_KyogisyaNumber(MyParse.TO_Char(RoadKyogisyaRow[@"NUMBER1"]), MyParse.TO_Int(RoadKyogisyaRow[@"NUMBER2"])));

                    //カナ
                    ExcelFile.Write(ExcelRow, iColBuff, MyParse.TO_Char(RoadKyogisyaRow[@"KYOGISYAKANA"]));

                    //名前部分
                    ExcelFile.Write(ExcelRow + 1
                                        , iColBuff++
                                        , IniCov.Write_Shimei(
                                                MyParse.TO_Char(RoadKyogisyaRow[@"KYOGISYAMEI"])
                                                , MyParse.TO_Char(RoadKyogisyaRow[@"GAKUNEN"])
                                                , MyParse.TO_Char(RoadKyogisyaRow[@"SEINEN"])
                                                )
                                        );

                    if (IniCov.Visible_Syozokuchi)
                    {
                        //-----------------------------------
                        //　所属地はnoborderで設定しているので２セル使用してしまうのは仕方が無い。
                        //-----------------------------------
                        ExcelFile.Write(ExcelRow
                                            , iColBuff
                                            , MyParse.TO_Char(RoadKyogisyaRow[@"KOJINSYOZOKUTIMEI"]));
                    }

                    if (IniCov.Visible_Syozoku)
                    {
                        //-----------------------------------
                        //　所属はnoborderで設定しているので２セル使用してしまうのは仕方が無い。
                        //-----------------------------------
                        ExcelFile.Write(ExcelRow + 1
                                            , iColBuff
                                            , MyParse.TO_Char(RoadKyogisyaRow[@"SYOZOKUMEI"]));
                    }
                    // Advanced once after both optional values, so the goal record stays in column
                    // 5 whether or not they are shown.
                    iColBuff++;

                    decimal dRikidOrder = MyParse.TO_Decimal(RoadKyogisyaRow[@"KIROKU"]);

                    // Goal record on the upper row, formatted for the current event kind and
                    // record kind.
                    ExcelFile.Write(ExcelRow, iColBuff++, mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, dRikidOrder)); //記録部分

                    ExcelFile.Line(ExcelRow
                                            , ColLapStart
                                            , ExcelRow
                                            , ColLapEnd
                                            ); //点線部分

                    // ラップ時間を設定するために一致する競技者ラップを検索する
                    int ROUNDNO = MyParse.TO_Int(RoadKyogisyaRow[@"ROUNDNO"])
                     , KUMINO = MyParse.TO_Int(RoadKyogisyaRow[@"KUMINO"])
                     , KYOGISYANO = MyParse.TO_Int(RoadKyogisyaRow[@"KYOGISYANO"]);
                    // Selects this competitor's lap rows within the same round and heat. The view
                    // keeps SQL_RoadLap's order by competitor, LAPID and LAPNO, which the split
                    // calculation depends on, and the filter stays set after this method.
                    RoadLapView.RowFilter = string.Format(
                              "ROUNDNO = {0} AND KUMINO = {1} AND KYOGISYANO = {2}"
                            , ROUNDNO
                            , KUMINO
                            , KYOGISYANO
                            );
                    // Holds the last cumulative time that was written. Starting at zero makes the
                    // first split equal to the first lap time.
                    decimal dPrevKirokuOrder = 0M; // スプリットタイム取得用変数
                    for (int iWork = 0; iWork < RoadLapView.Count; iWork++)
                    {
                        DataRow RoadLapRow = RoadLapView[iWork].Row;
                        dRikidOrder = MyParse.TO_Decimal(RoadLapRow[@"KIROKU"]);
                        // Zero or negative times are skipped and leave the previous value
                        // unchanged, so the next written split also covers the skipped lap.
                        if (dRikidOrder > 0M)
                        {
                            iLapNo = MyParse.TO_Int(RoadLapRow[@"LAPNO"]);
                            // Lap rows whose LAPNO has no column in LapView are not shown and also
                            // leave the previous value unchanged.
                            if (LapLocationHash.Contains(iLapNo))
                            {
                                iColBuff = (int)LapLocationHash[iLapNo];
                                ExcelFile.Write4(ExcelRow, iColBuff
                                                    , mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, dRikidOrder)
                                                    , Excel.XlHAlign.xlHAlignRight);
                                // スプリットタイム
                                ExcelFile.Write4(ExcelRow + 1, iColBuff
                                                    , mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, dRikidOrder - dPrevKirokuOrder)
                                                    , Excel.XlHAlign.xlHAlignRight);
                                // For example, cumulative times of 65.20 and 131.00 give splits of
                                // 65.20 and 65.80.
                                dPrevKirokuOrder = dRikidOrder;
                            }
                        }
                    }

                    // Comment on the lower row, shortened by CovRyaku according to the flag from
                    // the rank display.
                    ExcelFile.Write2(ExcelRow + 1, ColComment
                                            , CommentCov.CovRyaku(
                                                    MyParse.TO_Char(RoadKyogisyaRow[@"RCOMMENT"])
                                                    , bPrintKirokuKbn)
                                            , CommentFmt);
                    // Moves to the lower row and draws the solid line beneath it from column 1 to
                    // the comment column.
                    ExcelRow++;
                    ExcelFile.Line(ExcelRow
                                , 1
                                , ExcelRow
                                , ColComment
                                ); //実線
                    // Moves on to the next competitor's upper row. After the loop this value is
                    // one past the last row used, and that is what is returned.
                    ExcelRow++;
                }

                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 走路のラップ検索
        /// </summary>
        /// <returns></returns>
        protected DataView SQL_RoadLap()
        {
            QueryLib.SQL_SELa710Parameters MyParam = new QueryLib.SQL_SELa710Parameters();
            //検索　キーの設定
            MyParam.TAIKAINO = ValueTAIKAINO;
            MyParam.KYOGINO = ValueKYOGINO;
            MyParam.SUBNO = ValueSubNo;

            // Queries the lap rows for the current meet, event and sub number.
            QueryLib.SQL_SELa710 MyRet = DataLib.PrintForPrinting.ExecuteSQL_SELa710(MyParam);

            DataView dtvTable = new DataView(MyRet.ResultSet.Tables[0]);
            // Applies ValueRowFilter0 and copies the matching rows into a new table, so the filter
            // becomes part of the data. Filters set later in Output_Main then narrow only within
            // these rows.
            dtvTable.RowFilter = ValueRowFilter0;

            DataTable dtTable = dtvTable.ToTable();

            // Orders the rows by competitor, then LAPID, then LAPNO, so each competitor's laps
            // come out in sequence for the split calculation.
            return new DataView(dtTable)
            {
                Sort = @"KYOGISYANO ASC,LAPID ASC,LAPNO ASC"
            };
        }
    }
}
