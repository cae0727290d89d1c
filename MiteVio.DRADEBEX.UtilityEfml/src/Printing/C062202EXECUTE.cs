/*
 * Builds one Excel record sheet for each filtered header row, filling a template with header data,
 * optional referee names and up to 24 competitors per printed page. EXECUTE drives the loop: it
 * queries the header rows, filters a fresh competitor query to the matching ROUNDNO and KUMINO,
 * and writes the header block. It then duplicates the 43-row page block as many times as the
 * competitor count needs and calls OutputKyogisya once per page with a starting index. Display
 * flags on IniCov decide which column headings and which name and affiliation parts appear. Each
 * workbook is finished with EndJob before the next header row is processed.
 */
using System;
using System.Data;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    internal class C062202EXECUTE : MiteVio.DRADEBEX.UtilityEfml.Printing.C062201EXECUTE
    {
        #region 内部メソッド (EXECUTE)

        /// <summary>
        /// Runs the whole print job; on any exception it disposes a workbook that is still open and
        /// rethrows to the caller.
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // 大会マスタ抽出処理
                DataView dvTaikaiMst = SQLTaikai();
                // Only rows that pass ValueRowFilter0 are printed, and each one produces its own
                // workbook from the same template.
                dvTaikaiMst.RowFilter = ValueRowFilter0;
                int loopCntTaikaiMst = dvTaikaiMst.Count;
                for (int loopIndexTaikaiMst = 0; loopIndexTaikaiMst < loopCntTaikaiMst; loopIndexTaikaiMst++)
                {
                    // 競技者情報抽出処理
                    DataView dvKyogisyaJoho = SQLKyogisya();
                    DataRow drTaikaiMst = dvTaikaiMst[loopIndexTaikaiMst].Row;

                    string rowfilter = "ROUNDNO = {0} AND KUMINO = {1}";
                    // The values are inserted without quotes, so the filter relies on ROUNDNO and
                    // KUMINO being numeric; for example, round 2 and group 1 give "ROUNDNO = 2 AND
                    // KUMINO = 1".
                    rowfilter = string.Format(rowfilter, MyParse.TO_Char(drTaikaiMst["ROUNDNO"]), MyParse.TO_Char(drTaikaiMst["KUMINO"]));
                    dvKyogisyaJoho.RowFilter = rowfilter;

                    int page = 0;

                    ExcelFile = new ExcelExClass(
                        this.ValueOutputFlg,
                        this.GetTempletePath("\\Printing\\062202記録用紙（跳躍長さ３回目トップ８）.xls"),
                        this.GetOutPath("\\Printing\\062202記録用紙（跳躍長さ３回目トップ８）.xls"));
                    ExcelFile.Open();

                    int KUMINO = MyParse.TO_Int(drTaikaiMst["KUMINO"]);
                    string KYOGIMEI = MyParse.TO_Char(drTaikaiMst["KYOGIMEI"]);
                    string ROUNDMEI = MyParse.TO_Char(drTaikaiMst["ROUNDMEI"]);
                    bool pfnlflg = false;
                    // Returns the group name used for display and sets pfnlflg, which the
                    // sheet-name formatter on the next line takes as input.
                    string strKumiMei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(MyParse.TO_Int(drTaikaiMst["TAIKAINO"]), MyParse.TO_Int(drTaikaiMst["KYOGINO"]),
                        MyParse.TO_Int(drTaikaiMst["SUBNO"]), MyParse.TO_Int(drTaikaiMst["ROUNDNO"]), MyParse.TO_Int(drTaikaiMst["KUMINO"]), out pfnlflg);
                    string strKumiMeiToSheetMeiFormat = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(KUMINO, strKumiMei, pfnlflg);

                    // The sheet name joins KYOGIMEI, ROUNDMEI and the formatted group name with no
                    // separators.
                    ExcelFile.SetSheetMei("{0}{1}{2}", KYOGIMEI, ROUNDMEI, strKumiMeiToSheetMeiFormat);

                    int gyou, retu;
                    ExcelFile.Write(2, 8, string.Format("{0} {1} ({2})", SQL_Kyogimei(out gyou, out retu), ROUNDMEI, strKumiMei));
                    ExcelFile.Write(4, 1, "期  日     " + MyParse.TO_DateText(MyParse.TO_Char(drTaikaiMst["HIDUKE"]), c_DateFormatByKIJITU));
                    ExcelFile.Write(6, 2, MyParse.TO_Char(drTaikaiMst["RIKUKYOMEI"]));
                    WriteInputCode(MyParse.TO_Char(drTaikaiMst["RIKUKYOCODE"]), 2, 6, 7, ExcelFile);
                    ExcelFile.Write(6, 13, MyParse.TO_Char(drTaikaiMst["TAIKAIMEI"]));
                    WriteInputCode(MyParse.TO_Char(drTaikaiMst["KYOGIKAICODE"]), 8, 6, 40, ExcelFile);
                    ExcelFile.Write(8, 2, MyParse.TO_Char(drTaikaiMst["SYUSAI"]));
                    ExcelFile.Write(8, 13, MyParse.TO_Char(drTaikaiMst["KYOGIJOUMEI"]));
                    // The code is zero-padded to six digits before it is written, so 1234 becomes
                    // "001234".
                    WriteInputCode(string.Format("{0:000000}", drTaikaiMst["KYOGIJOCODE"]), 6, 8, 40, ExcelFile);

                    if (this.IniCov.Visible_PrintReferee)
                    {
                        // This stays 0 when the query returns no rows, and the code then takes the
                        // non-mixed branch.
                        int SYUMOKUKUBUN = 0;

                        SQL_SELa70aParameters paramSQLa70a = new SQL_SELa70aParameters();
                        paramSQLa70a.TAIKAINO = this.ValueTAIKAINO;
                        paramSQLa70a.KYOGINO = this.ValueKYOGINO;
                        SQL_SELa70a SQLKekka = PrintForPrinting.ExecuteSQL_SELa70a(paramSQLa70a);
                        // Only the first returned row's SYUMOKUKUBUN is used.
                        foreach (SQL_SELa70aUnit SQLUnit in SQLKekka)
                        {
                            SYUMOKUKUBUN = SQLUnit.SYUMOKUKUBUN;
                            break;
                        }

                        // ○混成種目のみ
                        //   ＜主任審判員（構成競技）＞

                        if (SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            // 構成競技の主任審判員を表示用に置換え
                            SQL_SEL0c09Parameters SQLParameters = new SQL_SEL0c09Parameters();
                            SQLParameters.TAIKAINO = this.ValueTAIKAINO;
                            SQL_SEL0c09 SQLResult = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c09(SQLParameters);

                            // Every result row writes to the same cell, so the value from the last
                            // row is the one that remains.
                            foreach (SQL_SEL0c09Unit SQLUnit in SQLResult)
                            {
                                ExcelFile.Write(3, 58, SQLUnit.SINPAN_KONSEI);
                            }
                        }
                        // それ以外
                        else
                        {
                            ExcelFile.Write(3, 58, MyParse.TO_Char(drTaikaiMst["SINPAN_JUMP"]));
                        }

                        // 跳躍審判長／記録主任
                        ExcelFile.Write(6, 58, MyParse.TO_Char(drTaikaiMst["KIROKU_SYUNIN"]));
                    }

                    ExcelFile.Write(10, 3, "競 技 者 名");
                    // The column 5 heading follows the Syozokuchi and Syozoku flags; when both are
                    // off, the template's heading is left unchanged.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            ExcelFile.Write(10, 5, "都 道 府 県 名" + "\r\n" + "所 属");
                        }
                        else
                        {
                            ExcelFile.Write(10, 5, "都 道 府 県 名");
                        }
                    }
                    else if (IniCov.Visible_Syozoku)
                    {
                        ExcelFile.Write(10, 5, "所 属");
                    }

                    // 競技者情報出力処理
                    int Row = 12;

                    // 出力済み件数
                    int cnt = 0;

                    // Page 1 is the template's own block, so its number is written before any
                    // copies are made.
                    page = 1;
                    ExcelFile.Write(2, 63, "P" + page);

                    //エントリー数が基準数(24)を超えた時
                    if (dvKyogisyaJoho.Count > 24)
                    {
                        //基準数(24)を超えた人数を算出しページコピー+改ページ挿入
                        for (int i = 1; i < dvKyogisyaJoho.Count / 24 + (dvKyogisyaJoho.Count % 24 > 0 ? 1 : 0) ; i++)
                        {
                            //ページコピー
                            ExcelFile.CellCopyPaste(
                                    1, 1, 43, 63,
                                    43 * i + 1, 1, 43 * (i + 1), 63);

                            //ページNo出力
                            page = i + 1;
                            ExcelFile.Write(43 * i + 2, 63, "P" + page);

                            //行高さコピー
                            ExcelFile.RowHeightCopy(
                                1, 43,
                                43 * i + 1, 43 * (i + 1));

                            // A page break before each copied block puts every 43-row block on its
                            // own printed page.
                            ExcelFile.AddPageBreakPointForKirokuyoushi(43 * i + 1);
                        }
                        for (int i = 0; i < dvKyogisyaJoho.Count / 24 + (dvKyogisyaJoho.Count % 24 > 0 ? 1 : 0); i++)
                        {
                            // Each page's first competitor row is 12 rows into its block, and its
                            // start index is 24 times the page index. For 50 entries, the calls
                            // start at rows 12, 55 and 98 with indexes 0, 24 and 48, and the last
                            // call writes only entries 49 and 50.
                            Row = i * 43 + 12;

                            // 列カウント
                            cnt = i * 24;
                            OutputKyogisya(dvKyogisyaJoho, ref Row, ExcelFile, cnt);
                        }
                    }
                    else
                    {
                        // Up to 24 entries fit on the template page directly; with no entries,
                        // only the header and "P1" are written.
                        Row = 12;
                        cnt = 0;
                        OutputKyogisya(dvKyogisyaJoho, ref Row, ExcelFile, cnt);
                    }

                    // ページ数分をプリントエリアに設定
                    ExcelFile.SetPrintArea(1, 1, (43 * page), 63);
                    // Setting the variable to null after EndJob means the catch block disposes
                    // only a workbook that has not yet been finished.
                    ExcelFile.EndJob(this.ValueCyohyoID);
                    ExcelFile = null;
                }
            }
            catch (Exception e)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;

                throw e;
            }
        }

        #endregion

        #region プライベートメソッド (OutputKyogisya)

        /// <summary>
        /// Writes competitors starting at the zero-based view index Cnt and stops after 24 entries
        /// or at the end of the view, using one sheet row per entry starting at Row. Row is
        /// advanced by reference to the row after the last one written.
        /// </summary>
        private void OutputKyogisya(DataView KyogisyaView, ref int Row, ExcelExClass ExcelFile, int Cnt)
        {
            try
            {
                int Count = KyogisyaView.Count;
                int Max = 24;
                int cnt = 1;

                // Cnt indexes the view, while cnt counts entries on this page from 1, so each call
                // writes at most Max rows.
                while (Cnt < Count && cnt <= Max)
                {
                    // 競技者情報設定
                    DataRow drKyogisyaJoho = KyogisyaView[Cnt].Row;
                    // Column 1 shows the one-based position across all pages, so numbering
                    // continues at 25 on page 2.
                    ExcelFile.Write(Row, 1, (Cnt + 1).ToString());
                    // 「ｘｘｘｘＮｏ.」（未入力項目はブランク）
                    ExcelFile.Write(Row, 2, MyParse.TO_Char(drKyogisyaJoho["NUMBER1"]) + MyParse.TO_Char(drKyogisyaJoho["NUMBER2"]));
                    // 競技者名（年齢・年度）
                    string wSeinen = SeinenEdit(MyParse.TO_Char(drKyogisyaJoho["SEINEN"]));
                    string wGakunen = MyParse.TO_Char(drKyogisyaJoho["GAKUNEN"]);

                    // With both flags on, a SEINEN value "20" and a GAKUNEN value "3" give
                    // "(20・3)"; with SEINEN empty and GAKUNEN "3", the result is "(3)". The
                    // closing bracket is attached to the GAKUNEN part, so it still appears when
                    // that part is hidden or empty.
                    if (IniCov.Visible_Seinen)
                    {
                        if (!string.IsNullOrEmpty(wSeinen))
                        {
                            wSeinen = string.Format("({0}", wSeinen);
                            if (IniCov.Visible_Gakunen)
                            {
                                if (!string.IsNullOrEmpty(wGakunen))
                                {
                                    wGakunen = string.Format("・{0})", wGakunen);
                                }
                                else
                                {
                                    wGakunen = ")";
                                }
                            }
                            else
                            {
                                wGakunen = ")";
                            }
                        }
                        else if (IniCov.Visible_Gakunen && !string.IsNullOrEmpty(wGakunen))
                        {
                            wGakunen = string.Format("({0})", wGakunen);
                        }
                        else
                        {
                            wGakunen = string.Empty;
                        }
                        ExcelFile.Write(Row, 3, MyParse.TO_Char(drKyogisyaJoho["KYOGISYAMEI"]) + wSeinen + wGakunen);
                    }
                    else
                    {
                        // Without the Seinen flag, only GAKUNEN is shown, in brackets, and nothing
                        // is appended when it is hidden or empty.
                        if (IniCov.Visible_Gakunen && !string.IsNullOrEmpty(wGakunen))
                        {
                            wGakunen = string.Format("({0})", wGakunen);
                        }
                        else
                        {
                            wGakunen = string.Empty;
                        }
                        ExcelFile.Write(Row, 3, MyParse.TO_Char(drKyogisyaJoho["KYOGISYAMEI"]) + wGakunen);
                    }

                    // 都道府県＋所属
                    string wSyozoku = string.Empty;
                    string wKenmei = string.Empty;
                    if (IniCov.Visible_Syozokuchi)
                    {
                        wKenmei = MyParse.TO_Char(drKyogisyaJoho["KOJINSYOZOKUTIMEI"]);
                    }
                    string wSyozokumei = string.Empty;
                    if (IniCov.Visible_Syozoku)
                    {
                        wSyozokumei = MyParse.TO_Char(drKyogisyaJoho["SYOZOKUMEI"]);
                    }
                    // When both parts are present, they are stacked on two lines in the cell;
                    // otherwise the single non-empty part is written, or an empty string if
                    // neither is present.
                    if (!string.IsNullOrEmpty(wKenmei) && !string.IsNullOrEmpty(wSyozokumei))
                    {
                        wSyozoku = string.Format("{0}" + "\r\n" + "{1}", wKenmei, wSyozokumei);
                    }
                    else 
                    {
                        if (!string.IsNullOrEmpty(wKenmei))
                        {
                            wSyozoku = string.Format("{0}", wKenmei);
                        }
                        if (!string.IsNullOrEmpty(wSyozokumei))
                        {
                            wSyozoku = string.Format("{0}", wSyozokumei);
                        }

                    }
                    ExcelFile.Write(Row, 5, wSyozoku);

                    // Both counters advance together, so the next entry goes on the next sheet
                    // row.
                    Row = Row + 1;

                    Cnt = Cnt + 1;
                    cnt = cnt + 1;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
