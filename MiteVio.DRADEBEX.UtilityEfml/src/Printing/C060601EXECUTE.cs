/*
 * Builds a single-column program list for combined track events in Excel, writing one block per
 * heat from participant rows sorted by round, heat and lane. EXECUTE loads the participant and lap
 * views and then picks one of three layouts: one workbook per round with a sheet per heat, one
 * workbook with every heat on one sheet, or a sheet added to a shared all-program workbook. Each
 * heat goes through OutputROUNDKUMI, which writes the title and caption rows and then the
 * participant or blank-lane rows, moving a shared view cursor Cnt and an Excel row counter by ref.
 * Remark tokens met while writing participants collect in m_HanreiCommnetList and later become a
 * page-footer legend, so the footer must be built after the rows. The heat titles returned are
 * passed to the lap table when both the event and the settings allow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	/// <summary>
	/// プログラムリスト(TR1列)
	/// </summary>
	internal class C060601EXECUTE : C060101EXECUTE
	{
		#region === 宣言 ===
		/// <summary>
		/// Distinct remark tokens that OutputBanhen has written, read by the footer-legend loops;
		/// the field is private and this class never removes entries, so it keeps growing across
		/// every heat and sheet written by one instance.
		/// </summary>
		List<string> m_HanreiCommnetList = new List<string>();
		#endregion

		#region === コンストラクタ ===
		internal C060601EXECUTE()
		{
			try
			{
				// Sets the inherited KonseiFLG once at construction, before any EXECUTE call.
				this.KonseiFLG = true;
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}
		#endregion

		#region === メソッド ===
		#region EXECUTE

		/// ============================================================
		/// <summary>
		/// 実行
		/// </summary>
		/// ============================================================
		internal void EXECUTE()
		{
			try
			{
				// Both helpers are created fresh on each run; mRecordingUnits is released at the
				// end, but mAthleticEvents stays referenced.
				mRecordingUnits = new RecordingUnits();
				mAthleticEvents = new AthleticEvents();
				// 全参加者のデータビュー
				DataView MainView = this.SQLTrack();
				// 備考コメント表示順を取得(2012/07/12)
				m_BikoCommentSortList = GetBikoCommentSortList();
				// エクセル右端列
				int ExcelRightEndCol = 17;
				// 区切回数
				int Cnt = 0;
				// LAP表ビュー
				DataView LapView = this.SQL_LapView();
				// Only the three listed modes produce output; any other PrintingFormFLG value
				// writes nothing.
				if (PrintingFormFLG == BaseInfo.PrintingForm.Calendar)
				{
					// 全判定
					while (Cnt < MainView.Count)
					{
						// Each call writes one round into its own workbook and moves Cnt past that
						// round's rows, so rows with ROUNDNO 1,1,2 need two calls, and the first
						// returns with Cnt = 2.
						ExecuteRound(MainView, ref Cnt, ExcelRightEndCol, LapView);
					}
				}
				else if (PrintingFormFLG == BaseInfo.PrintingForm.Competition)
				{
					// 競技判定
					ExecuteAll(MainView, ExcelRightEndCol, LapView);
				}
				else if (PrintingFormFLG == BaseInfo.PrintingForm.AllProgramResult)
				{
					// 全プログラム用判定
					ExecuteAllProgramResult(MainView, ExcelRightEndCol, LapView);
				}
				
				// Cleared only on the success path; an exception escapes before this line.
				mRecordingUnits = null;
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 全プログラム用出力処理
		/// </summary>
		/// <param name="MainView">プログラムリスト用全参加者のデータビュー</param>
		/// <param name="ExcelRightEndCol">エクセル右端列</param>
		/// <param name="LapView">LAP表の全参加者のデータビュー</param>
		/// ============================================================
		private void ExecuteAllProgramResult(DataView MainView, int ExcelRightEndCol, DataView LapView)
		{
			MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExcel = null;
			try
			{
				//全プログラムリスト
				ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060601;

				//保存パス作成
				string savefilepath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

				// Excel起動
				objExcel = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, savefilepath, savefilepath);
				// Template and save path are the same file, so the program list is written into
				// the shared all-program workbook.
				objExcel.Open();
				// シート選択
				objExcel.SheetsSelect((int)this.ValueAllProgramListSeetIndex);
				// The template sheet is copied and the copy made active, so the sheet at
				// ValueAllProgramListSeetIndex is left as it was and every remaining write lands
				// on the copy.
				int iSheetNo = objExcel.SheetCopy((int)this.ValueAllProgramListSeetIndex);
				objExcel.SheetsSelect(iSheetNo);
				string kyogimei = string.Empty;
				int iTaikaiNo;
				int iSendNo;
				kyogimei = SQL_Kyogimei(out iTaikaiNo, out iSendNo);
				// Sheet name joins event number, sub number and event name with underscores, for
				// example 3, 2 and X give "3_2_X".
				objExcel.SetSheetMei(ValueKYOGINO.ToString() + "_" + ValueSubNo.ToString() + "_" + kyogimei);
				// ヘルダ
				int row = Output_Header3(ExcelRightEndCol, objExcel);
				// 区切回数
				int Cnt = 0;
				List<string> RoundTitleList = new List<string>();
				int TrackRow = row + 1;
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				// Two spacer rows, 15 and 6 points high, separate the header from the first heat;
				// TrackRow ends up two rows below row + 1.
				objExcel.SetRowHeight(TrackRow, 1, 15, WriteFormat); TrackRow++;
				objExcel.SetRowHeight(TrackRow, 1, 6, WriteFormat); TrackRow++;
				while (Cnt < MainView.Count)
				{
					// Each heat starts on a new printed page because the break is placed at the
					// row where its block begins.
					objExcel.AddPageBreakPoint(TrackRow);
					RoundTitleList.Add(this.OutputROUNDKUMI(ref Cnt, MainView, objExcel, ref TrackRow, ExcelRightEndCol));
				}
				// The lap table is appended only when the event type supports laps and the ini
				// setting enables it; it receives the heat titles gathered above.
				if (this.mAthleticEvents.TrackLapVisible(SyumokuKbn) && this.IniCov.Visible_LapHyo)
				{
					objExcel.AddPageBreakPoint(TrackRow);
					objExcel.AddPageBreakPointRoundmei(string.Empty);
					this.OutputLapHyo3(LapView, RoundTitleList, ref TrackRow, ref ExcelRightEndCol, objExcel);
				}

				// The print area's lower bound is TrackRow, the row after the last one written,
				// and its right edge is ExcelRightEndCol, which OutputLapHyo3 may have changed.
				objExcel.SetPrintArea(1, row, row + 1, 1, TrackRow, ExcelRightEndCol);
				objExcel.SetPrintLine(TrackRow);

				//プログラムリスト以降削除
				if (ValueAllProgramResultOutputLast)
				{
					// When this is the last program in the combined output, sheet indexes 28 down
					// to 1 are deleted one by one.
					for (int i = 28; i > 0; i--)
					{
						objExcel.DeleteSheet(i);
					}
				}

				// EndJob closes out the workbook; the reference is dropped so the catch block will
				// not dispose it again.
				objExcel.EndJob(ValueCyohyoID);
				objExcel = null;
			}
			catch (Exception ex)
			{
				if (objExcel != null)
				{
					objExcel.Dispose();
					objExcel = null;
				}
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 競技出力処理
		/// </summary>
		/// <param name="MainView">プログラムリスト用全参加者のデータビュー</param>
		/// <param name="ExcelRightEndCol">エクセル右端列</param>
		/// <param name="LapView">LAP表の全参加者のデータビュー</param>
		/// ============================================================
		private void ExecuteAll(DataView MainView, int ExcelRightEndCol, DataView LapView)
		{
			MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExcel = null;
			try
			{
				string strSavePath = string.Empty;
				// A save path is built only for visible Excel output with a configured folder;
				// otherwise strSavePath stays empty and is passed as is.
				if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
				{
					int iTaikaiNo, iSendNo;
					String sKyogimei = SQL_Kyogimei(out iTaikaiNo, out iSendNo);
					// The name returned by SQL_Kyogimei is replaced here, so the file name comes
					// from GetFileNameForKyougiPrint after SheetMeiCheck adjusts it.
					sKyogimei = this.GetFileNameForKyougiPrint();
					this.SheetMeiCheck(ref sKyogimei);
					sKyogimei += "_プログラムリスト.xls";

					strSavePath = System.IO.Path.Combine(ValueExcelOutputSavePath, sKyogimei);
				}

				// Excel起動
				objExcel = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\060601プログラムリスト（混成トラック１列）.xls"), strSavePath);
				objExcel.Open();
				// ヘルダ
				int row = Output_Header3(ExcelRightEndCol, objExcel);
				// 区切回数
				int Cnt = 0;
				List<string> RoundTitleList = new List<string>();
				int TrackRow = row + 1;
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				// Same heat loop as the all-program layout: two spacer rows, then a page break and
				// one OutputROUNDKUMI block per heat until Cnt reaches the end of the view.
				objExcel.SetRowHeight(TrackRow, 1, 15, WriteFormat); TrackRow++;
				objExcel.SetRowHeight(TrackRow, 1, 6, WriteFormat); TrackRow++;
				while (Cnt < MainView.Count)
				{
					objExcel.AddPageBreakPoint(TrackRow);
					RoundTitleList.Add(this.OutputROUNDKUMI(ref Cnt, MainView, objExcel, ref TrackRow, ExcelRightEndCol));
				}
				if (this.mAthleticEvents.TrackLapVisible(SyumokuKbn) && this.IniCov.Visible_LapHyo)
				{
					objExcel.AddPageBreakPoint(TrackRow);
					objExcel.AddPageBreakPointRoundmei(string.Empty);
					this.OutputLapHyo3(LapView, RoundTitleList, ref TrackRow, ref ExcelRightEndCol, objExcel);
				}
					
				// 備考コメント編集
				string strPageLeftFooder = string.Empty;
				// This runs after every heat is written because m_HanreiCommnetList is filled only
				// while participant rows are output; the sort list fixes the legend order, and
				// only the yellow-card entry adds text.
				foreach (string strCommentKbn in m_BikoCommentSortList)
				{
					if (strCommentKbn.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strCommentKbn))
					{
						if (string.IsNullOrEmpty(strPageLeftFooder))
						{
							// The leading "&07" is an Excel header and footer code that sets the
							// font size to 7 points; later entries are appended after a full-width
							// space.
							strPageLeftFooder = "&07凡例　(YC)：警告累積1回";
						}
						else
						{
							strPageLeftFooder += "　(YC)：警告累積1回";
						}
					}
				}
				// 備考コメントの表示
				if (!string.IsNullOrEmpty(strPageLeftFooder))
				{
					// The footer is set only when at least one legend entry matched, so a heat
					// with no yellow-card remark keeps the template footer.
					objExcel.PageLeftFooder(strPageLeftFooder);
				}

				objExcel.SetPrintArea(1, row, row + 1, 1, TrackRow, ExcelRightEndCol);
				objExcel.SetPrintLine(TrackRow);

				// On success the workbook is handed to EndJob and not disposed here; Dispose runs
				// only in the catch block.
				objExcel.EndJob(ValueCyohyoID);
				objExcel = null;
			}
			catch (Exception ex)
			{
				if (objExcel != null)
				{
					objExcel.Dispose();
					objExcel = null;
				}
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 区切出力処理
		/// </summary>
		/// <param name="MainView">プログラムリスト用全参加者のデータビュー</param>
		/// <param name="Cnt">区切回数</param>
		/// <param name="ExcelRightEndCol">エクセル右端列</param>
		/// <param name="LapView">LAP表の全参加者のデータビュー</param>
		/// ============================================================
		private void ExecuteRound(DataView MainView, ref int Cnt, int ExcelRightEndCol, DataView LapView)
		{
			MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExcel = null;
			try
			{
				// Excel起動
				objExcel = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass
					(this.ValueOutputFlg
					, this.GetTempletePath("\\Printing\\060601プログラムリスト（混成トラック１列）.xls")
					, this.GetOutPath("\\Printing\\060601プログラムリスト（混成トラック１列）.xls"));
				// Each round gets its own workbook, opened from the template and saved to a
				// separate output path.
				objExcel.Open();
				// 要の回数
				int RoundNo = MyParse.TO_Int(MainView[Cnt].Row["ROUNDNO"]);
				// シート選択
				objExcel.SheetsSelect(1);
				int KaisenCnt;
				// ヘルダ
				int row = Output_Header3(ExcelRightEndCol, objExcel);
				// 区判定
				while (Cnt < MainView.Count)
				{
					// The loop ends at the first row of a different round, so the caller's next
					// ExecuteRound call starts exactly there.
					KaisenCnt = MyParse.TO_Int(MainView[Cnt].Row["ROUNDNO"]);
					if (KaisenCnt != RoundNo)
						break;
					// 区処理
					this.ExecuteKUMI(MainView, ref Cnt, objExcel, row, ExcelRightEndCol, LapView);
				}

				// Sheet 1 holds the header that each heat sheet was copied from; it is removed
				// after all copies exist, leaving one sheet per heat.
				objExcel.DeleteSheet(1);
				objExcel.EndJob(ValueCyohyoID);
				objExcel = null;
			}
			catch (Exception ex)
			{
				if (objExcel != null)
				{
					objExcel.Dispose();
					objExcel = null;
				}
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 区出力処理
		/// </summary>
		/// <param name="MainView">プログラムリスト用全参加者のデータビュー</param>
		/// <param name="Cnt">区切回数</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// <param name="ExcelHeaderRow">ヘッダー基準行</param>
		/// <param name="ExcelRightEndCol">エクセル右端列</param>
		/// <param name="LapView">LAP表の全参加者のデータビュー</param>
		/// ============================================================
		private void ExecuteKUMI(DataView MainView, ref int Cnt, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile, int ExcelHeaderRow, int ExcelRightEndCol, DataView LapView)
		{
			try
			{
				// 開始レコード
				DataRow MainRow = MainView[Cnt].Row;
				// 要の回数
				int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
				// 要区名
				string RoundMei = MyParse.TO_Char(MainRow["ROUNDMEI"]);
				// 区数
				int KumiNo = MyParse.TO_Int(MainRow["KUMINO"]);

				// シートコピー
				int iSheetNo = ExcelFile.SheetCopy(1);
				// Copying sheet 1 after Output_Header3 wrote onto it gives each heat sheet the
				// same header rows without writing them again.
				ExcelFile.SheetsSelect(iSheetNo);
				// 要の回数
				int row = ExcelHeaderRow + 1;

				List<string> RoundTitleList = new List<string>();

				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				// Rows restart at ExcelHeaderRow + 1 on every copied sheet, so each heat is laid
				// out independently of the others.
				ExcelFile.SetRowHeight(row, 1, 15, WriteFormat); row++;
				ExcelFile.SetRowHeight(row, 1, 6, WriteFormat); row++;

				//最初に行数確定
				RoundTitleList.Add(OutputROUNDKUMI(ref Cnt, MainView, ExcelFile, ref row, ExcelRightEndCol));

				// The lap table here covers only this heat's title, because RoundTitleList is
				// local and holds one entry.
				if (this.mAthleticEvents.TrackLapVisible(SyumokuKbn) && this.IniCov.Visible_LapHyo)
				{
					ExcelFile.AddPageBreakPoint(row);
					this.OutputLapHyo3(LapView, RoundTitleList, ref row, ref ExcelRightEndCol, ExcelFile);
				}

				//シート名を決める
				ExcelFile.SetSheetMei("{0}", new string[] { this.m_KumiMeiForSheetMei });

				// 備考コメント編集
				string strPageLeftFooder = string.Empty;
				foreach (string strCommentKbn in m_BikoCommentSortList)
				{
					if (strCommentKbn.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strCommentKbn))
					{
						if (string.IsNullOrEmpty(strPageLeftFooder))
						{
							strPageLeftFooder = "&07凡例　(YC)：警告累積1回";
						}
						else
						{
							strPageLeftFooder += "　(YC)：警告累積1回";
						}
					}
				}
				// 備考コメントの表示
				if (!string.IsNullOrEmpty(strPageLeftFooder))
				{
					ExcelFile.PageLeftFooder(strPageLeftFooder);
				}

				// The print area is bounded by the heat's own last row, row, after any lap table.
				ExcelFile.SetPrintArea(1, ExcelHeaderRow, ExcelHeaderRow + 1, 1, row, ExcelRightEndCol);
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 種目情報・組情報処理
		/// </summary>
		/// <param name="Cnt">カウンター</param>
		/// <param name="MainView">データビュー(ソート有り)</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// <param name="ExcelRow">エクセル行</param>
		/// <param name="ExcelRightEndCol">エクセル右端列</param>
		/// ============================================================
		private string OutputROUNDKUMI(ref int Cnt, DataView MainView, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile, ref int ExcelRow, int ExcelRightEndCol)
		{
			try
			{
				// 開始レコード
				DataRow MainRow = MainView[Cnt].Row;
				// 要の回数
				int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
				// 要区名
				string RoundMei = MyParse.TO_Char(MainRow["ROUNDMEI"]);
				// 区数
				int KumiNo = MyParse.TO_Int(MainRow["KUMINO"]);
				// 組数
				int KumiSu = MyParse.TO_Int(MainRow["KUMISUU"]);
				// レーン
				int Lane = MyParse.TO_Int(MainRow["LANE"]);
				// 列
				int col = 1;

				// 種目情報
				OutputKumi2(RoundNo, KumiNo, ExcelRow, col, ExcelFile);
				// Column 15 carries the wind cell on the same row as the event and heat
				// information from column 1.
				OutputKaze(ExcelRow, 15, ExcelFile);

				// 組情報
				ExcelRow = ExcelRow + 1;
				// The caption row comes right after the title row; participant rows begin on the
				// row after it.
				OutputKumiHeader(RoundNo, ExcelRow, ExcelFile);

				// 改行
				ExcelRow = ExcelRow + 1;

				// レーン
				if (Lane == int.MinValue)
				{
					// レーン無し
					ExcelRow = this.Write_BrankLane(RoundNo, ExcelRow, ExcelFile);
					// Lane-less heats get a blank lane grid for the round's lane range plus a
					// two-row gap, and only one view row is consumed.
					ExcelRow = ExcelRow + 2;

					// 区処理
					Cnt = Cnt + 1;
					// The returned title is what callers collect into RoundTitleList for the lap
					// table.
					return this.RoundTitle(RoundNo, RoundMei, KumiSu, KumiNo, XmlCov.LastRoundCheck(RoundNo));
				}

				// レーン有り
				// 種目情報・組情報・見出し情報・組選手情報処理
				int iSubCnt = 1;
				// iSubCnt is passed as the column argument, which OutputMainList does not read.
				this.OutputMainList(ref Cnt, MainView, ExcelFile, ref ExcelRow, iSubCnt);

				int chkRoundNo, chkKumiNo;

				// Skips any rows of the same heat that OutputMainList did not print, for example
				// lanes beyond the capped range, so the next call starts on a new heat. Every path
				// through this method moves Cnt past at least one row, which keeps the callers'
				// loops finite.
				while (Cnt < MainView.Count)
				{
					chkRoundNo = MyParse.TO_Int(MainView[Cnt]["ROUNDNO"]);
					chkKumiNo = MyParse.TO_Int(MainView[Cnt]["KUMINO"]);
					if ((RoundNo != chkRoundNo) || (KumiNo != chkKumiNo))
					{
						break;
					}
					Cnt = Cnt + 1;
				}

				return this.RoundTitle(RoundNo, RoundMei, KumiSu, KumiNo, XmlCov.LastRoundCheck(RoundNo));
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 組選手情報処理
		/// </summary>
		/// <param name="Cnt">カウンター</param>
		/// <param name="MainView">データビュー(ソート有り)</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// <param name="ExcelRow">エクセル行</param>
		/// <param name="ExcelColStart">エクセル列</param>
		private void OutputMainList(ref int Cnt, DataView MainView, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile, ref int ExcelRow, int ExcelColStart)
		{
			try
			{
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				// Round and heat are fixed from the row at Cnt on entry; later rows are printed
				// only while they match both.
				DataRow MainRow = MainView[Cnt].Row;
				int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
				int KumiNo = MyParse.TO_Int(MainRow["KUMINO"]);
				int chkRoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
				int chkKumiNo = 0;
				int Lane = MyParse.TO_Int(MainRow["LANE"]);

				// int.MinValue from TO_Int is treated as no lane assignment, the same test
				// OutputROUNDKUMI applies.
				if (Lane == int.MinValue)
				{
					// レーン無し
					ExcelRow = this.Write_BrankLane(chkRoundNo, ExcelRow, ExcelFile);
					return;
				}

				// 組選手
				switch (mAthleticEvents.GetLaneType(SyumokuKbn))
				{
					// Fixed lanes: one output row per lane in the round's range, filling gaps with
					// blank lanes so every heat keeps the same lane positions.
					case AthleticEvents.LANETYPE.KOTEI:
						// コース分
						int iLaneStart = 0;
						int iLaneCnt = 0;

						// RoundChkLane supplies the first lane number and the lane count for this
						// round.
						XmlCov.RoundChkLane(chkRoundNo, out iLaneStart, out iLaneCnt);
						
						// 開始位置
						while (Cnt < MainView.Count)
						{
							// Skips leading rows whose lane is below the first lane; this scan
							// does not check round or heat.
							if (iLaneStart <= MyParse.TO_Int(MainView[Cnt]["LANE"]))
							{
								break;
							}
							Cnt = Cnt + 1;
						}
						
						// Caps the lane count at KoteiRow + 1; for example, with iLaneCnt 9 and
						// KoteiRow 7 only 8 lanes are printed.
						if (XmlCov.KoteiRow+1 < iLaneCnt)
						{
							iLaneCnt = XmlCov.KoteiRow + 1;
						}
						// 出力処理
						for (int i = iLaneStart; i < iLaneStart + iLaneCnt; i++)
						{
							// Rows must be in ascending lane order inside a heat; for example,
							// with start 1, count 4 and rows in lanes 2 and 4, lanes 1 and 3 come
							// out blank and 2 and 4 are printed.
							bool blank = true;
							if (Cnt < MainView.Count)
							{
								MainRow = MainView[Cnt].Row;
								Lane = MyParse.TO_Int(MainRow["LANE"]);
								// A row is printed only when its lane equals i and it belongs to
								// the same round and heat, so a following heat's row with that
								// lane number is not taken.
								if (Lane == i)
								{
									chkRoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
									chkKumiNo = MyParse.TO_Int(MainRow["KUMINO"]);
									if ((RoundNo == chkRoundNo) && (KumiNo == chkKumiNo))
									{
										// 有
										this.OutputBanhen(MainRow, ExcelRow, ExcelFile);
										Cnt = Cnt + 1;
										blank = false;
									}
								}
							}
							
							// Blank lane rows advance ExcelRow but not Cnt.
							if (blank)
							{
								// 無
								this.BrankLane(ExcelRow, i, ExcelFile);
							}
							ExcelRow = ExcelRow + 1;
						}

						// 余りの空白行埋め
						for (int icnt = iLaneCnt; icnt < LaneMax - 1; icnt++)
						{
							// Pads with empty 15-point rows up to LaneMax - 1 lane rows in total;
							// with LaneMax 10 and 8 printed lanes, one filler row is added, so
							// fixed-lane heats keep the same height.
							ExcelFile.SetRowHeight(ExcelRow, 1, 15, WriteFormat);
							ExcelRow = ExcelRow + 1;
						}

						// 区処理
						ExcelRow = ExcelRow + 2;
						break;

					// Variable lanes: every row of the heat is printed in view order, with no
					// blank lanes and no padding.
					case AthleticEvents.LANETYPE.HENDOU:
						while (Cnt < MainView.Count)
						{
							MainRow = MainView[Cnt].Row;
							chkRoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
							chkKumiNo = MyParse.TO_Int(MainRow["KUMINO"]);
							Lane = MyParse.TO_Int(MainRow["LANE"]);
							if ((RoundNo != chkRoundNo) || (KumiNo != chkKumiNo))
							{
								break;
							}

							this.OutputBanhen(MainRow, ExcelRow, ExcelFile);
							ExcelRow = ExcelRow + 1;
							Cnt = Cnt + 1;
						}

						// 区処理
						ExcelRow = ExcelRow + 2;
						break;

					// Any other lane type writes nothing and leaves Cnt and ExcelRow unchanged;
					// OutputROUNDKUMI then skips the heat's rows.
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// データビュー呼出
		/// </summary>
		/// <returns>データビュー</returns>
		/// ============================================================
		protected DataView SQL_LapView()
		{
			try
			{
				// The lap query is filtered only by the sub number, ValueSubNo.
				SQL_SELa731Parameters parameters = new SQL_SELa731Parameters();
				parameters.SYUMOKUNO = ValueSubNo;
				SQL_SELa731 MyResult = PrintForPrinting.ExecuteSQL_SELa731(parameters);
				// Only the first result table is wrapped; the view is passed unchanged to
				// OutputLapHyo3.
				return new DataView(MyResult.ResultSet.Tables[0]);
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 組見出し出力
		/// </summary>
		/// <param name="RoundNo">要区番号</param>
		/// <param name="Row">出力行位置</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// ============================================================
		private void OutputKumiHeader(int RoundNo, int Row, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
		{
			try
			{
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
				// Column 1 takes the lane caption from XmlCov and the other captions sit on odd
				// columns from 3 to 17, matching the columns used by OutputBanhen and the
				// blank-lane writers.
				ExcelFile.Write4(Row, 1, this.XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Write4(Row, 2 + 1, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Write4(Row, 4 + 1, "氏名", Excel.XlHAlign.xlHAlignLeft);
				ExcelFile.Write4(Row, 6 + 1, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
				// The location and affiliation captions follow the same ini flags that decide
				// whether those values are written per participant.
				if (this.IniCov.Visible_Syozokuchi)
				{
					ExcelFile.Write4(Row, 8 + 1, "所属地", Excel.XlHAlign.xlHAlignLeft);
				}
				if (this.IniCov.Visible_Syozoku)
				{
					ExcelFile.Write4(Row, 10 + 1, "所属", Excel.XlHAlign.xlHAlignLeft);
				}
				ExcelFile.Write4(Row, 12 + 1, "順位", Excel.XlHAlign.xlHAlignLeft);
				ExcelFile.Write4(Row, 14 + 1, "記録", Excel.XlHAlign.xlHAlignLeft);
				ExcelFile.Write4(Row, 16 + 1, "得点", Excel.XlHAlign.xlHAlignLeft);
				// The rule under the captions spans columns 1 to 17, the same as ExcelRightEndCol.
				ExcelFile.Line(Row, 1 + 0, Row, 1 + 16);
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 組選手出力
		/// </summary>
		/// <param name="MainRow">レコード</param>
		/// <param name="Row">出力行位置</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// ============================================================
		private void OutputBanhen(DataRow MainRow, int Row, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
		{
			try
			{
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
				// The lane passes through TO_Int and back to text before it is written.
				ExcelFile.Write(Row, 1, MyParse.TO_Char(MyParse.TO_Int(MainRow["LANE"])));
				// The competitor number is built from NUMBER1 and NUMBER2 by Write_KyogisyaNumber.
				ExcelFile.Write(Row, 2 + 1, this.Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])));
				ExcelFile.Write(Row, 4 + 1, this.IniCov.Write_Shimei(MyParse.TO_Char(MainRow["KYOGISYAMEI"]), MyParse.TO_Char(MainRow["GAKUNEN"]), MyParse.TO_Char(MainRow["SEINEN"])));
				ExcelFile.TextFit(Row, 4 + 1);
				ExcelFile.Write(Row, 6 + 1, MyParse.TO_Char(MainRow["KYOGISYAKANA"]));
				ExcelFile.TextFit(Row, 6 + 1);
				// TextFit runs on columns 9 and 11 even when the flags leave them empty.
				if (this.IniCov.Visible_Syozokuchi)
				{
					ExcelFile.Write(Row, 8 + 1, MyParse.TO_Char(MainRow["KOJINSYOZOKUTIMEI"]));
				}
				// Columns 9 and 11 are shrink-fitted whether or not their values were written.
				ExcelFile.TextFit(Row, 8 + 1);
				if (this.IniCov.Visible_Syozoku)
				{
					ExcelFile.Write(Row, 10 + 1, MyParse.TO_Char(MainRow["SYOZOKUMEI"]));
				}
				ExcelFile.TextFit(Row, 10 + 1);
                // The remark string comes from GetBikoStrting using the event number, the row's
                // SUBNO and ROUNDNO, an empty argument and EXTEND8.
                string strBikoStr = GetBikoStrting(ValueKYOGINO, MyParse.TO_Int(MainRow["SUBNO"]), MyParse.TO_Int(MainRow["ROUNDNO"])
                                                     , string.Empty, MyParse.TO_Char(MainRow["EXTEND8"]));

                if (!string.IsNullOrEmpty(strBikoStr))
                {
                    // The remark is split on commas without trimming, and each token is recorded
                    // once in m_HanreiCommnetList; the footer legend matches a token only if it
                    // equals the yellow-card constant exactly.
                    string[] splitComment = strBikoStr.Split(',');
                    foreach (string strComment in splitComment)
                    {
                        if (!m_HanreiCommnetList.Contains(strComment))
                        {
                            m_HanreiCommnetList.Add(strComment);
                        }
                    }
                    // The full remark string, not the split tokens, goes in column 12, between
                    // affiliation and rank.
                    ExcelFile.Write4(Row, 11 + 1, strBikoStr, Excel.XlHAlign.xlHAlignCenter);
                    ExcelFile.TextFit(Row, 11 + 1);
                }
				int OPENFLG = MyParse.TO_Int(MainRow["OPENFLG"]);
				// OPENFLG 1 puts "OP" in the rank column; any other value leaves it empty.
				if (OPENFLG == 1)
				{
					ExcelFile.Write4(Row, 12 + 1, "OP", Excel.XlHAlign.xlHAlignCenter);
				}
				// Entry boxes for rank, record and points are drawn on columns 13, 15 and 17 for
				// every participant.
				ExcelFile.Line3(Row, 12 + 1, Row, 12 + 1);
				ExcelFile.Line3(Row, 14 + 1, Row, 14 + 1);
				ExcelFile.Line3(Row, 16 + 1, Row, 16 + 1);
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 空白レーンの出力処理
		/// </summary>
		/// <param name="RoundNo">要区番号</param>
		/// <param name="Row">出力行位置</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// ============================================================
		private int Write_BrankLane(int RoundNo, int Row, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
		{
			try
			{
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);

				// コース分
				int iLaneStart = 0;
				int iLaneCnt = 0;
				
				// The lane range comes from the same RoundChkLane call as the fixed-lane path, but
				// with no KoteiRow cap here.
				this.XmlCov.RoundChkLane(RoundNo, out iLaneStart, out iLaneCnt);

				// 出力処理
				for (int i = iLaneStart; i < iLaneStart + iLaneCnt; i++)
				{
					// Each lane gets a numbered row with empty entry boxes; for example, start 1
					// and count 8 from row 10 fill rows 10 to 17 and return 18, and a count of 0
					// returns Row unchanged.
					ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
					ExcelFile.Write4(Row, 1, i.ToString(), Excel.XlHAlign.xlHAlignRight);
					ExcelFile.Line3(Row, 2 + 1, Row, 2 + 1);
					ExcelFile.Line3(Row, 4 + 1, Row, 4 + 1);
					ExcelFile.Line3(Row, 6 + 1, Row, 6 + 1);
					ExcelFile.Line3(Row, 8 + 1, Row, 8 + 1);
					ExcelFile.Line3(Row, 10 + 1, Row, 10 + 1);
					ExcelFile.Line3(Row, 12 + 1, Row, 12 + 1);
					ExcelFile.Line3(Row, 14 + 1, Row, 14 + 1);
					ExcelFile.Line3(Row, 16 + 1, Row, 16 + 1);
					Row++;
				}
				// The caller continues from the returned row.
				return Row;
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}

		/// ============================================================
		/// <summary>
		/// 空白レーン出力
		/// </summary>
		/// <param name="Row">出力行位置</param>
		/// <param name="Lane">レーン</param>
		/// <param name="ExcelFile">Excelファイルオブジェクト</param>
		/// ============================================================
		private void BrankLane(int Row, int Lane, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
		{
			try
			{
				// Draws one numbered empty lane row, the single-row form of Write_BrankLane.
				ExcelWriteFormat WriteFormat = new ExcelWriteFormat();
				ExcelFile.SetRowHeight(Row, 1, 15, WriteFormat);
				ExcelFile.Write4(Row, 1, Lane.ToString(), Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Line3(Row, 2 + 1, Row, 2 + 1);
				ExcelFile.Line3(Row, 4 + 1, Row, 4 + 1);
				ExcelFile.Line3(Row, 6 + 1, Row, 6 + 1);
				ExcelFile.Line3(Row, 8 + 1, Row, 8 + 1);
				ExcelFile.Line3(Row, 10 + 1, Row, 10 + 1);
				ExcelFile.Line3(Row, 12 + 1, Row, 12 + 1);
				ExcelFile.Line3(Row, 14 + 1, Row, 14 + 1);
				ExcelFile.Line3(Row, 16 + 1, Row, 16 + 1);
				// Row is a value parameter, so this increment does not reach the caller;
				// OutputMainList advances its own ExcelRow after the call.
				Row++;
			}
			catch (Exception ex)
			{
				throw (ex);
			}
		}
		#endregion
		#endregion
	}
}
