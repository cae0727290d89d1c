/*
 * Produces one workbook from the 062201 template for each row left in the SQLTaikai view after
 * ValueRowFilter0 is applied. For each such row, the SQLKyogisya view, sorted by LANE, is narrowed
 * to that row's ROUNDNO and KUMINO. Then the header cells are written, along with the referee
 * cells and column headings when the IniCov flags allow them. OutputKyogisya fills the entries
 * twenty per 39-row page, and any extra pages are copied from the first block. WriteInputCode
 * spreads a code string one character per cell, right-aligned, and SeinenEdit keeps the last two
 * characters of SEINEN. Open must come before any Write, EndJob finishes each workbook, and a
 * failure disposes the workbook in progress and rethrows.
 */
using System;
using System.Windows.Forms;
using System.Data;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.ClientUtilities;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueOutputFlg, ValueCyohyoID, ValueRowFilter0 and
    /// IniCov are not declared in this class and come from the BaseExecute side.
    /// </summary>
    class C062201EXECUTE : BaseExecute
    {
        #region Const
        /// <summary>
        /// Passed to MyParse.TO_DateText for the HIDUKE value in cell (4,1); ddd is the culture's
        /// abbreviated day name, so under a Japanese culture it gives one weekday character
        /// followed by 曜.
        /// </summary>
        protected const string c_DateFormatByKIJITU = "yyyy年 M月 d日(ddd曜)";
        #endregion

        #region Methods
        /// <summary>
        /// 記録用紙（跳躍高さ）を出力します。
        /// </summary>
        internal void EXECUTE()
        {
            // Declared outside the try so the catch block can dispose the workbook that was being
            // built when the exception occurred.
            ExcelExClass objExcelFile = null;
            try
            {
                //大会・組情報
                System.Data.DataView view_taikai = this.SQLTaikai();

                // Each row left after this filter gets its own workbook and its own query for
                // entries.
                view_taikai.RowFilter = ValueRowFilter0;

                // cnt is read once before the first pass, so the number of workbooks is fixed when
                // the loop starts.
                for (int cnt = view_taikai.Count, i = 0; i < cnt; i++)
                {
                    //読み込んだデータ群から、指定されたラウンド・組を持つものの競技者リストを開きます。
                    System.Data.DataView view_kyogisya = this.SQLKyogisya();
                    System.Data.DataRow rowTaikai = view_taikai[i].Row;
                    // ROUNDNO and KUMINO are inserted without quotes, so the filter compares them
                    // as numbers; ROUNDNO 2 and KUMINO 3 give "ROUNDNO = 2 AND KUMINO = 3".
                    string filter_str = "ROUNDNO = {0} AND KUMINO = {1}";
                    string filter = string.Format(filter_str, MyParse.TO_Char(rowTaikai["ROUNDNO"]), MyParse.TO_Char(rowTaikai["KUMINO"]));
                    view_kyogisya.RowFilter = filter;

                    // EXCELクラスの生成（テンプレートＥＸＣＥＬファイルを指定する）
                    objExcelFile = new ExcelExClass(ValueOutputFlg,
                        GetTempletePath("\\Printing\\062201記録用紙（跳躍高さ）.xls"),
                        GetOutPath("\\Printing\\062201記録用紙（跳躍高さ）.xls"));
                    // Open has to run before any Write, SetSheetMei or copy call on the workbook.
                    objExcelFile.Open();

                    //競技
                    int kumino = MyParse.TO_Int(rowTaikai["KUMINO"]);
                    // ssprRoundmei takes KYOGIMEI and ssprKumimei takes ROUNDMEI; both go into the
                    // sheet name, and ssprKumimei also goes into the title in cell (2,8).
                    string ssprRoundmei = MyParse.TO_Char(rowTaikai["KYOGIMEI"]);
                    string ssprKumimei = MyParse.TO_Char(rowTaikai["ROUNDMEI"]);
                    //Sheet名
                    bool nishumoku = false;
                    // Builds rKumimei from the row's five key columns and sets nishumoku; both
                    // feed the sheet-name formatter, and rKumimei also appears in brackets in the
                    // title cell.
                    string rKumimei = CommonFunctions.GetKumiMeiToFormat(MyParse.TO_Int(rowTaikai["TAIKAINO"]),
                        MyParse.TO_Int(rowTaikai["KYOGINO"]),
                        MyParse.TO_Int(rowTaikai["SUBNO"]),
                        MyParse.TO_Int(rowTaikai["ROUNDNO"]),
                        MyParse.TO_Int(rowTaikai["KUMINO"]),
                        out nishumoku);
                    string sheetKumimei = CommonFunctions.GetKumiMeiToSheetMeiFormat(kumino, rKumimei, nishumoku);
                    // The sheet name is ssprRoundmei, ssprKumimei and sheetKumimei joined with no
                    // separator.
                    objExcelFile.SetSheetMei(
                        "{0}{1}{2}", ssprRoundmei, ssprKumimei, sheetKumimei);

                    int wk_Syumoku_kbn;
                    int knszId;
                    // 競技名
                    string knszmei = SQL_Kyogimei(out wk_Syumoku_kbn, out knszId);
                    // 競技名 ラウンド (組番)
                    objExcelFile.Write(2, 8, string.Format("{0} {1} ({2})", knszmei, ssprKumimei, rKumimei));

                    // 期日
                    objExcelFile.Write(4, 1, "期  日     " + MyParse.TO_DateText(MyParse.TO_Char(rowTaikai["HIDUKE"]), c_DateFormatByKIJITU));
                    // 陸協名
                    objExcelFile.Write(6, 2, MyParse.TO_Char(rowTaikai["RIKUKYOMEI"]));
                    // 陸協コード
                    string rikum_code = MyParse.TO_Char(rowTaikai["RIKUKYOCODE"]);
                    // Writes the last two characters of RIKUKYOCODE into row 6, columns 7 and 8;
                    // for "35", '3' goes to column 7 and '5' to column 8.
                    WriteInputCode(rikum_code, 2, 6, 7, objExcelFile);
                    // 大会名
                    objExcelFile.Write(6, 12, MyParse.TO_Char(rowTaikai["TAIKAIMEI"]));
                    // 競技会コード
                    string kyoki_code = MyParse.TO_Char(rowTaikai["KYOGIKAICODE"]);
                    // KYOGIKAICODE is right-aligned over row 6, columns 40 to 47; a five-character
                    // code leaves columns 40 to 42 untouched.
                    WriteInputCode(kyoki_code, 8, 6, 40, objExcelFile);
                    // 主催団体
                    objExcelFile.Write(8, 2, MyParse.TO_Char(rowTaikai["SYUSAI"]));
                    // 競技場名
                    objExcelFile.Write(8, 12, MyParse.TO_Char(rowTaikai["KYOGIJOUMEI"]));
                    // 競技場コード（6桁ゼロ埋め）
                    string kyogijo_code = string.Format("{0:000000}", rowTaikai["KYOGIJOCODE"]);

                    // Six cells in row 8 starting at column 40; a numeric KYOGIJOCODE of 1234 is
                    // written as 0,0,1,2,3,4 into columns 40 to 45.
                    WriteInputCode(kyogijo_code, 6, 8, 40, objExcelFile);

                    // 印刷オプションを参照して、審判情報を表示／非表示
                    if (IniCov.Visible_PrintReferee == true)
                    {
                        // Stays 0 when the query returns no units, which leads to the else branch
                        // unless the Mixed code is itself 0.
                        int syutokuKubun = 0;

                        //種目区分の取得
                        SQL_SELa70aParameters pmSELa70a = new SQL_SELa70aParameters();
                        pmSELa70a.TAIKAINO = ValueTAIKAINO;
                        pmSELa70a.KYOGINO = ValueKYOGINO;
                        SQL_SELa70a resultSELa70a = PrintForPrinting.ExecuteSQL_SELa70a(pmSELa70a);

                        // Only the first unit is read; break stops the loop after it.
                        foreach (SQL_SELa70aUnit unitSELa70a in resultSELa70a)
                        {
                            syutokuKubun = unitSELa70a.SYUMOKUKUBUN;
                            break;
                        }

                        // The value is compared with the Code of the "Mixed" entry in
                        // AthleticEventMap to choose which referee text goes into cell (3,56).
                        if (syutokuKubun == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            //審判員構成を出力
                            SQL_SEL0c09Parameters pmSEL0c09 = new SQL_SEL0c09Parameters();
                            pmSEL0c09.TAIKAINO = ValueTAIKAINO;
                            SQL_SEL0c09 resultSEL0c09 = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c09(pmSEL0c09);

                            // Every unit writes to the same cell (3,56), so with several units the
                            // last one written remains.
                            foreach (SQL_SEL0c09Unit unitSEL0c09 in resultSEL0c09)
                            {
                                objExcelFile.Write(3, 56, unitSEL0c09.SINPAN_KONSEI);
                            }
                        }
                        else
                        {
                            //通常時は跳躍審判を出力
                            objExcelFile.Write(3, 56, MyParse.TO_Char(rowTaikai["SINPAN_JUMP"]));
                        }

                        //記録主任を出力
                        objExcelFile.Write(6, 56, MyParse.TO_Char(rowTaikai["KIROKU_SYUNIN"]));
                    }


                    /*競技者リスト作成*/
                    // 見出し
                    objExcelFile.Write(10, 4, "競 技 者 名");

                    // 印刷オプションを参照して、見出しを表示／非表示
                    if (IniCov.Visible_Syozokuchi == true)
                    {
                        // The heading in cell (10,7) follows the same two flags that
                        // OutputKyogisya uses for its column 7 text, with a line break when both
                        // are shown; with neither flag set the template heading is left as is.
                        if (IniCov.Visible_Syozoku == true)
                        {
                            objExcelFile.Write(10, 7, "都 道 府 県 名\r\n所 属");
                        }
                        else
                        {
                            objExcelFile.Write(10, 7, "都 道 府 県 名");
                        }
                    }
                    else if (IniCov.Visible_Syozoku == true)
                    {
						objExcelFile.Write(10, 7, "所 属");
					}


                    //エクセル書式は39行で1ページ。競技者数に応じてページを複写し、P（ページ数）を出力し直す
                    int wk_row = 12;
                    // OutputKyogisya uses its own fixed value of 20 per page, so both values must
                    // stay equal for entries to line up with the copied pages.
                    int cnt_available_rowidx = 20; //1ページに出力するレコード数
                    int pagecnt = 1;
                    // Row 2, column 58 holds the page label; each copied page gets its own label
                    // at row 39*j+2.
                    objExcelFile.Write(2, 58, "P" + pagecnt);
                    //20個毎にページを区切る
                    if (view_kyogisya.Count > cnt_available_rowidx)
                    {
                        // Runs once per extra page, since the page count is the ceiling of
                        // Count/20; 45 entries give 2+1 = 3 pages, so j takes 1 and 2.
                        for (int j = 1; j < (view_kyogisya.Count / cnt_available_rowidx + ((view_kyogisya.Count % cnt_available_rowidx) > 0 ? 1 : 0)); j++)
                        {
                            // Copies rows 1–39, columns 1–59 to rows 39j+1 through 39(j+1), for
                            // example rows 40–78 when j is 1. The header is already written and no
                            // entries are yet, so each copy carries the filled header and an empty
                            // entry area.
                            objExcelFile.CellCopyPaste(1, 1, 39, 59, 39 * j + 1, 1, 39 * (j + 1), 59);
                            pagecnt = j + 1;
                            objExcelFile.Write(39 * j + 2, 58, "P" + pagecnt);
                            // Applies the row heights of rows 1–39 to the new block and sets a
                            // page break at its first row, so each 39-row block prints as one
                            // page.
                            objExcelFile.RowHeightCopy(1, 39, 39 * j + 1, 39 * (j + 1));
                            objExcelFile.AddPageBreakPointForKirokuyoushi(39 * j + 1);
                        }
                        for (int k = 0; k < (view_kyogisya.Count / cnt_available_rowidx + ((view_kyogisya.Count % cnt_available_rowidx) > 0 ? 1 : 0)); k++)
                        {
                            // Page k starts at sheet row 39k+12 and at view index 20k; for k=2
                            // that is row 90 and index 40.
                            wk_row = k * 39 + 12;
                            int idx = k * cnt_available_rowidx;
                            OutputKyogisya(view_kyogisya, ref wk_row, objExcelFile, idx);

                        }
                    }
                    else
                    {
                        // With 20 or fewer entries, including none, only the template page is used
                        // and pagecnt stays 1.
                        wk_row = 12;
                        OutputKyogisya(view_kyogisya, ref wk_row, objExcelFile, 0);
                    }


                    //印刷範囲設定
                    objExcelFile.SetPrintArea(1, 1, 39 * pagecnt, 59);

                    // 印刷指示情報書き込み
                    objExcelFile.EndJob(ValueCyohyoID);

                    // Cleared only after SetPrintArea (rows 1 to 39×pagecnt, so 117 for three
                    // pages) and EndJob succeed, so the catch block disposes only a workbook that
                    // failed part-way.
                    objExcelFile = null;
                }
            }
            catch (Exception ex)
            {
                // Disposes only a workbook that has not reached EndJob, then rethrows.
                if (objExcelFile != null) { objExcelFile.Dispose(); }
                objExcelFile = null;

                throw ex;
            }

        }


        #region private

		/// <summary>
		/// 競技者一覧 出力処理
		/// </summary>
		/// <param name="KyogisyaView">競技者一覧</param>
		/// <param name="Row">行位置</param>
		/// <param name="ExcelFile">Excelファイルクラス</param>
		/// <param name="Cnt">出力開始位置</param>
		private void OutputKyogisya(System.Data.DataView KyogisyaView, ref int Row, ExcelExClass ExcelFile, int Cnt)
		{
			try
			{
                // Writes at most 20 entries, one sheet row each, starting at view index Cnt and
                // sheet row Row. Row ends one past the last written row, although the caller
                // recomputes the start row for every page.
                int maxrecordcount = KyogisyaView.Count;
                var cnt_available_rowidx = 20;

                // Stops at the end of the view or after 20 rows, whichever comes first; Cnt is the
                // view index, so the NO. column shows Cnt+1 and keeps counting across pages, for
                // example 21 at the top of page 2.
                for (int i = 0; Cnt < maxrecordcount && i < cnt_available_rowidx; Cnt++, i++)
                {
                    // The view is sorted by LANE, so entries and their numbers follow LANE order.
                    System.Data.DataRow rowKyogisya = KyogisyaView[Cnt].Row;

                    //NO.
                    ExcelFile.Write(Row, 2, (Cnt + 1).ToString());

                    //ナンバー
                    ExcelFile.Write(Row, 3,
                        MyParse.TO_Char(rowKyogisya["NUMBER1"]) + MyParse.TO_Char(rowKyogisya["NUMBER2"])
                    );

                    //競技者名
                    string sSeinen = SeinenEdit(MyParse.TO_Char(rowKyogisya["SEINEN"]));	//年齢
                    // sSeinen holds at most the last two characters of SEINEN; with both options
                    // on, a SEINEN ending in "25" and GAKUNEN "X" give the name followed by
                    // "(25・X)".
                    string sGakunen = MyParse.TO_Char(rowKyogisya["GAKUNEN"]);				//学年区分名称
                    // 印刷オプションを参照して、項目データを表示／非表示
                    if (IniCov.Visible_Seinen == true)
                    {
                        // A non-empty age opens the bracket, and sGakunen closes it in each branch
                        // below.
                        if (sSeinen != string.Empty)
                        {
                            sSeinen = "(" + sSeinen;
                            if (IniCov.Visible_Gakunen == true)
                            {
                                if (sGakunen != string.Empty)
                                {
                                    // 学年区分名称項目あり
                                    sGakunen = "・" + sGakunen + ")";
                                }
                                else
                                {
                                    // 学年区分名称項目なし
                                    sGakunen = ")";
                                }
                            }
                            else
                            {
                                // With the grade hidden, the bracket is closed right after the
                                // age, giving for example "(25)".
                                sGakunen = ")";
                            }
                        }
                        else if (IniCov.Visible_Gakunen == true)
                        {
                            // There is no age to show, so the grade gets its own brackets if
                            // present, and an empty grade adds nothing.
                            if (sGakunen != string.Empty)
                            {
                                // 学年区分名称項目あり
                                sGakunen = "(" + sGakunen + ")";
                            }
                        }
                        else
                        {
                            // The age option is on but the age is empty and the grade is hidden,
                            // so only the name is written.
                            sGakunen = string.Empty;
                        }
                        ExcelFile.Write(Row, 4, MyParse.TO_Char(rowKyogisya["KYOGISYAMEI"])
                            + sSeinen
                            + sGakunen);
                    }
                    else
                    {
                        // With the age hidden, sSeinen is left out entirely and only the grade can
                        // be added.
                        if (IniCov.Visible_Gakunen == true)
                        {
                            if (sGakunen != string.Empty)
                            {
                                // 学年区分名称項目あり
                                sGakunen = "(" + sGakunen + ")";
                            }
                        }
                        else
                        {
                            sGakunen = string.Empty;
                        }
                        ExcelFile.Write(Row, 4, MyParse.TO_Char(rowKyogisya["KYOGISYAMEI"])
                        + sGakunen);
                    }

                    // Column 7 gets KOJINSYOZOKUTIMEI and SYOZOKUMEI on two lines when both are
                    // enabled and non-empty, whichever one is available when only one is, and an
                    // empty string otherwise.
                    string sSyozokumei = "";
                    string sSyozokuchimei = "";

                    // 印刷オプションを参照して、所属地・所属を表示／非表示
                    // 両方ある場合は２段で出力
                    if (IniCov.Visible_Syozokuchi == true)
                    {
                        sSyozokuchimei = MyParse.TO_Char(rowKyogisya["KOJINSYOZOKUTIMEI"]);
                    }
                    if (IniCov.Visible_Syozoku == true)
                    {
                        sSyozokumei = MyParse.TO_Char(rowKyogisya["SYOZOKUMEI"]);
                    }
                    if (sSyozokuchimei != "" && sSyozokumei != "")
                    {
                        // CRLF splits the cell into two lines, matching the two-line heading
                        // written in EXECUTE.
                        sSyozokumei = sSyozokuchimei + "\r\n" + sSyozokumei;
                    }
                    else if (sSyozokuchimei != "")
                    {
                        sSyozokumei = sSyozokuchimei;
                    }

                    ExcelFile.Write(Row, 7, sSyozokumei);
                    //次行へ
                    Row += 1;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SQL取得メソッド

        /// <summary>
        /// 競技者取得SQL実行
        /// </summary>
        /// <returns></returns>
        protected System.Data.DataView SQLKyogisya()
        {
            try
            {
                // Narrows the query by ValueTAIKAINO, ValueKYOGINO and ValueSubNo; EXECUTE calls
                // this once per workbook and then filters the returned view.
                SQL_SELa71aParameters pmSELa71a = new SQL_SELa71aParameters();
                pmSELa71a.TAIKAINO = ValueTAIKAINO;
                pmSELa71a.KYOGINO = ValueKYOGINO;
                pmSELa71a.SUBNO = ValueSubNo;

                SQL_SELa71a result = PrintForPrinting.ExecuteSQL_SELa71a(pmSELa71a);

                // A new view over the first result table sorted by LANE; the RowFilter set later
                // in EXECUTE is applied on top of this order.
                return new System.Data.DataView(result.ResultSet.Tables[0]){Sort = "LANE"};
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 大会取得SQL実行
        /// </summary>
        /// <returns></returns>
        protected System.Data.DataView SQLTaikai()
        {
            try
            {
                // Uses the same three keys as SQLKyogisya; the returned view is unsorted, and
                // EXECUTE sets ValueRowFilter0 on it.
                SQL_SELa719Parameters pmSELa719 = new SQL_SELa719Parameters();
                pmSELa719.TAIKAINO = ValueTAIKAINO;
                pmSELa719.KYOGINO = ValueKYOGINO;
                pmSELa719.SUBNO = ValueSubNo;

                SQL_SELa719 result = PrintForPrinting.ExecuteSQL_SELa719(pmSELa719);
                System.Data.DataView view_taikai = new System.Data.DataView(result.ResultSet.Tables[0]);

                return view_taikai;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Common

        /// <summary>
        /// 競技者の年齢情報の末尾2文字を取得する処理
        /// </summary>
        /// <param name="Seinen">年齢情報</param>
        /// <returns>末尾2文字の年齢情報</returns>
        protected string SeinenEdit(string Seinen)
        {
            try
            {
                // Values of two characters or fewer are returned unchanged, and longer ones keep
                // their last two, so "ABCD" becomes "CD".
                if (Seinen.Length <= 2)
                    return Seinen;
                else
                    return Seinen.Substring(Seinen.Length - 2, 2);

            }
            catch(Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 入力値のコードをExcelファイルの指定処理に埋める処理
        /// </summary>
        /// <param name="Code">数字情報</param>
        /// <param name="Length">入力エリアの数</param>
        /// <param name="RowSt">Excelの行数</param>
        /// <param name="ColSt">Excelの列数</param>
        protected void WriteInputCode(string Code, int Length, int RowSt, int ColSt, ExcelExClass ExcelFile)
        {
            try
            {
                // A null or empty code writes nothing and leaves the template cells as they are.
                if(string.IsNullOrEmpty(Code)) { return; }
                

                string StCode;

                // Fills cells from column ColSt+Length-1 leftwards, taking the last remaining
                // character on each pass; for "12345" with Length 8 and ColSt 40, '5' goes to 47,
                // '1' to 43, and 40–42 stay untouched. A code longer than Length loses its leading
                // characters.
                for (int k = Length - 1; k >= 0; k--)
                {
                    int LengthCode = Code.Length;
                    // Once the code is used up, the remaining leftward passes write nothing.
                    if (LengthCode > 0)
                    {
                        StCode = Code.Substring(LengthCode - 1, 1);
                        Code = Code.Substring(0, LengthCode - 1);

                        ExcelFile.Write(RowSt, ColSt + k, StCode);
                    }
                }
                return;
            }
            catch
            {
                throw;
            }
        }


        #endregion
        #endregion
    }

}
