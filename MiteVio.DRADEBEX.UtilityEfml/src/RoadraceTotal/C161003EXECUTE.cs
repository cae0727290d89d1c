/*
 * Builds the finish-rate list. For each requested copy it opens the template, writes the
 * tournament name, then stacks one block per DataTable starting at row 7, with a blank row between
 * blocks. Each block holds a column header, one row per category with entry, optional start and
 * finisher counts and a rounded finish rate, a framed grid, a TOTAL row and a closing note. If the
 * content ends above row 25, the surplus template rows below it are deleted before the print area
 * is set. mExcelRightEndCol is 8, and the grid stops one column short of it, at column 7.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
	#region 使用Ｎａｍｅｓｐａｃｅ
	using System;
	using System.Data;//ADO.NETデータアクセス

	//自身の持つC言語風のアーキテクチャを継承。
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	//自身の持つＤａｔａＵｌｔｉｌｉｔｙを継承。
	using MiteVio.DRADEBEX.UtilityEfml.DataUtility;
	//.NET各処理を継承
	using System.Runtime.InteropServices; // COMの参照
	using System.Text.RegularExpressions; // 正規表現クラスの参照
	using MiteVio.DRADEBEX.DataAccessors;
	using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
	using MiteVio.DRADEBEX.ClientUtilities.LoggingAdviser;
	using Excel = Microsoft.Office.Interop.Excel;
	#endregion



	internal class C161003EXECUTE : BaseExecute
	{
		//最右列を保持するプロパティ
		private int mExcelRightEndCol;

		/// <summary>
		/// Runs once per requested copy, each pass with its own workbook ended by EndJob; a print
		/// count of 0 produces nothing.
		/// </summary>
		internal void Execute()
		{
			ExcelExClass ExcelExClass = null;
			try {
				//印刷部数毎に帳票を作成
				for (int CntKousin = 0; CntKousin < this.ValuePrintBusu; CntKousin++) {
					ExcelExClass = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\RoadraceTotal\\161003完走率リスト（横）.xls"), this.GetOutPath("\\RoadraceTotal\\161003完走率リスト（横）.xls"));
					ExcelExClass.Open();    //Excel起動

					//Excel印刷最終列を保持
					this.mExcelRightEndCol = 8;

					int Ret_ExcelOutRow = 0;
					int Ret_ExcelDetailEndRow = 0;

					//ヘッダを作成します。
					Ret_ExcelOutRow = Output_Cyohyo_Header(this.mExcelRightEndCol, ExcelExClass);
					// The first block starts at row 7, the row returned by the header.
					Ret_ExcelDetailEndRow = Ret_ExcelOutRow;

					//明細部
					foreach (DataTable DtCyohyo in this.ValueDataSet.Tables) {
						// Output_MainList returns the row just after its note; the increment then
						// leaves one blank row before the next block.
						Ret_ExcelDetailEndRow = Output_MainList(Ret_ExcelDetailEndRow, DtCyohyo, ExcelExClass);
						Ret_ExcelDetailEndRow++;
					}
					// Undoes the last increment, so the value is again the row after the final
					// note. Trace for one table with 3 categories: column header at row 7,
					// categories at rows 8–10, TOTAL at row 12, note at row 13, returned 14, so
					// the value here is 14.
					Ret_ExcelDetailEndRow--;

					//25行未満の場合
					{
						// When the end row is below 25, 25 minus the end row rows are deleted at
						// that row: 14 deletes 11 rows, and each deletion pulls the template rows
						// below it upward.
						if (Ret_ExcelDetailEndRow < 25) {
							int DeleteRow = 25 - Ret_ExcelDetailEndRow;
							for (int i = 0; i < DeleteRow; i++) {
								ExcelExClass.RowDelete(Ret_ExcelDetailEndRow);
							}
						}
					}

					// The print area extends 3 rows past the last content row, to row 17 in the
					// trace.
					Ret_ExcelDetailEndRow += 3;

					ExcelExClass.SetPrintArea(1, Ret_ExcelOutRow - 1, Ret_ExcelOutRow, 1, Ret_ExcelDetailEndRow, this.mExcelRightEndCol);

					//終了
					ExcelExClass.EndJob(BaseInfo.Cyohyo.C161003);
					ExcelExClass = null;
				}
			}
			catch (Exception Err) {
				// On failure the workbook is disposed and the error rethrown, which also skips any
				// remaining copies.
				if (ExcelExClass != null) {
					ExcelExClass.Dispose();
				}
				ExcelExClass = null;
				throw Err;
			}
		}

		/// <summary>
		/// 表題部を作成します。
		/// </summary>
		/// <param name="ExcelRightEndCol"></param>
		/// <param name="ExcelFile"></param>
		/// <returns></returns>
		private int Output_Cyohyo_Header(int ExcelRightEndCol, ExcelExClass ExcelFile)
		{
			try {
				// The tournament name goes in row 5, column 2, and the method returns 7, the row
				// for the first block's column header.
				ExcelFile.Write(5, 2, this.ValueTAIKAIMEI);
				return 7;
			}
			catch (Exception Err) {
				throw Err;
			}
		}

		/// <summary>
		/// Writes one block starting at ExcelRow and returns the row just below its closing note.
		/// </summary>
		private int Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)
		{
			try {
				ExcelFile.Write(ExcelRow, 2, "種目cd");
				// With the start-count flag, name, entry and start counts take columns 3, 4 and 5;
				// without it, the name is merged over columns 3–4 and the entry count takes column
				// 5, so column 5 holds a different count depending on the flag.
				if (this.ValueStartKanmonFlg) {
					ExcelFile.Write(ExcelRow, 3, "種目名");
					ExcelFile.Write(ExcelRow, 4, "申し込み人数");
					ExcelFile.Write(ExcelRow, 5, "出走者人数");
				} else {
					ExcelFile.MergeCellsTextFit(ExcelRow, 3, ExcelRow, 4, "種目名");
					ExcelFile.Write(ExcelRow, 5, "申し込み人数");
				}
				
				ExcelFile.Write(ExcelRow, 6, "完走者人数");
				ExcelFile.Write(ExcelRow, 7, "完走率");

				int TotalEntry = 0;
				int TotalStart = 0;
				int TotalFinish = 0;
				int iParcentage = 0;

				int RowCnt = 1;
				foreach (DataRow dr in dt.Rows) {
					int Kyogino = Convert.ToInt32(dr["KYOGINO"]);
					String sKyogino = string.Empty;
					// A KYOGINO of 0 or less leaves the number cell blank.
					if (0 < Kyogino) {
						sKyogino = Kyogino.ToString();
					}
					ExcelFile.Write(ExcelRow + RowCnt, 2, sKyogino);

					int iEntryNinzu = Convert.ToInt32(dr["ENTRY_NINZU"]);
					int iStartNinzu = Convert.ToInt32(dr["START_NINZU"]);
					int iFinishNinzu = Convert.ToInt32(dr["FINISH_NINZU"]);
					
					if (ValueStartKanmonFlg) {
						ExcelFile.Write(ExcelRow + RowCnt, 3, dr["CATEGORYMEI"].ToString());
						ExcelFile.Write(ExcelRow + RowCnt, 4, iEntryNinzu.ToString() + "名");
						ExcelFile.Write(ExcelRow + RowCnt, 5, iStartNinzu.ToString() + "名");
					} else {
						ExcelFile.MergeCellsTextFit(ExcelRow + RowCnt, 3, ExcelRow + RowCnt, 4, dr["CATEGORYMEI"].ToString());
						ExcelFile.Write(ExcelRow + RowCnt, 5, dr["ENTRY_NINZU"].ToString() + "名");
					}
					
					ExcelFile.Write(ExcelRow + RowCnt, 6, iFinishNinzu.ToString() + "名");

					decimal decFinish = Convert.ToDecimal(iFinishNinzu);
					decimal decEntry = Convert.ToDecimal(iEntryNinzu);
					decimal decParcentage = 0;
					decimal decParcentageRound = 0;
					// The rate is finishers over entries, not over starters, rounded half away
					// from zero: 2 of 3 is 66.67, shown as 67%, and 1 of 8 is 12.5, shown as 13%.
					// Zero entries gives 0%.
					if (decEntry != 0) {
						decParcentage = decFinish * 100 / decEntry;
					}
					decParcentageRound = Math.Round(decParcentage, 0, MidpointRounding.AwayFromZero);
					iParcentage = Convert.ToInt32(decParcentageRound);

					ExcelFile.Write(ExcelRow + RowCnt, 7, iParcentage.ToString() + "%");

					// The start total is summed in every case but written only when the
					// start-count flag is set.
					TotalEntry += iEntryNinzu;
					TotalStart += iStartNinzu;
					TotalFinish += iFinishNinzu;

					// Draws a separator under each category row across columns 2 to 7.
					ExcelFile.Line(ExcelRow + RowCnt, 2, ExcelRow + RowCnt, this.mExcelRightEndCol - 1);

					RowCnt++;
				}

				// RowCnt now equals the number of category rows; an empty table leaves 0, so the
				// frame covers only the column-header row.
				RowCnt--;

				// An outer frame goes around the header and category rows, and the right borders
				// on columns 2 to 6 below it form the inner column lines.
				ExcelFile.Line(ExcelRow, 2, ExcelRow + RowCnt, 7
					, ExcelBaseClass.MyLinePosition.Fream
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);

				ExcelFile.Line(ExcelRow, 2, ExcelRow + RowCnt, 2
					, ExcelBaseClass.MyLinePosition.Right
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);

				ExcelFile.Line(ExcelRow, 3, ExcelRow + RowCnt, 3
					, ExcelBaseClass.MyLinePosition.Right
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);

				ExcelFile.Line(ExcelRow, 4, ExcelRow + RowCnt, 4
					, ExcelBaseClass.MyLinePosition.Right
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);

				ExcelFile.Line(ExcelRow, 5, ExcelRow + RowCnt, 5
					, ExcelBaseClass.MyLinePosition.Right
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);

				ExcelFile.Line(ExcelRow, 6, ExcelRow + RowCnt, 6
					, ExcelBaseClass.MyLinePosition.Right
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);


				// Leaves one empty row between the grid and the TOTAL row.
				RowCnt += 2;

				if (this.ValueStartKanmonFlg) {
					ExcelFile.Write(ExcelRow + RowCnt, 3, "TOTAL", 14, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.Write(ExcelRow + RowCnt, 4, TotalEntry.ToString() + "名");
					ExcelFile.Write(ExcelRow + RowCnt, 5, TotalStart.ToString() + "名");
				} else {
					ExcelFile.MergeCellsTextFit(ExcelRow + RowCnt, 3, ExcelRow + RowCnt, 4, "");
					ExcelFile.Write(ExcelRow + RowCnt, 3, "TOTAL", 14, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.Write(ExcelRow + RowCnt, 5, TotalEntry.ToString() + "名");
				}
				ExcelFile.Write(ExcelRow + RowCnt, 6, TotalFinish.ToString() + "名");
				// The total rate uses integer division and truncates, so 2 finishers of 3 entries
				// show 66% here, where a category row would show 67%.
				iParcentage = (TotalEntry != 0) ? TotalFinish * 100 / TotalEntry : 0;
				ExcelFile.Write(ExcelRow + RowCnt, 7, iParcentage.ToString() + "%");

				// Draws all borders around the TOTAL row from column 3 to column 7.
				ExcelFile.Line(ExcelRow + RowCnt, 3, ExcelRow + RowCnt, 7
					, ExcelBaseClass.MyLinePosition.All
					, ExcelBaseClass.MyLineBold.B2_Thin
					, ExcelBaseClass.MyLineStyle.Normal);


				RowCnt++;

				ExcelWriteFormat wf_L = new ExcelWriteFormat();
				wf_L.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;//横位置
				wf_L.SetFontBold = true;
				wf_L.SetFontSize = 12;
				ExcelFile.Write2(ExcelRow + RowCnt, 2, "★完走率は、あくまでも申し込み人数に対しての数値になります。", wf_L);
			
				// Returns the row after the note; Execute adds one more row for spacing.
				int ret_row = ExcelRow + RowCnt + 1;
				return ret_row;
			}
			catch (Exception Exp) {
				throw Exp;
			}
		}

	}
}
