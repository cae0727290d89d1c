/*
 * Builds a list sheet from the SELa008 query. Rows are sorted by the caller's order field,
 * descending when not ascending, and each becomes one sheet row from row 5. Number fields go in
 * columns 1 and 2, and name and kana in columns 4 and 5. The print area ends at the last written
 * row before EndJob; if anything fails, the workbook is disposed and the error rethrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
	/// <summary>
	/// C020401Execute の概要の説明
	/// </summary>
	internal class C020401EXECUTE : BaseInfo
	{
		#region フィールド
		const int ExcelFirstRow = 5;
		const int ExcelColPrintNo = 1;
		const int ExcelColSyozokutiNo = 2;
		const int ExcelColSyozokutiMei = 4;
		const int ExcelColSyozokutiKana = 5;
		#endregion

		#region メソッド-----------------------------------------------------
		/// <summary>
		/// 【物理名】：C020401Execute
		/// 【論理名】：
		/// 【機能　】：
		/// 【引数　】：なし
		/// 【戻り値】：なし
		/// 【補足　】：
		/// </summary>
		internal void Execute()
		{
			ExcelExClass exlBook = null;

			try
			{
				BaseInfo.prFlgItem intOutSaki;
				intOutSaki = ValueOutputFlg;
				string strSortColName;
				bool OrderByAsc = ValueOrderByAsc;

				#region SQLパラメータ
				SQL_SELa008 sSELa008 = PrintForMasterMaintenance.ExecuteSQL_SELa008();
				#endregion

				DataTable dtbBasyo = sSELa008.ResultSet.Tables[0];
				DataView dtvBasyoOrderbyKana;

				#region 初期化
				dtvBasyoOrderbyKana = new DataView(dtbBasyo);
				#endregion

				strSortColName = ValueOrderByField;
				if(!OrderByAsc)
				{
					strSortColName += " DESC";
				}

				// DataView takes the sort string as is, so it must name a column of the query
				// result.
				dtvBasyoOrderbyKana.Sort = strSortColName;

				exlBook = new ExcelExClass(
						intOutSaki
					  , GetTempletePath(@"\Master\020401所属地一覧.xls")
					  , GetOutPath(@"\Master\020401所属地一覧.xls"));

				exlBook.Open();


				exlBook.SheetsSelect(1);

				int intMaxRow = dtvBasyoOrderbyKana.Count;
				int intWorkRow = 0;
				int intRow = 5;

				// The line on row 4 marks the top of the data block, across columns 1 to 5.
				exlBook.Line(intRow - 1, 1, intRow - 1, 5);

				// Name and kana use the longer Write overload with left alignment and
				// CellFormat.Text, and each cell is then passed to TextFit.
				for(int n = 0; n < intMaxRow; n++)
				{
					#region 行 粒ごとに値をセット

					//印刷順
					exlBook.Write(intRow, 1, MyParse.TO_Char(dtvBasyoOrderbyKana[intWorkRow].Row["PRINTNO"]));

					//所属地番号番号
					exlBook.Write(intRow, 2, MyParse.TO_Char(dtvBasyoOrderbyKana[intWorkRow].Row["SYOZOKUTINO"]));

					//所属地名
					exlBook.Write(
						intRow, 
						4,
						MyParse.TO_Char(dtvBasyoOrderbyKana[intWorkRow].Row["SYOZOKUTIMEI"]),
						8,
						false,
						Excel.XlHAlign.xlHAlignLeft,
						ExcelBaseClass.CellFormat.Text
						);

					exlBook.TextFit(intRow, 4);

					//所属地カナ
					exlBook.Write(
						intRow, 
						5,
						MyParse.TO_Char(dtvBasyoOrderbyKana[intWorkRow].Row["SYOZOKUTIKANA"]),
						8,
						false,
						Excel.XlHAlign.xlHAlignLeft,
						ExcelBaseClass.CellFormat.Text
						);

					exlBook.TextFit(intRow, 5);

					#endregion

					//次の行を処理する為にｶｳﾝﾄ1up
					intRow++;
					intWorkRow++;
				}

				// intRow now names the last written row, where the print area stops. An empty
				// result leaves it at 4.
				intRow--;
				#region 印刷範囲指定
				exlBook.SetPrintArea(
					1, 
					4,
					5,
					1,
					intRow,
					5
					);
				#endregion

				exlBook.EndJob(
					   ValueCyohyoID
					  );

				exlBook = null;
			}
			catch (Exception ex)
			{
				// Disposes the workbook only if it was created, then rethrows.
				if(exlBook != null)
				{
					exlBook.Dispose();
				}
				exlBook = null;

				throw ex;
			}
		}
		#endregion
	}
}
