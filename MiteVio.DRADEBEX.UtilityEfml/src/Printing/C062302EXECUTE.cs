/*
 * Copies the 062302 template to the file named by ValueAllProgramResultSavePath and
 * ValueAllProgramResultFileName, writes no cells, and calls EndJob; if anything fails, the
 * workbook is disposed and the exception rethrown.
 */
using System;
using System.Windows.Forms;
using System.IO;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.ClientUtilities;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    class C062302EXECUTE : BaseExecute
    {
        /// <summary>
        /// 全競技リザルトリスト印刷を行います。
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass objExcelFile = null;

            try
            {
                // EXCELクラスの生成（テンプレートＥＸＣＥＬファイルを指定する）
                // 全プログラム・リザルトのパスはそのままで。
                string result = System.IO.Path.Combine(ValueAllProgramResultSavePath, ValueAllProgramResultFileName);
                string templatePath =  "\\Printing\\062302全競技リザルトリスト.xls";
                // When PrimaryGears.OfficeVersionXlsx is set, the .xlsx template is used; the
                // output path is the same either way.
                if(PrimaryGears.OfficeVersionXlsx)
                {
                    templatePath = "\\Printing\\062302全競技リザルトリスト.xlsx";
                }
                objExcelFile = new ExcelExClass(ValueOutputFlg,
                  GetTempletePath(templatePath), 
                  result);
                objExcelFile.Open();

                // 印刷指示情報書き込み
                objExcelFile.EndJob(ValueCyohyoID);

                // Cleared after EndJob so the catch block disposes only an unfinished workbook.
                objExcelFile = null;
            }
            catch (Exception ex)
            {
                if (objExcelFile != null) { objExcelFile.Dispose(); }
                objExcelFile = null;

                throw ex;
            }
        }
    }
}
