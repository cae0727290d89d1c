/*
 * Writes jump-length record sheets, five attempts with the top eight, as one workbook for each
 * tournament row that passes ValueRowFilter0. For each row, EXECUTE narrows the competitor view to
 * that row's round and group, fills the header cells and picks column headings from the IniCov
 * visibility flags. Competitors are laid out 24 to a 42-row page, and the first page's block is
 * copied once for each extra page before any competitor is written. OutputKyogisya writes the
 * competitor rows and builds column 5 the same way the heading chosen in EXECUTE describes. The
 * queries, filter and code-writing helpers are inherited from C062201EXECUTE.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// -------------------------------------------------------------------------------
    /// <remarks>
    /// クラス名　　 ：C062203EXECUTE
    /// クラス概要　 ：記録用紙（跳躍長さ　５回目まで上位８名）
    /// 作　成　日　 ：2010/06/21
    /// <para>履　歴　　 ：2010/04/28 2010年度仕様 修正</para>
    /// <para>           ：2010/07/30 ヘッダー項目追加対応</para>
    /// <para>           ：2010/08/25 シートISO対応</para>
    /// <para>           ：2010/09/13 都道府県・所属の編集方法を変更</para>
    /// <para>           ：2010/12/17 性別順で出力</para>
    /// <para>           ：2010/12/20 印刷時間情報に同じ競技が複数ある場合に対応</para>
    /// <para>           ：2010/12/29 生年表示対応</para>
    /// <para>           ：2013/01/10 ControlDB→DB修正</para>
    /// </remarks>
    /// -------------------------------------------------------------------------------
    internal class C062203EXECUTE : C062201EXECUTE
    {
        /// <summary>
        /// 処理
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass exl = null;
            try
            {
                //大会テーブルビュー読込
                DataView dvTaikai = SQLTaikai();
                // Only rows matching the inherited filter produce a workbook.
                dvTaikai.RowFilter = ValueRowFilter0;

                for (int i = 0; i < dvTaikai.Count; i++)
                {
                    //競技テーブルビュー読込
                    DataView dvKyogi = SQLKyogisya();
                    DataRow drTaikai = dvTaikai[i].Row;
                    #region 抽出条件を設定して参加競技者データビューを作成
                    //抽出条件を設定して参加競技者データビューを作成
                    string strFilter = "ROUNDNO = {0} AND KUMINO = {1}";
                    // For example, ROUNDNO 2 and KUMINO 1 give "ROUNDNO = 2 AND KUMINO = 1".
                    // Values are inserted unquoted, so an empty value makes the expression invalid
                    // and setting RowFilter throws.
                    string rowFilter = string.Format(
                        strFilter,
                        MyParse.TO_Char(drTaikai["ROUNDNO"]),
                        MyParse.TO_Char(drTaikai["KUMINO"]));

                    //ビューの絞込み(Filter)で条件を設定
                    dvKyogi.RowFilter = rowFilter;
                    #endregion
                    //引数１：出力区分
                    //引数２：指定のExcelテンプレートファイル
                    //引数３：Excelの出力先
                    exl = new ExcelExClass(ValueOutputFlg,
                        GetTempletePath(@"\Printing\062203記録用紙（跳躍長さ５回目トップ８）.xls"),
                        GetOutPath(@"\Printing\062203記録用紙（跳躍長さ５回目トップ８）.xls"));
                    //Excelを開く
                    exl.Open();
                    int intKumiNo = MyParse.TO_Int(drTaikai["KUMINO"]);
                    string strKyogimei = MyParse.TO_Char(drTaikai["KYOGIMEI"]);
                    string strRoundmei = MyParse.TO_Char(drTaikai["ROUNDMEI"]);
                    // Sheet name is event name, round name, group number and the group suffix. For
                    // example, "X", "Y" and 3 give "XY3組".
                    exl.SetSheetMei("{0}{1}{2}組", strKyogimei, strRoundmei, intKumiNo.ToString());

                    int intKyogiNo;
                    int intRoundNo;
                    // The title in row 2, column 7 combines the event name from SQL_Kyogimei, the
                    // round name and the group number in parentheses.
                    exl.Write(2, 7, string.Format("{0} {1} ({2}組)", SQL_Kyogimei(out intKyogiNo, out intRoundNo), strRoundmei, intKumiNo));
                    //タイトル等出力
                    exl.Write(4, 2, "期  日     " + MyParse.TO_DateText(MyParse.TO_Char(drTaikai["HIDUKE"]), c_DateFormatByKIJITU));
                    exl.Write(6, 3, MyParse.TO_Char(drTaikai["RIKUKYOMEI"]));
                    #region RIKUKYOCODE
                    //編集文字列
                    WriteInputCode(MyParse.TO_Char(drTaikai["RIKUKYOCODE"]),2,6,6,exl);
                    #endregion
                    exl.Write(6, 12, MyParse.TO_Char(drTaikai["TAIKAIMEI"]));
                    #region KYOGIKAICODE
                    WriteInputCode(MyParse.TO_Char(drTaikai["KYOGIKAICODE"]),8,6,39,exl);
                    #endregion
                    exl.Write(8, 3, MyParse.TO_Char(drTaikai["SYUSAI"]));
                    exl.Write(8, 12, MyParse.TO_Char(drTaikai["KYOGIJOUMEI"]));

                    // When KYOGIJOCODE holds a number, the format pads it to six digits, so 1234
                    // becomes "001234".
                    WriteInputCode(string.Format("{0:000000}", drTaikai["KYOGIJOCODE"]),6,8,39,exl);

                    // The referee and record-chief names are written only when the print-referee
                    // flag is on.
                    if (IniCov.Visible_PrintReferee)
                    {
                        //審判（助言者）
                        exl.Write(3, 64, MyParse.TO_Char(drTaikai["SINPAN_JUMP"]));
                        //記録主任
                        exl.Write(6, 64, MyParse.TO_Char(drTaikai["KIROKU_SYUNIN"]));
                    }

                    // This heading must match the name format OutputKyogisya uses under the same
                    // flag.
                    if (IniCov.Visible_Seinen)
                    {
                        exl.Write(10, 3, "競技者名（生年）");
                    }
                    else
                    {
                        exl.Write(10, 3, "競技者名");
                    }

                    // Chooses the column 5 heading from three flags so it describes what
                    // OutputKyogisya writes in each row. With all three on it is a two-line
                    // heading; with all off it is empty.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                //20100913 地方・所属を都道府県・所属に変更
                                exl.Write(10, 5, "都道府県名\r\n所属 ・ 学年");
                            }
                            else
                            {
                                //20100913 地方・所属を都道府県・所属に変更
                                exl.Write(10, 5, "都道府県名\r\n所属");
                            }
                        }
                        else
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                //20100913 地方・所属を都道府県・所属に変更
                                exl.Write(10, 5, "都道府県名\r\n学年");
                            }
                            else
                            {
                                //20100913 地方・所属を都道府県・所属に変更
                                exl.Write(10, 5, "都道府県名");
                            }
                        }
                    }
                    else
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                exl.Write(10, 5, "所属 ・ 学年");
                            }
                            else
                            {
                                exl.Write(10, 5, "所属");
                            }
                        }
                        else
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                exl.Write(10, 5, "学年");
                            }
                            else
                            {
                                exl.Write(10, 5, "");
                            }
                        }
                    }

                    int intRow;
                    // Competitor rows start at row 12 of each page. Each page holds intGyo (24)
                    // competitors and spans 42 sheet rows.
                    int intStartRow = 12;
                    int intGyo = 24;
                    int intPage = 1;

                    //20100720 下段ページ印刷対応
                    if (dvKyogi.Count > intGyo)
                    {
                        exl.Write(2, 69, "P" + intPage);
                        // Runs j from 1 to pages - 1, where pages is the count divided by 24,
                        // rounded up. For example, 50 competitors gives 2 + 1 = 3 pages, so blocks
                        // 2 and 3 are created.
                        for (int j = 1; j < ((dvKyogi.Count / intGyo) + ((dvKyogi.Count % intGyo) > 0 ? 1 : 0)); j++)
                        {
                            //罫線, 文字をページ数分コピー
                            exl.CellCopyPaste(1, 1, 42, 69, (42 * j) + 1, 1, 42 * (j + 1), 69);
                            intPage = j + 1;
                            // The page number goes in row 2, column 69 of each block; for example,
                            // page 2 is written at row 44.
                            exl.Write((42 * j) + 2, 69, "P" + intPage);

                            // Applies the row heights of rows 1 to 42 to the new block.
                            exl.RowHeightCopy(1, 42, (42 * j) + 1, 42 * (j + 1));

                            //ページブレイク
                            exl.AddPageBreakPointForKirokuyoushi((42 * j) + 1);
                        }

                        for (int j = 0; j < ((dvKyogi.Count / intGyo) + ((dvKyogi.Count % intGyo) > 0 ? 1 : 0)); j++)
                        {
                            // For example, j = 2 starts at row 96 with competitor index 48.
                            intRow = (j * 42) + intStartRow;
                            int intCnt = j * intGyo;
                            OutputKyogisya(dvKyogi, ref intRow, exl, intCnt);
                        }
                    }
                    else
                    {
                        intRow = intStartRow;
                        OutputKyogisya(dvKyogi, ref intRow, exl, 0);
                    }



                    // The print area covers all pages; intPage is the last page number, or 1 for a
                    // single page.
                    exl.SetPrintArea(1, 1, 42 * intPage, 69);

                    // After EndJob the reference is cleared, so a failure in a later iteration
                    // disposes only that iteration's unfinished workbook.
                    exl.EndJob(ValueCyohyoID);
                    exl = null;
                }
            }
            catch (System.Exception err)
            {
                #region 後処理
                if (exl != null) exl.Dispose();
                exl = null;
                #endregion
                throw err;
            }
        }

        /// <summary>
        /// 競技者毎出力処理
        /// </summary>
        /// <param name="KyogisyaView"></param>
        /// <param name="Row"></param>
        /// <param name="ExcelFile"></param>
        /// <param name="Cnt"></param>
        /// <history>
        /// 2010/04/28 2010年度仕様 修正
        /// </history>
        private void OutputKyogisya(DataView KyogisyaView, ref int Row, ExcelExClass ExcelFile, int Cnt)
        {
            // Writes up to 24 competitors from index Cnt, one per row, starting at Row. It stops
            // early when the view runs out and advances Row, by ref, past the rows it wrote. Cnt
            // is passed by value, so the caller's start index is unchanged.
            try
            {
                //競技者数取得
                int intCount = KyogisyaView.Count;
                //行の総数
                int intGyo = 24;

                DataRow drKyogisya;

                for (int j = 0; Cnt < intCount && j < intGyo; Cnt++, j++)
                {
                    #region 見え方修正
                    drKyogisya = KyogisyaView[Cnt].Row;
                    #endregion
                    #region ゼッケン書く
                    //ゼッケン
                    ExcelFile.Write(Row, 2, MyParse.TO_Char(drKyogisya["NUMBER1"]) + MyParse.TO_Char(drKyogisya["NUMBER2"]));
                    #endregion
                    #region 名前の所結合
                    //競技者名
                    if (IniCov.Visible_Seinen)
                    {
                        // The SeinenEdit result is appended in parentheses; an empty result
                        // appends nothing.
                        string strSeinen = SeinenEdit(MyParse.TO_Char(drKyogisya["SEINEN"]));//Ｎｏ．４対応(2011/01/25)
                        if (string.IsNullOrEmpty(strSeinen))
                        {
                            strSeinen = string.Empty;
                        }
                        else
                        {
                            strSeinen = string.Format("({0})", strSeinen);
                        }
                        ExcelFile.Write(Row, 3, MyParse.TO_Char(drKyogisya["KYOGISYAMEI"]) + strSeinen);
                    }
                    else
                    {
                        ExcelFile.Write(Row, 3, MyParse.TO_Char(drKyogisya["KYOGISYAMEI"]));
                    }
                    #endregion
                    #region 都道府県・所属・学年
                    // Column 5 puts KOJINSYOZOKUTIMEI on the first line and the rest after an
                    // in-cell line break. For example, with all three flags on, prefecture "P",
                    // affiliation "S" and grade "3" give "P", a line break, then "S ・ (3)".
                    if (IniCov.Visible_Syozokuchi)
                    {
                        //所属&学年の可視設定ともにＯＮ
                        if (IniCov.Visible_Syozoku)
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                if (string.IsNullOrEmpty(strGakunen))
                                {
                                    strGakunen = string.Empty;
                                }
                                else
                                {
                                    // With the affiliation shown, the grade follows it after " ・
                                    // "; without it, the grade stands alone in parentheses.
                                    strGakunen = string.Format(" ・ ({0})", strGakunen);
                                }
                                //エクセル出力
                                //20100913 都道府県表記は個人地方のみ
                                ExcelFile.Write(Row, 5, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]) + "\r\n" + MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]) + strGakunen);
                            }
                            else
                            {
                                //エクセル出力
                                //20100913 都道府県表記は個人地方のみ
                                ExcelFile.Write(Row, 5, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]) + "\r\n" + MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]));
                            }
                        }
                        else
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                if (string.IsNullOrEmpty(strGakunen))
                                {
                                    strGakunen = string.Empty;
                                }
                                else
                                {
                                    strGakunen = string.Format("({0})", strGakunen);
                                }

                                //エクセル出力
                                //20100913 都道府県表記は個人地方のみ
                                ExcelFile.Write(Row, 5, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]) + "\r\n" + strGakunen);
                            }
                            else
                            {
                                //エクセル出力
                                //20100913 都道府県表記は個人地方のみ
                                ExcelFile.Write(Row, 5, MyParse.TO_Char(drKyogisya["KOJINSYOZOKUTIMEI"]));
                            }
                        }
                    }
                    else
                    {
                        //所属&学年の可視設定ともにＯＮ
                        if (IniCov.Visible_Syozoku)
                        {
                            if (IniCov.Visible_Gakunen)
                            {
                                string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                if (string.IsNullOrEmpty(strGakunen))
                                {
                                    strGakunen = string.Empty;
                                }
                                else
                                {
                                    strGakunen = string.Format(" ・ ({0})", strGakunen);
                                }
                                //エクセル出力
                                ExcelFile.Write(Row, 5, MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]) + strGakunen);
                            }
                            else
                            {
                                //エクセル出力
                                ExcelFile.Write(Row, 5, MyParse.TO_Char(drKyogisya["SYOZOKUMEI"]));
                            }
                        }
                        else
                        {
                            // With neither prefecture nor affiliation shown, only the grade can be
                            // written. With the grade also hidden, column 5 is left untouched,
                            // matching the empty heading.
                            if (IniCov.Visible_Gakunen)
                            {
                                string strGakunen = MyParse.TO_Char(drKyogisya["GAKUNEN"]);
                                if (string.IsNullOrEmpty(strGakunen))
                                {
                                    strGakunen = string.Empty;
                                }
                                else
                                {
                                    strGakunen = string.Format("({0})", strGakunen);
                                }

                                //エクセル出力
                                ExcelFile.Write(Row, 5, strGakunen);
                            }
                        }

                    }
                    #endregion
                    // Row moves one line per competitor, even when only some columns were written.
                    Row = Row + 1;
                }
            }
            catch (System.Exception err)
            {
                // Rethrows to EXECUTE, which disposes the open workbook.
                throw err;
            }
        }
    }
}
