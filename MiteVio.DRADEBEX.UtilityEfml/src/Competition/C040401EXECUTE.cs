/*
 * Builds the per-affiliation competitor list workbook. It opens a copy of the template and fills
 * sheet 1 from one query and sheet 2 from a second query, both filtered by the same TAIKAINO and
 * SYOZOKUNO, then hands the workbook to EndJob. Both sheets sort their rows by NUMBER1, NUMBER2,
 * KYOGISYANO, KYOGINO. Both lay each block out over two rows: bib and kana name on top, RIKUREN
 * and kanji name below, and events with their records to the right. The heading built from the
 * first sheet-1 row is reused on sheet 2, so sheet 1 must be filled first. Sheet 2 is deleted when
 * none of its rows has a KYOGINO.
 */
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// 040401競技者一覧（所属別）の帳票群を出力する
    /// </summary>
    internal class C040401EXECUTE : BaseInfo
    {
        #region 帳票のレイアウト定数
        // 最初の行
        private const int CS_FIRST_ROW_INDEX = 5;

        // ゼッケン情報
        private const int CS_CLM_NUMBER = 1;

        // 競技者情報
        private const int CS_CLM_KYOGISYAMEI = 3;

        // 学校（所属）
        private const int CS_CLM_KOJINSYOZOKUTI = 4;

        // 性別
        private const int CS_CLM_SEIBETU = 5;

        // 学年
        private const int CS_CLM_GAKUNEN = 6;

        // 種目情報始まり
        private const int CS_CLM_SYUMOKU_FIRST = 8;

        // 種目情報終わり
        private const int CS_CLM_SYUMOKU_END = 12;

        // 印刷用の右端情報
        private const int CS_CLM_RIGHT_END = 12;

        // 種目名（学連名）
        private const int CS_CLM_KYOGIMEI = 4;

        // 種目人数出力の始まり
        private const int CS_CLM_UCHIWAKE_SYUMOKU_FIRST = 6;

        // 種目人数出力の終わり
        private const int CS_CLM_UCHIWAKE_SYUMOKU_END = 9;

        // 種目人数の右端
        private const int CS_CLM_RIGHT_END2 = 10;
        #endregion

        /// <summary>
        /// 040401競技者一覧（所属別）の帳票群を出力する
        /// </summary>
        internal void Execute()
        {

            // Declared outside the try so the catch block can reach it. It stays null until the
            // constructor succeeds, and the null check in the catch covers failures that happen
            // before that point.
            ExcelExClass xls = null;
            try
            {

                // 入力項目値の取得
                BaseInfo.prFlgItem outputFlg = this.ValueOutputFlg;



                // DataAccess の SQLメソッドを呼び出してDataSetを受け取る
                SQL_SELa101Parameters p01 = new SQL_SELa101Parameters();
                // The meet number and affiliation come from the base-class input values. Only the
                // first table of the result set is used, and it feeds sheet 1 alone.
                p01.TAIKAINO = this.ValueTAIKAINO;
                p01.SYOZOKUNO = this.ValueSYOZOKU;
                SQL_SELa101 sqlSel01 = PrintForCompetitionManagement.ExecuteSQL_SELa101(p01);

                DataTable tbl01 = sqlSel01.ResultSet.Tables[0];
                // The view holds the sort order without reordering the table. Every later lookup
                // such as view01[iLoop] reads rows in that sorted order.
                DataView view01 = new DataView(tbl01);

                // ゼッケン番号をでソート
                view01.Sort = "NUMBER1,NUMBER2,KYOGISYANO,KYOGINO";

                //エクセルシートの生成
                xls = new ExcelExClass( outputFlg
                                       ,GetTempletePath("\\Competition\\040401競技者一覧(所属別).xls")
                                       ,GetOutPath("\\Competition\\040401競技者一覧(所属別).xls"));

                // Open must run before SheetsSelect and any Write. All writes up to
                // SheetsSelect(2) go to the first sheet.
                xls.Open();

                xls.SheetsSelect(1);// 040401-1シート選択


                
                //各記録数値をComboAddItemで設定した文字列に変換
                Sexes convSex = new Sexes();

                // 選択ループカウンタ
                int iLoop = 0;
                // 行位置
                int iRow = CS_FIRST_ROW_INDEX;

                // 所属名
                String strComJan = "";

                // 取得件数
                int iMax = view01.Count;
                // データがある場合のみ出力
                if (iMax > 0)
                {
                    // 所属名
                    ExcelWriteFormat fComJan = new ExcelWriteFormat();
                    fComJan.SetFontSize = 16;
                    fComJan.SetFontBold = true;
                    // The heading is taken from the first sorted row only, as
                    // "SYOZOKUMEI(SYOZOKUTIMEI)"; for example, values A and B give "A(B)". It is
                    // kept in strComJan because sheet 2 writes it again. When sheet 1 has no rows
                    // it stays empty, and sheet 2 gets a blank heading.
                    strComJan = MyParse.TO_Char(view01[iLoop].Row["SYOZOKUMEI"]) + "(" + MyParse.TO_Char(view01[iLoop].Row["SYOZOKUTIMEI"]) + ")";
                    xls.Write2(1, 1, strComJan, fComJan);

                    // 名前の横用の書式
                    ExcelWriteFormat fWrittingJan = new ExcelWriteFormat();
                    // This right-aligned format is used only for the two-character value written
                    // under GAKUNEN on the second row.
                    fWrittingJan.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;



                    // -------------------------
                    // 競技者出力
                    // -------------------------
                    for (int i = 0; i < iMax; i++)
                    {
                        // -------------------------
                        // ゼッケンNo
                        // -------------------------
                        xls.Write(iRow, CS_CLM_NUMBER, MyParse.TO_Char(view01[iLoop].Row["NUMBER1"]) + MyParse.TO_Char(view01[iLoop].Row["NUMBER2"]));
                        // Row iRow of the block holds the bib, formed as NUMBER1 and NUMBER2
                        // joined as text, and row iRow + 1 holds RIKUREN. The data row is chosen
                        // by iLoop, not by i, because one block can consume several rows of the
                        // view.
                        xls.Write(iRow + 1, CS_CLM_NUMBER, MyParse.TO_Char(view01[iLoop].Row["RIKUREN"]));

                        // -------------------------
                        // 競技者名（カナ、漢字）
                        // -------------------------
                        xls.Write(iRow, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(view01[iLoop].Row["KYOGISYAKANA"]));
                        xls.TextFit(iRow, CS_CLM_KYOGISYAMEI);
                        xls.Write(iRow + 1, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(view01[iLoop].Row["KYOGISYAMEI"]));
                        xls.TextFit(iRow + 1, CS_CLM_KYOGISYAMEI);

                        // -------------------------
                        // 学校（所属）
                        // -------------------------
                        xls.Write(iRow + 1, CS_CLM_KOJINSYOZOKUTI, MyParse.TO_Char(view01[iLoop].Row["KOJINSYOZOKUTIMEI"]));
                        xls.TextFit(iRow + 1, CS_CLM_KOJINSYOZOKUTI);

                        // -------------------------
                        // 学年
                        // -------------------------
                        xls.Write(iRow, CS_CLM_GAKUNEN, MyParse.TO_Char(view01[iLoop].Row["GAKUNEN"]));
                        // FieldNameの"SEINEN"項目から西暦下2桁のみ取得する
                        if (MyParse.TO_Char(view01[iLoop].Row["SEINEN"]).ToString().Length > 2)
                        {
                            // Only the last two characters are kept; for example, "2005" becomes
                            // "05". A value of two characters or fewer writes nothing, so that
                            // cell keeps whatever the template holds.
                            xls.Write2(iRow + 1, CS_CLM_GAKUNEN, MyParse.TO_Char(view01[iLoop].Row["SEINEN"]).Substring(MyParse.TO_Char(view01[iLoop].Row["SEINEN"]).ToString().Length - 2), fWrittingJan);
                        }
                        // -------------------------
                        // 性別
                        // -------------------------
                        xls.Write(iRow + 1, CS_CLM_SEIBETU, convSex.TitleSelect(MyParse.TO_Char(view01[iLoop].Row["SEIBETU"])));


                        // -------------------------
                        // エントリー種目の出力
                        // -------------------------
                        int iRow2 = CS_CLM_SYUMOKU_FIRST;
                        // sKyogisaNo holds the KYOGISYANO of the row that opens this block. The
                        // event loop below keeps consuming rows while that number matches, so one
                        // competitor's events spread across the columns of a single block.
                        string sKyogisaNo = view01[iLoop].Row["KYOGISYANO"].ToString();
                        string sKiroku = "";
                        string sChk = "";
                        decimal decKiroku = 0;
                        RecordingUnits convKR = new RecordingUnits();

                        // Columns 8 to 12 leave room for at most five events. If a competitor has
                        // a sixth row, the loop ends on the column count instead. The next outer
                        // pass then opens a fresh block for the same competitor, repeating bib and
                        // names, because sKyogisaNo is re-read from that row.
                        for (int j = CS_CLM_SYUMOKU_FIRST; j <= CS_CLM_SYUMOKU_END; j++)
                        {
                            // -------------------------
                            // 団体番号をBreakポイントにして、改行チェック
                            // -------------------------
                            if (sKyogisaNo != view01[iLoop].Row["KYOGISYANO"].ToString())
                            {
                                // A change of competitor ends the block without consuming the row,
                                // so the next block starts on it. sKyogisaNo is set again from
                                // that row when the next block begins.
                                sKyogisaNo = view01[iLoop].Row["KYOGISYANO"].ToString();
                                break;
                            }

                            // -------------------------
                            // 競技名略称出力
                            // -------------------------
                            sChk = "";
                            // Only OPENFLG equal to the text "1" puts "(OP)" in front of KYOGIMEI.
                            // Any other text leaves the event name bare.
                            if (MyParse.TO_Char(view01[iLoop].Row["OPENFLG"]) == "1")
                            {
                                sChk = "(OP)";
                            }
                            sChk = sChk + MyParse.TO_Char(view01[iLoop].Row["KYOGIMEI"]);
                            // The n-th event of a block lands in column 8 + n - 1 on the top row.
                            // Its record goes directly below it on row iRow + 1.
                            xls.Write(iRow, iRow2, sChk);
                            xls.TextFit(iRow, iRow2);

                            // -------------------------
                            // 競技者の記録出力（エントリー）
                            // -------------------------
                            sKiroku = MyParse.TO_Char(view01[iLoop].Row["KIROKUKUBUN"]);
                            // SYUMOKUKUBUN and KIROKUFLG are read as integers and passed unchanged
                            // to ConvertDisplay, together with the parsed KIROKUKUBUN and KIROKU.
                            int kirokukubun = MyParse.TO_Int(view01[iLoop].Row["SYUMOKUKUBUN"]);
                            int iKirokukubun = MyParse.TO_Int(view01[iLoop].Row["KIROKUFLG"]);

                            int isKirokuKBN = 0;
                            // The record cell is filled only when KIROKUKUBUN parses as an integer
                            // and KIROKU parses as a decimal. If either parse fails, the cell
                            // under the event name stays empty.
                            if (Int32.TryParse(sKiroku, out isKirokuKBN))
                            {
                                sKiroku = MyParse.TO_Char(view01[iLoop].Row["KIROKU"]);
                                if (Decimal.TryParse(sKiroku, out decKiroku))
                                {
                                    sKiroku = convKR.ConvertDisplay(isKirokuKBN, decKiroku, kirokukubun, iKirokukubun);
                                    xls.Write(iRow + 1, iRow2, sKiroku);
                                    xls.TextFit(iRow + 1, iRow2);
                                }
                            }

                            // Both cursors move on together, whether or not a record was written:
                            // iRow2 to the next event column and iLoop to the next data row.
                            iRow2++;
                            iLoop++;

                            // 最大ループを超えないために
                            if (iLoop >= iMax)
                            {
                                // Ends the event loop on the last data row, so view01[iLoop] is
                                // never read at or past Count.
                                break;
                            }
                        }    // 競技項目のfor文の終わり

                        // 選択処理最後は罫線を入れる
                        xls.Line(iRow + 1, 1, iRow + 1, CS_CLM_RIGHT_END);
                        // Every block is exactly two rows, whatever its event count. After the
                        // last block iRow points one past the final written row; for example,
                        // three blocks from row 5 leave iRow at 11, and the print area below ends
                        // at row 10.
                        iRow = iRow + 2;

                        // ブレーク処理
                        if (iLoop >= iMax)
                        {
                            // The outer loop allows up to iMax passes, but each block consumes at
                            // least one data row. This break on exhausted rows is what normally
                            // ends it.
                            break;
                        }
                    }    // 競技者のfor文の終わり

                }    // データが有る場合はここまで

                // -------------------------
                // エクセル帳票の設定
                // -------------------------
                // 印刷範囲を設定
                xls.SetPrintArea(1, 4, 5, 1, iRow - 1, 12);

                    // 040401-2
                    // 040401-2シート選択
                    xls.SheetsSelect(2);
              

                // 選択したワークシートにデータがあるかないか
                Boolean bCheckDeta = false;

                // ループカウンタ JANJANJANJANJANJANJANJANJANJANJANJANJAN
                iLoop = 0;
                // 行位置の設定 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                iRow = CS_FIRST_ROW_INDEX;

                // DataAccess の SQLメソッドを呼び出してDataSetを受け取る JANJANJANJANJANJANJANJANJANJANJANJANJAN
                SQL_SELb810Parameters p02 = new SQL_SELb810Parameters();
                // Sheet 2 reads a second query with the same meet and affiliation filters and the
                // same sort. iLoop and iRow were reset just above, so its blocks also start at row
                // 5.
                p02.TAIKAINO = this.ValueTAIKAINO;
                p02.SYOZOKUNO = this.ValueSYOZOKU;
                SQL_SELb810 sqlSel02 = PrintForCompetitionManagement.ExecuteSQL_SELb810(p02);
                DataTable tbl02 = sqlSel02.ResultSet.Tables[0];
                DataView view02 = new DataView(tbl02);

                // ゼッケン番号をでソート JANJANJANJANJANJANJANJANJANJANJANJANJAN
                view02.Sort = "NUMBER1,NUMBER2,KYOGISYANO,KYOGINO";

                // 取得件数 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                iMax = view02.Count;
                // データがある場合のみ出力
                if (0 < iMax)
                {
                    ExcelWriteFormat fComJan2 = new ExcelWriteFormat();
                    fComJan2.SetFontSize = 16;
                    fComJan2.SetFontBold = true;
                    // Writes the sheet-1 heading again. strComJan is not rebuilt from the sheet-2
                    // rows.
                    xls.Write2(1, 1, strComJan, fComJan2);

                    // 名前の横用の書式 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                    ExcelWriteFormat fWrittingJan2 = new ExcelWriteFormat();
                    fWrittingJan2.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;


                    // -------------------------
                    // 競技者出力 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                    // -------------------------

                    // キー項目保存 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                    int isNumber = -1;
                    // isKyogisyaNo and isNumber hold the competitor and KYOGINO of the current
                    // block. Starting at -1 makes the first usable row open a block whenever its
                    // KYOGISYANO is not -1.
                    int isKyogisyaNo = -1;
                    // iHukaCount is the next item column and normally cycles through 6 to 10. The
                    // value 6 also signals that the current two-row line has no items yet.
                    int iHukaCount = 6;
                    string Hukakiroku = "";

                    // iLoop is raised exactly once per pass on both paths, so it always equals i.
                    // The loop therefore ends at iMax without a separate break.
                    for (int i = 0; i < iMax; i++)
                    {
                        // -------------------------
                        // 境界後チェック JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        //  KYOGINOがNULLなので前回の処置だと続行不可、
                        //  境界チェックも種目で行うべきか？
                        //  OP絡みでDataMistakeしていたので…とりあえずこの考えで理由は不明
                        // -------------------------
                        if (view02[iLoop].Row["KYOGINO"] == DBNull.Value)
                        {
                            // Rows without KYOGINO are skipped entirely: they neither open a block
                            // nor set bCheckDeta. A result made only of such rows therefore leads
                            // to sheet 2 being deleted.
                            iLoop++;
                            continue;
                        }

                        bCheckDeta = true;

                        // -------------------------
                        // 種目用の初期化カラム JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        // -------------------------
                        Boolean bCheck = false;
                        // A block opens when the competitor changes or, for the same competitor,
                        // when KYOGINO changes. A new competitor also reloads isNumber, so the
                        // KYOGINO comparison restarts for that competitor.
                        if (isKyogisyaNo != MyParse.TO_Int(view02[iLoop].Row["KYOGISYANO"]))
                        {
                            bCheck = true;
                            isKyogisyaNo = MyParse.TO_Int(view02[iLoop].Row["KYOGISYANO"]);
                            isNumber = MyParse.TO_Int(view02[iLoop].Row["KYOGINO"]);
                        }
                        else
                        {
                            if (isNumber != MyParse.TO_Int(view02[iLoop].Row["KYOGINO"]))
                            {
                                bCheck = true;
                                isNumber = MyParse.TO_Int(view02[iLoop].Row["KYOGINO"]);
                            }
                        }

                        // -------------------------
                        // ブレークと五行の罫線処理 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        // -------------------------
                        if (bCheck == true)
                        {
                            // If the previous block left a partly filled line, meaning the column
                            // is not back at 6, the cursor moves down two rows first so the new
                            // block does not overwrite it. A line that already wrapped on an ID
                            // divisible by 5 has moved down, so it is not moved again.
                            if (iHukaCount != 6)
                            {
                                iRow = iRow + 2;
                                iHukaCount = 6;
                            }

                            // -------------------------
                            // ブレーク時の罫線 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                            // -------------------------
                            xls.Line(iRow - 1, 1, iRow - 1, CS_CLM_RIGHT_END2);

                            // The ruled line just drawn sits on row iRow - 1, above the new block,
                            // across columns 1 to 10. For the first block that is row 4.
                            iHukaCount = 6;
                            // -------------------------
                            // ゼッケンNo JANJANJANJANJANJANJANJANJANJANJANJANJAN
                            // -------------------------
                            xls.Write(iRow, 1, MyParse.TO_Char(view02[iLoop].Row["NUMBER1"]) + MyParse.TO_Char(view02[iLoop].Row["NUMBER2"]));
                            // Bib, RIKUREN and both names are written only when a block opens.
                            // Later rows of the same block add just their item and its record.
                            xls.Write(iRow + 1, 1, MyParse.TO_Char(view02[iLoop].Row["RIKUREN"]));
                            // -------------------------
                            // 競技者名 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                            // -------------------------
                            xls.Write(iRow, 3, MyParse.TO_Char(view02[iLoop].Row["KYOGISYAKANA"]));
                            xls.TextFit(iRow, 3);
                            xls.Write(iRow + 1, 3, MyParse.TO_Char(view02[iLoop].Row["KYOGISYAMEI"]));
                            xls.TextFit(iRow + 1, 3);
                            // -------------------------
                            // 競技項目 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                            // -------------------------
                            String strComJan3 = MyParse.TO_Char(view02[iLoop].Row["KYOGIMEI"]);
                            // Here any non-zero OPENFLG adds "(OP)", whereas sheet 1 tests for the
                            // text "1".
                            if (MyParse.TO_Int(view02[iLoop].Row["OPENFLG"]) != 0)
                            {
                                strComJan3 = "(OP)" + strComJan3;
                            }

                            // The event name takes column 4 of the top row, leaving columns 6 to
                            // 10 for the items.
                            xls.Write(iRow, 4, strComJan3);
                            xls.TextFit(iRow, 4);
                        }

                        // -------------------------
                        // 種目ID JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        // -------------------------
                        int iKyogiId = MyParse.TO_Int(view02[iLoop].Row["ID"]);

                        // -------------------------
                        // 種目のセット JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        // -------------------------
                        xls.Write(iRow, iHukaCount, MyParse.TO_Char(view02[iLoop].Row["SYUMOKUMEI"]));
                        // Every row, whether or not it opened a block, writes SYUMOKUMEI in the
                        // current item column on the top row and its record beneath it.
                        xls.TextFit(iRow, iHukaCount);

                        // AddiseRecordDivisionSelect文 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        RecordingUnits convKir = new RecordingUnits();
                        int iKiroku = 0;
                        decimal decKiroku = 0;
                        Hukakiroku = MyParse.TO_Char(view02[iLoop].Row["KIROKUKUBUN"]);
                        int kirokukubun = MyParse.TO_Int(view02[iLoop].Row["SYUMOKUKUBUN"]);
                        int iKirokukubun = MyParse.TO_Int(view02[iLoop].Row["KIROKUFLG"]);

                        // Same gate as on sheet 1: KIROKUKUBUN must parse as an integer and KIROKU
                        // as a decimal, or the record cell stays empty.
                        if (Int32.TryParse(Hukakiroku, out iKiroku))
                        {
                            Hukakiroku = MyParse.TO_Char(view02[iLoop].Row["KIROKU"]);
                            if (Decimal.TryParse(Hukakiroku, out decKiroku))
                            {
                                Hukakiroku = convKir.ConvertDisplay(iKiroku, decKiroku, kirokukubun, iKirokukubun);
                                xls.Write(iRow + 1, iHukaCount, Hukakiroku);
                                xls.TextFit(iRow + 1, iHukaCount);
                            }
                        }

                        // -------------------------
                        // 2行落として列位置変更 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        // -------------------------
                        iHukaCount = iHukaCount + 1;

                        // -------------------------
                        // 5行毎に罫線 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                        //
                        // いやな予感がする条件式（不必要に変数値を都合よく変更しない　チュウイシヨウ）
                        // -------------------------
                        if (iKyogiId % 5 == 0)
                        {
                            // The wrap follows the row's ID, not the number of items written. With
                            // IDs 1 to 5, the items fill columns 6 to 10, and ID 5 sends the next
                            // item to column 6 two rows down. An ID of 0 also wraps, and a run of
                            // IDs containing no multiple of 5 keeps moving right past column 10.
                            iRow = iRow + 2;
                            iHukaCount = 6;

                            // The intermediate line is skipped when the wrapping row itself opened
                            // a block. It covers only item columns 6 to 10, on the record row of
                            // the line just finished.
                            if (bCheck == false)
                            {
                                xls.Line3(iRow - 1, 6, iRow - 1, CS_CLM_RIGHT_END2);
                            }
                        }

                        iLoop = iLoop + 1;
                    }    // 競技者のfor文の終わり

                    // 選択処理最後は罫線を入れる JANJANJANJANJANJANJANJANJANJANJANJANJAN
                    if (iHukaCount != 6)
                    {
                        // After the last row, a partly filled line is closed the same way as when
                        // a block opens, so the final ruled line at iRow - 1 falls under it.
                        iRow = iRow + 2;
                        iHukaCount = 6;
                    }

                    xls.Line(iRow - 1, 1, iRow - 1, CS_CLM_RIGHT_END2);
                }

                // -------------------------
                // エクセル帳票の設定 JANJANJANJANJANJANJANJANJANJANJANJANJAN
                // -------------------------
                // 印刷範囲を設定
                if (bCheckDeta == true)
                {
                    // iRow - 1 is the last row used. For example, one block with items of IDs 1 to
                    // 3 from row 5 ends with the column at 9, so iRow becomes 7 and the print area
                    // ends at row 6.
                    xls.SetPrintArea(1, 4, 5, 1, iRow - 1, CS_CLM_RIGHT_END2);

                }
                else
                {
                    // Sheet 2 is removed when no row had a KYOGINO, even though its heading was
                    // already written.
                    xls.DeleteSheet(2);
                }

                // -------------------------
                // 後始末
                // -------------------------
                xls.AllSheetPrintOn();
                // AllSheetPrintOn runs before EndJob, which receives the report ID. xls is then
                // cleared, so the catch below will not dispose the finished workbook.
                xls.EndJob(this.ValueCyohyoID);
                xls = null;
            }
            catch (Exception e)
            {
                if (xls != null)
                {
                    // On any failure, the workbook object is disposed if it was created, and the
                    // exception is passed on to the caller.
                    xls.Dispose();
                }
                xls = null;
                // エラーは呼出元へ。
                throw e;
            }
        }
    }
}
