/*
 * Copies the batch-output template to ValueExcelOutputSavePath under
 * ValueAllProgramOrganizationFileName without writing any cells. It opens the workbook from the
 * template path and hands it straight to EndJob.
 */
using System.IO;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{

	///' <summary>
	///' 全番組組分一括出力クラス
	///' </summary>
	///' <remarks> </remarks>
	internal class C050601EXECUTE : BaseExecute
	{
		///' <summary>
		///' テンプレートを出力先に保存する。
		///' </summary>
		///' <remarks> </remarks>
		internal void TEMPLATE_FILE_SAVE()
		{
			ExcelExClass exlExcelFile = null;
			try
			{
                //出力ファイルパス
                string strSavePath = Path.Combine(ValueExcelOutputSavePath, ValueAllProgramOrganizationFileName);

                //テンプレートパス
                string templateFileName = "\\ProgramOrganization\\050601番組編成組分一括出力.xls";
                // The .xlsx template is used instead of the .xls one when
                // PrimaryGears.OfficeVersionXlsx is set.
                if (PrimaryGears.OfficeVersionXlsx)
                {
                    templateFileName = "\\ProgramOrganization\\050601番組編成組分一括出力.xlsx";
                }
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(templateFileName), strSavePath);

				exlExcelFile.Open();


				// Nothing is written between Open and EndJob, so the saved file holds the
				// template's contents.
				exlExcelFile.EndJob(ValueCyohyoID);

				exlExcelFile = null;


			}
			catch (System.Exception ex)
			{
				// The workbook is disposed on failure before the exception is passed on.
				if ((exlExcelFile != null))
				{
					exlExcelFile.Dispose();
				}
				exlExcelFile = null;
				throw ex;
			}
		}
	}


}
