/*
 * Writes a completion-rate workbook ValuePrintBusu times. It puts the tournament name in row 5,
 * then stacks one block per DataTable in ValueDataSet from row 7 down; each block holds a header,
 * one line per category, a total row and a note. Output_MainList returns the row after its block,
 * and Execute adds one blank row before starting the next block. Afterwards surplus template rows
 * are deleted so the sheet closes up under the last block, and the print area is set before
 * EndJob.
 */
using System;
using System.Data;
using System.Data.OleDb;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
	internal class C161002EXECUTE : BaseExecute
	{
		

		/// <summary>
		/// Rightmost column used by borders and the print area; Execute sets it to 6 before any
		/// output.
		/// </summary>
		private int mExcelRightEndCol = 0;

		internal void Execute()
		{
			ExcelExClass obj_Excel = null;

			try
			{
				// obj_Excel is set to null after each EndJob, so the catch block disposes only a
				// workbook that is still open.
				for (int i = 0; i < this.ValuePrintBusu; i++)
				{
					//EXCEL開始
                    obj_Excel = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\RoadraceTotal\161002完走率リスト（縦）.xls"), this.GetOutPath(@"\RoadraceTotal\161002完走率リスト（縦）.xls"));
					obj_Excel.Open();
					this.mExcelRightEndCol = 6;

					int CyohyoHeadRow = 0;
					int CyohyoLastRow = 0;

					//帳表ヘッダー出力
					CyohyoHeadRow = this.Output_Cyohyo_Header(this.mExcelRightEndCol, obj_Excel);

					//メインリスト出力
					//メインリスト出力（後のほうで余計な行を削除するため,最終行を渡す）
					CyohyoLastRow = CyohyoHeadRow;
					foreach (DataTable dt in this.ValueDataSet.Tables)
					{
						// Each block starts on the row it is given and returns the row after its
						// note, and the increment leaves one blank row. A block at row 7 with
						// three categories returns 14, so the next block starts at 15.
						CyohyoLastRow = this.Output_MainList(CyohyoLastRow, dt, obj_Excel);

						//種目間のスペースを空ける
						CyohyoLastRow++;
					}
					//空けたスペースは不要なので減算しておく
					CyohyoLastRow--;

					//固定罫線の後に余計な行が存在すると罫線も出力されるので、
					//帳表自体は以降参照しないため、ここで余分な行を削除する
					if (CyohyoLastRow < 39)
					{
						// Each delete at the same row pulls the rows below it up. If the blocks
						// end at row 30, rows 30 to 38 go and the old row 39 moves to row 30; at
						// 39 or beyond, nothing is deleted.
						for (int j = (39 - CyohyoLastRow); 0 < j; j--)
						{
							obj_Excel.RowDelete(CyohyoLastRow);
						}
					}
					// The print area reaches three rows past that point, so 14 becomes 17.
					CyohyoLastRow = CyohyoLastRow + 3;

					//　プリント範囲をセットし保存終了させる
					obj_Excel.SetPrintArea(1, CyohyoHeadRow - 1, CyohyoHeadRow, 1, CyohyoLastRow, this.mExcelRightEndCol);
					obj_Excel.EndJob(C161002.Cyohyo.C161002);
					obj_Excel = null;
				}	//	--- for
			}
			catch (Exception ex)
			{
				if (obj_Excel != null)
				{
					obj_Excel.Dispose();
				}
				obj_Excel = null;
				throw ex;
			}
		}	//	--- public void Execute()

		/// <summary>
		/// Writes the tournament name to row 5 and returns 7, the row for the first block's header.
		/// </summary>
		private int Output_Cyohyo_Header(int ExcelRightEndCol, ExcelExClass ExcelFile)
		{
			try
			{
				ExcelFile.Write(5, 1, this.ValueTAIKAIMEI);

				//帳表ヘッダーサイズ
				return 7;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}	//	--- private void Output_Cyohyo_Header(int ExcelRightEndCol, ExcelExClass ExcelFile)

		private int Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)
		{
			try
			{
				//ヘッダー
				ExcelFile.Write(ExcelRow, 1, "種目cd");
				// With ValueStartKanmonFlg set, entries and starters get columns 3 and 4.
				// Otherwise the name spans merged columns 2 and 3 and there is no starter column.
				// The data rows and the total row follow the same choice.
				if (this.ValueStartKanmonFlg == true)
				{
					ExcelFile.Write(ExcelRow, 2, "種目名");
					ExcelFile.Write(ExcelRow, 3, "申し込み人数");
					ExcelFile.Write(ExcelRow, 4, "出走者人数");
				}
				else
				{
					ExcelFile.MergeCellsTextFit(ExcelRow, 2, ExcelRow, 3, "種目名");
					ExcelFile.Write(ExcelRow, 4, "申し込み人数");
                    
				}
				ExcelFile.Write(ExcelRow, 5, "完走者人数");
				ExcelFile.Write(ExcelRow, 6, "完走率");

				//TOTAL用
				int ApplyTotal = 0;		//申込み者人数
				int StartTotal = 0;		//出走者人数
				int FinishTotal = 0;	//完走者人数

				//一つしか無いケースを考慮しFor文を抜ける時に行判定する
				int LastRowPos = 1;

				int KyogiCode = 0;
				string CellValue = string.Empty;
				int ApplyNinzu = 0;
				int StartNinzu = 0;
				int FinishNinzu = 0;

				foreach (DataRow dr in dt.Rows)
				{
					//種目コード
					KyogiCode = Convert.ToInt32(dr["KYOGINO"]);
					CellValue = string.Empty;
					// A KYOGINO of zero or less leaves the code cell blank, and a DBNull value
					// makes Convert.ToInt32 throw.
					if (0 < KyogiCode)
					{
						CellValue = KyogiCode.ToString();
					}
					ExcelFile.Write(ExcelRow + LastRowPos, 1, CellValue);

					//各人数
					ApplyNinzu = Convert.ToInt32(dr["ENTRY_NINZU"]);
					StartNinzu = Convert.ToInt32(dr["START_NINZU"]);
					FinishNinzu = Convert.ToInt32(dr["FINISH_NINZU"]);

					//種目名
					if (this.ValueStartKanmonFlg == true)
					{
						ExcelFile.Write(ExcelRow + LastRowPos, 2, dr["CATEGORYMEI"].ToString());
						ExcelFile.Write(ExcelRow + LastRowPos, 3, ApplyNinzu.ToString() + "名");
						ExcelFile.Write(ExcelRow + LastRowPos, 4, StartNinzu.ToString() + "名");
					}
					else
					{
						ExcelFile.MergeCellsTextFit(ExcelRow + LastRowPos, 2, ExcelRow + LastRowPos, 3, dr["CATEGORYMEI"].ToString());
						// Without the flag, the entry count is printed from the raw column text,
						// not from the converted ApplyNinzu.
						ExcelFile.Write(ExcelRow + LastRowPos, 4, dr["ENTRY_NINZU"].ToString() + "名");
					}
					ExcelFile.Write(ExcelRow + LastRowPos, 5, FinishNinzu.ToString() + "名");

					//完走率
					decimal FinishNumber = Convert.ToDecimal(FinishNinzu);
					decimal EntryNumber = Convert.ToDecimal(ApplyNinzu);
					decimal Buffer = 0;
					decimal FinRate = 0;
					// The rate is taken against entries, not starters. For example, 45 finishers
					// of 60 entries gives 75%. A category with zero entries shows 0%.
					Buffer = (EntryNumber != 0) ? FinishNumber * 100 / EntryNumber : 0;
					// Halves round up, so 1 finisher of 8 entries, which is 12.5, shows 13% rather
					// than the 12 that banker's rounding would give.
					FinRate = Math.Round(Buffer, 0, MidpointRounding.AwayFromZero);

					int FinRate2 = Convert.ToInt32(FinRate);

					ExcelFile.Write(ExcelRow + LastRowPos, 6, FinRate2.ToString() + "%");

					// Totals add every category row; StartTotal is printed only when the flag is
					// set.
					ApplyTotal += ApplyNinzu;
					StartTotal += StartNinzu;
					FinishTotal += FinishNinzu;

					ExcelFile.Line(ExcelRow + LastRowPos, 1, ExcelRow + LastRowPos, this.mExcelRightEndCol);
					LastRowPos++;
				}
				//LastRowPos++させているため、1行減算
				LastRowPos--;

				//枠線
				ExcelFile.Line(ExcelRow, 1, ExcelRow + LastRowPos, this.mExcelRightEndCol, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);
				// After the step back, LastRowPos equals the number of data rows. The frame and
				// the rules on columns 1 to 5 therefore span the header through the last category,
				// and an empty table frames only the header.
				ExcelFile.Line(ExcelRow, 1, ExcelRow + LastRowPos, 1, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);
				ExcelFile.Line(ExcelRow, 2, ExcelRow + LastRowPos, 2, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);
				ExcelFile.Line(ExcelRow, 3, ExcelRow + LastRowPos, 3, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);
				ExcelFile.Line(ExcelRow, 4, ExcelRow + LastRowPos, 4, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);
				ExcelFile.Line(ExcelRow, 5, ExcelRow + LastRowPos, 5, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);

				//TOTAL出力位置
				LastRowPos = LastRowPos + 2;

				// The total row sits two rows below the last category, leaving one blank row
				// between them. With three categories under a header at row 7, it lands on row 12.
				if (this.ValueStartKanmonFlg == true)
				{
					ExcelFile.Write(ExcelRow + LastRowPos, 2, "TOTAL", 14, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.Write(ExcelRow + LastRowPos, 3, ApplyTotal.ToString() + "名");
					ExcelFile.Write(ExcelRow + LastRowPos, 4, StartTotal.ToString() + "名");
				}
				else
				{
					// The merged cell is created empty and TOTAL is then written into its first
					// cell, matching the merged name column above.
					ExcelFile.MergeCellsTextFit(ExcelRow + LastRowPos, 2, ExcelRow + LastRowPos, 3, "");
					ExcelFile.Write(ExcelRow + LastRowPos, 2, "TOTAL", 14, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.Write(ExcelRow + LastRowPos, 4, ApplyTotal.ToString() + "名");
				}
				ExcelFile.Write(ExcelRow + LastRowPos, 5, FinishTotal.ToString() + "名");
				// Integer division truncates, so 59 of 70 gives 84% here while the row rate above
				// would round to 84 or up. Zero total entries shows 0%.
				int TotalRate = (ApplyTotal != 0) ? (FinishTotal * 100) / ApplyTotal : 0;

				ExcelFile.Write(ExcelRow + LastRowPos, 6, TotalRate.ToString() + "%");
				// Borders on the total row start at column 2, leaving the code column open.
				ExcelFile.Line(ExcelRow + LastRowPos, 2, ExcelRow + LastRowPos, this.mExcelRightEndCol, ExcelBaseClass.MyLinePosition.All, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Normal);

				LastRowPos = LastRowPos + 1;
				
				ExcelWriteFormat STYLE_01 = new ExcelWriteFormat();
				STYLE_01.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;           //横位置
				STYLE_01.SetFontBold = true;
				STYLE_01.SetFontSize = 12;
				
				// The note goes directly under the total row, and the returned value is the row
				// after the note.
				ExcelFile.Write2(ExcelRow + LastRowPos, 1, "★完走率は、あくまでも申し込み人数に対しての数値になります。", STYLE_01);

				LastRowPos = ExcelRow + LastRowPos + 1;

				//処理がうまくいった場合、最終行を渡す
				return LastRowPos;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}	//	--- private void Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)

		/// <summary>
		/// Writes centred column titles on one row, every third column from 1 to 22.
		/// </summary>
		private void Set_ColumnTitle(int ExcelRow, ExcelExClass ExcelFile)
		{
			try
			{
				ExcelWriteFormat STYLE02 = new ExcelWriteFormat();
				STYLE02.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;          //横位置

				ExcelFile.Write2(ExcelRow, 1, "種目", STYLE02);
				ExcelFile.Write2(ExcelRow, 4, "順位", STYLE02);
				ExcelFile.Write2(ExcelRow, 7, "ナンバー", STYLE02);
				ExcelFile.Write2(ExcelRow, 10, "氏名", STYLE02);
				ExcelFile.Write2(ExcelRow, 13, "フリガナ", STYLE02);
				ExcelFile.Write2(ExcelRow, 16, "所属", STYLE02);
				ExcelFile.Write2(ExcelRow, 19, "所属地", STYLE02);
				ExcelFile.Write2(ExcelRow, 22, "タイム", STYLE02);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}	//	--- private void Set_ColumnTitle(int ExcelRow, ExcelExClass ExcelFile)

		/// <summary>
		/// Converts a record value to text the same way as DecimalToStriing in C160201EXECUTE. Any
		/// fraction rounds up one second, and a time that is all zeros gives an empty string.
		/// </summary>
		private string DecimalToStriing(decimal before)
		{
			try
			{
				string Last = string.Empty;

				if (before == -1 || before == -0.001M)
				{
					before = 0;
				}

				string TimeString = string.Empty;
				string[] Time1 = null;
				string[] Time2 = null;

				TimeString = RecordConverter.ConvertToString(5, 3, before);
				Time1 = TimeString.Split('.');
				Time2 = Time1[0].Split(':');

				int Hou = 0;
				int Fun = 0;
				int Byou = 0;

				if (Time2.Length == 1)
				{
					Byou = Convert.ToInt32(Time2[0]);
				}
				else if (Time2.Length == 2)
				{
					Fun = Convert.ToInt32(Time2[0]);
					Byou = Convert.ToInt32(Time2[1]);
				}
				else
				{
					Hou = Convert.ToInt32(Time2[0]);
					Fun = Convert.ToInt32(Time2[1]);
					Byou = Convert.ToInt32(Time2[2]);
				}

				if (Time1[1].CompareTo("000") != 0)
				{
					if (Byou < 59)
					{
						Byou = Byou + 1;
					}
					else
					{
						Byou = 0;
						if (Fun < 59)
						{
							Fun = Fun + 1;
						}
						else
						{
							Fun = 0;
							Hou = Hou + 1;
						}
					}
				}

				if (0 < Hou)
				{
					Last = Hou.ToString() + ":";
				}
				if (string.IsNullOrEmpty(Last) != true)
				{
					//時間が0かどうか
					if (Fun == 0)
					{
						Last = Last + "00:";
						//1桁の場合頭に0をつける
					}
					else if (Fun < 10)
					{
						Last = Last + "0" + Fun.ToString() + ":";
						//10～59の場合
					}
					else
					{
						Last = Last + Fun.ToString() + ":";
					}
				}
				else if (0 < Fun)
				{
					Last = Last + Fun.ToString() + ":";
				}

				if (string.IsNullOrEmpty(Last) != true)
				{
					if (Byou == 0)
					{
						Last = Last + "00";
					}
					else if (Byou < 10)
					{
						Last = Last + "0" + Byou.ToString();
					}
					else
					{
						Last = Last + Byou.ToString();
					}
				}
				else if (0 < Byou)
				{
					Last = Last + Byou.ToString();
				}

				return Last;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}	//	--- private string DecimalToStriing(decimal before)

	}	//	--- internal class C161002EXECUTE : BaseExecute
}	//	--- namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
