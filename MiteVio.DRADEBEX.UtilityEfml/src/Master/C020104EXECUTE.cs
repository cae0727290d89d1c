/*
 * Builds a list sheet of the points whose kind is Section. The Section code is read from LapKinds
 * and passed to the SELa003 query. The rows are sorted by the caller's order field, descending
 * when not ascending. Each row is written to one sheet row from row 5, in columns 1, 2, 4, 5 and
 * 6. The print area then ends at the last written row and EndJob finishes the output; if anything
 * fails, the workbook is disposed and the error rethrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
	/// <summary>
	/// C020104Execute の概要の説明
	/// </summary>
	internal class C020104EXECUTE : BaseInfo
	{
		#region フィールド
		const int ExcelFirstRow = 5;
		const int ExcelColPrintNo = 1;
		const int ExcelColChukeiNo = 2;
		const int ExcelColChukeiMei = 4;
		const int ExcelColChukeiKana = 5;
		const int ExcelColBikou = 6;
		#endregion

		#region メソッド-----------------------------------------------------
		/// <summary>
		/// 【物理名】：C020104Execute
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
				string strSortColName;
				BaseInfo.prFlgItem intOutSaki;
				intOutSaki = ValueOutputFlg;
				bool OrderByAsc = ValueOrderByAsc;

				#region SQLパラメータ
				LapKinds lapKinds = new LapKinds();

				SQL_SELa003Parameters sSELa003Parameters = new SQL_SELa003Parameters();
				// Restricts the query to rows whose KUBUNFLG matches the Section code from the
				// LapKinds XML group.
				sSELa003Parameters.KUBUNFLG  = lapKinds.GetCode(LapKinds.ID_Section);

				SQL_SELa003 sSELa003 = PrintForMasterMaintenance.ExecuteSQL_SELa003(sSELa003Parameters);
				#endregion

				DataTable dtbChukei = sSELa003.ResultSet.Tables[0];
				DataView dtvChukeiOrderByKana;

				#region 初期化
				dtvChukeiOrderByKana = new DataView(dtbChukei);
				#endregion

				strSortColName = ValueOrderByField;
				// Example: an order field "PRINTNO" sorts ascending, or becomes "PRINTNO DESC"
				// when OrderByAsc is false.
				if(!OrderByAsc)
				{
					strSortColName += " DESC";
				}

				dtvChukeiOrderByKana.Sort = strSortColName;

				exlBook = new ExcelExClass(
						intOutSaki
					  , GetTempletePath(@"\Master\020104中継所一覧.xls")
					  , GetOutPath(@"\Master\020104中継所一覧.xls"));

				exlBook.Open();


				exlBook.SheetsSelect(1);

				int intMaxRow = dtvChukeiOrderByKana.Count;
				int intWorkRow = 0;
				int intRow = 5;

				// Draws the line on row 4, directly above the first data row.
				exlBook.Line(intRow - 1, 1, intRow - 1, 6);

				// intWorkRow moves in step with n, so view row k lands on sheet row 5 + k.
				for(int n = 0; n < intMaxRow; n++)
				{
					#region 行 粒ごとに値をセット

					//印刷順
					exlBook.Write(intRow, 1, MyParse.TO_Char(dtvChukeiOrderByKana[intWorkRow].Row["PRINTNO"]));

					//地点番号
					exlBook.Write(intRow, 2, MyParse.TO_Char(dtvChukeiOrderByKana[intWorkRow].Row["LAPNO"]));

					//地点名
					exlBook.Write(
						intRow, 
						4,
						MyParse.TO_Char(dtvChukeiOrderByKana[intWorkRow].Row["LAPMEI"]));

					exlBook.TextFit(intRow, 4);

					//地点カナ
					exlBook.Write(
						intRow, 
						5,
						MyParse.TO_Char(dtvChukeiOrderByKana[intWorkRow].Row["LAPKANA"]));

					exlBook.TextFit(intRow, 5);

					//備考
					exlBook.Write(
						intRow, 
						6,
						MyParse.TO_Char(dtvChukeiOrderByKana[intWorkRow].Row["BIKOU"])
 						);

					#endregion

					//次の行を処理する為にｶｳﾝﾄ1up
					intRow++;
					intWorkRow++;
				}
			
				// Steps back to the last written row. With no rows, the loop is skipped and intRow
				// ends at 4.
				intRow--;
				#region 印刷範囲指定
				exlBook.SetPrintArea(
					1, 
					4,
					5,
					1,
					intRow,
					6
					);
				#endregion

				exlBook.EndJob(
					   ValueCyohyoID
					  );

				exlBook = null;
			}
			catch (Exception ex)
			{
				// Disposes only a workbook that was created, then rethrows.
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
