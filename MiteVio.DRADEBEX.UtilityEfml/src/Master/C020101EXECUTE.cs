/*
 * Builds the event list sheet from an Excel template. Three master queries are loaded and all
 * three views are sorted by the caller's order field, descending when not ascending. The lap view
 * is walked once with a cursor. Each pass writes one event's fields from the cursor row, reads
 * that event's counts from the other two views, and consumes that many lap rows as names in
 * columns 10 to 14. If anything fails, the workbook is disposed and the error is rethrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ArrayList = System.Collections.ArrayList;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;


namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
	/// <summary>
	/// C020101Execute の概要の説明
	/// </summary>
	internal class C020101EXECUTE : BaseInfo
	{
		#region フィールド
		/// <summary>
		/// Sheet layout: data starts on row 5, and columns 10 to 14 hold up to five names per sheet
		/// row.
		/// </summary>
		const int ExcelFirstRow = 5;
		const int ExcelColOutNo = 1;
		const int ExcelColSyumokuNo = 2;
		const int ExcelColSyumokuMei = 4;
		const int ExcelColSyumokuKana = 5;
		const int ExcelColKirokuKbn = 6;
		const int ExcelColSyumokuKbn = 7;
		const int ExcelColKonsei = 8;
		const int ExcelColKomokusu = 9;
		const int ExcelColLapFiest = 10;
		const int ExcelColLapEnd = 14;
		#endregion

		#region メソッド-----------------------------------------------------
		/// <summary>
		/// 【物理名】：C020101Execute
		/// 【論理名】：種目一覧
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
				#region 変数初期化
				BaseInfo.prFlgItem intOutSaki;
				intOutSaki = ValueOutputFlg;
				string strSortColName;
				bool OrderByAsc = ValueOrderByAsc;

				#endregion

				#region SQLパラメータ
				SQL_SELa009 sSELa009 = PrintForMasterMaintenance.ExecuteSQL_SELa009();
				SQL_SELa002 sSELa002 = PrintForMasterMaintenance.ExecuteSQL_SELa002();
				SQL_SELa001 sSELa001 = PrintForMasterMaintenance.ExecuteSQL_SELa001();
				#endregion

				DataTable dtbShumoku = sSELa009.ResultSet.Tables[0];
				DataTable dtbM_Kumi = sSELa002.ResultSet.Tables[0];
				DataTable dtbT_Lap = sSELa001.ResultSet.Tables[0];

				DataView dtvShumokuOrderByKana;
				DataView dtvM_KumiOrderBySyumoku;
				DataView dtvT_LapOrderBySyumokuConsei;

				#region 初期化
				dtvShumokuOrderByKana = new DataView(dtbShumoku);
				dtvM_KumiOrderBySyumoku = new DataView(dtbM_Kumi);
				dtvT_LapOrderBySyumokuConsei = new DataView(dtbT_Lap);
				#endregion

				strSortColName = ValueOrderByField;
				if(!OrderByAsc)
				{
					strSortColName += " DESC";
				}

				dtvShumokuOrderByKana.Sort = strSortColName;
				dtvM_KumiOrderBySyumoku.Sort = strSortColName;
				// The extra keys keep each event's lap rows adjacent and ordered, which the single
				// cursor intWorkRow2 needs when it consumes an event's rows as one block.
				dtvT_LapOrderBySyumokuConsei.Sort = strSortColName + ",ID,KONSEIID";

				exlBook = new ExcelExClass(
				intOutSaki
				, GetTempletePath(@"\Master\020101種目一覧.xls")
				, GetOutPath(@"\Master\020101種目一覧.xls"));

				exlBook.Open();


				exlBook.SheetsSelect(1);

				// intWorkRow2 is the cursor into the lap view. intRow is the sheet row, starting
				// at 5 under the line drawn on row 4.
				int intMaxRow = dtvM_KumiOrderBySyumoku.Count;
				int intWorkRow2 = 0;
				int intKumiRow;
				int intKRow;
				int intRow = 5;

				exlBook.Line(intRow - 1, 1, intRow - 1, ExcelColLapEnd);
				// The loop ends when n reaches the group view's row count or the cursor passes the
				// last lap row, whichever comes first.
				for(int n = 0;n < intMaxRow && intWorkRow2 < dtvT_LapOrderBySyumokuConsei.Count; n++)
				{
					try
					{
						#region ページ区切り指定（１種目データが35行超えた場合、未設定となる恐れあり）
						exlBook.AddPageBreakPoint(intRow);
						#endregion

						dtvM_KumiOrderBySyumoku.RowFilter = null;
						dtvShumokuOrderByKana.RowFilter = null;

						#region 行 粒ごとに値をセット
						//印刷順
						exlBook.Write(intRow, 1, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["PRINTNO"]));

						//種目番号
						exlBook.Write(intRow, 2, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["SYUMOKUNO"]));

						//種目名
						exlBook.Write(intRow, 4, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["SYUMOKUMEI"]));
						exlBook.TextFit(intRow, 4);

						//種目名カナ
						exlBook.Write(intRow, 5, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["SYUMOKUKANA"]));
						exlBook.TextFit(intRow, 5);

						//記録区分
						exlBook.Write(intRow, 6, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["KIROKUKUBUN"]));

						//種目区分
						exlBook.Write(intRow, 7, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["SYUMOKUKUBUN"]));

						//構成有無
						int iKonsei = MyParse.TO_Int(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["KONSEIFLG"]);
						string strKonsei;

						if(iKonsei == 1)
						{
							strKonsei = "有";
						}
						else
						{
							strKonsei = string.Empty;
						}

						exlBook.Write(intRow, 8, strKonsei);

						//組数
						dtvM_KumiOrderBySyumoku.RowFilter = "SYUMOKUNO = " + MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["SYUMOKUNO"]);
						// Both filtered views need at least one row for this event number.
						// Indexing [0] on an empty view throws, and the catch below rethrows it.
						intKumiRow = int.Parse(dtvM_KumiOrderBySyumoku[0].Row["CNT"].ToString());

						dtvShumokuOrderByKana.RowFilter = "SYUMOKUNO = " + MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["SYUMOKUNO"]);
						intKRow = int.Parse(dtvShumokuOrderByKana[0].Row["CNT"].ToString());

						// The group count takes priority. Only when it is zero are the KSYUMOKU
						// names listed. When both counts are zero, the cursor moves past the
						// single lap row.
						if(intKumiRow > 0)
						{
							exlBook.Write(intRow, 9, intKumiRow.ToString());
							int Col = ExcelColLapFiest;
							// Each pass advances both i and the cursor. Example: a count of 7
							// writes items 0 to 4 in columns 10 to 14 of the event row. Item 5
							// moves to the next sheet row at column 10 and item 6 goes to column
							// 11, so the event takes two rows.
							for(int i = 0; i < intKumiRow && intWorkRow2 < dtvT_LapOrderBySyumokuConsei.Count; intWorkRow2++, i++)
							{
								if(i % 5 == 0 && i != 0) //5個づつ次の行にまたがる
								{
									intRow++;
									Col = ExcelColLapFiest;
								}
								exlBook.Write(intRow, Col, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["LAPMEI"]));
								exlBook.TextFit(intRow, Col);
								Col++;
							}
						}
						else if(intKRow > 0)
						{
							exlBook.Write(intRow, 9, intKRow.ToString());
							if(intKRow != 0)
							{
								int Col = ExcelColLapFiest;
								for(int i = 0; i < intKRow && intWorkRow2 < dtvT_LapOrderBySyumokuConsei.Count; intWorkRow2++, i++)
								{
									if(i % 5 == 0 && i != 0) //5個づつ次の行にまたがる
									{
										intRow++;
										Col = ExcelColLapFiest;
									}
									exlBook.Write(intRow, Col, MyParse.TO_Char(dtvT_LapOrderBySyumokuConsei[intWorkRow2].Row["KSYUMOKU"]));
									exlBook.TextFit(intRow, Col);
									Col++;
								}
							}
						}
						else
						{
							intWorkRow2++;
						}
						#endregion
						// Underlines the event's last sheet row across columns 1 to 14.
						exlBook.Line(intRow, 1, intRow, ExcelColLapEnd);

						//次の行を処理する為にｶｳﾝﾄ1up
						intRow++;
					}
					catch(System.Exception ex)
					{
						throw ex;
					}
				}
			
				// intRow points one past the last written row. Stepping back makes it the final
				// row for the print area and the print line.
				intRow--;
				#region 印刷範囲指定
				exlBook.SetPrintArea(
					1, 
					4,
					5,
					1,
					intRow,
					ExcelColLapEnd
					);
				exlBook.SetPrintLine( intRow  );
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
