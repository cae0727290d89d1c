/*
 * Builds the 020701 disability age category list as an Excel workbook. Execute reads every
 * category row from the SQL_SEL0120 master query and sorts them with the base class's order-by
 * settings. It copies print order, category number, category name and remarks into consecutive
 * template rows starting at row 5, then sets the print area and hands the file to EndJob. On any
 * exception the open workbook is disposed and the exception is rethrown.
 */
using System;
using System.Data;
using PrimaryGears = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MasterMaintenance = MiteVio.DRADEBEX.CoreGadgets.DataAccess.MasterMaintenance;
using SQL_SEL = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// <summary>
    /// 020701：障がい年齢区分一覧表
    /// </summary>
    internal class C020701EXECUTE : BaseInfo
    {
        #region 定数
        /// <summary>
        /// 項目別列番号（印刷順）
        /// </summary>
        private const Int32 CS_CLM_PRINT_NO = 1;
        /// <summary>
        /// 項目別列番号（区分番号）
        /// </summary>
        private const Int32 CS_CLM_KUBUN_NO = 2;
        /// <summary>
        /// 項目別列番号（区分名）
        /// </summary>
        private const Int32 CS_CLM_KUBUNMEI = 4;
        /// <summary>
        /// 項目別列番号（備考）
        /// </summary>
        private const Int32 CS_CLM_BIKO = 5;
        /// <summary>
        /// 見出し行の次の行の行番号
        /// </summary>
        private const Int32 CS_FIRST_ROW = 5;
        #endregion

        /// <summary>
        /// 一覧表作成
        /// </summary>
        internal void Execute()
        {
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass mExcelFile = null;

            try
            {
                //雛型Excelファイル名
                String strExcelTemplateFileName = @"\Master\020701障がい年齢区分一覧.xls";
                // The .xlsx template replaces the .xls one only when the OfficeVersionXlsx flag is
                // set.
                if (PrimaryGears.OfficeVersionXlsx)
                {
                    strExcelTemplateFileName = @"\Master\020701障がい年齢区分一覧.xlsx";
                }

                // Only the first table of the query result is listed, in the order given by the
                // view's sort expression.
                SQL_SEL.QueryEvaluators.SQL_SEL0120 objResult = MasterMaintenance.ExecuteSQL_SEL0120();
                DataTable stcDT2 = objResult.ResultSet.Tables[0];
                DataView dvw = new DataView(stcDT2);

                // A descending sort is expressed by appending " DESC" to the DataView sort
                // expression, so for example "PRINTNO" becomes "PRINTNO DESC".
                if (!this.ValueOrderByAsc) this.ValueOrderByField += " DESC";

                dvw.Sort = this.ValueOrderByField;

                // The template path and the output path are both derived from the same relative
                // file name chosen above.
                mExcelFile = new Common.Xls.ExcelExClass(this.ValueOutputFlg, GetTempletePath(strExcelTemplateFileName), GetOutPath(strExcelTemplateFileName));
                mExcelFile.Open();

                Int32 iRecNum = dvw.Count;
                Int32 intExcelRow = CS_FIRST_ROW;

                // Row 4 (CS_FIRST_ROW - 1) is the heading row, and its rule spans columns 1 to 5
                // before any data is written.
                mExcelFile.Line(intExcelRow - 1, CS_CLM_PRINT_NO, intExcelRow - 1, CS_CLM_BIKO);

                // Column 3 is never written: the category number goes to column 2 and the name to
                // column 4.
                for (Int32 i = 0; i < iRecNum; i++)
                {
                    mExcelFile.Write(intExcelRow, CS_CLM_PRINT_NO, MyParse.TO_Char(dvw[i].Row["PRINTNO"]));
                    mExcelFile.Write(intExcelRow, CS_CLM_KUBUN_NO, MyParse.TO_Char(dvw[i].Row["KUBUNNO"]));
                    mExcelFile.Write(intExcelRow, CS_CLM_KUBUNMEI, MyParse.TO_Char(dvw[i].Row["KUBUNMEI"]));
                    mExcelFile.Write(intExcelRow, CS_CLM_BIKO, MyParse.TO_Char(dvw[i].Row["BIKO"]));
                    intExcelRow += 1;
                }

                // After the loop the row points one past the last record. Stepping back leaves the
                // last data row, or row 4 when there were no records, as the bottom of the print
                // area.
                intExcelRow -= 1;
                mExcelFile.SetPrintArea(1, 4, 5, 1, intExcelRow, CS_CLM_BIKO);
                mExcelFile.EndJob(this.ValueCyohyoID);
                mExcelFile = null;
            }
            catch (Exception ex)
            {
                // Disposal here only happens on failure, while the workbook reference is still
                // held.
                if (mExcelFile != null)
                {
                    mExcelFile.Dispose();
                }
                mExcelFile = null;
                throw ex;
            }
        }
    }
}
