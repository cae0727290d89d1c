/*
 * Prints throwing record sheets, one workbook per heat. For each competition row passing
 * ValueRowFilter0, it narrows the competitor view to that round and heat and opens the template.
 * It then fills the header block and picks the column headings from the IniCov switches, listing
 * competitors twenty to a page. When a heat has more than twenty, the 35-row, 46-column page block
 * is copied below itself once per extra page, each copy with its page label, row heights and page
 * break. OutputKyogisya then fills each page from its own offset in the view. Any failure disposes
 * the current workbook and rethrows.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// (独自)記録用紙（投てき５回目トップ８）印刷クラスです。
    /// </summary>
    class C062205EXECUTE : C062201EXECUTE
    {

        /// <summary>
        /// （独自）記録用紙 印刷を実行します。
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass ExcelFile = null;

            try
            {
                DataView TaikaiView = SQLTaikai();
                // Only competition rows passing ValueRowFilter0 produce a workbook.
                TaikaiView.RowFilter = ValueRowFilter0;

                for (int i = 0, cnt = TaikaiView.Count; i < cnt; i++)
                {
                    // SQLKyogisya is called again for every heat, and its view is then narrowed to
                    // that heat's round and heat numbers.
                    DataView KyogisyaView = SQLKyogisya();

                    //競技者情報読み込み
                    DataRow dr = TaikaiView[i].Row;

                    // The numbers are inserted as text, e.g. ROUNDNO = 2 AND KUMINO = 1; an empty
                    // value leaves an expression DataView cannot parse, which ends in the catch
                    // below.
                    string strFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}",
                        MyParse.TO_Char(dr["ROUNDNO"]), MyParse.TO_Char(dr["KUMINO"]));
                    KyogisyaView.RowFilter = strFilter;

                    // Each heat gets its own workbook, finished by EndJob at the end of this loop
                    // body.
                    ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\062205記録用紙（投てき５回目トップ８）.xls"), GetOutPath("\\Printing\\062205記録用紙（投てき５回目トップ８）.xls"));
                    ExcelFile.Open();

                    int KUMINO = MyParse.TO_Int(dr["KUMINO"]);
                    string strKyogisyaMei = MyParse.TO_Char(dr["KYOGIMEI"]);
                    string strROUNDMEI = MyParse.TO_Char(dr["ROUNDMEI"]);

                    //条件シートにシート名設定
                    ExcelFile.SetSheetMei("{0}{1}{2}組", strKyogisyaMei, strROUNDMEI, KUMINO.ToString());

                    int intFilter;
                    int intFilter2;

                    // The title combines event name, round name and heat number, e.g. "<event>
                    // <round> (2組)".
                    ExcelFile.Write(2, 6, string.Format("{0} {1} ({2}組)", SQL_Kyogimei(out intFilter, out intFilter2), strROUNDMEI, KUMINO));
                    ExcelFile.Write(3, 2, "期  日     " + MyParse.TO_DateText(MyParse.TO_Char(dr["HIDUKE"]), c_DateFormatByKIJITU));

                    ExcelFile.Write(4, 3, MyParse.TO_Char(dr["RIKUKYOMEI"]));
                    WriteInputCode(MyParse.TO_Char(dr["RIKUKYOCODE"]), 2, 4, 9, ExcelFile);
                    ExcelFile.Write(4, 16, MyParse.TO_Char(dr["TAIKAIMEI"]));
                    WriteInputCode(MyParse.TO_Char(dr["KYOGIKAICODE"]), 8, 4, 25, ExcelFile);
                    ExcelFile.Write(5, 3, MyParse.TO_Char(dr["SYUSAI"]));
                    ExcelFile.Write(5, 16, MyParse.TO_Char(dr["KYOGIJOUMEI"]));
                    // The stadium code is zero-padded to six digits before writing; for example,
                    // 1234 becomes 001234.
                    WriteInputCode(string.Format("{0:000000}", dr["KYOGIJOCODE"]), 6, 5, 25, ExcelFile);

                    // Referee and chief recorder are written only when IniCov enables them; the
                    // referee cell gets two further lines holding full-width spaces.
                    if (IniCov.Visible_PrintReferee)
                    {
                        ExcelFile.Write(3, 45, MyParse.TO_Char(dr["SINPAN_THROW"]) + "\r\n　\r\n　");
                        ExcelFile.Write(4, 45, MyParse.TO_Char(dr["KIROKU_SYUNIN"]));
                    }

                    // The heading of column 3 states whether birth years follow names, matching
                    // what OutputKyogisya writes.
                    if (IniCov.Visible_Seinen)
                    {
                        ExcelFile.Write(7, 3, "競技者名（生年）");
                    }
                    else
                    {
                        ExcelFile.Write(7, 3, "競技者名");
                    }

                    // The column 6 heading names prefecture, affiliation and grade for whichever
                    // of the three switches are on, with prefecture on its own first line; all
                    // three off gives an empty heading. OutputKyogisya checks the same switches in
                    // the same order for each row's cell.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                ExcelFile.Write(7, 6, "都道府県名\r\n所属 ・ 学年");
                            }

                            else
                            {
                                ExcelFile.Write(7, 6, "都道府県名\r\n所属");
                            }
                        }
                        else
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                ExcelFile.Write(7, 6, "都道府県名\r\n学年");
                            }
                            else
                            {
                                ExcelFile.Write(7, 6, "都道府県名");
                            }
                        }
                    }
                    else
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                ExcelFile.Write(7, 6, "所属 ・ 学年");
                            }
                            else
                            {
                                ExcelFile.Write(7, 6, "所属");
                            }
                        }
                        else
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                ExcelFile.Write(7, 6, "学年");
                            }
                            else
                            {
                                ExcelFile.Write(7, 6, "");
                            }
                        }
                    }


                    int row;
                    // Each page block is 35 rows by 46 columns, with competitors starting at row 9
                    // and at most 20 per page.
                    int startRowIdx = 9;                    // データ開始行

                    int maxRowCount = 20;                   // 最大表示行数
                    int Page_no = 1;                           // 初期値は「1」ページ目

                    // 競技者数が20人より多い場合
                    if (KyogisyaView.Count > maxRowCount)
                    {
                        // 1ページ目のページ行をセットする
                        ExcelFile.Write(2, 46, "P" + Page_no);

                        //改ページを行う分回す
                        for (int Copycnt = 1; Copycnt < KyogisyaView.Count / maxRowCount + (KyogisyaView.Count % maxRowCount > 0 ? 1 : 0); Copycnt++)
                        {
                            // The page count is the ceiling of Count / 20. Each pass copies rows
                            // 1–35 to rows 35*Copycnt+1 to 35*(Copycnt+1). With 45 competitors
                            // there are 3 pages, so Copycnt 1 and 2 fill rows 36–70 and 71–105.
                            // The copy already carries the label P1 written before the loop, so it
                            // is relabelled next.
                            ExcelFile.CellCopyPaste(1, 1, 35, 46, 35 * Copycnt + 1, 1, 35 * (Copycnt + 1), 46);
                            
                            //ページ行をセットする
                            Page_no = Copycnt + 1;
                            // The page label sits in row 2 of each block, column 46.
                            ExcelFile.Write(35 * Copycnt + 2, 46, "P" + Page_no);
                            // The first block's row heights are applied to the new block, and a
                            // page break is placed at its first row.
                            ExcelFile.RowHeightCopy(1, 35, 35 * Copycnt + 1, 35 * (Copycnt + 1));
                            ExcelFile.AddPageBreakPointForKirokuyoushi(35 * Copycnt + 1);
                        }

                        //貼り付けた分を繰り返す
                        for (int ids = 0; ids < KyogisyaView.Count / maxRowCount + (KyogisyaView.Count % maxRowCount > 0 ? 1 : 0); ids++)
                        {
                            // Each page reads from view index ids * 20 and writes from row 9 of
                            // its block; for example, page 3 starts at row 79 reading index 40.
                            row = (ids * 35) + startRowIdx;
                            int CntC = ids * maxRowCount;
                            // OutputKyogisya stops after 20 rows or at the end of the view, so the
                            // last page holds the remainder, 5 rows for 45 competitors.
                            OutputKyogisya(KyogisyaView, ref row, ExcelFile, CntC);
                        }

                    }
                    else
                    {
                        // Twenty or fewer competitors fit the template's single page; Page_no
                        // stays 1 and no page label is written.
                        row = startRowIdx;
                        OutputKyogisya(KyogisyaView, ref row, ExcelFile, 0);
                    }

                    // The print area covers every block, 35 * Page_no rows by 46 columns; for
                    // example, 105 rows for three pages.
                    ExcelFile.SetPrintArea(1, 1, 35 * Page_no, 46);

                    ExcelFile.EndJob(ValueCyohyoID);
                    // Cleared after EndJob so the catch below does not dispose a finished
                    // workbook.
                    ExcelFile = null;

                }
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }

        }

        /// <summary>
        /// 競技者ビューを出力
        /// </summary>
        /// <param name="KyogisyaView">競技者ビュー</param>
        /// <param name="Row">行</param>
        /// <param name="ExcelFile">ExcelFile</param>
        /// <param name="Cnt">データビューカウント</param>
        private void OutputKyogisya(DataView KyogisyaView, ref int Row, ExcelExClass ExcelFile, int Cnt)
        {
            try
            {
                // Writes up to 20 competitors from view index Cnt onward, one row each starting at
                // Row. Row is passed by ref and ends one past the last written row, while Cnt is a
                // local copy, so advancing it does not move the caller's offset.
                int intCount = KyogisyaView.Count;

                {
                    int kCt = 20;
                    DataRow drKyogisya;
                    // 競技者数が20より多い場合は繰り返す
                    for (int kCnt = 0; Cnt < intCount && kCnt < kCt; Cnt++, kCnt++)
                    {
                        drKyogisya = KyogisyaView[Cnt].Row;

                        //ゼッケン番号
                        ExcelFile.Write(Row, 2, MyParse.TO_Char(drKyogisya["NUMBER1"]) + MyParse.TO_Char(drKyogisya["NUMBER2"]));

                        //競技者名
                        if (IniCov.Visible_Seinen)
                        {
                            // The birth year is appended in parentheses only when SeinenEdit
                            // returns text, e.g. a name followed by (1990); an empty result leaves
                            // the bare name.
                            string strSeinen = SeinenEdit(MyParse.TO_Char(drKyogisya["SEINEN"]));
                            strSeinen = string.IsNullOrEmpty(strSeinen) ? string.Empty : string.Format("({0})", strSeinen);
                            ExcelFile.Write(Row, 3, MyParse.TO_Char(drKyogisya["KYOGISYAMEI"]) + strSeinen);
                        }
                        else
                        {
                            ExcelFile.Write(Row, 3, MyParse.TO_Char(drKyogisya["KYOGISYAMEI"]));
                        }

                        //所属情報
                        {
                            // Column 6 mirrors the heading chosen in EXECUTE: prefecture goes on
                            // the first line and affiliation after it. Grade joins the affiliation
                            // with " ・ ", or stands alone in parentheses when affiliation is off.
                            if (IniCov.Visible_Syozokuchi)
                            {
                                if (IniCov.Visible_Syozoku)
                                {
                                    if (IniCov.Visible_Gakunen)
                                    {
                                        string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                        // An empty grade adds nothing, so the cell ends at the
                                        // affiliation name without the separator.
                                        strGakunen = string.IsNullOrEmpty(strGakunen) ? string.Empty : string.Format(" ・ ({0})", strGakunen);

                                        ExcelFile.Write(Row, 6, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]) + "\r\n" + MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]) + strGakunen);
                                    }

                                    else
                                    {
                                        ExcelFile.Write(Row, 6, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]) + "\r\n" + MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]));
                                    }
                                }
                                else
                                {
                                    if (IniCov.Visible_Gakunen)
                                    {
                                        string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                        strGakunen = string.IsNullOrEmpty(strGakunen) ? string.Empty : string.Format("({0})", strGakunen);

                                        ExcelFile.Write(Row, 6, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]) + "\r\n" + strGakunen);
                                    }
                                    else
                                    {
                                        ExcelFile.Write(Row, 6, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]));
                                    }
                                }
                            }
                            else
                            {
                                if (IniCov.Visible_Syozoku)
                                {
                                    if (IniCov.Visible_Gakunen)
                                    {
                                        string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                        strGakunen = string.IsNullOrEmpty(strGakunen) ? string.Empty : string.Format(" ・ ({0})", strGakunen);

                                        ExcelFile.Write(Row, 6, MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]) + strGakunen);
                                    }

                                    else
                                    {
                                        ExcelFile.Write(Row, 6, MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]));
                                    }
                                }
                                else
                                {
                                    // With grade off as well, nothing is written to column 6 for
                                    // this row.
                                    if (IniCov.Visible_Gakunen)
                                    {
                                        string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                        strGakunen = string.IsNullOrEmpty(strGakunen) ? string.Empty : string.Format("({0})", strGakunen);

                                        ExcelFile.Write(Row, 6, strGakunen);
                                    }
                                }
                            }
                        }

                        // Row advances by one per competitor; the loop stops after 20 rows even
                        // when more remain in the view.
                        Row = Row + 1;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }
}
