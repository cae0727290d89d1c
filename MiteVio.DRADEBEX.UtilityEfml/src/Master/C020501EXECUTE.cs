/*
 * Produces the comment master list spreadsheet. It picks the .xls or .xlsx template path, runs the
 * SEL0125 query, and sorts the rows by the inherited order field. It then writes five columns per
 * row from row 5 downward, sets the print area and finishes the file through EndJob. On any
 * exception it disposes the Excel object and rethrows.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using QueryEvaluators = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
	class C020501EXECUTE : BaseInfo
	{
		#region  "定数"
		/// <summary>
		/// Sheet columns written per data row; column 3 is never written here.
		/// </summary>
		private const int CS_CLM_PRINT_NO = 1;              // 帳票並びNo
		private const int CS_CLM_COMMENT_NO = 2;              // コメントNo
		private const int CS_CLM_COMMENT_RYAKU = 4;              // ｺﾒﾝﾄ
		private const int CS_CLM_COMMENT_IMI = 5;              // 意味
		private const int CS_CLM_BIKO = 6;              // 備考

		/// <summary>
		/// First data row; the row above it gets a line drawn before the loop.
		/// </summary>
		private const int CS_FIRST_ROW = 5;              // リストの初行
		#endregion

		internal void Execute()
		{
			ExcelExClass exlXlsMakeFile = null;
			try
			{
				// エクセルファイル名編集
				string strFilePath = "\\Master\\020501進出コメント一覧.xls";
				if (PrimaryGears.OfficeVersionXlsx)
				{
					strFilePath = "\\Master\\020501進出コメント一覧.xlsx";
				}
				// DataSet取得
				QueryEvaluators.SQL_SEL0125 SQL0125 = MasterMaintenance.ExecuteSQL_SEL0125();
				DataTable dtbList = SQL0125.ResultSet.Tables[0];
				// Sortを行う
				DataView dtvSort = new DataView(dtbList);
				// DataView.Sort accepts "Field DESC"; the suffix is appended to the inherited
				// field value itself, so the field keeps it after this call.
				if (ValueOrderByAsc == false)
				{
					ValueOrderByField += " DESC";
				}
				dtvSort.Sort = ValueOrderByField;
				// ExcelFileを開く
				exlXlsMakeFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(strFilePath), GetOutPath(strFilePath));
				exlXlsMakeFile.Open();
				// DataSetより取得をする為ループ
				int RowCount = dtvSort.Count;
				int CurrentRow = CS_FIRST_ROW;
				// Draws a line on row 4, just above the first data row, spanning columns 1 to 6.
				exlXlsMakeFile.Line(CurrentRow - 1, CS_CLM_PRINT_NO, CurrentRow - 1, CS_CLM_BIKO);
				for (int i = 0; i < RowCount; i++)
				{
					exlXlsMakeFile.Write(CurrentRow, CS_CLM_PRINT_NO, MyParse.TO_Char(dtvSort[i].Row["PRINTNO"]));
					exlXlsMakeFile.Write(CurrentRow, CS_CLM_COMMENT_NO, MyParse.TO_Char(dtvSort[i].Row["COMMENTNO"]));
					exlXlsMakeFile.Write(CurrentRow, CS_CLM_COMMENT_RYAKU, MyParse.TO_Char(dtvSort[i].Row["COMMENTRYAKU"]));
					exlXlsMakeFile.Write(CurrentRow, CS_CLM_COMMENT_IMI, MyParse.TO_Char(dtvSort[i].Row["COMMENTIMI"]));
					exlXlsMakeFile.Write(CurrentRow, CS_CLM_BIKO, MyParse.TO_Char(dtvSort[i].Row["BIKO"]));

					CurrentRow++;
				}
				// The loop leaves CurrentRow one past the last written row. With three rows, rows
				// 5–7 are written, CurrentRow reaches 8 and becomes 7. With no rows it becomes 4.
				CurrentRow--;
				// 印刷範囲の設定
				exlXlsMakeFile.SetPrintArea(1, 4, CS_FIRST_ROW, 1, CurrentRow, 6);
				// 終了処理
				exlXlsMakeFile.EndJob(ValueCyohyoID);
				// Cleared once EndJob returns, so the catch block disposes the file only if a step
				// up to and including EndJob threw.
				exlXlsMakeFile = null;

			}
			catch (Exception ex)
			{
				if ((exlXlsMakeFile) != null)
				{
					exlXlsMakeFile.Dispose();
				}
				exlXlsMakeFile = null;
				throw ex;
			}

		}
	}

}
