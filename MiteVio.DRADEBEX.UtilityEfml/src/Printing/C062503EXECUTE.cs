/*
 * Produces the list of competitors with a protest in progress for tournament ValueTAIKAINO.
 * EXECUTE opens the template, then the two Get methods fill the member lists with event rounds and
 * protested competitors. OutputMainList turns each pair of competitor and protested round into a
 * two-row entry and writes all entries as one block starting at A7. Unused rows of the template's
 * 156-row area are deleted before EndJob. GetPKyogisyaInfo must run before OutputMainList, and it
 * refills the round list itself.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;
using DataPrinting = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// -------------------------------------------------------------------------------
    /// <remarks>
    /// クラス名　　 ：C062503EXECUTE
    /// クラス概要　 ：抗議中対象者リスト
    /// </remarks>
    /// -------------------------------------------------------------------------------
    internal class C062503EXECUTE : BaseExecute
    {
        /// <summary>
        /// Array row 0 lands on sheet row 7, so the sheet row is always the array index plus 7.
        /// </summary>
        private const string CS_STR_OUTPUT_CELL = "A7";     //出力開始セル
        private const int CS_INT_START_ROW_NO = 6;          //開始行
        /// <summary>
        /// This is both the last row deleted and the row size of the output arrays. At two rows per
        /// entry that allows 78 entries; a 79th indexes past the arrays and throws
        /// IndexOutOfRangeException, which EXECUTE's catch rethrows.
        /// </summary>
        private const int CS_INT_END_ROW_NO = 156;          //最終行
        /// <summary>
        /// The last output column is 6, so extra events may use only zero-based columns 2 to 5.
        /// </summary>
        private const int CS_INT_RIGHT_END_COLUMN_NO = 6;   //右端列

        //全競技ラウンド情報
        private List<KyogiRoundInfo> m_AllKyogiRoundInfoList = new List<KyogiRoundInfo>();
        //抗議中競技者情報
        private List<P_KyogisyaInfo> m_P_KyogisyaInfoList = new List<P_KyogisyaInfo>();

        /// <summary>
        /// 処理
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass exl = null;
            try
            {
                //引数１：出力区分
                //引数２：指定のExcelテンプレートファイル
                //引数３：Excelの出力先
                exl = new ExcelExClass(ValueOutputFlg,
                    GetTempletePath(@"\Printing\062503抗議中対象者リスト.xls"),
                    GetOutPath(@"\Printing\062503抗議中対象者リスト.xls"));
                //Excelを開く
                exl.Open();

                GetAllKyogiRoundInfo();
                GetPKyogisyaInfo();

                // With no protested competitors, rows 7 to 156 are removed and only the header
                // rows 1 to 6 remain.
                if (m_P_KyogisyaInfoList.Count > 0)
                {
                    //出力時刻
                    string strTime = string.Format("出力時刻：{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm"));
                    exl.Write(1, 6, strTime, 10, false, Excel.XlHAlign.xlHAlignRight);
                    // Returns the last sheet row written. For example, three entries end at row
                    // 12, so rows 13 to 156 are deleted.
                    int intLastRow = OutputMainList(exl);
                    //余った行を削除
                    exl.RowsDelete(intLastRow + 1, CS_INT_END_ROW_NO);
                }
                else
                {
                    exl.RowsDelete(7, CS_INT_END_ROW_NO);
                }

                exl.AllSheetPrintOn();
                // This report passes the tournament number to EndJob as well as the report ID.
                exl.EndJob(ValueCyohyoID, ValueTAIKAINO);
                exl = null;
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
        /// 全競技ラウンド情報取得
        /// </summary>
        private void GetAllKyogiRoundInfo()
        {
            // Fills the round list without copying SUBNO, so every SUBNO here stays 0.
            // GetPKyogisyaInfo clears this list and fills it again with SUBNO set.
            m_AllKyogiRoundInfoList.Clear();

            SQL_SELb798Parameters param = new SQL_SELb798Parameters();
            param.TAIKAINO = ValueTAIKAINO;
            SQL_SELb798 sql = DataPrinting.ExecuteSQL_SELb798(param);

            KyogiRoundInfo info;
            foreach (SQL_SELb798Unit unit in sql)
            {
                info = new KyogiRoundInfo();
                info.KYOGINO = unit.KYOGINO;
                info.KYOGIMEI = unit.KYOGIMEI;
                // The sub-event name is kept only for rounds with a positive SUBNO.
                if (0 < unit.SUBNO)
                {
                    info.UTIWAKE_SYUMOKUMEI = unit.SUBSYUMOKUMEI;
                }
                info.ROUNDNO = unit.ROUNDNO;
                info.ROUNDMEI = unit.ROUNDMEI;
                m_AllKyogiRoundInfoList.Add(info);
            }
        }

        /// <summary>
        /// 抗議中競技者情報取得
        /// </summary>
        private void GetPKyogisyaInfo()
        {
            // Both lists are cleared first so that repeated calls do not duplicate entries.
            m_AllKyogiRoundInfoList.Clear();
            m_P_KyogisyaInfoList.Clear();

            //競技ラウンド情報（内訳番号付き）
            SQL_SELb798Parameters paramRound = new SQL_SELb798Parameters();
            paramRound.TAIKAINO = ValueTAIKAINO;
            SQL_SELb798 sqlRound = DataPrinting.ExecuteSQL_SELb798(paramRound);

            KyogiRoundInfo roundInfo;
            foreach (SQL_SELb798Unit unit in sqlRound)
            {
                roundInfo = new KyogiRoundInfo();
                roundInfo.KYOGINO = unit.KYOGINO;
                roundInfo.KYOGIMEI = unit.KYOGIMEI;
                // SUBNO must be copied because the EXTEND9 lookup below matches on it.
                roundInfo.SUBNO = unit.SUBNO;
                if (0 < unit.SUBNO)
                {
                    roundInfo.UTIWAKE_SYUMOKUMEI = unit.SUBSYUMOKUMEI;
                }
                roundInfo.ROUNDNO = unit.ROUNDNO;
                roundInfo.ROUNDMEI = unit.ROUNDMEI;
                m_AllKyogiRoundInfoList.Add(roundInfo);
            }

            //抗議中競技者
            SQL_SELb799Parameters paramKyogisya = new SQL_SELb799Parameters();
            paramKyogisya.TAIKAINO = ValueTAIKAINO;
            SQL_SELb799 sqlKyogisya = DataPrinting.ExecuteSQL_SELb799(paramKyogisya);

            foreach (SQL_SELb799Unit kyogisyaUnit in sqlKyogisya)
            {
                P_KyogisyaInfo kyogisya = new P_KyogisyaInfo();
                kyogisya.KYOGISYANO = kyogisyaUnit.KYOGISYANO;
                kyogisya.NUMBER1 = kyogisyaUnit.NUMBER1;
                kyogisya.NUMBER2 = kyogisyaUnit.NUMBER2;
                kyogisya.KYOGISYAMEI = kyogisyaUnit.KYOGISYAMEI;
                kyogisya.KYOGISYAFLG = kyogisyaUnit.KYOGISYAFLG;
                kyogisya.SEINEN = kyogisyaUnit.SEINEN;
                kyogisya.GAKUNEN = kyogisyaUnit.GAKUNEN;
                kyogisya.KOJINSHOZOKUTIMEI = kyogisyaUnit.KOJINSYOZOKUTIMEI;
                kyogisya.SYOZOKUMEI = kyogisyaUnit.SYOZOKUMEI;
                kyogisya.SYOZOKUTIMEI = kyogisyaUnit.SYOZOKUTIMEI;

                //抗議中の競技・内訳・ラウンド（"競技,内訳,ラウンド/..."）
                string[] strKyogiList = kyogisyaUnit.EXTEND9.Split(new char[] { '/' });
                foreach (string strKyogi in strKyogiList)
                {
                    string[] strItems = strKyogi.Split(new char[] { ',' });
                    // Segments without exactly three parts are skipped. Convert.ToInt32 throws
                    // FormatException on a part that is not a number.
                    if (strItems.Length == 3)
                    {
                        int kyogiNo = Convert.ToInt32(strItems[0]);
                        int subNo = Convert.ToInt32(strItems[1]);
                        int roundNo = Convert.ToInt32(strItems[2]);
                        // Takes the first matching round. A triple with no match is dropped, and a
                        // competitor left with no rounds produces no rows.
                        int intIndex = m_AllKyogiRoundInfoList.FindIndex(
                            info => info.KYOGINO == kyogiNo && info.SUBNO == subNo && info.ROUNDNO == roundNo);
                        if (0 <= intIndex)
                        {
                            // Adds the same object held in the round list; no copy is made.
                            kyogisya.P_KYOGIROUNDINFO_LIST.Add(m_AllKyogiRoundInfoList[intIndex]);
                        }
                    }
                }

                //参加競技
                SQL_SELb800Parameters paramSanka = new SQL_SELb800Parameters();
                paramSanka.TAIKAINO = ValueTAIKAINO;
                paramSanka.KYOGISYANO = kyogisyaUnit.KYOGISYANO;
                SQL_SELb800 sqlSanka = DataPrinting.ExecuteSQL_SELb800(paramSanka);
                foreach (SQL_SELb800Unit sankaUnit in sqlSanka)
                {
                    SankaKyogiInfo sanka = new SankaKyogiInfo();
                    sanka.KYOGINO = sankaUnit.KYOGINO;
                    sanka.KYOGIMEI = sankaUnit.KYOGIMEI;
                    kyogisya.SANKAKYOGIINFO_LIST.Add(sanka);
                }

                m_P_KyogisyaInfoList.Add(kyogisya);
            }
        }

        /// <summary>
        /// 一覧出力
        /// </summary>
        /// <param name="exlExcelFile"></param>
        /// <returns>最終行</returns>
        private int OutputMainList(ExcelExClass exlExcelFile)
        {
            // Each competitor's protested round becomes two array rows: name and event on the
            // first row, prefecture, affiliation and round detail on the second.
            int intRow = 0;
            string[,] strData = new string[CS_INT_END_ROW_NO, 6];
            object[,] objData = new object[CS_INT_END_ROW_NO, 6];

            foreach (P_KyogisyaInfo kyogisya in m_P_KyogisyaInfoList)
            {
                foreach (KyogiRoundInfo kyogiRound in kyogisya.P_KYOGIROUNDINFO_LIST)
                {
                    int intCol = 0;

                    //競技者名
                    string strName = kyogisya.KYOGISYAMEI;
                    // When KYOGISYAFLG is 0, the name becomes the joined number, " ： " and the
                    // Write_Shimei text. Any other flag keeps KYOGISYAMEI as it is.
                    if (kyogisya.KYOGISYAFLG == 0)
                    {
                        strName = string.Format("{0}{1} ： ", kyogisya.NUMBER1, kyogisya.NUMBER2.ToString());
                        strName += IniCov.Write_Shimei(MyParse.TO_Char(kyogisya.KYOGISYAMEI), MyParse.TO_Char(kyogisya.GAKUNEN), MyParse.TO_Char(kyogisya.SEINEN));
                    }
                    strData[intRow, intCol] = strName;
                    //都道府県・所属
                    strData[intRow + 1, intCol] = string.Format("{0}・{1}", kyogisya.KOJINSHOZOKUTIMEI, kyogisya.SYOZOKUMEI);
                    intCol++;

                    //抗議中の競技
                    strData[intRow, intCol] = kyogiRound.KYOGIMEI;
                    // A positive SUBNO shows the sub-event name under the event; otherwise the
                    // round name is shown.
                    if (0 < kyogiRound.SUBNO)
                    {
                        strData[intRow + 1, intCol] = "(" + kyogiRound.UTIWAKE_SYUMOKUMEI + ")";
                    }
                    else
                    {
                        strData[intRow + 1, intCol] = "(" + kyogiRound.ROUNDMEI + ")";
                    }

                    //その他の参加競技
                    foreach (SankaKyogiInfo sanka in kyogisya.SANKAKYOGIINFO_LIST)
                    {
                        // Skips the protested event and stops once column 5 is filled. For
                        // example, with protested 101 and events 101 to 106, events 102 to 105
                        // fill columns 2 to 5 and 106 is dropped.
                        if (kyogiRound.KYOGINO != sanka.KYOGINO && intCol < CS_INT_RIGHT_END_COLUMN_NO - 1)
                        {
                            intCol++;
                            strData[intRow, intCol] = sanka.KYOGIMEI;
                        }
                    }

                    intRow += 2;
                    // Draws a border under the entry's second row. The first entry occupies sheet
                    // rows 7 and 8, intRow is then 2, and the line goes at row 8.
                    exlExcelFile.Line(intRow + 6, 1, intRow + 6, 6);
                }
            }

            for (int i = 0; i < intRow; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // Copies only the filled rows into the object grid that AllWrite takes; cells
                    // never set stay null.
                    objData[i, j] = strData[i, j];
                }
            }
            exlExcelFile.AllWrite(CS_STR_OUTPUT_CELL, intRow, 6, objData);
            // Converts the array row count to the last sheet row, using the plus-7 offset minus
            // one.
            return intRow + 6;
        }

        /// <summary>
        /// 競技ラウンド情報
        /// </summary>
        private class KyogiRoundInfo
        {
            /// <summary>
            /// A round is identified by the combination of KYOGINO, SUBNO and ROUNDNO, which the
            /// EXTEND9 lookup matches.
            /// </summary>
            public int KYOGINO { get; set; }
            public string KYOGIMEI { get; set; }
            public int SUBNO { get; set; }
            public string UTIWAKE_SYUMOKUMEI { get; set; }
            public int ROUNDNO { get; set; }
            public string ROUNDMEI { get; set; }
        }

        /// <summary>
        /// 参加競技情報
        /// </summary>
        private class SankaKyogiInfo
        {
            public int KYOGINO { get; set; }
            public string KYOGIMEI { get; set; }
        }

        /// <summary>
        /// 抗議中競技者情報
        /// </summary>
        private class P_KyogisyaInfo
        {
            public int KYOGISYANO { get; set; }
            public string NUMBER1 { get; set; }
            public int NUMBER2 { get; set; }
            public string KYOGISYAMEI { get; set; }
            public int KYOGISYAFLG { get; set; }
            public string SEINEN { get; set; }
            public string GAKUNEN { get; set; }
            public string KOJINSHOZOKUTIMEI { get; set; }
            public string SYOZOKUMEI { get; set; }
            public string SYOZOKUTIMEI { get; set; }
            /// <summary>
            /// Both lists are created with the object, so rows can be added without null checks.
            /// </summary>
            public List<KyogiRoundInfo> P_KYOGIROUNDINFO_LIST = new List<KyogiRoundInfo>();
            public List<SankaKyogiInfo> SANKAKYOGIINFO_LIST = new List<SankaKyogiInfo>();
        }
    }
}
