/*
 * Turns a search-result DataSet into a list of per-event print parameters for one report form. The
 * constructor fixes the form, the log title and the function ID. ResultSet must be assigned before
 * GetKyogiList runs, because GetKyogiList reads the first table of that DataSet. GetKyogiList
 * makes one ParamKyogi for each distinct print-type, meet, event and sub-number combination,
 * copies the shared output settings from the base class into it, and then feeds it the round
 * numbers of every matching row.
 */
using System.Collections.Generic;
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    public class C06Parameter : BaseInfo
    {
        #region プロパティ

        /// <summary>
        /// 出力区分
        /// </summary>
        internal PrintingForm OutputForm
        {
            get
            {
                // Returns the same flag that the constructor stored, so it reflects the form
                // chosen when the instance was built.
                return base.PrintingFormFLG;
            }
        }

        /// <summary>
        /// 検索結果データセットを設定する
        /// </summary>
        public DataSet ResultSet
        {
            set
            {
                base.ValueDataSet = value;
            }
        }

        #endregion

        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        /// <remarks>出力する帳票区分を指定して印刷パラメータを初期化します</remarks>
        /// <param name="prfParamPrintingFormFLG">帳票区分</param>
        public C06Parameter(BaseInfo.PrintingForm prfParamPrintingFormFLG)
        {
            base.LogTitle = "印刷";
            base.ValueKinoID = BaseInfo.KinoItem.Printing;
            base.PrintingFormFLG = prfParamPrintingFormFLG;
        }

        /// <summary>
        /// 印刷帳票ワーク作成クラスを利用して作成したリスト情報から
        /// 印刷処理実行に必要な競技情報生成する
        /// </summary>
        /// <returns>競技情報リスト</returns>
        internal List<ParamKyogi> GetKyogiList()
        {
            int intTaikaiNo;
            int intKyogiNo;
            int intSubNo;
            int intPrintType;
            int intRoundNo;
            int intLapNo;
            int intKumiNo;
            DataRow dr;
            DataRow drSub;

            // Only table 0 is read. The sort also decides the order of the distinct rows built
            // below, and so the order of the returned list.
            DataView dvKyogi = new DataView(base.ValueDataSet.Tables[0]);
            dvKyogi.Sort = "TAIKAINO,KYOGINO,SUBNO";

            // The true argument removes duplicates over the four columns. For example, rows
            // (1,1,0,round 1) and (1,1,0,round 2) with the same print type collapse into one row,
            // which becomes one ParamKyogi.
            DataTable dtWork = dvKyogi.ToTable(true, new string[] { "PRINTTYPE", "TAIKAINO", "KYOGINO", "SUBNO" });
            DataView dvWork = new DataView(dtWork);

            List<ParamKyogi> prkKyogis = new List<ParamKyogi>();

            MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents AthleticEvents
                = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents();
            AthleticEvents.GetCode("Mixed");

            // ユニークな大会,競技,種目,セットの組み合わせを取得
            for (int Cnt = 0; Cnt < dvWork.Count; Cnt++)
            {
                dr = dvWork[Cnt].Row;
                intPrintType = MyParse.TO_Int(dr["PRINTTYPE"]);
                intTaikaiNo = MyParse.TO_Int(dr["TAIKAINO"]);
                intKyogiNo = MyParse.TO_Int(dr["KYOGINO"]);
                intSubNo = MyParse.TO_Int(dr["SUBNO"]);

                // Exactly one item is added per pass, so index Cnt always addresses the item just
                // added.
                prkKyogis.Add(new ParamKyogi());
                prkKyogis[Cnt].TAIKAINO = intTaikaiNo;
                prkKyogis[Cnt].KYOGINO = intKyogiNo;
                prkKyogis[Cnt].SUBNO = intSubNo;
                prkKyogis[Cnt].SetPrintType(intPrintType);
                prkKyogis[Cnt].PrintFLG = ValueOutputFlg;
                prkKyogis[Cnt].HtmlOutputPath = ValueHtmlOutputPath;
                prkKyogis[Cnt].AllProgramResultFileName = ValueAllProgramResultFileName;
                prkKyogis[Cnt].AllProgramResultOutputPath = ValueAllProgramResultSavePath;
                prkKyogis[Cnt].AllProgramResultOutputLastFlg = ValueAllProgramResultOutputLast;
                prkKyogis[Cnt].ExcelOutputSavePath = ValueExcelOutputSavePath;
                prkKyogis[Cnt].KirokuTaniKind = ValueKirokuTani;
                // The mixed-total setting is copied only when SUBNO is positive. When SUBNO is
                // zero or negative, the item keeps whatever default ParamKyogi gives it.
                if (0 < intSubNo)
                    prkKyogis[Cnt].MixedTotaleFlgKind = ValueMixedTotalFlg;
                prkKyogis[Cnt].KAITEI_FLG = ValueKaitei;
                prkKyogis[Cnt].REPRINT_FLG = ValueRePrint;
                prkKyogis[Cnt].PRINTOBSERVER_FLG = ValuePrintObserverFlg;

                // 印刷オブジェクト生成前のデータフィルタ処理
                dvKyogi.RowFilter = string.Format("PRINTTYPE = {0} AND TAIKAINO = {1} AND KYOGINO = {2} AND SUBNO = {3}",
                    intPrintType, intTaikaiNo, intKyogiNo, intSubNo);
                // FilterItems runs once per matching source row, so a group with three rows makes
                // three calls.
                for (int SubCnt = 0; SubCnt < dvKyogi.Count; SubCnt++)
                {
                    drSub = dvKyogi[SubCnt].Row;
                    intRoundNo = MyParse.TO_Int(drSub["ROUNDNO"]);

                    // The calendar list (its rows carry KUMINO and LAPNO) is filtered by round,
                    // heat and lap; other forms are filtered by round only.
                    if (PrintingForm.Calendar == base.PrintingFormFLG)
                    {
                        intKumiNo = MyParse.TO_Int(drSub["KUMINO"]);
                        intLapNo = MyParse.TO_Int(drSub["LAPNO"]);

                        prkKyogis[Cnt].FilterItems(intRoundNo, intKumiNo, intLapNo);
                    }
                    else
                    {
                        prkKyogis[Cnt].FilterItems(intRoundNo);
                    }
                }
            }

            // If the first table has no rows, the list comes back empty.
            return prkKyogis;
        }
    }
}
