/*
 * Builds the per-category result list workbook. For each requested copy it opens the template, and
 * for every DataTable in the result set it copies the template sheet and writes a header from the
 * table's first row. When that row's gross time is positive, it also writes the ranked detail rows
 * and sets the print area. Output_Cyohyo_Header always returns row 6, and Output_MainList starts
 * one row below it and frames down to the last row it writes. mExcelRightEndCol is set to 19 per
 * sheet before either is called, because both read it for the net-time column and the border
 * width.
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

	internal class C160101EXECUTE : BaseExecute
	{
		//最右列を保持するプロパティ
		private int mExcelRightEndCol;

		/// <summary>
		/// Runs the whole job once per requested copy, so a print count of 0 produces no workbook;
		/// each pass opens its own ExcelExClass and finishes it with EndJob before the next pass
		/// starts.
		/// </summary>
		internal void Execute()
		{
			ExcelExClass ExcelExClass = null;
			try {
				//印刷部数毎に帳票を作成
				for (int CntKousin = 0; CntKousin < this.ValuePrintBusu; CntKousin++) {
					ExcelExClass = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\RoadraceTotal\\160101リザルトリスト（通常マラソン種目別１）.xls"), this.GetOutPath("\\RoadraceTotal\\160101リザルトリスト（通常マラソン種目別１）.xls"));
					ExcelExClass.Open();    //Excel起動

					// One sheet per DataTable: sheet 1 stays the untouched template and is copied
					// for every category, which is why it can only be deleted after this loop.
					foreach (DataTable DtCyohyo in this.ValueDataSet.Tables) {
						int SheetNo = ExcelExClass.SheetCopy(1);
						ExcelExClass.SheetsSelect(SheetNo);
						this.mExcelRightEndCol = 19;     //Excel印刷最終列を保持
						int Ret_ExcelOutRow = 0;
						Ret_ExcelOutRow = 0;
						int Ret_ExcelDetailEndRow = 0;
						Ret_ExcelDetailEndRow = 0;
						//ヘッダを作成します。
						DataRow DrInfo = DtCyohyo.Rows[0];
						// Start time, condition and category names all come from the first row, so
						// an empty table throws here.
						Ret_ExcelOutRow = Output_Cyohyo_Header(this.mExcelRightEndCol, DrInfo, ExcelExClass);
						decimal JikangunKiroku = MyParse.TO_Decimal(DrInfo["GROSSTIME_KIROKU"]);
						// Only a positive gross time in the first row leads to the detail list;
						// otherwise the sheet keeps just the header and no print area is set.
						if (0 < JikangunKiroku) {
							// Details begin at row 7, right under header row 6, which matches the
							// fixed start row of the vertical borders in Output_MainList.
							Ret_ExcelDetailEndRow = Output_MainList(Ret_ExcelOutRow + 1, DtCyohyo, ExcelExClass);
							ExcelExClass.SetPrintArea(1, Ret_ExcelOutRow, Ret_ExcelOutRow + 1, 1, Ret_ExcelDetailEndRow, this.mExcelRightEndCol);
						}
						ExcelExClass.SetSheetMei("{0}", DrInfo["CATEGORYMEI"].ToString());
					}

					// The template sheet is removed only after every category sheet has been
					// copied from it.
					ExcelExClass.DeleteSheet(1);
					ExcelExClass.AllSheetPrintOn();

					//終了
					ExcelExClass.EndJob(BaseInfo.Cyohyo.C160101);
					ExcelExClass = null;
				}
			}
			catch (Exception Err) {
				// On failure the workbook is disposed and the error rethrown, so a failure in any
				// copy stops the remaining copies.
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
		/// <param name="dr"></param>
		/// <param name="ExcelFile"></param>
		/// <returns></returns>
		private int Output_Cyohyo_Header(int ExcelRightEndCol, DataRow dr, ExcelExClass ExcelFile)
		{
			try {
				//フォーマット定義
				ExcelWriteFormat wf_R = new ExcelWriteFormat();
				wf_R.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;//横位置
				ExcelWriteFormat wf_L = new ExcelWriteFormat();
				wf_L.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;//横位置
				ExcelWriteFormat wf_C = new ExcelWriteFormat();
				wf_C.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;//横位置

				//出力値
				String sHiduke = string.Empty;
				String sStarttime = string.Empty;
				String sEmpty = string.Empty;
				// With the date flag on, slashes go in at index 10 and 13, which is after the 4th
				// and 6th characters of ValueHIDUKE once the 6-character prefix and the first
				// slash are counted, so YYYYMMDD becomes YYYY/MM/DD. A ValueHIDUKE shorter than 6
				// characters makes Insert throw.
				sHiduke = "Date: " + this.ValueHIDUKE;
				if (this.ValueHidukeFlg) {
					sHiduke = sHiduke.Insert(10, "/");
					sHiduke = sHiduke.Insert(13, "/");
				}

				sStarttime = "StartTime: " + dr["STARTTIME"].ToString();
				sEmpty = dr["CONDITION"].ToString();

				ExcelFile.Write(1, 1, this.ValueTAIKAIMEI);

				string sPrintTitle = string.Empty;
				// The category number is prefixed, with a colon, only when the number flag is set.
				if (this.ValueKyogiNoFlg) {
					sPrintTitle = dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString();
				} else {
					sPrintTitle = dr["CATEGORYMEI"].ToString();
				}

				// With the condition line shown, the date and start time go on rows 3 and 4 and
				// the title spans rows 3–4, which keeps row 5 free for the condition text; without
				// it, all three move down one row.
				if (this.ValueConditionFlg) {
					if (this.ValueHidukeFlg) {
						ExcelFile.MergeCellsTextFit(3, 16, 3, 19, "");
						ExcelFile.Write2(3, 16, sHiduke, wf_R);
					}
					if (this.ValueStarttimeFlg) {
						ExcelFile.MergeCellsTextFit(4, 16, 4, 19, "");
						ExcelFile.Write2(4, 16, sStarttime, wf_R);
					}

					if (this.ValueConditionFlg) {
						// wf_R is changed in place to 9pt italic only after the date and start
						// time have been written with it; doing this earlier would shrink those
						// cells too.
						wf_R.SetFontSize = 9;
						wf_R.SetFontItalic = true;
						ExcelFile.MergeCellsTextFit(5, 1, 5, 19, "");
						ExcelFile.Write2(5, 1, sEmpty, wf_R);
					}

					ExcelFile.MergeCellsTextFit(3, 1, 4, 13, "");
					ExcelFile.Write2(3, 1, sPrintTitle, wf_L);
				} else {
					if (this.ValueHidukeFlg) {
						ExcelFile.MergeCellsTextFit(4, 16, 4, 19, "");
						ExcelFile.Write2(4, 16, sHiduke, wf_R);
					}
					if (this.ValueStarttimeFlg) {
						ExcelFile.MergeCellsTextFit(5, 16, 5, 19, "");
						ExcelFile.Write2(5, 16, sStarttime, wf_R);
					}

					ExcelFile.MergeCellsTextFit(4, 1, 5, 13, "");
					ExcelFile.Write2(4, 1, sPrintTitle, wf_L);
				}

				if (this.ValueNetTimeFlg) {
					// The net-time caption goes in row 6, column 19, the column Output_MainList
					// fills with net times.
					ExcelFile.Write2(6, this.mExcelRightEndCol, "ネットタイム", wf_C);
				}

				return 6;
			}
			catch (Exception Err) {
				throw Err;
			}
		}

		/// <summary>
		/// 明細部を作成します。
		/// </summary>
		/// <param name="ExcelRow"></param>
		/// <param name="dt"></param>
		/// <param name="ExcelFile"></param>
		/// <returns></returns>
		private int Output_MainList(int ExcelRow, DataTable dt,ExcelExClass ExcelFile)
		{
			try {
				int Ninzu = 0;
				foreach (DataRow dr in dt.Rows) {
					// A rank equal to int.MaxValue is printed as OP instead of a number.
					string Rank = dr["GROSSTIME_JYUNI"].ToString();
					int Zikantyakujykuy = Convert.ToInt32(dr["GROSSTIME_JYUNI"]);
					if (Zikantyakujykuy == int.MaxValue) {
						Rank = "OP";
					}

					String sJikan = DecimalToStriing(MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]));
					// An empty time string, which DecimalToStriing returns for a zero time or on
					// any conversion error, is shown as DNF with the rank cleared.
					if (string.IsNullOrEmpty(sJikan)) {
						Rank = string.Empty;
						sJikan = "DNF";
					}

					int Syusseki = Convert.ToInt32(dr["SYUKKETU"]);
					// Any attendance value other than 1 overrides both the rank and the time with
					// DNS, even when DNF was set just above.
					if (Syusseki != 1) {
						Rank = string.Empty;
						sJikan = "DNS";
					}


					ExcelFile.Write(ExcelRow, 1, Rank);
					string Bib1 = dr["NUMBER1"].ToString();
					string Bib2 = dr["NUMBER2"].ToString();
					// The two number parts are joined without a separator.
					ExcelFile.Write(ExcelRow, 4, Bib1 + Bib2);
					ExcelFile.Write(ExcelRow, 7, dr["KYOGISYAMEI"].ToString());
					ExcelFile.Write(ExcelRow, 10, dr["KYOGISYAKANA"].ToString());
					ExcelFile.Write(ExcelRow, 13, dr["SYOZOKUMEI"].ToString());
					ExcelFile.Write(ExcelRow, 16, sJikan);
					if (this.ValueNetTimeFlg) {
						String sNetJikan = DecimalToStriing(MyParse.TO_Decimal(dr["NETTIME_KIROKU"]));
						// A zero net time yields an empty string, so its cell is left blank.
						if (!string.IsNullOrEmpty(sNetJikan)) {
							ExcelFile.Write(ExcelRow, 19, sNetJikan);
						}
					}

					Ninzu++;
					// After every 10th runner (10, 20, ...) a line is drawn under the row,
					// grouping the list in tens.
					if (0 < Ninzu && Ninzu % 10 == 0) {
						ExcelFile.Line(ExcelRow, 1, ExcelRow, this.mExcelRightEndCol);
					}

					ExcelRow++;
				}

				// ExcelRow has already moved past the last runner, so it steps back to the last
				// written row, which is also the value returned for the print area.
				ExcelRow--;

				ExcelFile.Line(ExcelRow, 1, ExcelRow, this.mExcelRightEndCol);

				// Vertical borders run from row 7 down to the last row: column 1 gets a left
				// border, and columns 2, 5, 8, 11, 14, 17 and 19 get right borders, one per column
				// group.
				ExcelFile.Line3_Tate_Left(7, 1, ExcelRow, 1);
				ExcelFile.Line3_Tate_Right(7, 2, ExcelRow, 2);
				ExcelFile.Line3_Tate_Right(7, 5, ExcelRow, 5);
				ExcelFile.Line3_Tate_Right(7, 8, ExcelRow, 8);
				ExcelFile.Line3_Tate_Right(7, 11, ExcelRow, 11);
				ExcelFile.Line3_Tate_Right(7, 14, ExcelRow, 14);
				ExcelFile.Line3_Tate_Right(7, 17, ExcelRow, 17);
				ExcelFile.Line3_Tate_Right(7, this.mExcelRightEndCol, ExcelRow, this.mExcelRightEndCol);

				return ExcelRow;
			}
			catch (Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// 離散形式を2次元形式に変更する
		/// </summary>
		/// <param name="before"></param>
		/// <returns></returns>
		private String DecimalToStriing(decimal before)
		{
			try {
				String sTime = string.Empty;
				// decimal.MinValue and decimal.MaxValue are treated as zero, which ends as an
				// empty string.
				if (before == decimal.MinValue
					|| before == decimal.MaxValue) {
					before = decimal.Zero;
				}
				string asRecord = string.Empty;
				string[] astrSplit = null;
				string[] astrTimeSplit = null;
				// The result is split on '.' and then on ':'; the count of ':' parts decides
				// whether hours and minutes are present.
				asRecord = RecordConverter.ConvertToString(5, 3, before);
				astrSplit = asRecord.Split('.');					// 小数第３位までの文字列として格納している記録を時間、分、秒、ミリ秒に分離
				astrTimeSplit = astrSplit[0].Split(':');			// 時、分、秒を抽出
				int iHour = 0;
				int iMinute = 0;
				int iSecond = 0;
				if (astrTimeSplit.Length == 1) {					// 記録例: 3秒005 → 秒にセットする
					iSecond = Convert.ToInt32(astrTimeSplit[0]);
				} else if (astrTimeSplit.Length == 2) {				// 記録例: 1分10秒000 → 分、秒にセットする
					iMinute = Convert.ToInt32(astrTimeSplit[0]);
					iSecond = Convert.ToInt32(astrTimeSplit[1]);
				} else {											// 記録例: 2時間5分30秒000 → 時、分、秒にセットする
					iHour = Convert.ToInt32(astrTimeSplit[0]);
					iMinute = Convert.ToInt32(astrTimeSplit[1]);
					iSecond = Convert.ToInt32(astrTimeSplit[2]);
				}
				
				// Any nonzero fraction rounds up to the next whole second and carries into minutes
				// and hours. For example, 0 h 59 min 59 s with fraction 500 becomes 1 h 0 min 0 s
				// and is printed as 1時間 0分 0秒.
				if (astrSplit[1].CompareTo("000") != 0) {			// 小数以下が000でない記録は秒を繰り上げて表示させる
					if (iSecond < 59) {
						iSecond++;
					} else {
						iSecond = 0;
						if (iMinute < 59) {
							iMinute++;
						} else {
							iMinute = 0;
							iHour++;
						}
					}
				}

				// Once hours are printed, minutes and seconds are always written, as " 0" or with
				// a leading space for a single digit. Without hours, a zero part is left out: 3
				// min 0 s prints 3分 0秒, 5 s prints 5秒, and an all-zero time prints an empty
				// string.
				if (0 < iHour) {
					sTime = iHour + "時間";
				}
				if (!string.IsNullOrEmpty(sTime)) {
					if (iMinute == 0) {
						sTime += " 0分";
					} else if (iMinute < 10) {
						sTime += " " + iMinute + "分";
					} else {
						sTime += iMinute + "分";
					}
				} else if (0 < iMinute) {
					sTime += iMinute + "分";
				}
				if (!string.IsNullOrEmpty(sTime)) {
					if (iSecond == 0) {
						sTime += " 0秒";
					} else if (iSecond < 10) {
						sTime += " " + iSecond + "秒";
					} else {
						sTime += iSecond + "秒";
					}
				} else if (0 < iSecond) {
					sTime += iSecond + "秒";
				}

				return sTime;
			}
			catch {
				// Any parsing error, such as a missing fractional part, returns an empty string,
				// which Output_MainList shows as DNF.
				return string.Empty;
			}
		}
	}
}
