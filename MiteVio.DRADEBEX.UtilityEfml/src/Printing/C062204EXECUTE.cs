#region Header
//=========================================================================================
//
//  ファイル    ： 062204_2.cs
//　概　　要    :  
//
//-----------------------------------------------------------------------------------------
//
//
//  作　成　日  ：  2012.08.13
//  更　新　日  ：  
//
//=========================================================================================
#endregion

using System;
using System.Data;

using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.ClientUtilities;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 記録用紙（投てき３回目トップ８）
    /// </summary>
    internal class C062204EXECUTE : C062201EXECUTE
    {
        /// <summary>
        /// 処理実行
        /// </summary>
        internal void EXECUTE()
        {
            // Declared outside the loop so the catch can dispose the workbook being built when an
            // exception stops the run.
            ExcelExClass exlExcelFile = null;

            try
            {
                //競技マスタ取得
                DataView dtvEvent = this.SQLTaikai();
                // Each row left by ValueRowFilter0 is one round-and-group pair and gets its own
                // workbook.
                dtvEvent.RowFilter = this.ValueRowFilter0;

                foreach (DataRowView drvEvent in dtvEvent)
                {
                    //競技者情報（マスタ）(本データを参照できる)取得
                    DataView dtvCompetitor = this.SQLKyogisya();
                    // The full competitor list is queried again for each event row and narrowed to
                    // that row's round and group; no sort is set, so the view keeps the query's
                    // order.
                    DataRow drEvent = drvEvent.Row;

                    //競技者情報の絞込み指定
                    string workfilter = "ROUNDNO = {0} AND KUMINO = {1}";
                    dtvCompetitor.RowFilter = String.Format(workfilter,
                        MyParse.TO_Char(drEvent["ROUNDNO"]),
                        MyParse.TO_Char(drEvent["KUMINO"]));

                    //帳票雛形定義ファイルのオープン
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg,
                                                    this.GetTempletePath("\\Printing\\062204記録用紙（投てき３回目トップ８）.xls"),
                                                    this.GetOutPath("\\Printing\\062204記録用紙（投てき３回目トップ８）.xls"));
                    exlExcelFile.Open();

                    
                    int iGumiNo = MyParse.TO_Int(drEvent["KUMINO"]);
                    string strKyougimei = MyParse.TO_Char(drEvent["KYOGIMEI"]);
                    string strRoundMei = MyParse.TO_Char(drEvent["ROUNDMEI"]);

                    // GetKumiMeiToFormat fills bAllHeat along with the formatted group name, and
                    // both shape the sheet name text below.
                    bool bAllHeat = false;
                    string strKumiMeiF =
                        MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat(
                                            MyParse.TO_Int(drEvent["TAIKAINO"]),
                                            MyParse.TO_Int(drEvent["KYOGINO"]),
                                            MyParse.TO_Int(drEvent["SUBNO"]),
                                            MyParse.TO_Int(drEvent["ROUNDNO"]),
                                            MyParse.TO_Int(drEvent["KUMINO"]),
                                            out bAllHeat);

                    string strKumiMeiS = CommonFunctions.GetKumiMeiToSheetMeiFormat(iGumiNo, strKumiMeiF, bAllHeat);

                    // The sheet name joins the event name, the round name and the group sheet text
                    // with no separators.
                    exlExcelFile.SetSheetMei("{0}{1}{2}",
                                             new string[] { strKyougimei,strRoundMei,strKumiMeiS });


                    //競技名称
                    int intKyogiKofu;
                    int intEventNo;
                    // The heading in row 2, column 4 reads the event name, then the round name,
                    // then the formatted group name in parentheses.
                    exlExcelFile.Write(2, 4, 
                        String.Format("{0} {1} ({2})", SQL_Kyogimei(out intKyogiKofu, out intEventNo),
                        strRoundMei, strKumiMeiF));

                    //期日
                    exlExcelFile.Write(3, 1, "期日 " + MyParse.TO_DateText(MyParse.TO_Char(drEvent["HIDUKE"]), "yyyy年M月d日(ddd曜)"));
                    //陸協
                    exlExcelFile.Write(4, 2, MyParse.TO_Char(drEvent["RIKUKYOMEI"]));
                    this.WriteInputCode(MyParse.TO_Char(drEvent["RIKUKYOCODE"]), 2, 4, 8, exlExcelFile);
                    //大会名
                    exlExcelFile.Write(4, 15, MyParse.TO_Char(drEvent["TAIKAIMEI"]));
                    this.WriteInputCode(MyParse.TO_Char(drEvent["KYOGIKAICODE"]), 8, 4, 31, exlExcelFile);
                    //主催
                    exlExcelFile.Write(5, 2, MyParse.TO_Char(drEvent["SYUSAI"]));
                    //競技場 主催と同じ行なのでここに書く
                    exlExcelFile.Write(5, 15, MyParse.TO_Char(drEvent["KYOGIJOUMEI"]));
                    // The venue code is padded to six digits; for example, 1234 gives "001234".
                    this.WriteInputCode(String.Format("{0:000000}", drEvent["KYOGIJOCODE"]), 6, 5, 31, exlExcelFile);

                    //審判名
                    if (IniCov.Visible_PrintReferee == true)
                    {
                        //種目区分取得
                        int syumokukubun = 0;
                        // Only the first returned row's event kind is used; with no rows it stays
                        // 0 and is compared as is.
                        SQL_SELa70aParameters pSQL70a = new SQL_SELa70aParameters();
                        pSQL70a.TAIKAINO = this.ValueTAIKAINO;
                        pSQL70a.KYOGINO = this.ValueKYOGINO;

                        SQL_SELa70a SQLSEL70a = PrintForPrinting.ExecuteSQL_SELa70a(pSQL70a);
                        foreach (SQL_SELa70aUnit rtn70a in SQLSEL70a)
                        {
                            syumokukubun = rtn70a.SYUMOKUKUBUN;
                            break;
                        }
                        //混成競技は混成用の審判員構成を出力
                        if (syumokukubun == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            SQL_SEL0c09Parameters pSQL09 = new SQL_SEL0c09Parameters();
                            pSQL09.TAIKAINO = this.ValueTAIKAINO;

                            SQL_SEL0c09 SQLSEL09 = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c09(pSQL09);
                            // Every returned row writes the same cell, so the text of the last row
                            // is what remains.
                            foreach (SQL_SEL0c09Unit rtn09 in SQLSEL09)
                            {
                                // The trailing line breaks add blank lines below the referee text
                                // in the cell.
                                exlExcelFile.Write(3, 44, rtn09.SINPAN_KONSEI + "\r\n \r\n ");
                            }
                        }
                        else
                        {
                            exlExcelFile.Write(3, 44, MyParse.TO_Char(drEvent["SINPAN_THROW"]) + "\r\n \r\n ");
                        }

                        //記録主任
                        exlExcelFile.Write(4, 44, MyParse.TO_Char(drEvent["KIROKU_SYUNIN"]));
                    }

                    //競技者の項目名称
                    exlExcelFile.Write(7, 3, "競技者名");
                    // The location and affiliation column heading follows the two IniCov flags;
                    // with both off, this cell is not written.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            exlExcelFile.Write(7, 5, "都 道 府 県 名\r\n所 属");    
                        }
                        else
                        {
                            exlExcelFile.Write(7, 5, "都 道 府 県 名");   
                        }
                    }
                    else
                    {
                        if (IniCov.Visible_Syozoku)
                        {
                            exlExcelFile.Write(7, 5, "所 属");    
                        }
                    }


                    // Each template page is 35 rows by 45 columns; details start at row 9 and a
                    // page holds 20 competitors.
                    int iStartRow = 9; // 明細行の先頭
                    int iRowCnt = 20;  // 1ﾍﾟｰｼﾞ分のﾃﾞｰﾀ出力行数

                    int iExcelRow=0;
                    
                    int iPage = 1;

                    //ページ
                    exlExcelFile.Write(2, 45, "P" + iPage);

                    //ロウのコピー 
                    if (dtvCompetitor.Count > 20)
                    {
                        int i = 1;
                        // Covers page 2 onward. The page count is the competitor count divided by
                        // 20, rounded up: for example, 45 competitors give 2 + 1 = 3 pages, so i
                        // takes 1 and 2 and rows 1-35 are copied to 36-70 and 71-105.
                        for (; i < (dtvCompetitor.Count / iRowCnt) + (((dtvCompetitor.Count % iRowCnt) > 0) ? 1 : 0);i++ )
                        {
                            exlExcelFile.CellCopyPaste(1, 1, 35, 45, 35 * i + 1, 1, 35*(i + 1), 45);

                            iPage = (i + 1);
                            // The page number goes in the same relative cell as P1, row 2 of each
                            // 35-row page; for example, i = 2 writes P3 into row 72.
                            exlExcelFile.Write((35 * i + 2), 45, "P" + iPage);
                            //行の高さをコピー
                            exlExcelFile.RowHeightCopy(1, 35, 35 * i + 1, 35 * (i + 1));

                            //改頁調整処理

                            exlExcelFile.AddPageBreakPointForKirokuyoushi(35 * i + 1);
                        }

                        //競技者情報表示
                        //Max(ページ数)分回す
                        for (int r = 0; r < (dtvCompetitor.Count / iRowCnt) + (((dtvCompetitor.Count % iRowCnt) > 0) ? 1 : 0); r++)
                        {
                            // 35 × r + ｽﾀｰﾄﾛｳ
                            iExcelRow = 35 * r + iStartRow;
                            // Page r starts at row 35r + 9 and at competitor index 20r; for
                            // example, r = 1 writes competitors 21 to 40 starting at row 44.
                            this.OutputKyogisya(dtvCompetitor, ref iExcelRow, exlExcelFile, (iRowCnt * r));
                        }
                    }
                    else
                    {
                        // Up to 20 competitors fit the first page, so no rows are copied and iPage
                        // stays 1.
                        iExcelRow = iStartRow;
                        this.OutputKyogisya(dtvCompetitor, ref iExcelRow, exlExcelFile, 0);
                    }
                    
                    // The print area covers every page; for example, 3 pages give rows 1 to 105.
                    exlExcelFile.SetPrintArea(1, 1, 35 * (iPage), 45);

                    //お約束
                    exlExcelFile.EndJob(this.ValueCyohyoID);
                    // Dropping the reference after EndJob keeps the catch from disposing a
                    // workbook that has already finished.
                    exlExcelFile = null;
                }
            }
            catch (Exception exp)
            {
                // Disposes the workbook of the failing event, then rethrows so the caller sees the
                // error.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;

                throw exp;
            }
        }
        #region -- OutputKyogisya　競技者情報の出力 --
        /// <summary>
        ///  -- OutputKyogisya　競技者情報の出力 --
        /// </summary>
        private void OutputKyogisya(DataView KyogisyaView, ref int Row, ExcelExClass ExcelFile, int Cnt)
        {
            try
            {

                int iExcelEntryCount = KyogisyaView.Count;     // 競技者総数

                int iRowCnt = 20;   // 1ﾍﾟｰｼﾞ分のﾃﾞｰﾀ出力行数

                DataRow drvEntry;

                int iOutCnt = 0;
                // Writes at most 20 competitors starting at index Cnt. Cnt is a value parameter,
                // so the caller passes the page offset each time, while Row is advanced for the
                // caller by reference.
                for (; Cnt < iExcelEntryCount && iOutCnt < iRowCnt; Cnt++, iOutCnt++)
                {
                    // The No. column shows Cnt + 1, so numbering continues across pages; for
                    // example, the first row of page 2 shows 21.
                    drvEntry = KyogisyaView[Cnt].Row;

                    //No.
                    ExcelFile.Write(Row, 1, (Cnt + 1).ToString());

                    //No.(ﾃｨｰﾑNo)
                    ExcelFile.Write(Row, 2, MyParse.TO_Char(drvEntry["NUMBER1"]) + MyParse.TO_Char(drvEntry["NUMBER2"]));

                    //**************************************** 2012.08.23 個別化対応コード追加 ****************************************
                    string strSeinen = this.SeinenEdit(MyParse.TO_Char(drvEntry["SEINEN"]));
                    string strGakunen = MyParse.TO_Char(drvEntry["GAKUNEN"]);

                    // Builds a suffix for the name from age and grade. With both flags on, an age
                    // of 20 from SeinenEdit and a grade of 3 give "(20・3)"; the age alone gives
                    // "(20)"; the grade alone gives "(3)"; neither leaves the name bare.
                    if (IniCov.Visible_Seinen)
                    {
                        // ** 個別化対応（学年・年齢） **
                        if (!string.IsNullOrEmpty(strSeinen))
                        {
                            strSeinen = String.Format("({0}", strSeinen); //括弧付け(前)
                            if (IniCov.Visible_Gakunen)
                            {
                                if (!string.IsNullOrEmpty(strGakunen))
                                {
                                    strGakunen = String.Format("・{0})", strGakunen); //括弧付け(後)
                                }
                                else
                                {
                                    strGakunen = ")"; //括弧付け(後)
                                }
                            }
                            else
                            {
                                strGakunen = ")"; //括弧付け(後)
                            }
                        }
                        else
                        {
                            if (IniCov.Visible_Gakunen && !string.IsNullOrEmpty(strGakunen))
                            {
                                strGakunen = String.Format("({0})", strGakunen); //括弧付け(後)
                            }
                            else
                            {
                                strGakunen = string.Empty;
                            }
                        }

                        //競技者名 + 年齢・学年
                        ExcelFile.Write(Row, 3, MyParse.TO_Char(drvEntry["KYOGISYAMEI"]) + strSeinen + strGakunen);
                    }
                    else
                    {
                        // With age hidden, the grade is appended in parentheses only when it is
                        // shown and present.
                        if (IniCov.Visible_Gakunen && !string.IsNullOrEmpty(strGakunen))
                        {
                            strGakunen = String.Format("({0})", strGakunen); //括弧付け(後)
                        }
                        else
                        {
                            strGakunen = string.Empty;
                        }

                        //競技者名 + 学年
                        ExcelFile.Write(Row, 3, MyParse.TO_Char(drvEntry["KYOGISYAMEI"]) + strGakunen);
                    }

                    //**************************************** 2012.08.23 個別化対応コード追加 ****************************************
                    string strKojinShozokuTodofukenmei = string.Empty;
                    string strShozokuMei = string.Empty;

                    string strShozoku = string.Empty;

                    // Values are read only for columns that are switched on, so a hidden column
                    // leaves its string empty and drops out of the combined text.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        strKojinShozokuTodofukenmei = MyParse.TO_Char(drvEntry["KOJINSYOZOKUTIMEI"]);
                    }

                    if (IniCov.Visible_Syozoku)
                    {
                        strShozokuMei = MyParse.TO_Char(drvEntry["SYOZOKUMEI"]);
                    }

                    //所属
                    if (!string.IsNullOrEmpty(strKojinShozokuTodofukenmei) && !string.IsNullOrEmpty(strShozokuMei))
                    {
                        // Both values present give two lines in one cell, location above
                        // affiliation. With only one present, that one is written alone; with
                        // neither, the cell gets an empty string.
                        strShozoku = String.Format("{0}\r\n{1}", strKojinShozokuTodofukenmei, strShozokuMei);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(strKojinShozokuTodofukenmei))
                        {
                            strShozoku = String.Format("{0}", strKojinShozokuTodofukenmei);
                        }
                        if (!string.IsNullOrEmpty(strShozokuMei))
                        {
                            strShozoku = String.Format("{0}", strShozokuMei);
                        }
                    }

                    ExcelFile.Write(Row, 5, strShozoku);

                    Row = Row + 1;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

    }
}
