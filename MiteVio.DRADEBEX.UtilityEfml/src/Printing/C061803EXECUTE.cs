/*
 * Builds a ranking sheet for a combined event from an Excel template. EXECUTE runs two queries for
 * the competition and event numbers held by the base class. ExecuteAll then opens the workbook and
 * writes the title block, a header row and one block per athlete, then sets the print area and
 * ends the job. KirokuSort moves rows whose TOKUTEN gives no display text to the bottom by setting
 * them to int.MinValue, and OutputMeisai leaves their rank and total blank. OutputMeisai filters
 * the second view to each athlete, and OutputKyogi merges those rows with the combined event's
 * event list into one wrapped line.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    internal class C061803EXECUTE : BaseExecute
    {
        #region　クラス変数のプロパティ

        /// <summary>
        /// The constructor uses these lookups only to fetch the two codes below. EXECUTE replaces
        /// RecordingUnits with a new instance, which OutputKyogi uses to format each event result,
        /// and sets it to null afterwards.
        /// </summary>
        protected RecordingUnits RecordingUnits = null;
        protected AthleticEvents AthleticEvents = null;
        internal Attendance Attendance = null;

        /// <summary>
        /// Stays 0 until EXECUTE sets it to 14. OutputHeader and MixedTotalTitle place text and
        /// draw lines up to this column, so they depend on that call order.
        /// </summary>
        private int ExcelRightEndCol;
        /// <summary>
        /// Code looked up under "Mixed". It is passed with Kirokukubun_Tokuten to format totals,
        /// and to SQL_TAIKAI and SQL_Rekidai for the title block.
        /// </summary>
        private int SyumokuKbn_Konsei;
        private int Kirokukubun_Tokuten;

        #endregion

        #region　コンストラクタ

        internal C061803EXECUTE() : base()
        {
            try
            {
                this.AthleticEvents = new AthleticEvents();
                this.SyumokuKbn_Konsei = this.AthleticEvents.GetCode("Mixed");

                this.RecordingUnits = new RecordingUnits();
                this.Kirokukubun_Tokuten = this.RecordingUnits.GetCode("Score");

                //KonseiFLG = true　　⇒ 混成フラグ、変数の初期化
                this.KonseiFLG = true;

                this.ProgramCyohyo = false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region　メソッドの定義

        /// <summary>
        /// Both views are read before the workbook opens, and ExcelRightEndCol must be set before
        /// ExecuteAll runs. On failure the exception propagates and the two fields are not reset to
        /// null.
        /// </summary>
        internal void EXECUTE()
        {
            try
            {
                //メイン関数
                this.RecordingUnits = new RecordingUnits();
                this.Attendance = new Attendance();

                //データベース読み込み
                //メイン　得点のあるもの
                DataView MainView = this.SQLRanking();
                //競技  記録、風など
                DataView KyogiView = this.SQLKyogi();

                //Excel出力
                this.ExcelRightEndCol = 14;
                this.ExecuteAll(MainView, KyogiView);
                // After this, RecordingUnits is null, so OutputKyogi only works while EXECUTE is
                // running.
                this.RecordingUnits = null;
                this.Attendance = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
            
        private void ExecuteAll(DataView MainView, DataView KyogiView)
        {
            //**********
            //各種出力
            //**********

            ExcelExClass ExcelFile = null;

            try
            {
                //Excelの定義
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\061803ランキングリスト（混成）.xls"), this.GetOutPath("\\Printing\\061803ランキングリスト（混成）.xls"));

                ExcelFile.Open();
                ExcelFile.SheetsSelect(1);
                
                //↓開始行を決めるためここで↓
                //Title
                int TitleK = MixedTotalTitle(ExcelFile);  
                // MixedTotalTitle always returns 8, so the header goes on row 9 and, after the
                // increment below, athlete blocks start on row 10.
                int StartRow = TitleK + 1;                

                //Header
                this.OutputHeader(StartRow, ExcelFile);
                //↑開始行を決めるためここで↑
                StartRow = StartRow + 1;
                
                //Meisai                
                TitleK = StartRow;
                
                // TitleK keeps the first detail row (10), so TitleK - 1 is the header row.
                // StartRow comes back one past the last row written, so StartRow - 1 is the last
                // row of the print area.
                this.OutputMeisai(KirokuSort(MainView), KyogiView, ExcelFile, ref StartRow);
                
                //Print領域
                ExcelFile.SetPrintArea(1, TitleK - 1, TitleK, 1, StartRow - 1, ExcelRightEndCol);
   
                //印刷行数チェック
                ExcelFile.SetPrintLine(StartRow);

                //終了
                ExcelFile.EndJob(ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                // The workbook is disposed only if it was created, and the exception is then
                // rethrown to the caller.
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                
                throw ex;
            }
        }

        /// <summary>
        /// Runs the ranking query for the current competition and event numbers and wraps its first
        /// table in a view. KirokuSort later rewrites some of its rows and sets its sort.
        /// </summary>
        protected DataView SQLRanking()
        {

            //SQL発行元の引数を作る
            try
            {
                SQL_SELa722Parameters prm = new SQL_SELa722Parameters();
                prm.TAIKAINO = this.ValueTAIKAINO;
                prm.KYOGINO = this.ValueKYOGINO;

                //SQL発行
                SQL_SELa722 SelA722 = PrintForPrinting.ExecuteSQL_SELa722(prm);

                DataView MainView = new DataView(SelA722.ResultSet.Tables[0]);

                //戻り値
                return MainView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the per-event rows for the same competition and event. OutputMeisai filters this
        /// view per athlete and OutputKyogi sorts it by ID.
        /// </summary>
        protected DataView SQLKyogi()
        {

            try
            {
                //SQL発行元の引数を作る
                SQL_SELa723Parameters prm = new SQL_SELa723Parameters();
                prm.TAIKAINO = this.ValueTAIKAINO;
                prm.KYOGINO = this.ValueKYOGINO;
                //SQL発行
                SQL_SELa723 SelA723 = PrintForPrinting.ExecuteSQL_SELa723(prm);

                DataView KyogiView = new DataView(SelA723.ResultSet.Tables[0]);

                //戻り値
                return KyogiView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the combined event's list of events. OutputKyogi enumerates it to fix the order
        /// of the parts in each athlete's result line.
        /// </summary>
        private SQL_SELa735 SQL_KonseiSyumokuList()
        {
            //引数が大会番号と競技番号
            try
            {
                SQL_SELa735Parameters Sql735Param = new SQL_SELa735Parameters();
                Sql735Param.TAIKAINO = this.ValueTAIKAINO;
                Sql735Param.KYOGINO = this.ValueKYOGINO;
                SQL_SELa735 SelA735 = PrintForPrinting.ExecuteSQL_SELa735(Sql735Param);
                return SelA735;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected DataView KirokuSort(DataView MainView)
        {
            //変数の定義
            try
            {
                decimal SyasenKiroku = 0;
                string Syasen = null;
                int KirokuFlg = 0;

                // Every row is checked before the view is sorted (TOKUTEN descending, then
                // NUMBER1, NUMBER2), so all marked rows end up after every real total.
                for (int i = 0; i < MainView.Count; i++)
                {
                    //記録の表記を作る
                    SyasenKiroku = MyParse.TO_Decimal(MainView[i]["TOKUTEN"]);
                    Syasen = XmlCov.Write_Kiroku(this.Kirokukubun_Tokuten, this.SyumokuKbn_Konsei, SyasenKiroku, KirokuFlg);

                    if (Syasen == string.Empty)
                    {
                        // int.MinValue is written into the underlying row and sorts below any real
                        // value under DESC. OutputMeisai tests for this value to blank the rank
                        // and total.
                        MainView[i]["TOKUTEN"] = int.MinValue;
                        continue;
                    }
                }
                //得点の降順でソートする
                MainView.Sort = "TOKUTEN DESC,NUMBER1,NUMBER2";
                //戻り値
                return MainView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Writes the column labels on one row, at the same columns the detail rows use. Columns 10
        /// and 12 are labelled only when the matching IniCov settings are on, the same test
        /// OutputMeisai uses for their values.
        /// </summary>
        private void OutputHeader(int Row, ExcelExClass ExcelFile)
        {
            //**********
            //項目出力
            //**********

            //ヘッダ部作成
            try
            {
                //行の高さを決める（15）
                ExcelWriteFormat fmt = new ExcelWriteFormat();
                ExcelFile.SetRowHeight(Row, 1, 15.0, fmt);

                ExcelFile.Write4(Row, 1, "ﾗﾝｷﾝｸﾞ", Excel.XlHAlign.xlHAlignLeft);
                ExcelFile.Write4(Row, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                ExcelFile.Write4(Row, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
                ExcelFile.Write4(Row, 8, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                if (this.IniCov.Visible_Syozokuchi)
                {
                    ExcelFile.Write4(Row, 10, "所属地", Excel.XlHAlign.xlHAlignLeft);
                }
                if (this.IniCov.Visible_Syozoku)
                {
                    ExcelFile.Write4(Row, 12, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
                ExcelFile.Write4(Row, 14, "得点", Excel.XlHAlign.xlHAlignRight);
                
                //罫線
                ExcelFile.Line(Row, 1, Row, this.ExcelRightEndCol);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Writes the athlete blocks starting at Row and leaves Row one past the last row used.
        /// </summary>
        private void OutputMeisai(DataView MainView, DataView KyogiView, ExcelExClass ExcelFile, ref int Row)
        {
            //**********
            //明細出力
            //**********
            
            //宣言
            try
            {
                //変数の定義
                DataRow dr;
                // Tracks the current rank and the total it belongs to. Tied totals share a rank,
                // and the next different total takes its 1-based position. For example, totals
                // 5000, 5000, 4800 give ranks 1, 1, 3.
                int AlreadyRankingOn = 0;
                decimal AlreadyTokuten = 0;
                
                //混成の種目一覧
                SQL_SELa735 SelA735 = this.SQL_KonseiSyumokuList();

                ExcelWriteFormat fmt = new ExcelWriteFormat();


                //**********
                //競技者×種目
                //**********
                for (int i = 0; i < MainView.Count; i++)
                {

                    //変数の定義
                    decimal SyasenKiroku = 0;
                    string Syasen = null;
                    int KirokuFlg = 0;


                    //行を見る
                    dr = (DataRow)MainView[i].Row;
                    // Each athlete row starts at height 15. It is raised to 25 below when the
                    // athlete has no event rows.
                    ExcelFile.SetRowHeight(Row, 1, 15.0, fmt);

                    //得点の表記
                    //変数のセット
                    SyasenKiroku = MyParse.TO_Decimal(dr["TOKUTEN"]);
                    KirokuFlg = 0;
                    Syasen = XmlCov.Write_Kiroku(this.Kirokukubun_Tokuten, this.SyumokuKbn_Konsei, SyasenKiroku, KirokuFlg);

                    // Rows marked by KirokuSort get no rank and no total, even if Write_Kiroku
                    // returned text for int.MinValue.
                    if (SyasenKiroku == int.MinValue)
                    {
                        Syasen = string.Empty;
                    }

                    //順位を記入するかどうか
                    if (Syasen == string.Empty)
                    {
                        ExcelFile.Write(Row, 1, string.Empty);
                    }
                    else
                    {
                        //得点が変わった時だけ順位を変える
                        if (AlreadyTokuten != MyParse.TO_Decimal(dr["TOKUTEN"]))
                        {
                            AlreadyTokuten = MyParse.TO_Decimal(dr["TOKUTEN"]);
                            // i + 1 is the position in the sorted view, so the first athlete with
                            // a new total gets that position as rank.
                            AlreadyRankingOn = i + 1;
                        }
                        ExcelFile.Write(Row, 1, AlreadyRankingOn.ToString());                       
                    }

                    //**********
                    //明細出力
                    //**********
                    
                    //ゼッケンの記入場所
                    ExcelFile.Write(Row, 3, Write_KyogisyaNumber(MyParse.TO_Char(dr["NUMBER1"]), MyParse.TO_Int(dr["NUMBER2"])));
                    
                    //名前の記入場所
                    ExcelFile.MergeCellsTextFit(Row, 5, Row, 6, IniCov.Write_Shimei(MyParse.TO_Char(dr["KYOGISYAMEI"]), MyParse.TO_Char(dr["GAKUNEN"]), MyParse.TO_Char(dr["SEINEN"])));

                    //フリガナの記入場所
                    ExcelFile.Write(Row, 8, MyParse.TO_Char(dr["KYOGISYAKANA"]));
                    ExcelFile.TextFit(Row, 8);

                    //****************************************
                    //所属地の記入場所
                    if (this.IniCov.Visible_Syozokuchi)
                    {
                        ExcelFile.Write(Row, 10, MyParse.TO_Char(dr["KOJINSYOZOKUTIMEI"]));
                        ExcelFile.TextFit(Row, 10);
                    }

                    //所属の記入場所
                    if (this.IniCov.Visible_Syozoku)
                    {
                        ExcelFile.Write(Row, 12, MyParse.TO_Char(dr["SYOZOKUMEI"]));
                        ExcelFile.TextFit(Row, 12);
                    }
                    //競技者の種目記録を絞り込む
                    KyogiView.RowFilter = null;
                    // The filter is cleared first, then set to this athlete's KYOGISYANO, which is
                    // put into the expression unquoted.
                    KyogiView.RowFilter = "KYOGISYANO = " + MyParse.TO_Char(dr["KYOGISYANO"]);
                    // The total in column 14 and the result line are written only for athletes
                    // with event rows. Otherwise the athlete row is only made taller.
                    if (KyogiView.Count > 0)
                    {
                        //得点の記入場所
                        ExcelFile.Write(Row, 14, Syasen);
                        
                        //明細行を増やす
                        Row = Row + 1;
                        
                        //種目ごとの記録の出力
                        this.OutputKyogi(SelA735, KyogiView, ExcelFile, ref Row);
                    }
                    else
                    {
                        //明細行を増やす
                        ExcelFile.SetRowHeight(Row, 1, 25.0, fmt);
                        Row = Row + 1;
                    }
                    //区切りの行
                    ExcelFile.SetRowHeight(Row, 1, 4.0, fmt);
                    // A 4-point spacer row ends each block, so an athlete with results uses three
                    // rows and one without uses two.
                    Row = Row + 1;

                    //ページ区切り
                    if (0 < i && i % 5 == 0)
                    {
                        // Runs for i = 5, 10, 15 and so on. For an athlete with results, Row - 3
                        // is that athlete's first row and Row - 4 is the previous block's spacer,
                        // where Line3 draws across columns 1 to 14.
                        ExcelFile.AddPageBreakPoint(Row - 3); 
                        ExcelFile.Line3(Row - 4, 1, Row - 4, 14);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Walks the event list and a cursor m into the ID-sorted view together to build one text.
        /// It writes that text into merged columns 6 to 14 of a single row and advances Row by one.
        /// </summary>
        private void OutputKyogi(SQL_SELa735 SelA735, DataView KyogiView, ExcelExClass ExcelFile, ref int Row)
        {
            KyogiView.Sort = "ID";

            string Kiroku = string.Empty;
            int m = 0;
            // A view row is used only when its ID equals the current unit's ID, so rows match only
            // if both come in the same ID order. If a view row has an ID that no unit has at that
            // point, it blocks the cursor and all later rows for that athlete are skipped.
            foreach (SQL_SELa735Unit unit in SelA735)
            {
                // The blank placeholder also makes Kiroku non-empty, so a separator precedes every
                // unit after the first. With units 1, 2, 3 and rows for 1 and 3, the text becomes
                // "r1 -   - r3".
                if (string.IsNullOrEmpty(Kiroku) == false)
                {
                    Kiroku = Kiroku + " - ";
                }

                bool Found = false;

                if (m < KyogiView.Count)
                {
                    DataRowView drw = KyogiView[m];

                    int ID = MyParse.TO_Int(drw["ID"]);
                    if (unit.ID == ID)
                    {
                        decimal SyasenKiroku = MyParse.TO_Decimal(drw["KIROKU"]);
                        int KirokuFlg = MyParse.TO_Int(drw["KIROKUFLG"]);
                        // Each event is formatted with its own recording unit and event category
                        // and the row's KIROKUFLG. The total instead uses the fixed Score and
                        // Mixed codes.
                        string Syasen = this.RecordingUnits.ConvertDisplay(unit.KIROKUKUBUN, SyasenKiroku, unit.SYUMOKUKUBUN, KirokuFlg);
                        Kiroku = Kiroku + Syasen;

                        string Kaze = MyParse.TO_Char(drw["KAZE"]);
                        if (string.IsNullOrEmpty(Kaze) == false)
                        {
                            // Wind is added in parentheses only when KAZE is not empty.
                            Kiroku = Kiroku + "(" + Kaze + ")";
                        }


                        string s = MyParse.TO_Char(drw["TOKUTEN"]);
                        if (string.IsNullOrEmpty(s) == false)
                        {
                            Kiroku = Kiroku + ":" + s;
                        }
                        else
                        {
                            // A missing TOKUTEN is printed as 0, so every found event shows a
                            // value after the colon.
                            Kiroku = Kiroku + ":0";
                        }
                            
                        m++;
                        Found = true;
                    }
                }
                
                if (Found == false)
                {
                    // A single space holds the place of an event the athlete has no matching row
                    // for.
                    Kiroku = Kiroku + " ";
                }
            }
        
            ExcelWriteFormat fmt = new ExcelWriteFormat();
            fmt.SetFontSize = 9;
            fmt.SetTateIchi = Excel.XlVAlign.xlVAlignTop;
            // The text is 9-point, top-aligned and wrapped in a 25-point row, so a long line can
            // use more than one text line inside the merged cells.
            fmt.TextOrikaeshi = true;

            ExcelFile.SetRowHeight(Row, 1, 25.0, fmt);

            ExcelFile.MergeCells(Row, 6, Row, 14);
            ExcelFile.Write2(Row, 6, Kiroku, fmt);
            Row = Row + 1;
        }

        /// <summary>
        /// Writes rows 1 to 8 and always returns 8. austLine is reset to 7 before the line is
        /// drawn, so the 9 set for the details box does not affect the return value.
        /// </summary>
        protected int MixedTotalTitle(ExcelExClass ExcelFile)
        {
            //**********
            //タイトル出力
            //**********

            try
            {
                // IniCov is replaced here, and OutputHeader and OutputMeisai read their Visible_
                // settings from this instance, so the title must be written first, as ExecuteAll
                // does.
                IniCov = new IniConvert();

                int austLine = 3;

                SQL_SELa729Parameters prm = new SQL_SELa729Parameters();
                prm.TAIKAINO = this.ValueTAIKAINO;
                prm.KYOGINO = this.ValueKYOGINO;
                SQL_SELa729 SelA729 = PrintForPrinting.ExecuteSQL_SELa729(prm);

                //競技名が取得できなければエラー
                if (SelA729.Items.GetLength(0) <= 0)
                {
                    // If the query returns no rows, the whole report stops with an exception that
                    // names the competition and event numbers. Its Source is set to this method's
                    // signature.
                    Exception ex = new Exception
                        (
                            "競技名の取得に失敗しました。" +
                            "\n大会NO:(" + this.ValueTAIKAINO + ") " +
                            "競技NO：(" + this.ValueKYOGINO + ")"
                        );

                    ex.Source = "MiteVio.DRADEBEX.UtilityEfml.Printing.C061803EXECUTE.MixedTotalTitle(ExcelExClass ExcelFile)";
                    throw ex;
                }

                DataTable tb = SelA729.ResultSet.Tables[0];
                DataView vw = new DataView(tb);


                //1行目は競技名
                string Kyogimei = MyParse.TO_Char(vw[0]["KYOGIMEI"]);

                ExcelWriteFormat fmt = new ExcelWriteFormat();
                ExcelFile.SetRowHeight(1, 1, 20.0, fmt);
                ExcelFile.Write(1, 1, Kyogimei, 16, true);


                //****************************************
                //ここからExcel表示項目の制御
                string TaikaiSyosai = string.Empty;
                string Shimpanchou = string.Empty;
                string Kirokusyunin = string.Empty;
                string kirokuin = string.Empty;
                
                // The details text, Shimpanchou and Kirokusyunin are written below, each only when
                // its IniCov setting is on.
                SQL_TAIKAI(this.SyumokuKbn_Konsei, out TaikaiSyosai, out kirokuin, out Kirokusyunin, out Shimpanchou);

                //大会詳細
                if (IniCov.Visible_TaikaiSyosai)
                {
                    ExcelFile.AddCommentBox(TaikaiSyosai, 60.0F, 15.0F, 392F, 75F, "ＭＳ 明朝", 9);
                    austLine = 9;
                }

                //審判長
                if (IniCov.Visible_PrintReferee)
                {
                    // These go right-aligned in the last column on rows 2 and 3, while the
                    // historical lines go in column 1.
                    ExcelFile.Write(2, ExcelRightEndCol, "審 判 長：" + Shimpanchou, 8, false, Excel.XlHAlign.xlHAlignRight);
                    ExcelFile.Write(3, ExcelRightEndCol, "記録主任：" + Kirokusyunin, 8, false, Excel.XlHAlign.xlHAlignRight);
                }

                //印刷時刻
                if (IniCov.Visible_PrintTime)
                {
                    ExcelFile.PageRightFooder();
                }
                //****************************************

                //****************************************
                //歴代記録の出力
                int QFromRow = 7;
                fmt.SetFontSize = 8;
                fmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                
                List<string> RekidaiList;
                // At most six entries are written, from row 7 upwards. With four entries, entry 3
                // lands on row 7 and entry 0 on row 4. With six or more, entries 0 to 5 fill rows
                // 2 to 7 and the rest are dropped.
                if (this.SQL_Rekidai(this.SyumokuKbn_Konsei, this.Kirokukubun_Tokuten, out RekidaiList, true))
                {
                    int RCopys = RekidaiList.Count;
                    if (6 < RekidaiList.Count)
                    {
                        RCopys = 6;
                    }
                    for (int RekidaiC = RCopys; 0 < RekidaiC; RekidaiC--) 
                    {
                        ExcelFile.Write2(QFromRow, 1, RekidaiList[RekidaiC - 1].ToString(), fmt);
                        QFromRow--;
                    }
                }
                //****************************************
                austLine = 7;
                ExcelFile.Line(austLine, 1, austLine, this.ExcelRightEndCol);

                austLine++;
                // Row 8 becomes a 6-point gap and is returned, so the header goes on row 9.
                ExcelFile.SetRowHeight(austLine, 1, 6.0, fmt);

                return austLine;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
