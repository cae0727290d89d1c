/*
 * Builds the sheet for a list report. It picks a template name ending in .xls, or in .xlsx when
 * PrimaryGears.OfficeVersionXlsx is true, and reads rows through
 * MasterMaintenance.ExecuteSQL_SEL011f. It sorts them by the order settings in BaseInfo and writes
 * PRINTNO, KUBUNNO, KUBUNMEI and BIKO into columns 1, 2, 4 and 5 from row 5 down. The print area
 * and EndJob follow, and any exception disposes the workbook before being rethrown.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    using System;
    using System.Data;

    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

    /// <summary>
    /// c020601 : 障がい区分一覧
    /// クラス：MiteVio.DRADEBEX.UtilityEfml.master.C020601EXECUTE
    /// ＤＬＬ：GarviLix.dll
    /// 処理概要：障がい区分一覧印刷を行う。
    /// </summary>
    internal class C020601EXECUTE : BaseInfo
    {
        /// <summary>
        /// row : 印刷順列
        /// </summary>
        private const int CS_CLM_PRINT_NO = 1;
        /// <summary>
        /// kubun : 区分番号列
        /// </summary>
        private const int CS_CLM_KUBUN_NO = 2;
        /// <summary>
        /// meisyou : 区分名列
        /// </summary>
        private const int CS_CLM_KUBUNMEI = 4;
        /// <summary>
        /// biko : 備考列
        /// </summary>
        private const int CS_CLM_BIKO = 5;
        /// <summary>
        /// first : 最初行
        /// </summary>
        private const int CS_FIRST_ROW = 5;
        /// <summary>
        /// 障がい区分一覧印刷実行
        /// </summary>
        internal void Execute()
        {
            ExcelExClass xls = null;

            try
            {
                // マスター用でExcelのバージョンによって拡張子を変更させるため定数から変数に変更
                string strcyohyoname = "\\Master\\020601障がい区分一覧.xls";
                // The same relative name feeds both the template and the output lookup, so the
                // output file keeps the template's extension.
                if (MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.OfficeVersionXlsx == true)
                {
                    strcyohyoname = "\\Master\\020601障がい区分一覧.xlsx";
                }

                // 障がい区分データ取得
                SQL_SEL011f sel011F = MasterMaintenance.ExecuteSQL_SEL011f();

                DataTable dt = sel011F.ResultSet.Tables[0];
                DataView dv = new DataView(dt);
                if (this.ValueOrderByAsc == false)
                {
                    // This appends to the inherited field itself rather than a local copy, so the
                    // " DESC" suffix is still on ValueOrderByField after Execute returns.
                    this.ValueOrderByField = this.ValueOrderByField + " DESC";
                }
                dv.Sort = this.ValueOrderByField;

                // --------------------------------------
                // テンプレートから環境変数で
                // 指定されているパスに出力する
                // --------------------------------------
                xls = new ExcelExClass(
                            this.ValueOutputFlg,
                            this.GetTempletePath(strcyohyoname),
                            this.GetOutPath(strcyohyoname));
                
                // xlsをオープン
                xls.Open();

                int cntDataView = dv.Count;
                // Data starts on row 5, and the border on row 4 spans columns 1 to 5.
                int row = CS_FIRST_ROW;

                // 罫線
                xls.Line(row - 1, 1, row - 1, 5);

                // Excelへの書込み
                for (int index = 0; index < cntDataView; index++)
                {
                    // 印刷順
                    xls.Write(row, CS_CLM_PRINT_NO, MyParse.TO_Char(dv[index].Row["PRINTNO"]));

                    // 区分No.
                    xls.Write(row, CS_CLM_KUBUN_NO, MyParse.TO_Char(dv[index].Row["KUBUNNO"]));

                    // 区分名
                    xls.Write(row, CS_CLM_KUBUNMEI, MyParse.TO_Char(dv[index].Row["KUBUNMEI"]));

                    // 備考
                    xls.Write(row, CS_CLM_BIKO, MyParse.TO_Char(dv[index].Row["BIKO"]));

                    // Each record takes one row; column 3 is left empty.
                    row++;
                }
                // Steps back from one past the last record to the last written row. For example,
                // two records fill rows 5 and 6 and row ends at 6.
                row = row - 1;

                // 印刷タイトルの設定
                xls.SetPrintArea(1, 4, 5, 1, row, 5);

                /* ブックの保存 */
                xls.EndJob(this.ValueCyohyoID);

                // XLSのクラス解放
                xls = null;
            }
            catch (Exception e)
            {
                // Null if the path lookup or the query threw before the workbook object was built.
                if (xls != null)
                {
                    xls.Dispose();
                }
                xls = null;

                throw e;
            }
        }
    }
}
