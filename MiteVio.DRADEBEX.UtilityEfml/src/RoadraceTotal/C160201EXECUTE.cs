/*
 * Fills one result sheet per DataTable in ValueDataSet for a road-race checkpoint, and builds the
 * whole workbook ValuePrintBusu times. Each table's first row supplies the header and the sheet
 * name. A ranked list is added only when that row's GROSSTIME_KIROKU is positive; its times come
 * from DecimalToStriing and its gaps from DecimalToStriing_TopSa. Sheet 1 is the template that is
 * copied for every table, so it is deleted only after all tables are written and before EndJob.
 */
using System;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
	internal class C160201EXECUTE : BaseExecute
	{
		private int mExcelRightEndCol = 0;

		internal void Execute()
		{
			// Set to null after each EndJob, so the catch block disposes only a workbook still in
			// progress.
			ExcelExClass obj_Excel = null;

			try
			{
				for (int i = 0; i < this.ValuePrintBusu; i++)
				{
					//EXCEL開始
                    obj_Excel = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\RoadraceTotal\160201リザルトリスト（関門マラソン通過）.xls"), this.GetOutPath(@"\RoadraceTotal\160201リザルトリスト（関門マラソン通過）.xls"));
					obj_Excel.Open();

					foreach (DataTable dst in this.ValueDataSet.Tables)
					{
						//シートコピー
						int SheetPos = obj_Excel.SheetCopy(1);
						//シート選択
						obj_Excel.SheetsSelect(SheetPos);

						this.mExcelRightEndCol = 9;
						int CyohyoHeadRow = 0;
						int CyohyoLastRow = 0;

						// The header, the record check and the sheet name all read the first row,
						// so an empty table throws here and aborts the whole job.
						System.Data.DataRow dr = dst.Rows[0];
						//帳票ヘッダー出力
						CyohyoHeadRow = this.Output_Cyohyo_Header(this.mExcelRightEndCol, dr, obj_Excel);

						//メインリスト出力
						decimal Buffer = 0;

						Buffer = MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]);

						//GROSSTIME_KIROKUの値で記録があるかどうかを判定
						//記録がある場合以下処理へ進む
						if (Buffer > 0)
						{
							CyohyoLastRow = this.Output_MainList(CyohyoHeadRow + 1, dst, obj_Excel);
							// Output_MainList returns the row after its last write. A list
							// starting at row 17 with three shown rows returns 20, so the print
							// area ends at 19.
							CyohyoLastRow--;
							//プリント範囲をセットし保存終了させる
							obj_Excel.SetPrintArea(1, CyohyoHeadRow, CyohyoHeadRow + 1, 1, CyohyoLastRow, this.mExcelRightEndCol);
						}

						//シート名称設定
						obj_Excel.SetSheetMei("{0}", new string[] { dr["CATEGORYMEI"].ToString() });
					}	//	--- foreach (DataTable dst in ResultSet.Tables)

					//最初に作成したシートを削除
					obj_Excel.DeleteSheet(1);

					// 全てのシート印刷ＯＮに設定
					obj_Excel.AllSheetPrintOn();

					obj_Excel.EndJob(BaseInfo.Cyohyo.C160201);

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
		}	//	---  public void Execute()

		/// <summary>
		/// Writes header rows 1 to 14 and returns 16, so Execute starts the list on row 17.
		/// </summary>
		private int Output_Cyohyo_Header(int ExcelRightEndCol, DataRow dr, ExcelExClass ExcelFile)
		{
			try
			{
				ExcelFile.Write(1, 1, this.ValueTAIKAIMEI);

				string Daihyo, Sinpan, Kisyu, Owan;
				this.SQL_TAIKAI(((GenericCodeValue)AthleticEventMap.GetValue("Roadrace")).Code, out Daihyo, out Sinpan, out Kisyu, out Owan);

				ExcelFile.Write(2, 7, "審 判 長：" + Sinpan);
				ExcelFile.Write(3, 7, "記録主任：" + Kisyu);

				//Date
				string Date;
				if (this.ValueHidukeFlg == true)
				{
					Date = string.Empty;
					Date = "Date: " + ValueHIDUKE;
					// The two inserts split ValueHIDUKE as 4-2-2, so "12345678" prints "Date:
					// 1234/56/78". Text shorter than six characters makes Insert throw.
					Date = Date.Insert(10, "/");
					Date = Date.Insert(13, "/");
					ExcelFile.Write(9, 9, Date);
				}

				//START
				string Start;
				if (this.ValueStarttimeFlg == true)
				{
					Start = string.Empty;
					Start = "StartTime: " + dr["STARTTIME"].ToString();
					ExcelFile.Write(10, 9, Start);
				}

				//気象条件
				string Condition;
				if (this.ValueConditionFlg == true)
				{
					Condition = string.Empty;
					Condition = dr["CONDITION"].ToString();
					ExcelFile.Write(11, 9, Condition);
				}

				//種目名称
				if (this.ValueKyogiNoFlg == true)
				{
					// With ValueKyogiNoFlg set, the category number and a colon prefix the name.
					ExcelFile.Write(13, 1, dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString());
				}
				else
				{
					ExcelFile.Write(13, 1, dr["CATEGORYMEI"].ToString());
				}

				//関門名称
				string KANMONMEI = "【 " + dr["KANMONMEI"].ToString() + " 記録速報 】";

				ExcelFile.Write(14, 1, KANMONMEI);

				//帳票ヘッダサイズ
				return 16;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}	//	--- private void Output_Cyohyo_Header(int ExcelRightEndCol, DataRow dr, ExcelExClass ExcelFile)

		/// <summary>
		/// NotDisplay shifts written rows up when the first data row is hidden. Trueth keeps that
		/// first row's time as the baseline for the gap column even when it is hidden.
		/// </summary>
		private int Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)
		{
			try
			{
				ExcelWriteFormat STYLE_ITALIC = new ExcelWriteFormat();
				STYLE_ITALIC.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;           //横位置
				STYLE_ITALIC.SetFontSize = 11;
				STYLE_ITALIC.SetFontItalic = true;

				int NotDisplay = 0;
				int Buffer = 0;
				decimal Trueth = 0;
				foreach (DataRow dr in dt.Rows)
				{
					// Whatever value above 1 ValueOutputStartJyuni has, just the first data row is
					// skipped, so the second data row lands on ExcelRow.
					if (Buffer == 0)
					{
						Trueth = MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]);
						if (1 < this.ValueOutputStartJyuni)
						{
							NotDisplay++;
							Buffer++;
							continue;
						}
					}

					string JyuniNumber = dr["GROSSTIME_JYUNI"].ToString();
					string Time = this.DecimalToStriing(MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]));
					//順位
					if (string.IsNullOrEmpty(Time) == true)
					{
						JyuniNumber = string.Empty;
						Time = "DNF";
					}

					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 1, JyuniNumber);
					//ナンバー
					string Number1 = dr["NUMBER1"].ToString();
					string Number2 = dr["NUMBER2"].ToString();
					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 2, Number1 + Number2);
					//氏名
					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 3, dr["KYOGISYAMEI"].ToString());
					//フリガナ
					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 4, dr["KYOGISYAKANA"].ToString());
					//所属
					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 5, dr["KOJINSYOZOKUTIMEI"].ToString());
					//所属地
					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 6, dr["SYOZOKUMEI"].ToString());
					//TIME
					ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 7, Time);

					// Gaps go only to rows slower than the baseline, and both times are rounded up
					// first: 1000.2 and 1065.5 become 1001 and 1066, a gap of 65. A shown first
					// row gets no gap, because neither branch runs at Buffer 0.
					if (NotDisplay > 0)
					{
						if (Trueth < MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]))
						{
							Trueth = Math.Ceiling(Trueth);

							decimal AftTrueth = MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]);
							AftTrueth = Math.Ceiling(AftTrueth);

							decimal Environ = AftTrueth - Trueth;

							//差位
							string Difference = DecimalToStriing_TopSa(Environ);

							ExcelFile.Write(ExcelRow + Buffer - NotDisplay, 8, Difference);
						}
					}
					else if (0 < Buffer)
					{
						if (Trueth < MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]))
						{
							Trueth = Math.Ceiling(Trueth);

							decimal AftTrueth = MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]);
							AftTrueth = Math.Ceiling(AftTrueth);

							decimal Environ = AftTrueth - Trueth;

							//差位
							string Difference = DecimalToStriing_TopSa(Environ);

							ExcelFile.Write(ExcelRow + Buffer, 8, Difference);
						}

					}
					Buffer++;
				}	//	--- foreach (DataRow dr in dt.Rows)

				//処理がうまくいった場合、最終行を渡す
				return ExcelRow + Buffer - NotDisplay;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}	//	--- private void Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)

		/// <summary>
		/// The RecordConverter text must contain a '.'. Its whole part splits on ':' into seconds,
		/// minutes and seconds, or hours, minutes and seconds.
		/// </summary>
		private string DecimalToStriing(decimal before)
		{
			try
			{
				//最終文字格納用
				string Last = string.Empty;

				//タイムフォーマットが不正な場合の対処
				if (before == -1 || before == -0.001M)
				{
					before = 0;
				}

				//加工格納用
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

				//加算タイム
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

				//時間計算表示式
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

				//秒計算表示式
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

		/// <summary>
		/// Drops the fraction without rounding, because the caller has already rounded both times
		/// up.
		/// </summary>
		private string DecimalToStriing_TopSa(decimal before)
		{
			try
			{
				//加工TIME格納用
				string TimeString = string.Empty;
				TimeString = RecordConverter.ConvertToString(5, 3, before);
				string[] Time1 = null;
				Time1 = TimeString.Split('.');

				//本来は '0:00:00.000' フォーマットになるため

				if (Time1[0].Length == 1)
				{
					// The checks are not chained, but each pad yields seven characters, so at most
					// one applies: "5" becomes "0:00:05" and "12:34" becomes "0:12:34". Any other
					// length passes through unchanged.
					Time1[0] = "0:00:0" + Time1[0];
				}
				if (Time1[0].Length == 2)
				{
					Time1[0] = "0:00:" + Time1[0];
				}
				if (Time1[0].Length == 4)
				{
					Time1[0] = "0:0" + Time1[0];
				}
				if (Time1[0].Length == 5)
				{
					Time1[0] = "0:" + Time1[0];
				}

				return Time1[0];
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}	//	--- class C160201EXECUTE : BaseExecute
}	//	--- namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
