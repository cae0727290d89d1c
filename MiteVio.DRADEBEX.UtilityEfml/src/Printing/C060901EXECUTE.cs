/*
 * Lays out a track-event result list in Excel. EXECUTE loads the competitor rows (re-sorted by
 * SQLTrack), the lap names and the lap results, then uses PrintingFormFLG to choose one of three
 * outputs: a sheet added to a shared all-program workbook, one workbook with a single sheet, or
 * one workbook per round with a sheet for each KUMINO. Every path walks the distinct
 * ROUNDNO/KUMINO pairs in order and filters the competitor view to each pair. It prints a mark row
 * whenever the round changes, then calls OutputROUNDKUMI, which writes the title, wind, column
 * header and lane rows and returns a LapRow. The collected LapRows then drive OutputLapHyo2, which
 * builds lap tables of at most 11 laps each in separate sub-books and pastes them under the list.
 * mAthleticEvents, mRecordingUnits and mAdvancingType are set only while EXECUTE runs, and the
 * writing methods read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using EventRecord = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.EventRecord;
using RecordConverter = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.RecordConverter;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	internal class C060901EXECUTE : C060101EXECUTE
	{
		/// <summary>
		/// One lap-table row per written group: the round and KUMINO that filter the lap results,
		/// plus the round title shown in the table's first column.
		/// </summary>
		protected struct LapRow
		{
			internal int RoundNo;
			internal int KumiNo;
			internal string RoundMei;

			/// <summary>
			/// Appends the KUMINO and "組" to the round name, so RoundMei "X" with KumiNo 2 gives
			/// "X2組".
			/// </summary>
			internal string Title()
			{
				return RoundMei + KumiNo + "組";
			}
		}

		/// <summary>
		/// ラップ序数
		/// </summary>
		private int m_LapCount;

		/// <summary>
		/// Created at the start of EXECUTE and set back to null at its end.
		/// </summary>
		protected AdvancingType mAdvancingType;

		/// <summary>
		/// Holds the value GetRoundTyakudoriStr returned for the group being written, and is passed
		/// to AddPageBreakPointRoundmei with that group's page break.
		/// </summary>
		private string m_RoundTyakudoriMei = string.Empty;

		/// <summary>
		/// C060901EXECUTE コンストラクタ。
		/// </summary>
		internal C060901EXECUTE()
		{
			this.ProgramCyohyo = false;
		}

		/// <summary>
		/// EXECUTE 実行処理
		/// </summary>
		internal void EXECUTE()
		{
			// These helper objects live only for this call; OutputMainList, BrankKUMI, OutputKaze
			// and OutputBanhen read mAthleticEvents and mRecordingUnits, so they are created
			// before any output method runs and cleared after the switch.
			this.mAdvancingType = new AdvancingType();

			//レーンマスタを読み込む
			this.mRecordingUnits = new RecordingUnits();
			this.mAthleticEvents = new AthleticEvents();

			this.XmlCov.JyuniCovStart();

			// 選手情報のレーン・組・前回順位。
			DataView dtvKyougishaInf = this.SQLTrack();
			// Column 19 is the rightmost column the blocks write to (the 通過 column and the header
			// border end there), so it serves as the right edge for the header and the print area;
			// OutputLapHyo2 receives it by ref, so a later SetPrintArea uses whatever value
			// AutoScroll leaves in it.
			int intRightEndColumnIndex = 19;

			//ラップ情報、ラップ結果情報
			DataView dtvLapInf = this.SQL_LapView();
			DataView dtvLapInf_Result = this.SQL_LapResultView();

			// If SQL_LapView returns null, m_LapCount keeps its previous value.
			if (dtvLapInf != null)
			{
				this.m_LapCount = dtvLapInf.Count;
			}

			base.GetRoundInfo();

			// A PrintingFormFLG outside these three cases writes nothing, but the helper objects
			// are still cleared afterwards.
			switch (this.PrintingFormFLG)
			{
				case BaseInfo.PrintingForm.Calendar:

					ExecuteCalendaer(
						dtvKyougishaInf,
						intRightEndColumnIndex,
						dtvLapInf,
						dtvLapInf_Result);

					break;

				case BaseInfo.PrintingForm.Competition:

					ExecuteAll(
						dtvKyougishaInf,
						intRightEndColumnIndex,
						dtvLapInf,
						dtvLapInf_Result);


					break;

				case BaseInfo.PrintingForm.AllProgramResult:

					ExecuteAllProgramResult(
						dtvKyougishaInf,
						intRightEndColumnIndex,
						dtvLapInf,
						dtvLapInf_Result);

					break;
			}

			mAdvancingType = null;
			mRecordingUnits = null;
			mAthleticEvents = null;

		}

		/// <summary>
		/// 全プログラム結果 ExeclFileを全て再現します。
		/// </summary>
		private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
		{
			ExcelWriteFormat objadvFormat = new ExcelWriteFormat();

			int intParentSheetCount = 0; // シート数。
			int intOYASheetIndex = 0; // 元のシートインデックスNO。
			int intSheetIndex;
			int intRowIndex;
			int intRoundNo_Before = int.MinValue;
			int intRoundNo = int.MinValue;
			int intKumiNo = 0;
			string strSheet = string.Empty;
			string strFooderComment = string.Empty;
			ExcelExClass exlBook = null;
			List<LapRow> lstLapRow = new List<LapRow>();

			try
			{
				// The enum value doubles as the index of the template sheet copied below.
				this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C060901;

				// ブックを開く。
				strSheet = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

				// ファイルを作成する。
				exlBook = new ExcelExClass(this.ValueOutputFlg, strSheet, strSheet);
				exlBook.Open();

				// シートコピーを行う。
				intParentSheetCount = exlBook.SheetCopy((int)this.ValueAllResultListSeetIndex);
				exlBook.SheetsSelect(intParentSheetCount);
				// The sheet name is ValueKYOGINO, an underscore and SQL_Kyogimei's result; its out
				// values overwrite intOYASheetIndex and intKumiNo, and intKumiNo is reassigned
				// inside the loop anyway.
				exlBook.SetSheetMei(this.ValueKYOGINO + "_" + SQL_Kyogimei(out intOYASheetIndex, out intKumiNo));
				intRowIndex = base.Output_Header3(intParamRightEndColumnIndex, exlBook);

				// Group blocks start on the row just below the header rows Output_Header3 wrote.
				intSheetIndex = intRowIndex + 1;

				//ラウンド順に回す。
				DataTable dtbRoundNoList = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
				DataView dtvRoundNoList = new DataView(dtbRoundNoList);
				dtvRoundNoList.Sort = "ROUNDNO,KUMINO";
				if (0 < dtvRoundNoList.Count)
				{
					// Paired with the 0 == i test, the mark row prints for the first group and
					// whenever ROUNDNO changes: pairs (1,1),(1,2),(2,1) get marks before (1,1) and
					// (2,1) only.
					intRoundNo_Before = MyParse.TO_Int(dtvRoundNoList[0].Row["ROUNDNO"]);
				}

				for (int i = 0; i < dtvRoundNoList.Count; i++)
				{
					DataRow dtrROUNDKUMI = dtvRoundNoList[i].Row;
					intRoundNo = MyParse.TO_Int(dtrROUNDKUMI["ROUNDNO"]);
					intKumiNo = MyParse.TO_Int(dtrROUNDKUMI["KUMINO"]);

					// 指定された組の行ビューを取得する。
					dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
					// ToTable copies only the filtered rows, and giving the new view the caller's
					// Sort keeps the ResultSort order for the group.
					DataTable dtbROUNDNOKUMINO = dtvParamKyougishaInf.ToTable();
					DataView dtvROUNDNOKUMINO = new DataView(dtbROUNDNOKUMINO);
					dtvROUNDNOKUMINO.Sort = dtvParamKyougishaInf.Sort;

					DataRow dtrTemp = dtvROUNDNOKUMINO[0].Row;
					m_RoundTyakudoriMei = GetRoundTyakudoriStr(dtrTemp, true);

					//改ページ追加
					exlBook.AddPageBreakPoint(intSheetIndex);

					//改ページ追加
					exlBook.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);

					//着採マーク判別
					if (0 == i || intRoundNo_Before != intRoundNo)
					{
						intRoundNo_Before = intRoundNo;

						//授与　着採マークを出力
						OutputTyakudori2(dtrTemp, intSheetIndex, 1, exlBook, true);
						intSheetIndex = intSheetIndex + 1;

						//改行
						exlBook.SetRowHeight(intSheetIndex, 1, 6, objadvFormat);
						//--
						intSheetIndex = intSheetIndex + 1;
						//--
					}

					// OutputROUNDKUMI advances intSheetIndex past the whole block and returns the
					// group's LapRow for the lap table.
					lstLapRow.Add(OutputROUNDKUMI(dtvROUNDNOKUMINO, exlBook, ref intSheetIndex));

				}

				//ラップ表の追加
				if (mAthleticEvents.TrackLapVisible(this.SyumokuKbn))
				{
					if (this.IniCov.Visible_LapHyo == true)
					{
						//改ページ追加
						exlBook.AddPageBreakPoint(intSheetIndex);
						exlBook.AddPageBreakPointRoundmei(string.Empty);

						//ラップ表を出力
						OutputLapHyo2(dtvParamLapInf, dtvParamLapInf_Result, lstLapRow, ref intSheetIndex, ref intParamRightEndColumnIndex, exlBook);
					}
				}

				//印刷範囲設定
				exlBook.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intSheetIndex - 1, intParamRightEndColumnIndex);

				// 着採マークを設定する。
				exlBook.SetPrintLine(intSheetIndex);

				exlBook.InsertRoundTyakudoriMei();

				// 着採マークを設定する。
				exlBook.SetPrintLine(intSheetIndex);

				exlBook.InsertRoundTyakudoriMei();

				// フッターコメント
				strFooderComment = base.CommentCov.FooterText();

				// The footer is left empty only when FooterText is exactly "凡例 " with its trailing
				// space; any other text gets the "&07" prefix, which Excel reads as a 7-point font
				// size code.
				if (strFooderComment.CompareTo("凡例 ") != 0)
				{
					exlBook.PageLeftFooder("&07" + base.CommentCov.FooterText());
				}
				else
				{
					exlBook.PageLeftFooder(string.Empty);
				}
				if (ValueAllProgramResultOutputLast == true)
				{
					// Deleting from index 35 downward means each removal leaves the indexes of the
					// lower sheets, which are still to be deleted, unchanged.
					for (int i = 35; 0 < i; i--)
					{
						exlBook.DeleteSheet(i);
					}
				}
				exlBook.AllSheetPrintOn();

				// exlBook is set to null after EndJob so the finally block disposes it only when
				// an exception cut the job short.
				exlBook.EndJob(this.ValueCyohyoID);
				exlBook = null;
			}
			finally
			{
				if (exlBook != null)
				{
					exlBook.Dispose();
					exlBook = null;
				}
			}
		}

		/// <summary>
		/// 全体表を印刷には1シートで全てを再現します。
		/// </summary>
		private void ExecuteAll(DataView dtvParamKyougishaInf,
								int intParamRightEndColumnIndex,
								DataView dtvParamLapInf,
								DataView dtvParamLapInf_Result)
		{
			ExcelExClass exlBook = null;
			try
			{
				//保存ディレクトリが指定されたいた場合は、
				//自動で、対象ファイル名を保存ディレクトリにして保存する。

				string strSheet = string.Empty;

				// Only visible-Excel output with a save path set, and HTML output, get an output
				// path; in every other case strSheet stays empty when passed to ExcelExClass.
				if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
				{
					if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
					{
						// 大会名と月日取得
						int intTaikaiIndex;
						int intKyougiIndex;
						string strTaikaiKyougiName = this.SQL_Kyogimei(out intTaikaiIndex, out intKyougiIndex);

						// Excel出力時はそのままだとファイルに出力できないため、変更するメソッドを呼ぶ
						strTaikaiKyougiName = this.GetFileNameForKyougiPrint();

						//指定したシート名が存在する場合に、ファイル名を「xxxx_2」と表示させるようにする。
						this.SheetMeiCheck(ref strTaikaiKyougiName);

						// ファイル名
						strTaikaiKyougiName = strTaikaiKyougiName + "_リザルトリスト.xls";
						strSheet = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strTaikaiKyougiName);
					}
				}
				else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
				{
					strSheet = this.ValueHtmlOutputPath;
				}

				// ファイルを作成する。
				exlBook = new ExcelExClass(this.ValueOutputFlg, GetTempletePath("\\Printing\\060901リザルトリスト（トラック１列）.xls"), strSheet);
				exlBook.Open();

				ExcelWriteFormat exlFormat = new ExcelWriteFormat();

				int intRowIndex = base.Output_Header3(intParamRightEndColumnIndex, exlBook);

				List<LapRow> arrLapRow = new List<LapRow>();

				int intSheetIndex = intRowIndex + 1;

				int intRoundBeforeNo;

				//ラウンド順に回す。
				DataTable dtbRoundNoList = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
				DataView dtvRoundNoList = new DataView(dtbRoundNoList);
				dtvRoundNoList.Sort = "ROUNDNO,KUMINO";
				intRoundBeforeNo = 0;
				// When the list is empty, intRoundBeforeNo stays 0, and the loop below does not
				// run.
				if (0 < dtvRoundNoList.Count) intRoundBeforeNo = MyParse.TO_Int(dtvRoundNoList[0].Row["ROUNDNO"]);
				for (int i = 0; i < dtvRoundNoList.Count; i++)
				{
					DataRow dtrROUNDKUMI = dtvRoundNoList[i].Row;
					int intRoundNo = MyParse.TO_Int(dtrROUNDKUMI["ROUNDNO"]);
					// Keeps the inherited m_RoundNo on the round being written while this group's
					// block is produced.
					this.m_RoundNo = intRoundNo;
					int intKumiNo = MyParse.TO_Int(dtrROUNDKUMI["KUMINO"]);

					// 指定された組の行ビューを取得する。
					dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
					DataTable dtbROUNDNOKUMINO = dtvParamKyougishaInf.ToTable();
					DataView dtvROUNDNOKUMINO = new DataView(dtbROUNDNOKUMINO);
					dtvROUNDNOKUMINO.Sort = dtvParamKyougishaInf.Sort;

					DataRow dtrTemp = dtvROUNDNOKUMINO[0].Row;
					m_RoundTyakudoriMei = this.GetRoundTyakudoriStr(dtrTemp, true);

					//改ページ追加
					exlBook.AddPageBreakPoint(intSheetIndex);

					//改ページ追加
					exlBook.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);

					//着採マーク判別
					if (0 == i || intRoundBeforeNo != intRoundNo)
					{

						intRoundBeforeNo = intRoundNo;

						//授与　着採マークを出力
						OutputTyakudori2(dtrTemp, intSheetIndex, 1, exlBook, true);
						intSheetIndex = intSheetIndex + 1;

						//改行
						exlBook.SetRowHeight(intSheetIndex, 1, 6, exlFormat);
						//--
						intSheetIndex = intSheetIndex + 1;
						//--

					}

					// Every group's LapRow goes into the list, so a single lap table covers all
					// groups on the sheet.
					arrLapRow.Add(OutputROUNDKUMI(dtvROUNDNOKUMINO, exlBook, ref intSheetIndex));

				}

				//ラップ表の追加
				if (mAthleticEvents.TrackLapVisible(this.SyumokuKbn))
				{
					if (this.IniCov.Visible_LapHyo == true)
					{
						//改ページ追加
						exlBook.AddPageBreakPoint(intSheetIndex);
						exlBook.AddPageBreakPointRoundmei(string.Empty);

						//ラップ表を出力
						OutputLapHyo2(dtvParamLapInf, dtvParamLapInf_Result, arrLapRow, ref intSheetIndex, ref intParamRightEndColumnIndex, exlBook);
					}
				}

				//印刷範囲設定
				exlBook.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intSheetIndex - 1, intParamRightEndColumnIndex);

				// 着採マークを設定する。
				exlBook.SetPrintLine(intSheetIndex);

				// 着採マークを挿入する。
				exlBook.InsertRoundTyakudoriMei();

				exlBook.SetPrintLine(intSheetIndex);
				exlBook.InsertRoundTyakudoriMei();

				// フッターコメント
				exlBook.AllSheetPrintOn();
				string strFooderComment = base.CommentCov.FooterText();

				if (strFooderComment.CompareTo("凡例 ") != 0)
				{
					exlBook.PageLeftFooder("&07" + base.CommentCov.FooterText());
				}
				else
				{
					exlBook.PageLeftFooder(string.Empty);
				}

				exlBook.EndJob(this.ValueCyohyoID);
				exlBook = null;
			}
			catch (Exception e)
			{
				if (exlBook != null)
				{
					exlBook.Dispose();
					exlBook = null;
				}
				throw e;
			}
		}

		/// <summary>
		/// 授与表 ExeclFileを日付毎のシートがなくなる形まで再現します。
		/// </summary>
		private void ExecuteCalendaer(DataView dtvParamKyougishaInf,
										int intParamRightEndColumnIndex,
										DataView dtvParamLapInf,
										DataView dtvParamLapInf_Result)
		{
			// Each distinct ROUNDNO becomes a separate workbook through ExecuteRound, in ascending
			// order.
			DataTable dtbROUNDNO = dtvParamKyougishaInf.ToTable(true, "ROUNDNO");
			DataView dtvROUNDNO = new DataView(dtbROUNDNO);
			dtvROUNDNO.Sort = "ROUNDNO";

			//ラウンド順に回す。
			for (int i = 0; i < dtvROUNDNO.Count; i++)
			{
				//連続的に Excelを印刷する。
				if (i != 0)
				{
					// Only direct printing pauses, for 3000 ms between consecutive rounds; the
					// first round starts without delay.
					if (this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
					{
						//Threadを3秒停止させる。
						System.Threading.Thread.Sleep(3000);
					}
				}

				int intRoundNo = MyParse.TO_Int(dtvROUNDNO[i].Row["ROUNDNO"]);

				//ラウンド番号に該当する選手情報を取り出す。
				dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", intRoundNo);

				DataTable dtbROUNDNOKumi = dtvParamKyougishaInf.ToTable();
				DataView dtvROUNDNOKumi = new DataView(dtbROUNDNOKumi);
				dtvROUNDNOKumi.Sort = dtvParamKyougishaInf.Sort;

				ExecuteRound(dtvROUNDNOKumi,
							intRoundNo,
							intParamRightEndColumnIndex,
							dtvParamLapInf,
							dtvParamLapInf_Result);

			}

		}

		/// <summary>
		/// ラウンド単位で、処理を行う。
		/// </summary>
		private void ExecuteRound(DataView dtvParamKyougishaInf,
								int intParamRoundNo,
								int intParamRightEndColumnIndex,
								DataView dtvParamLapInf,
								DataView dtvParamLapInf_Result)
		{
			ExcelExClass exlBook = null;

			try
			{
				//ファイルを作成する。
				exlBook = new ExcelExClass(this.ValueOutputFlg, GetTempletePath("\\Printing\\060901リザルトリスト（トラック１列）.xls"), GetOutPath("\\Printing\\060901リザルトリスト（トラック１列）.xls"));
				exlBook.Open();

				ExcelWriteFormat exlFormat = new ExcelWriteFormat();

				// 雛形シートを選択する。
				exlBook.SheetsSelect(1);

				int intRowIndex = base.Output_Header3(intParamRightEndColumnIndex, exlBook);

				//ラウンド順に回す。
				DataTable dtbKUMINO = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
				DataView dtvKUMINO = new DataView(dtbKUMINO);
				dtvKUMINO.Sort = "ROUNDNO,KUMINO";

				for (int i = 0; i < dtvKUMINO.Count; i++)
				{
					//sheet数書く
					int intIndex = exlBook.SheetCopy(1);
					exlBook.SheetsSelect(intIndex);

					// Each copied sheet's page breaks start empty before this group adds its own.
					exlBook.ClearPageBreakPoint();

					int intSheetRowIndex = intRowIndex + 1;

					int intKumiNo = MyParse.TO_Int(dtvKUMINO[i].Row["KUMINO"]);
					List<LapRow> lstLapRow = new List<LapRow>();

					// 指定された組の行ビューを取得する。
					dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);

					//改ページ追加
					exlBook.AddPageBreakPoint(intSheetRowIndex);

					//--
					DataRow dtrTemp = dtvParamKyougishaInf[0].Row;

					//--
					//授与　着採マーク
					OutputTyakudori2(dtrTemp, intSheetRowIndex, 1, exlBook, true);
					intSheetRowIndex = intSheetRowIndex + 1;

					//改行
					exlBook.SetRowHeight(intSheetRowIndex, 1, 6, exlFormat);
					//--
					intSheetRowIndex = intSheetRowIndex + 1;
					//--

					DataTable dtbROUNDNOKUMINO = dtvParamKyougishaInf.ToTable();
					DataView dtvROUNDNOKUMINO = new DataView(dtbROUNDNOKUMINO);
					dtvROUNDNOKUMINO.Sort = dtvParamKyougishaInf.Sort;

					// lstLapRow is recreated for each sheet, so the lap table on a sheet shows
					// only that sheet's group.
					lstLapRow.Add(OutputROUNDKUMI(dtvROUNDNOKUMINO, exlBook, ref intSheetRowIndex));

					//ラップ表の追加
					if (mAthleticEvents.TrackLapVisible(this.SyumokuKbn))
					{
						if (this.IniCov.Visible_LapHyo == true)
						{
							//改ページ追加
							exlBook.AddPageBreakPoint(intSheetRowIndex);

							//ラップ表を出力
							OutputLapHyo2(dtvParamLapInf, dtvParamLapInf_Result, lstLapRow, ref intSheetRowIndex, ref intParamRightEndColumnIndex, exlBook);
						}
					}

					//シート名をセットする
					exlBook.SetSheetMei("{0}", base.m_KumiMeiForSheetMei);

					//フッターコメント
					string strFooterComment = base.CommentCov.FooterText();

					if (strFooterComment.CompareTo("凡例 ") != 0)
					{
						exlBook.PageLeftFooder("&07" + base.CommentCov.FooterText());
					}
					else
					{
						exlBook.PageLeftFooder(string.Empty);
					}

					// Runs after this sheet's footer text has been read, so the next sheet starts
					// from an empty CommentCov list.
					base.CommentCov.ListClear();

					// 印刷範囲設定
					exlBook.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intSheetRowIndex - 1, intParamRightEndColumnIndex);

					exlBook.SetPrintLine(intSheetRowIndex);

				}

				// Sheet 1 can be removed only after the loop, because every iteration copies it;
				// afterwards only the per-group sheets remain.
				exlBook.DeleteSheet(1);

				exlBook.EndJob(this.ValueCyohyoID);
				exlBook = null;
			}
			catch (Exception e)
			{
				if (exlBook != null)
				{
					exlBook.Dispose();
					exlBook = null;
				}
				throw e;
			}
		}

		/// <summary>
		/// Writes one group's block and advances intParamRowIndex past it: a title row with the
		/// wind, a column-header row, the lane rows from OutputMainList, then one blank row.
		/// Group-level values come from the first row of the view.
		/// </summary>
		private LapRow OutputROUNDKUMI(DataView dtvParamKyougishaInf,
										ExcelExClass exlParamExcelFile,
										ref int intParamRowIndex)
		{
			DataRow dtrKUMI = dtvParamKyougishaInf[0].Row;

			int intColumnIndex = 1;

			int intKyogiNo = MyParse.TO_Int(dtrKUMI["KYOGINO"]);
			int intSubNo = MyParse.TO_Int(dtrKUMI["SUBNO"]);
			int intRoundNo = MyParse.TO_Int(dtrKUMI["ROUNDNO"]);
			string strRoundMei = MyParse.TO_Char(dtrKUMI["ROUNDMEI"]);
			int intKumiNo = MyParse.TO_Int(dtrKUMI["KUMINO"]);
			int intKumiSuu = MyParse.TO_Int(dtrKUMI["KUMISUU"]);
			int intLane = MyParse.TO_Int(dtrKUMI["LANE"]);
			string strKaze = string.Empty;

			LapRow lstLapRow = new LapRow();
			lstLapRow.RoundNo = intRoundNo;
			lstLapRow.RoundMei = this.RoundTitle(intRoundNo, strRoundMei, intKumiSuu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));
			lstLapRow.KumiNo = intKumiNo;

			OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, intColumnIndex, exlParamExcelFile);

			bool blnIsProgram = false;

			// blnIsProgram can become true only when KyogiFlgCheck returns false; ProgramListCheck
			// receives the view by ref, so OutputMainList uses whatever view it leaves.
			if (!this.KyogiFlgCheck(intKyogiNo, intSubNo, intRoundNo, intKumiNo))
			{
				blnIsProgram = ProgramListCheck(ref dtvParamKyougishaInf);
			}

			// A LANE of int.MinValue marks a group with no lane data, which OutputMainList writes
			// as a blank group; its wind is written empty at column 17.
			if (intLane == int.MinValue)
			{
				OutputKaze(intParamRowIndex, intColumnIndex + 16, strKaze, exlParamExcelFile);
			}
			else
			{
				strKaze = MyParse.TO_Char(dtrKUMI["KAZE"]);

				// Program layout puts the wind at column 17 (1 + 16), the result layout at column
				// 15 (1 + 14).
				if (blnIsProgram == true)
				{
					OutputKaze(intParamRowIndex, intColumnIndex + 16, strKaze, exlParamExcelFile);
				}
				else
				{
					OutputKaze(intParamRowIndex, intColumnIndex + 14, strKaze, exlParamExcelFile);
				}
			}

			intParamRowIndex = intParamRowIndex + 1;

			OutputKumiHeader(intRoundNo, intParamRowIndex, exlParamExcelFile, blnIsProgram);
			intParamRowIndex = intParamRowIndex + 1;

			OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, intColumnIndex, blnIsProgram);

			intParamRowIndex = intParamRowIndex + 1;

			return lstLapRow;

		}

		/// <summary>
		/// KUMI情報の行ビューから該当する行を1行を探し、表示処理を委譲します。
		/// </summary>
		private void OutputMainList(DataView dtvParamKyougishaInf,
												ExcelExClass exlParamExcelFile,
												ref int intParamRowIndex,
												int intParamColumnIndex_Start,
												bool blnParamIsProgram)
		{
			// The lane range for the round comes from XmlCov.RoundChkLane and is used only by the
			// program-layout branch here and by BrankKUMI.
			DataRow dtrKumi = dtvParamKyougishaInf[0].Row;
			int intRoundNo = MyParse.TO_Int(dtrKumi["ROUNDNO"]);

			int Lane_Start;
			int Lane_Suu;
			XmlCov.RoundChkLane(intRoundNo, out Lane_Start, out Lane_Suu);

			int intLane = MyParse.TO_Int(dtrKumi["LANE"]);
			if (intLane == int.MinValue)
			{
				// 空白組か？
				intParamRowIndex = BrankKUMI(intRoundNo, intParamRowIndex, exlParamExcelFile, Lane_Start, Lane_Suu);
				return;
			}

			ExcelWriteFormat yokouichiLeft = new ExcelWriteFormat();

			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, yokouichiLeft);

			switch (mAthleticEvents.GetLaneType(this.SyumokuKbn))
			{
				case AthleticEvents.LANETYPE.KOTEI:       //固定レーン

					// Result layout for fixed lanes writes at most LaneMax competitor rows, pads
					// with rows of height 15 until Cnt reaches LaneMax - 1, then skips one more
					// row. With 5 rows and LaneMax 8, that is 5 + 2 + 1 = 8 rows; with all 8 lanes
					// filled it is 9.
					if (!blnParamIsProgram)
					{
						int Cnt = 0;
						while (Cnt < dtvParamKyougishaInf.Count)
						{
							//メモリ破壊起きないように
							if (this.LaneMax <= Cnt)
							{
								break;
							}

							dtrKumi = dtvParamKyougishaInf[Cnt].Row;

							OutputBanhen(intRoundNo, dtrKumi, intParamRowIndex, exlParamExcelFile, blnParamIsProgram);
							intParamRowIndex = intParamRowIndex + 1;

							Cnt++;
						}

						while (Cnt < this.LaneMax - 1)
						{

							//明示的にセルを細くしたい
							exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, yokouichiLeft);
							intParamRowIndex = intParamRowIndex + 1;

							Cnt++;
						}

						intParamRowIndex = intParamRowIndex + 1;
					}
					else
					{
						// Program layout walks each lane from Lane_Start and consumes the next row
						// only when its LANE equals that lane, so rows must be in ascending lane
						// order. For lanes 2–9 with rows in lanes 3 and 5: lane 2 is blank, 3 is
						// written, 4 is blank, 5 is written, and 6–9 are blank.
						int intCnt = 0;

						for (int i = Lane_Start; i < Lane_Start + Lane_Suu; i++)
						{
							bool blnIsEmpty = true;
							if (intCnt < dtvParamKyougishaInf.Count)
							{
								dtrKumi = dtvParamKyougishaInf[intCnt].Row;
								intLane = MyParse.TO_Int(dtrKumi["LANE"]);

								if (i == intLane)
								{

									OutputBanhen(intRoundNo, dtrKumi, intParamRowIndex, exlParamExcelFile, blnParamIsProgram);
									blnIsEmpty = false;

									intCnt += 1;
								}
							}

							if (blnIsEmpty)
							{
								// An empty lane still shows its number in column 3 along with the
								// default borders.
								exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, yokouichiLeft);

								exlParamExcelFile.Write(intParamRowIndex, 3, i.ToString());
								DefultBrankLane(intParamRowIndex, intRoundNo, exlParamExcelFile);

							}
							intParamRowIndex = intParamRowIndex + 1;
						}
					}

					return;

				// Variable lanes write one row per competitor in view order, with no padding; a
				// lane type other than these two writes no competitor rows.
				case AthleticEvents.LANETYPE.HENDOU:
					for (int i = 0; i < dtvParamKyougishaInf.Count; i++)
					{
						dtrKumi = dtvParamKyougishaInf[i].Row;
						this.OutputBanhen(intRoundNo, dtrKumi, intParamRowIndex, exlParamExcelFile, blnParamIsProgram);
						intParamRowIndex = intParamRowIndex + 1;
					}
					return;
			}
		}

		/// <summary>
		/// 空白組を出力するメソッド
		/// </summary>
		private int BrankKUMI(int intParamRoundNo, int intParamRowIndex, ExcelExClass exlParamExcelFile, int intParamLane_Start, int intParamLane_Suu)
		{
			ExcelWriteFormat excelWriteFormat = new ExcelWriteFormat();
			excelWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

			int Lane_Start = intParamLane_Start;
			int Lane_Suu = intParamLane_Suu;

			switch (mAthleticEvents.GetLaneType(this.SyumokuKbn))
			{
				case AthleticEvents.LANETYPE.KOTEI:       //固定レーン
				default:

					XmlCov.RoundChkLane(intParamRoundNo, out Lane_Start, out Lane_Suu);

					// A lane count equal to LaneMax is replaced by PrivateProFile.Lane_Num when
					// that parses; when it does not (int.MinValue), the count stays LaneMax.
					if (Lane_Suu == this.LaneMax)
					{
						Lane_Suu = MyParse.TO_Int(PrivateProFile.Lane_Num);
						if (Lane_Suu == int.MinValue)
						{
							Lane_Suu = this.LaneMax;
						}
					}

					break;

				case AthleticEvents.LANETYPE.HENDOU:
					Lane_Start = 1;
					Lane_Suu = this.GetkaraLaneSuu(intParamRoundNo);
					break;
			}

			int i = 0;
			for (i = Lane_Start; i < Lane_Start + Lane_Suu; i++)
			{
				exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, excelWriteFormat);
				exlParamExcelFile.Write2(intParamRowIndex, 3, i.ToString(), excelWriteFormat);

				exlParamExcelFile.Line3(intParamRowIndex, 5, intParamRowIndex, 5);
				exlParamExcelFile.Line3(intParamRowIndex, 7, intParamRowIndex, 7);
				exlParamExcelFile.Line3(intParamRowIndex, 9, intParamRowIndex, 9);
				exlParamExcelFile.Line3(intParamRowIndex, 11, intParamRowIndex, 11);
				exlParamExcelFile.Line3(intParamRowIndex, 13, intParamRowIndex, 13);

				DefultBrankLane(intParamRowIndex, intParamRoundNo, exlParamExcelFile);

				intParamRowIndex++;
			}

			// Skips unwritten rows up to LaneMax - 1. With Lane_Start 1, 6 lanes and LaneMax 8,
			// lanes 1–6 are written and one row is skipped, so 7 rows are used in total.
			for (; i < this.LaneMax; i++)
			{
				intParamRowIndex++;
			}

			return intParamRowIndex;
		}

		/// <summary>
		/// レーンがあった時の初期の罫線
		/// </summary>
		private void DefultBrankLane(int intParamRowIndex, int intParamRoundNo, ExcelExClass exlParamExcelFile)
		{
			// Draws the border cells for the record column (15) and for columns 17 to 19.
			exlParamExcelFile.Line3(intParamRowIndex, 15, intParamRowIndex, 15);

			exlParamExcelFile.Line3(intParamRowIndex, 17, intParamRowIndex, 19);
		}

		/// <summary>
		/// 組情報の行ビューから見出し部分の表示処理を行います。
		/// </summary>
		private void OutputKumiHeader(int intParamRoundNo,
										int intParamRowIndex,
										ExcelExClass exlParamExcelFile,
										bool blnParamIsProgram)
		{
			ExcelWriteFormat yokouichiLeft = new ExcelWriteFormat();

			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, yokouichiLeft);

			// Program layout shows 順位 at column 15 and 記録 at 17 and leaves column 1 empty; the
			// result layout puts 順位 in column 1.
			if (blnParamIsProgram)
			{
				exlParamExcelFile.Write4(intParamRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
				exlParamExcelFile.Write4(intParamRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
				exlParamExcelFile.Write4(intParamRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.Write4(intParamRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
				if (this.IniCov.Visible_Syozokuchi == true)
				{
					exlParamExcelFile.Write4(intParamRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
				}
				if (this.IniCov.Visible_Syozoku == true)
				{
					exlParamExcelFile.Write4(intParamRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
				}
				exlParamExcelFile.Write4(intParamRowIndex, 15, "順位", Excel.XlHAlign.xlHAlignRight);
				exlParamExcelFile.Write4(intParamRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignLeft);

				exlParamExcelFile.Line(intParamRowIndex, 3, intParamRowIndex, 19);
			}
			else
			{
				if (IsEnglishResult() == true)
				{
					exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.TextFit(intParamRowIndex, 1);

					exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString(XmlCov.LeanTitle()), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignCenter);
					exlParamExcelFile.Write4(intParamRowIndex, 7, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);

					// In English output the affiliation label goes to column 11 whenever
					// Syozokuchi is shown, and to column 13 only when Syozoku is shown alone.
					if (this.IniCov.Visible_Syozoku == true && this.IniCov.Visible_Syozokuchi == false)
					{
						exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
					}
					if ((this.IniCov.Visible_Syozokuchi == true && this.IniCov.Visible_Syozoku == false)
						|| (this.IniCov.Visible_Syozokuchi == true && this.IniCov.Visible_Syozoku == true))
					{
						exlParamExcelFile.Write4(intParamRowIndex, 11, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
					}

					exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);

					exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 19);
				}
				else
				{
					exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intParamRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intParamRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
					exlParamExcelFile.Write4(intParamRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft);
					exlParamExcelFile.Write4(intParamRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
					if (this.IniCov.Visible_Syozokuchi == true)
					{
						exlParamExcelFile.Write4(intParamRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
					}
					if (this.IniCov.Visible_Syozoku == true)
					{
						exlParamExcelFile.Write4(intParamRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
					}
					exlParamExcelFile.Write4(intParamRowIndex, 15, "記録", Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intParamRowIndex, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

					// The 通過 column and a border running to column 19 appear only for rounds that
					// LastRoundCheck does not report as last; otherwise the border stops at column
					// 18.
					if (!XmlCov.LastRoundCheck(intParamRoundNo))
					{
						exlParamExcelFile.Write4(intParamRowIndex, 19, "通過", Excel.XlHAlign.xlHAlignCenter);
						exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 19);
					}
					else
					{
						exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 18);
					}
				}


			}
		}

		/// <summary>
		/// 風力を出力するメソッド
		/// </summary>
		protected void OutputKaze(int intParamRowIndex,
								int intParamColumnIndex,
								string strParamKaze,
								ExcelExClass exlParamExcelFile)
		{
			// Nothing is written unless the event type shows wind. A value gives a right-aligned
			// "(風:value)"; an empty value gives a left-aligned placeholder with five spaces.
			// English output swaps in the translated label.
			if (mAthleticEvents.GetKazeVisible(this.SyumokuKbn))
			{
				if (IsEnglishResult() == true)
				{
					string strWok = ToEnglishString("風");

					if (strParamKaze != string.Empty)
					{
						exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "(" + strWok + ":" + strParamKaze + ")", Excel.XlHAlign.xlHAlignRight);
					}
					else
					{
						exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "(" + strWok + ":     )", Excel.XlHAlign.xlHAlignLeft);
					}
				}
				else
				{
					if (strParamKaze != string.Empty)
					{
						exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "(風:" + strParamKaze + ")", Excel.XlHAlign.xlHAlignRight);
					}
					else
					{
						exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "(風:     )", Excel.XlHAlign.xlHAlignLeft);
					}
				}
			}
		}

		/// <summary>
		/// 風力を出力するメソッド
		/// </summary>
		protected void OutputKaze2(int intParamRowIndex,
								int intParamColumnIndex,
								string strParamKaze,
								ExcelExClass exlParamExcelFile)
		{
			// Same text as OutputKaze, but in 8-point font and always right-aligned, including the
			// empty placeholder.
			if (mAthleticEvents.GetKazeVisible(this.SyumokuKbn))
			{
				ExcelWriteFormat exlFormatKaze = new ExcelWriteFormat();
				exlFormatKaze.SetFontSize = 8;
				exlFormatKaze.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
				if (IsEnglishResult() == true)
				{
					string strWok = ToEnglishString("風");

					if (strParamKaze != string.Empty)
					{
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(" + strWok + ":" + strParamKaze + ")", exlFormatKaze);
					}
					else
					{
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(" + strWok + ":     )", exlFormatKaze);
					}
				}
				else
				{
					if (strParamKaze != string.Empty)
					{
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(風:" + strParamKaze + ")", exlFormatKaze);
					}
					else
					{
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(風:     )", exlFormatKaze);
					}
				}
			}
		}

		/// <summary>
		/// 風力を出力するメソッド（レーンが固定の種目用）
		/// </summary>
		protected void OutputKaze3(int intParamRowIndex,
								int intParamColumnIndex,
								string strParamKaze,
								ExcelExClass exlParamExcelFile)
		{
			// Same text and alignment as OutputKaze, written through Write2 with a format object
			// instead of Write4.
			if (mAthleticEvents.GetKazeVisible(this.SyumokuKbn))
			{
				if (IsEnglishResult() == true)
				{
					string strWok = ToEnglishString("風");
					if (strParamKaze != string.Empty)
					{
						ExcelWriteFormat exlFormatKaze = new ExcelWriteFormat();
						exlFormatKaze.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(" + strWok + ":" + strParamKaze + ")", exlFormatKaze);
					}
					else
					{
						ExcelWriteFormat exlFormatKaze = new ExcelWriteFormat();
						exlFormatKaze.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(" + strWok + ":     )", exlFormatKaze);
					}
				}
				else
				{
					if (strParamKaze != string.Empty)
					{
						ExcelWriteFormat exlFormatKaze = new ExcelWriteFormat();
						exlFormatKaze.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(風:" + strParamKaze + ")", exlFormatKaze);
					}
					else
					{
						ExcelWriteFormat exlFormatKaze = new ExcelWriteFormat();
						exlFormatKaze.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
						exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "(風:     )", exlFormatKaze);
					}
				}
			}
		}

		/// <summary>
		/// 組内共通情報と、組内選手情報から該当する表示処理を行います。
		/// </summary>
		/// <param name="intPatramRowIndex">行インデックス番号</param>
		private void OutputBanhen(int intParamRoundNo,
								DataRow dtrParamKyougishaInf,
								int intPatramRowIndex,
								ExcelExClass exlParamExcelFile,
								bool blnParamIsProgram)
		{

			bool blnRyakuFlg = false;
			// JyuniDisplayCov also sets blnRyakuFlg, which later controls how the comment is
			// shortened by CovRyaku.
			string strJyuni = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]), out blnRyakuFlg);

			ExcelWriteFormat yokouichiLeft = new ExcelWriteFormat();

			exlParamExcelFile.SetRowHeight(intPatramRowIndex, 1, 15, yokouichiLeft);

			// Program layout leaves the rank column empty.
			if (!blnParamIsProgram)
			{
				exlParamExcelFile.Write(intPatramRowIndex, 1, strJyuni);
			}

			exlParamExcelFile.Write(intPatramRowIndex,// 順位
									3, // ﾚｰﾝ
									MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));
			exlParamExcelFile.Write(intPatramRowIndex,// ﾚｰﾝ  の　あと
									5, //ﾅﾝﾊﾞｰ
									Write_KyogisyaNumber(
										MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]),
										MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));
			exlParamExcelFile.Write(intPatramRowIndex,//  ﾅﾝﾊﾞｰ の　あと
									7, //氏名
									this.IniCov.Write_Shimei(
										MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]),
										MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]),
										MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));

			exlParamExcelFile.TextFit(intPatramRowIndex, 7);

			exlParamExcelFile.Write(intPatramRowIndex,//  氏名 の　あと
									9, //ｶﾅ
									MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAKANA"]));

			exlParamExcelFile.TextFit(intPatramRowIndex, 9);
			if (this.IniCov.Visible_Syozokuchi == true)
			{
				exlParamExcelFile.Write(intPatramRowIndex,//  ｶﾅ の　あと
										11, //所属地
										MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]));
				exlParamExcelFile.TextFit(intPatramRowIndex, 11);
			}
			if (this.IniCov.Visible_Syozoku == true)
			{
				exlParamExcelFile.Write(intPatramRowIndex,//  所属地 の　あと
										13, //所属
										MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"]));
				exlParamExcelFile.TextFit(intPatramRowIndex, 13);
			}

			decimal dcmKiroku = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);

			string strKiroku;
			int intKirokuFlg = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);
			// With ValueKirokuTani 1, the record is formatted by EventRecord and a zero record
			// shows as empty; any other unit goes through RecordingUnits.ConvertDisplay with
			// KIROKUFLG.
			if (this.ValueKirokuTani == 1)
			{
				EventRecord objEventRecord = new EventRecord(dcmKiroku);

				// ゼロの時は 表示しない
				if (objEventRecord.Value == new decimal(0))
				{
					strKiroku = string.Empty;
				}
				else
				{
					strKiroku = objEventRecord.ToString(this.KirokuKbn, 3);
				}
			}
			else
			{
				strKiroku = this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, dcmKiroku, this.SyumokuKbn,
																									intKirokuFlg);
			}

			// In program layout the record is computed but not written, and the record and comment
			// cells get only their borders.
			if (blnParamIsProgram)
			{
				DefultBrankLane(intPatramRowIndex,
								intParamRoundNo,
								exlParamExcelFile);
			}
			else
			{
				exlParamExcelFile.Write(intPatramRowIndex, 15, strKiroku);
				exlParamExcelFile.Write(intPatramRowIndex,//  記録 の　あと
										17, //ｺﾒﾝﾄ
										this.CommentCov.CovRyaku(
											MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), blnRyakuFlg));
				exlParamExcelFile.TextFit(intPatramRowIndex,17);

				//通過
				if (!XmlCov.LastRoundCheck(intParamRoundNo))
				{
					string strTuuka = string.Empty;
					// TUUKA is looked up by COMMENT_NO in m_AdvancingCommentList, and its
					// COMMENT_RYAKU is written to column 19; an unmatched number leaves the cell
					// empty.
					int intPlus = MyParse.TO_Int(dtrParamKyougishaInf["TUUKA"]);
					int index = m_AdvancingCommentList.FindIndex(delegate(ADVANCING_COMMENT_INFO info)
					{
						return info.COMMENT_NO == intPlus;
					});
					if (0 <= index)
					{
						strTuuka = this.m_AdvancingCommentList[index].COMMENT_RYAKU;
					}
					exlParamExcelFile.Write(intPatramRowIndex, 19, strTuuka);
					string strTemp = this.CommentCov.GetCommentNo(strTuuka);
					this.CommentCov.CovRyaku(strTemp, blnRyakuFlg);
				}
			}
		}

		/// <summary>
		/// ラップ表の表示処理を委譲します。
		/// </summary>
		protected void OutputLapHyo(DataView dtvParamLapInf,
									DataView dtvParamLapResultInf,
									List<LapRow> lstParamLapRowInf,
									ref int intParamRowIndex,
									ref int intParamColumnIndex,
									ExcelExClass exlParamExcelFile)
		{
			ExcelSubClass exlSubBook = null;

			try
			{
				//項目が多くなったことによる自動ラップ表の増加数を取得。
				int intLapCount_Mod = (int)Math.Ceiling(dtvParamLapInf.Count / 11.0);

				int intColumnIndex = 1;
				int intRowIndex = 1;
				int intLapIndex = 0;
				double dblColumnWidth = 6;

				ExcelWriteFormat excelForm = new ExcelWriteFormat();
				excelForm.SetFontSize = 7;
				excelForm.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
				excelForm.SetCellFormat = ExcelBaseClass.CellFormat.Text;

				ExcelWriteFormat excelForm_ = new ExcelWriteFormat();
				excelForm_.SetFontSize = 7;
				excelForm_.SetCellFormat = ExcelBaseClass.CellFormat.Text;
				excelForm_.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

				//ナンバー・記録用
				ExcelWriteFormat excelWidth = new ExcelWriteFormat();
				excelWidth.SetFontSize = 7;
				excelWidth.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
				excelWidth.SetCellFormat = ExcelBaseClass.CellFormat.Text;

				// Leaves one empty row between the list and the first lap table.
				intParamRowIndex = intParamRowIndex + 1;

				// intLapIndex is not reset between tables, so each table continues from the lap
				// after the last one the previous table used.
				for (int i = 0; i < intLapCount_Mod; i++)
				{
					//ラップ表が作られるたびに新規作成となる。
					exlSubBook = new ExcelSubClass();

					//表示処理を行う。
					intRowIndex = 1;

					if (IsEnglishResult() == true)
					{
						exlSubBook.Write2(intRowIndex, intColumnIndex, ToEnglishString("ラップ表"), excelForm);
					}
					else
					{
						exlSubBook.Write2(intRowIndex, intColumnIndex, "ラップ表", excelForm);
					}

					//LAPIDと　列ｲﾝﾃﾞｯｸｽ結びつけ用
					Hashtable htbLAPID_COLUMNINDEX = new Hashtable();

					int intDefultScale = 1;
					int intColumnIndex_ = 0;

					while (intLapIndex < dtvParamLapInf.Count)
					{
						int intLAPID = MyParse.TO_Int(dtvParamLapInf[intLapIndex].Row["ID"]);
						// Maps each lap ID to its column, starting at column 3; Hashtable.Add
						// throws if the same ID appears twice in one table.
						htbLAPID_COLUMNINDEX.Add(intLAPID, 3 + intColumnIndex_);

						exlSubBook.Write2(intRowIndex,//   LAP名称の を
										3 + intColumnIndex_,//     OOOO列の　あと
										MyParse.TO_Char(dtvParamLapInf[intLapIndex].Row["LAPMEI"]),
										excelForm);

						// Ends up holding the last column offset used, so this table's rightmost
						// lap column is intDefultScale + 3.
						intDefultScale = intColumnIndex_;

						intLapIndex = intLapIndex + 1;

						if (intColumnIndex_ == 10)
						{
							break;
						}
						intColumnIndex_ += 1;
					}

					intRowIndex = intRowIndex + 1;

					// Each LapRow takes two rows, numbers above records, with column 1 merged
					// across both for the round title; three LapRows fill rows 2 to 7.
					for (int ii = 0; ii < lstParamLapRowInf.Count; ii++)
					{
						exlSubBook.MergeCellsTextFit(intRowIndex, 1, intRowIndex + 1, 1, "");
						exlSubBook.Write2(intRowIndex, 1, lstParamLapRowInf[ii].RoundMei, excelForm);
						if (IsEnglishResult() == true)
						{
							exlSubBook.Write2(intRowIndex, 2, ToEnglishString("オーダー") + "/" + ToEnglishString("ナンバー"), excelForm_);
							exlSubBook.Write2(intRowIndex + 1, 2, ToEnglishString("記録"), excelForm_);
						}
						else
						{
							exlSubBook.Write2(intRowIndex, 2, "ナンバー", excelForm_);
							exlSubBook.Write2(intRowIndex + 1, 2, "記録", excelForm_);
						}

						//組でフィルタリング
						LapRow objLapRow = lstParamLapRowInf[ii];
						// Lap results for laps that belong to another table are not in the
						// hashtable and are skipped here.
						dtvParamLapResultInf.RowFilter = "ROUNDNO = " + objLapRow.RoundNo.ToString() + " AND KUMINO = " + objLapRow.KumiNo.ToString();
						dtvParamLapResultInf.Sort = "LAPID";

						for (int j = 0; j < dtvParamLapResultInf.Count; j++)
						{
							int intLap = MyParse.TO_Int(dtvParamLapResultInf[j].Row["LAPID"]);

							if (htbLAPID_COLUMNINDEX.Contains(intLap))
							{
								DataRow dtrLAP = dtvParamLapResultInf[j].Row;

								int intColumnInd = MyParse.TO_Int(htbLAPID_COLUMNINDEX[intLap]);
								String strNumber = MyParse.TO_Char(dtrLAP["NUMBER"]);

								decimal dcmKiroku = MyParse.TO_Decimal(dtrLAP["KIROKU"]);
								int intKyogiFlag = Convert.ToInt32(dtrLAP["KYOGIFLG2"]);
								// A KYOGIFLG2 of 0 falls back to the "Byou" code of
								// MeasurementDivision before the record is converted to text.
								if (intKyogiFlag.Equals(0))//記録データがない場合
								{
									intKyogiFlag = GenericCodeMap.GroupOf("MeasurementDivision")["Byou"].Code;//秒表示
								}
								String strKIROKU = RecordConverter.ConvertToString(KirokuKbn, intKyogiFlag, dcmKiroku);

								exlSubBook.Write2(intRowIndex, intColumnInd, strNumber, excelWidth);

								exlSubBook.Write2(intRowIndex + 1, intColumnInd, strKIROKU, excelWidth);
							}

						}

						intRowIndex = intRowIndex + 2;

					}

					// intRowIndex has moved past the last record row, so subtracting 1 gives the
					// last used row; the border box spans from (1,1) to that row and the last lap
					// column.
					int intLineRowIndex = intRowIndex - 1;

					exlSubBook.Line(1, 1, intLineRowIndex, intDefultScale + 3, ExcelBaseClass.MyLinePosition.All);

					exlSubBook.AutoFitCol(1, 2);

					exlSubBook.ColumnWidthChange(3, intDefultScale + 3, dblColumnWidth);

					exlSubBook.SizeCheck(intLineRowIndex, intDefultScale + 3);

					exlSubBook.SubSave();

					// The finished sub-book is pasted at the current row in column 1, AutoScroll
					// moves both indexes by ref, and the sub-book is then closed, quit, disposed
					// and deleted before the next table.
					exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, exlSubBook);
					exlParamExcelFile.AutoScroll(exlSubBook, ref intParamRowIndex, ref intParamColumnIndex);

					exlSubBook.Close();
					exlSubBook.Quit();
					exlSubBook.Dispose();

					exlSubBook.Delete();

					exlSubBook = null;

					intParamRowIndex = intParamRowIndex + 1;
				}
			}
			catch (Exception)
			{
				if (exlSubBook != null)
				{
					exlSubBook.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// ラップ表の表示処理を委譲します。
		/// </summary>
		protected void OutputLapHyo2(DataView dtvParamLapInf,
					DataView dtvParamLapResultInf,
					List<LapRow> lstParamLapRowInf,
					ref int intParamRowIndex,
					ref int intParamColumnIndex,
					ExcelExClass exlParamExcelFile)
		{
			ExcelSubClass exlSubBook = null;

			try
			{
				//項目が多くなったことによる自動ラップ表の増加数を取得。
				int intLapCount_Mod = (int)Math.Ceiling(dtvParamLapInf.Count / 11.0);

				int intColumnIndex = 1;
				int intRowIndex = 1;
				int intLapIndex = 0;
				double dblColumnWidth = 7;

				ExcelWriteFormat excelForm = new ExcelWriteFormat();
				excelForm.SetFontSize = 11;
				excelForm.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
				excelForm.SetCellFormat = ExcelBaseClass.CellFormat.Text;

				ExcelWriteFormat excelForm_ = new ExcelWriteFormat();
				excelForm_.SetFontSize = 11;
				excelForm_.SetCellFormat = ExcelBaseClass.CellFormat.Text;
				excelForm_.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

				//ナンバー・記録用
				ExcelWriteFormat excelWidth = new ExcelWriteFormat();
				excelWidth.SetFontSize = 11;
				excelWidth.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
				excelWidth.SetCellFormat = ExcelBaseClass.CellFormat.Text;

				intParamRowIndex = intParamRowIndex + 1;

				for (int i = 0; i < intLapCount_Mod; i++)
				{
					//ラップ表が作られるたびに新規作成となる。
					exlSubBook = new ExcelSubClass();

					//表示処理を行う。
					intRowIndex = 1;

					if (IsEnglishResult() == true)
					{
						exlSubBook.Write2(intRowIndex, intColumnIndex, ToEnglishString("ラップ表"), excelForm);
					}
					else
					{
						exlSubBook.Write2(intRowIndex, intColumnIndex, "ラップ表", excelForm);
					}

					//LAPIDと　列ｲﾝﾃﾞｯｸｽ結びつけ用
					Hashtable htbLAPID_COLUMNINDEX = new Hashtable();

					int intDefultScale = 1;
					int intColumnIndex_ = 0;

					while (intLapIndex < dtvParamLapInf.Count)
					{
						int intLAPID = MyParse.TO_Int(dtvParamLapInf[intLapIndex].Row["ID"]);
						htbLAPID_COLUMNINDEX.Add(intLAPID, 3 + intColumnIndex_);

						exlSubBook.Write2(intRowIndex,//   LAP名称の を
										3 + intColumnIndex_,//     OOOO列の　あと
										MyParse.TO_Char(dtvParamLapInf[intLapIndex].Row["LAPMEI"]),
										excelForm);

						intDefultScale = intColumnIndex_;

						intLapIndex = intLapIndex + 1;

						if (intColumnIndex_ == 10)
						{
							break;
						}
						intColumnIndex_ += 1;
					}

					intRowIndex = intRowIndex + 1;

					for (int ii = 0; ii < lstParamLapRowInf.Count; ii++)
					{
						exlSubBook.MergeCellsTextFit(intRowIndex, 1, intRowIndex + 1, 1, "");
						exlSubBook.Write2(intRowIndex, 1, lstParamLapRowInf[ii].RoundMei, excelForm);
						if (IsEnglishResult() == true)
						{
							exlSubBook.Write2(intRowIndex, 2, ToEnglishString("オーダー") + "/" + ToEnglishString("ナンバー"), excelForm_);
							exlSubBook.Write2(intRowIndex + 1, 2, ToEnglishString("記録"), excelForm_);
						}
						else
						{
							exlSubBook.Write2(intRowIndex, 2, "ナンバー", excelForm_);
							exlSubBook.Write2(intRowIndex + 1, 2, "記録", excelForm_);
						}

						//組でフィルタリング
						LapRow objLapRow = lstParamLapRowInf[ii];
						dtvParamLapResultInf.RowFilter = "ROUNDNO = " + objLapRow.RoundNo.ToString() + " AND KUMINO = " + objLapRow.KumiNo.ToString();
						dtvParamLapResultInf.Sort = "LAPID";

						for (int j = 0; j < dtvParamLapResultInf.Count; j++)
						{
							int intLap = MyParse.TO_Int(dtvParamLapResultInf[j].Row["LAPID"]);

							if (htbLAPID_COLUMNINDEX.Contains(intLap))
							{
								DataRow dtrLAP = dtvParamLapResultInf[j].Row;

								int intColumnInd = MyParse.TO_Int(htbLAPID_COLUMNINDEX[intLap]);
								String strNumber = MyParse.TO_Char(dtrLAP["NUMBER"]);

								decimal dcmKiroku = MyParse.TO_Decimal(dtrLAP["KIROKU"]);
								int intKyogiFlag = Convert.ToInt32(dtrLAP["KYOGIFLG2"]);
								if (intKyogiFlag.Equals(0))//記録データがない場合
								{
									intKyogiFlag = GenericCodeMap.GroupOf("MeasurementDivision")["Byou"].Code;//秒表示
								}
								String strKIROKU = RecordConverter.ConvertToString(KirokuKbn, intKyogiFlag, dcmKiroku);

								exlSubBook.Write2(intRowIndex, intColumnInd, strNumber, excelWidth);

								exlSubBook.Write2(intRowIndex + 1, intColumnInd, strKIROKU, excelWidth);
							}

						}

						intRowIndex = intRowIndex + 2;

					}

					int intLineRowIndex = intRowIndex - 1;

					exlSubBook.Line(1, 1, intLineRowIndex, intDefultScale + 3, ExcelBaseClass.MyLinePosition.All);

					exlSubBook.AutoFitCol(1, 2);

					exlSubBook.ColumnWidthChange(3, intDefultScale + 3, dblColumnWidth);

					exlSubBook.SizeCheck(intLineRowIndex, intDefultScale + 3);

					exlSubBook.SubSave();

					exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, exlSubBook);
					exlParamExcelFile.AutoScroll(exlSubBook, ref intParamRowIndex, ref intParamColumnIndex);

					exlSubBook.Close();
					exlSubBook.Quit();
					exlSubBook.Dispose();

					exlSubBook.Delete();

					exlSubBook = null;

					intParamRowIndex = intParamRowIndex + 1;
				}
			}
			catch (Exception)
			{
				if (exlSubBook != null)
				{
					exlSubBook.Dispose();
				}
				throw;
			}
		}

		/// <summary>
		/// デシマルの小数点以下を取り出すのに使う。
		/// </summary>
		/// <returns>decimalの場合は、その小数点以下の桁数 以外は 0</returns>
		private int GetScale(decimal dcmParamTargetValue)
		{
			// 整数部分が０の時に桁数は０になる事がある。
			string strWok = dcmParamTargetValue.ToString().TrimEnd(new char[] { '0' });

			int intPointIndex = strWok.IndexOf('.');

			if (intPointIndex == -1)
			{
				return 0;
			}

			string strResult = strWok.Substring(intPointIndex + 1);

			return strResult.Length;

		}

		/// <summary>
		/// Hides the base query and re-sorts its rows with ResultSort for ValueSortID and the event
		/// type; the Execute methods copy this Sort onto each group view.
		/// </summary>
		protected new DataView SQLTrack()
		{
			DataView dtvTrack = base.SQLTrack();

			ResultSort rsort = new ResultSort(this.ValueSortID);

			dtvTrack = rsort.PrintResultListSort(this.SyumokuKbn, dtvTrack);

			return dtvTrack;
		}

		/// <summary>
		/// SQLから ラップ情報テーブルを 主キー昇順に取得して
		/// 行ビューで 返します。
		/// </summary>
		/// <returns>datatableを主キー昇順 に並び変えた行ビュー</returns>
		protected DataView SQL_LapResultView()
		{
			SQL_SELb709 sqlSELB709Outcome
				= PrintForPrinting.ExecuteSQL_SELb709(
				new SQL_SELb709Parameters
					{
						TAIKAINO = this.ValueTAIKAINO,
						KYOGINO = this.ValueKYOGINO,
						SUBNO = this.ValueSubNo
					});

			// Only the first table of the result set is used.
			return new DataView(sqlSELB709Outcome.ResultSet.Tables[0]);
		}

	}
}
