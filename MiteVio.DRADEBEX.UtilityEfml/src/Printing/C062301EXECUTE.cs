/*
 * Produces the all-events program list as an Excel job. It picks the template, switching to the
 * .xlsx file when PrimaryGears.OfficeVersionXlsx is set, opens it against the output path and
 * passes it to EndJob under the report ID, writing no cells here.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using System.IO;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 全競技プログラムリスト
    /// </summary>
    internal class C062301EXECUTE : UtilityEfml.Printing.BaseExecute
    {
        /// <summary>
        /// 出力処理
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass exlFile = null;

            try
            {
                // The output location is the configured save folder joined with the configured
                // file name, not the template's name.
                string strExcelOutPutFileFullPath = Path.Combine(base.ValueAllProgramResultSavePath, base.ValueAllProgramResultFileName);

                string xlsTemplateFilePath = "\\Printing\\062301全競技プログラムリスト.xls";

                // 2013(lsx)バージョン以降判定
                if (CoreGadgets.PrimaryGears.OfficeVersionXlsx)
                {
                    xlsTemplateFilePath = "\\Printing\\062301全競技プログラムリスト.xlsx";
                }

                exlFile = new ExcelExClass(this.ValueOutputFlg, GetTempletePath(xlsTemplateFilePath), strExcelOutPutFileFullPath);

                exlFile.Open();

                exlFile.EndJob(ValueCyohyoID);

                exlFile = null;
            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed if it was created, and the exception is
                // rethrown to the caller.
                if (exlFile != null)
                {
                    exlFile.Dispose();
                }

                exlFile = null;

                throw ex;
            }
        }
    }
}
