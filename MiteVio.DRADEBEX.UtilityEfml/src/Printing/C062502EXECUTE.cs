/*
 * Builds an athlete list report from an Excel template for the meet in ValueTAIKAINO. EXECUTE
 * opens the template and calls GetYCKyogisyaInfo, which fills m_YC_KyougisyaInf from one query.
 * OutputMainList then writes two sheet rows per athlete starting at A7 and returns the last row it
 * used, and EXECUTE deletes the unused template rows below that row down to row 156. The workbook
 * goes to EndJob with the report ID and meet number. On any exception the workbook is disposed and
 * the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shift_JIS = System.Text.Encoding;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    class C062502EXECUTE : BaseExecute
    {
        // * 印刷処理ロジック
        //＝＝ 定   数 ＝＝


        private List<YC_KyougishaInf> m_YC_KyougisyaInf = new List<YC_KyougishaInf>();

        /// <summary>
        /// Sheet row 7 is CS_INT_START_ROW_NO + 1, so array row 0 lands directly below the header
        /// rows.
        /// </summary>
        private const string CS_STR_OUTPUT_CELL = "A7";  // 出力開始セル（Ａ→Ｚ）

        /// <summary>
        /// Added to a count of array rows to get a sheet row number: 3 athletes give 6 array rows,
        /// so the last used sheet row is 12.
        /// </summary>
        private const int CS_INT_START_ROW_NO = 6;     // 明細開始行
        /// <summary>
        /// Last template row. The output array is sized to at least this many rows, and every athlete
        /// takes two.
        /// </summary>
        private const int CS_INT_END_ROW_NO = 156;     // 印刷対象行
        /// <summary>
        /// Width of the written block, columns A to F, and the right end of each separator line.
        /// </summary>
        private const int CS_INT_RIGHT_END_COLUMN_NO = 6; //右罫線位置

        internal void EXECUTE()
        {

            // Stays null until construction succeeds, which lets the catch block tell whether
            // there is a workbook to dispose.
            ExcelExClass exlExcelFile = null;

            try
            {

                // Excelファイルオープン

                // EXCEL出力開始                
                exlExcelFile = new ExcelExClass(this.ValueOutputFlg, GetTempletePath("\\Printing\\062502YC対象者リスト.xls"), GetOutPath("\\Printing\\062502YC対象者リスト.xls"));
                exlExcelFile.Open();

                //============================================================
                // 一覧注記の部分を作る
                //============================================================

               
                #region << 一覧注記作成処理 >>

                this.GetYCKyogisyaInfo();

                // Last sheet row holding athlete data, as returned by OutputMainList.
                int InMaxRowNO;

                // With no athletes, the output time is not written and the whole detail area is
                // removed.
                if (m_YC_KyougisyaInf.Count > 0)
                {
                    //出力日時
                    String strOutputDate = String.Format("出力時刻：{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm"));

                    exlExcelFile.Write(1, 6, strOutputDate,
                        10, false, Excel.XlHAlign.xlHAlignRight);

                    //============================================================
                    // 一覧明細リストを作る
                    //============================================================

                    #region << 一覧明細作成処理 >>

                    InMaxRowNO = OutputMainList(exlExcelFile);

                    // 不要行の削除
                    if (InMaxRowNO < CS_INT_END_ROW_NO)
                    {
                        // Removes the template rows left below the data: 3 athletes return 12, so
                        // rows 13 to 156 go. With 78 or more athletes the result is at least 156
                        // and nothing is deleted.
                        exlExcelFile.RowsDelete(InMaxRowNO + 1, CS_INT_END_ROW_NO);
                    }


                    #endregion

                }
                else
                {
                    // Row 7 is the first detail row, so this clears every detail row of the
                    // template.
                    exlExcelFile.RowsDelete(7, CS_INT_END_ROW_NO);

                }

                // 全シートを印刷可能にする。
                exlExcelFile.AllSheetPrintOn();


                #endregion

                //================================================
                //帳票の出力方法（Excel/Pdf/Both）を指定
                //================================================

                exlExcelFile.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO);
                exlExcelFile = null;

            }
            catch (Exception exp)
            {
                // Dispose is called only if the constructor returned a workbook.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }

                exlExcelFile = null;

                throw exp;

            }

        }


        /// <summary>
        /// YC対象者リストの印刷に使用する競技者情報を作成
        /// </summary>
        private void GetYCKyogisyaInfo()
        {
            // Cleared first so a repeated call does not append duplicate athletes.
            m_YC_KyougisyaInf.Clear();
            // The value -1 is a sentinel, so the first row always starts a new athlete.
            int intCmpKyogishaNO = -1;
            //
            List<SankaKyogiInf> sankaKyogi = new List<SankaKyogiInf>();

            SQL_SELb783Parameters sqlInParm = new SQL_SELb783Parameters();
            sqlInParm.TAIKAINO = this.ValueTAIKAINO;
            SQL_SELb783 sqlSELYC = PrintForPrinting.ExecuteSQL_SELb783(sqlInParm);

            // Each row is one event entry of one athlete.
            foreach (var unit in sqlSELYC)
            {
                //参加競技エリア
                if (unit.YC_KYOUGI_FLAG <= 0)
                {
                    SankaKyogiInf saninf = new SankaKyogiInf();
                    saninf.KYOUGISHANO = unit.KYOGISYANO;
                    saninf.KYOUGINO = unit.KYOGINO;
                    saninf.KYOUGIMEI = unit.KYOGIMEI;
                    sankaKyogi.Add(saninf);
                }

                //競技者情報エリア
                if (intCmpKyogishaNO != unit.KYOGISYANO)
                {
                    YC_KyougishaInf ykiAddInf = new YC_KyougishaInf();
                    ykiAddInf.KYOUGISHANO = unit.KYOGISYANO;
                    ykiAddInf.NUMBER1 = unit.NUMBER1;
                    ykiAddInf.NUMBER2 = unit.NUMBER2;
                    ykiAddInf.KYOUGISHAMEI = unit.KYOGISYAMEI;
                    ykiAddInf.KYOGISYAFLG = unit.KYOGISYAFLG;
                    ykiAddInf.SEINEN = unit.SEINEN;
                    ykiAddInf.GAKUNEN = unit.GAKUNEN;
                    ykiAddInf.KOJINSHOZOKUTIMEI = unit.KOJINSYOZOKUTIMEI;
                    ykiAddInf.SHZOKUMEI = unit.SYOZOKUMEI;
                    ykiAddInf.SHZOKUCHIMEI = unit.SYOZOKUTIMEI;

                    m_YC_KyougisyaInf.Add(ykiAddInf);

                    intCmpKyogishaNO = unit.KYOGISYANO;
                }

                // Flagged rows fill the event fields of the most recently added athlete. If an
                // athlete has several flagged rows, the last one wins.
                if (unit.YC_KYOUGI_FLAG > 0)
                {
                    m_YC_KyougisyaInf[m_YC_KyougisyaInf.Count - 1].KYOUGINO_YC = unit.KYOGINO;
                    m_YC_KyougisyaInf[m_YC_KyougisyaInf.Count - 1].KYOUGIMEI_YC = unit.KYOGIMEI;
                    //混合競技の場合は競技種目名を取得
                    m_YC_KyougisyaInf[m_YC_KyougisyaInf.Count - 1].UTIWAKE_SYUMOKUMEI_YC = string.Empty;
                    if (unit.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                    {
                        // The second comma-separated part of EXTEND8 must be an integer. Otherwise
                        // the indexing or Convert.ToInt32 throws, and the exception reaches
                        // EXECUTE.
                        String[] str_SYUMOKUNo = unit.EXTEND8.Split(',');
                        SQL_SELb788Parameters sqlINParm1 = new SQL_SELb788Parameters();
                        sqlINParm1.SYUMOKUNO = Convert.ToInt32(str_SYUMOKUNo[1]);
                        SQL_SELb788 ukktUtiwakeSyumoku = PrintForPrinting.ExecuteSQL_SELb788(sqlINParm1);
                        // If several rows come back, only the last name is kept.
                        foreach (var unit2 in ukktUtiwakeSyumoku)
                        {
                            m_YC_KyougisyaInf[m_YC_KyougisyaInf.Count - 1].UTIWAKE_SYUMOKUMEI_YC = "(" + unit2.SYUMOKUMEI + ")";
                        } 
                    }
                }
                    
                
            }

            //出場者競技者情報へ出場者種目情報を登録する
            foreach (YC_KyougishaInf ykiAddInf in m_YC_KyougisyaInf)
            {

                // FindAll keeps the order of the query, so the slots follow the order of the rows.
                List<SankaKyogiInf> sankaKyogiFound = sankaKyogi.FindAll(n => n.KYOUGISHANO == ykiAddInf.KYOUGISHANO);
                if (sankaKyogiFound != null)
                {
                    // id is the next slot number from 1 to 4. The break at slot 4 drops any
                    // further entries.
                    int id = 1;
                    foreach (SankaKyogiInf saninf in sankaKyogiFound)
                    {
                        if (id == 1)
                        {
                            ykiAddInf.KYOUGINO_1 = saninf.KYOUGINO;
                            ykiAddInf.KYOUGIMEI_1 = saninf.KYOUGIMEI;
                        }
                        if (id == 2)
                        {
                            ykiAddInf.KYOUGINO_2 = saninf.KYOUGINO;
                            ykiAddInf.KYOUGIMEI_2 = saninf.KYOUGIMEI;
                        }
                        if (id == 3)
                        {
                            ykiAddInf.KYOUGINO_3 = saninf.KYOUGINO;
                            ykiAddInf.KYOUGIMEI_3 = saninf.KYOUGIMEI;
                        }
                        if (id == 4)
                        {
                            ykiAddInf.KYOUGINO_4 = saninf.KYOUGINO;
                            ykiAddInf.KYOUGIMEI_4 = saninf.KYOUGIMEI;
                            id = 1;
                            break;
                        }
                        id++;
                    }
                }
            }

        }


        /// <summary>
        /// 一覧明細リスト作成
        /// </summary>
        /// <returns></returns>
        private int OutputMainList(ExcelExClass exlExcelFile)
        {
            // Array row cursor, advanced by 2 per athlete. After the loop it equals the number of
            // rows filled.
            int i = 0;
            // Has at least 156 rows, or twice the athlete count if that is larger, and 6 columns.
            string[,] wkExcelArray = new string[Math.Max(CS_INT_END_ROW_NO, m_YC_KyougisyaInf.Count * 2), CS_INT_RIGHT_END_COLUMN_NO];
            object[,] excelArray = new object[Math.Max(CS_INT_END_ROW_NO, m_YC_KyougisyaInf.Count * 2), CS_INT_RIGHT_END_COLUMN_NO];

            foreach (YC_KyougishaInf ykiAddInf in m_YC_KyougisyaInf)
            {

                // Despite its name, this indexes columns 0 to 5 within the athlete's two rows.
                int iRowNO = 0;

                string strSeiNen = ykiAddInf.KYOUGISHAMEI;
                // A flag of 0 gives "NUMBER1NUMBER2 ： " followed by the text Write_Shimei builds
                // from name, grade and SEINEN. Any other flag prints the name unchanged.
                if (ykiAddInf.KYOGISYAFLG == 0)
                {
                    strSeiNen = string.Format("{0}{1} ： ", ykiAddInf.NUMBER1, ykiAddInf.NUMBER2.ToString());
                    strSeiNen = strSeiNen + IniCov.Write_Shimei(MyParse.TO_Char(ykiAddInf.KYOUGISHAMEI), MyParse.TO_Char(ykiAddInf.GAKUNEN), MyParse.TO_Char(ykiAddInf.SEINEN));
                }

                wkExcelArray[i, iRowNO] = strSeiNen;
                // The row under the name holds KOJINSHOZOKUTIMEI and SHZOKUMEI joined by "・".
                wkExcelArray[i + 1, iRowNO] = string.Format("{0}・{1}",ykiAddInf.KOJINSHOZOKUTIMEI,ykiAddInf.SHZOKUMEI);

                iRowNO = iRowNO + 1;
                //*競技者情報
                wkExcelArray[i, iRowNO] = ykiAddInf.KYOUGIMEI_YC;
                wkExcelArray[i + 1, iRowNO] = ykiAddInf.UTIWAKE_SYUMOKUMEI_YC;

                iRowNO = iRowNO + 1;
                // Columns 2 to 5 on the first row take event slots 1 to 4. Those cells on the
                // second row stay null.
                wkExcelArray[i, iRowNO] = ykiAddInf.KYOUGIMEI_1;
                
                iRowNO = iRowNO + 1;
                wkExcelArray[i, iRowNO] = ykiAddInf.KYOUGIMEI_2;
                
                iRowNO = iRowNO + 1;
                wkExcelArray[i, iRowNO] = ykiAddInf.KYOUGIMEI_3;

                iRowNO = iRowNO + 1;
                wkExcelArray[i, iRowNO] = ykiAddInf.KYOUGIMEI_4;

                iRowNO = iRowNO + 1;

                i += 2;

                // Drawn at sheet row i + 6 after the cursor moves. For the first athlete i is 2,
                // so the line is at row 8, its second row, across columns 1 to 6.
                exlExcelFile.Line(i + CS_INT_START_ROW_NO, 1, i + CS_INT_START_ROW_NO, CS_INT_RIGHT_END_COLUMN_NO);

            }

             // List配列をExcel配列に変換
            for (int j = 0; j < i; j++)
            {
                // Only the first i rows are copied. The remaining rows of excelArray stay null.
                for (int k = 0; k < CS_INT_RIGHT_END_COLUMN_NO; k++)
                {
                    excelArray[j, k] = wkExcelArray[j, k];
                }
            }


            // Writes i rows by 6 columns starting at A7.
            exlExcelFile.AllWrite(CS_STR_OUTPUT_CELL, i, CS_INT_RIGHT_END_COLUMN_NO, excelArray);

            
            // Last sheet row used, for example 6 + 6 = 12 for three athletes.
            return i + CS_INT_START_ROW_NO;
        }

        /// <summary>
        /// One ordinary event entry: the athlete number it belongs to, plus the event number and
        /// name.
        /// </summary>
        private class SankaKyogiInf
        {
            public int KYOUGISHANO { get; set; }
            public int KYOUGINO { get; set; }
            public string KYOUGIMEI { get; set; }
        }

        /// <summary>
        /// One printed athlete: details from the athlete's first row, the flagged event with an
        /// optional sub-event name, and up to four ordinary event slots.
        /// </summary>
        private class YC_KyougishaInf
        {
            public int KYOUGISHANO { get; set; }
            public string NUMBER1 { get; set; }
            public int NUMBER2 { get; set; }
            public string KYOUGISHAMEI { get; set; }
            public int KYOGISYAFLG { get; set; }
            public string SEINEN { get; set; }
            public string GAKUNEN { get; set; }
            public string KOJINSHOZOKUTIMEI { get; set; }
            public string SHZOKUMEI { get; set; }
            public string SHZOKUCHIMEI { get; set; }

            public int KYOUGINO_YC { get; set; }
            public string KYOUGIMEI_YC { get; set; }
            public string UTIWAKE_SYUMOKUMEI_YC { get; set; }

            public int KYOUGINO_1 { get; set; }
            public string KYOUGIMEI_1 { get; set; }

            public int KYOUGINO_2 { get; set; }
            public string KYOUGIMEI_2 { get; set; }

            public int KYOUGINO_3 { get; set; }
            public string KYOUGIMEI_3 { get; set; }

            public int KYOUGINO_4 { get; set; }
            public string KYOUGIMEI_4 { get; set; }
        }

    }
}
