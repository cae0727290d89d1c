/*
 * Builds a two-column track result list in Excel, as one workbook per event, one workbook per
 * round, or one sheet in a shared all-events workbook. EXECUTE loads competitor and lap rows and
 * picks a layout. Each layout walks the distinct round and heat pairs in order and passes each
 * heat to OutputROUNDKUMI, which writes a heat title, a header row and two rows per competitor.
 * Heats alternate between a left block at column 1 and a right block at column 17, tracked by the
 * shared fields PosCol, PosDefaltRow, PosNextRow and RecordCount. SetPositionFirst must run before
 * a round's first heat, and SetPositionNext after every block. Summary tables, a lap table, page
 * breaks, the print area and a footer taken from CommentCov complete the output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	/// <summary>
	/// 060902:リザルトリスト（ラウンドフィルタ無し）
	/// </summary>
	internal class C060902EXECUTE : C060901EXECUTE
	{
		/// <summary>
		/// Number of lap rows loaded by EXECUTE. When the lap query returns null it keeps its
		/// earlier value.
		/// </summary>
		private int m_LapCount;
		/// <summary>
		/// Top row of the current pair of side-by-side blocks. The right block of a pair starts on
		/// this row, so both blocks of a pair begin level.
		/// </summary>
		protected int PosDefaltRow;
		/// <summary>
		/// Lowest row that any block of the current pair has reached so far. The next pair starts
		/// two rows below it.
		/// </summary>
		protected int PosNextRow;
		/// <summary>
		/// Start column of the block being written: 1 for the left block, 17 for the right block.
		/// Every output method offsets its columns from this value.
		/// </summary>
		protected int PosCol;
		/// <summary>
		/// One-based number of the next block slot within the current round. An odd value means the
		/// left column and an even value means the right column. For example, it is 1 after
		/// SetPositionFirst and 2 after one SetPositionNext.
		/// </summary>
		protected int RecordCount;
		/// <summary>
		/// Distinct copy of every competitor row of the event, rebuilt by ExecuteAll. OutputBanhen
		/// compares each record against it to find ties and skips that check while it is null.
		/// </summary>
		private DataTable m_dtbKyougishaInf;
		/// <summary>
		/// Round label of the heat being processed. It is passed to AddPageBreakPointRoundmei
		/// together with each page break point.
		/// </summary>
		private string m_RoundChakuDoriMei = string.Empty;

		/// <summary>
		/// 【コントラクタ】
		/// </summary>
		internal C060902EXECUTE()
		{
			base.ProgramCyohyo = false;
		}
		/// <summary>
		/// 【実行メイン】
		/// </summary>
		internal void EXECUTE()
		{
            // These helpers are created per run. Every layout and output method below reads them,
            // so they must exist before the switch dispatches.
            mRecordingUnits = new RecordingUnits();
            mAdvancingType = new AdvancingType();
            mAthleticEvents = new AthleticEvents();

            // Holds all competitor rows of the event. The layouts filter this view by round and
            // heat and reuse its Sort to order competitors within a heat.
            DataView dtvKyougishaInf = this.SQLTrack();
			// Rightmost used column. The right-hand block starts at column 17 and its headers and
			// underlines reach 14 columns further, so 17 + 14 = 31. Each layout passes its copy by
			// ref to OutputLapHyo, which may change it before SetPrintArea reads it.
			int intRightEndColumnIndex = 31;
			DataView dtvLaneInf = this.SQL_LapView();     //ラップ情報取得
			DataView dtvLaneInf_Result = this.SQL_LapResultView();     //ラップ結果情報取得
			// The lap view may be null. In that case m_LapCount is left unchanged, and the view is
			// still passed on to the layouts.
			if (dtvLaneInf != null)
			{
				m_LapCount = dtvLaneInf.Count;
			}

			// ラウンド名を事前に確認しておく
			this.GetRoundInfo();

			// Calendar writes one workbook per round, Competition writes every round into one
			// workbook, and AllProgramResult adds a sheet to the shared workbook. Any other value
			// writes nothing, but the helpers are still released.
			switch (PrintingFormFLG)
			{
				case BaseInfo.PrintingForm.Calendar:
					this.ExecuteCalendaer(dtvKyougishaInf, intRightEndColumnIndex, dtvLaneInf, dtvLaneInf_Result);
					break;
				case BaseInfo.PrintingForm.Competition:
					this.ExecuteAll(dtvKyougishaInf, intRightEndColumnIndex, dtvLaneInf, dtvLaneInf_Result);
					break;
				case BaseInfo.PrintingForm.AllProgramResult:
					this.ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColumnIndex, dtvLaneInf, dtvLaneInf_Result);
					break;
			}
            mRecordingUnits = null;
            mAdvancingType = null;
            mAthleticEvents = null;
        }
		
		/// <summary>
		/// 実行(全プログラムリザルト作成)
		/// </summary>
		/// <param name="dtvParamKyougishaInf">競技者情報</param>
		/// <param name="intParamRightEndColumnIndex">項目の右端の列位置</param>
		/// <param name="dtvParamLapInf">ラップタイム情報</param>
		/// <param name="dtvParamLapInf_Result">ラップタイム結果情報</param>
		private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
		{
			// Declared outside the try so the catch can dispose a half-built workbook.
			ExcelExClass excelFile = null;
			try
			{
				// Selects which template sheet SheetCopy duplicates for this report.
				ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C060902;
				// The shared workbook path is both the source and the destination, so each event
				// run adds its sheet to the same file.
				string xlsPath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
				excelFile = new ExcelExClass(ValueOutputFlg, xlsPath, xlsPath);
				excelFile.Open();
				ExcelWriteFormat clsFormat = new ExcelWriteFormat();
				// SheetCopy returns the index of the new copy. Selecting that sheet makes all
				// following writes land in it rather than in the template.
				int intSheetCount = excelFile.SheetCopy((int)ValueAllResultListSeetIndex);
				excelFile.SheetsSelect(intSheetCount);
				int intKaiKyougiNo = 0;
				int intSubNo = 0;
				// Sheet name is the event number, an underscore, and the event name from
				// SQL_Kyogimei. The two out values are not used afterwards.
				excelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out intKaiKyougiNo, out intSubNo));	//シート名
				// Output_Header3 writes the header and returns a row index. That index stays fixed
				// as the top of the print area, while intRowIndex_Last moves down.
				int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelFile);
				// Collects one LapRow per heat, in output order, for OutputLapHyo.
				List<LapRow> lstLapRow = new List<LapRow>();
				int intRowIndex_Last = intRowIndex;
				DataRow dtrKyougishaInf = null;
				DataTable dtbKyougishaInf = null;
				DataView dtvKyougishaInf = null;
				DataRow dtrSource = null;
				// ToTable with distinct=true gives one row per ROUNDNO/KUMINO pair, so each heat
				// is visited exactly once. The sort orders rounds, and heats within each round.
				DataTable dtbSource = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
				DataView dtvSource = new DataView(dtbSource);
				dtvSource.Sort = "ROUNDNO,KUMINO";
				int intRoundNo;
				// int.MinValue is used only when there are no heats. Otherwise the first round is
				// loaded, so the first iteration is not treated as a round change.
				int intRoundNo_Before = int.MinValue;
				if (0 < dtvSource.Count)
				{
					intRoundNo_Before = MyParse.TO_Int(dtvSource[0].Row["ROUNDNO"]);
				}
				int intKumiNo;
				// Despite its name, this flag means only "the next block starts a fresh row pair".
				// It is derived from RecordCount parity.
				bool blnIsProgram = false;
				// Set on a round change and consumed at the start of the next iteration, or right
				// away for round number 6. When consumed, the break goes two rows above the
				// current row.
				bool blnPageBreak = false;
                // Moves one row below the header, selects the left column and sets RecordCount to
                // 1.
                this.SetPositionFirst(ref intRowIndex_Last);
				for (int intNum = 0; intNum < dtvSource.Count; intNum++)
				{
					dtrSource = dtvSource[intNum].Row;
					intRoundNo = MyParse.TO_Int(dtrSource["ROUNDNO"]);
					m_RoundNo = intRoundNo;
					intKumiNo = MyParse.TO_Int(dtrSource["KUMINO"]);
					// Leaves this RowFilter set on the caller's view. The heat is copied into its
					// own table and view, and the original Sort is reapplied so competitor order
					// is kept.
					dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
					dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
					dtvKyougishaInf = new DataView(dtbKyougishaInf);
					dtvKyougishaInf.Sort = dtvParamKyougishaInf.Sort;
					// Every pair came from this same view, so the filtered heat has at least one
					// row. Its first row supplies the round and heat fields.
					dtrKyougishaInf = dtvKyougishaInf[0].Row;
					m_RoundChakuDoriMei = this.GetRoundTyakudoriStr(dtrKyougishaInf, true);
					// ラウンドの最後が偶数レコードの場合は改ページ位置を挿入して次のラウンドに進む
					blnIsProgram = false;
					int ListCut = 0;
					// An odd RecordCount means the left slot of a new pair comes next. For
					// example, RecordCount is 1 before the first heat and 3 after two heats, so a
					// page break point is added where those heats will start.
					Math.DivRem(this.RecordCount, 2, out ListCut);
					if (ListCut == 1)
					{
						blnIsProgram = true;
					}

					if (blnPageBreak != true)
					{
						if (blnIsProgram == true)
						{
							excelFile.AddPageBreakPoint(intRowIndex_Last);
							excelFile.AddPageBreakPointRoundmei(m_RoundChakuDoriMei);
						}
					}
					else
					{
						// In the iteration after a round change, the previous heat's
						// SetPositionNext returned the row to PosDefaltRow. That is the round
						// title row plus 2, so row - 2 places the break on the new round's title
						// row.
						excelFile.AddPageBreakPoint(intRowIndex_Last - 2);
						excelFile.AddPageBreakPointRoundmei(m_RoundChakuDoriMei);
						blnPageBreak = false;
					}
					// SetPositionRound opens a new row pair when the next slot is the right
					// column, so a new round always starts at the left. For example, RecordCount 2
					// moves the row to PosNextRow + 2 and sets RecordCount to 3.
					if (intRoundNo_Before != intRoundNo)
					{
						this.SetPositionRound(ref intRowIndex_Last);
						blnPageBreak = true;
					}


					// The round title is written for the first heat and for every new round. The
					// next row becomes a spacer 6 high, and SetPositionFirst steps down one more
					// row and resets the column and RecordCount.
					if (intNum == 0 || intRoundNo_Before != intRoundNo)
					{
						intRoundNo_Before = intRoundNo;
						// ラウンド名を出力する
                        OutputTyakudori2(dtrKyougishaInf, intRowIndex_Last, 1, excelFile, true);
                        intRowIndex_Last += 1;
						excelFile.SetRowHeight(intRowIndex_Last, 1, 6, clsFormat);
                        this.SetPositionFirst(ref intRowIndex_Last);
					}
					// リザルトリストの出力
					lstLapRow.Add(this.OutputROUNDKUMI(dtvKyougishaInf, excelFile, ref intRowIndex_Last));
					// For round number 6 the break at the title row is added in the same
					// iteration, instead of waiting for the next heat. This way the break also
					// exists when round 6 is the last round or has a single heat.
					if (intRoundNo_Before == 6)
					{
						if (blnPageBreak == true)
						{
							excelFile.AddPageBreakPoint(intRowIndex_Last - 2);
							excelFile.AddPageBreakPointRoundmei(m_RoundChakuDoriMei);
							blnPageBreak = false;
						}
					}
				}

				// After the loop, intRoundNo_Before holds the last round output. Only when it is 7
				// does the top-eight table follow, on a new page, and SetPositionNext then treats
				// that table as one block.
				if (intRoundNo_Before == 7)
				{
					excelFile.AddPageBreakPoint(intRowIndex_Last);
					this.OutputTimeraceTotal(ref intRowIndex_Last, PosCol, excelFile);
					this.SetPositionNext(ref intRowIndex_Last);
				}

				// SetPositionFinal turns the two-column placement state into the last used row,
				// which the lap table and print area start from.
				this.SetPositionFinal(ref intRowIndex_Last);

				//ラップ表
				if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && 
                    this.IniCov.Visible_LapHyo)
				{
					// The lap table starts on its own page, and the empty label gives that break
					// no round name.
					excelFile.AddPageBreakPoint(intRowIndex_Last);
					excelFile.AddPageBreakPointRoundmei(string.Empty);
					OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, lstLapRow, ref intRowIndex_Last, ref intParamRightEndColumnIndex, excelFile);
				}
				// 正常終了

				excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intRowIndex_Last - 1, intParamRightEndColumnIndex);
				excelFile.SetPrintLine(intRowIndex_Last);
				excelFile.InsertRoundTyakudoriMei();
                excelFile.SetPrintLine(intRowIndex_Last);
                excelFile.InsertRoundTyakudoriMei();
				// Adjusts row heights only for variable-lane events; see SetAdjustRowForLaneHendo.
				this.SetAdjustRowForLaneHendo(intRowIndex_Last, excelFile);

				// If the footer text is just the bare label "凡例 ", the footer is left blank.
				// Otherwise the text is written with the &07 prefix, Excel's header/footer code
				// for a 7-point font.
				string strFooterText = CommentCov.FooterText();
				if (strFooterText.CompareTo("凡例 ") != 0)
				{
					excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
				}
				else
				{
					excelFile.PageLeftFooder(string.Empty);
				}
				// Runs only after FooterText has been read for the footer.
				CommentCov.ListClear();
				// On the last event of the all-events run, sheets 35 down to 1 are deleted.
				// Deleting from the highest index down keeps each remaining lower index pointing
				// at the same sheet while earlier ones are removed.
				if (ValueAllProgramResultOutputLast)
				{
					for (int intCount = 35; intCount > 0 ; intCount--)
					{
						excelFile.DeleteSheet(intCount);
					}
				}
                // EndJob finishes the job under the report id. Nulling the reference afterwards
                // keeps the catch from disposing an already finished workbook.
                excelFile.AllSheetPrintOn();
                excelFile.EndJob(this.ValueCyohyoID);
                excelFile = null;
            }
			catch (Exception ex)
			{
				// Disposes the workbook on failure, then rethrows to the caller.
				if (excelFile != null)
				{
					excelFile.Dispose();
					excelFile = null;
				}
				throw ex;
			}
		}

		
		/// <summary>
		/// 実行(トラック１列)
		/// </summary>
		/// <param name="dtvParamKyougishaInf">競技者情報</param>
		/// <param name="intParamRightEndColumnIndex">項目の右端の列位置</param>
		/// <param name="dtvParamLapInf">ラップタイム情報</param>
		/// <param name="dtvParamLapInf_Result">ラップタイム結果情報</param>
		private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
		{
            // Excel出力パス取得
            string xlsPath = string.Empty;
            string strOutputName;
            int intKAIKYOGINO;
            int intSUBNO;
            // A path is built only for ExcelVisible with a save folder configured, or for Html
            // output. For any other output mode, xlsPath stays empty.
            if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
            {
                if(!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                {
                    strOutputName = SQL_Kyogimei(out intKAIKYOGINO, out intSUBNO);
                    // The file name comes from GetFileNameForKyougiPrint, is adjusted in place by
                    // SheetMeiCheck, and then gets the result list suffix and .xls extension.
                    strOutputName = GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref strOutputName);
                    strOutputName += "_リザルトリスト.xls";
                    xlsPath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strOutputName);
                }
            }
            else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
            {
                xlsPath = this.ValueHtmlOutputPath;
            }

            ExcelExClass excelFile = null;
            try
            {
                // Opens the two-column template and writes to the path built above.
                excelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\060902リザルトリスト（トラック２列）.xls"), xlsPath);
                excelFile.Open();
                ExcelWriteFormat clsFormat = new ExcelWriteFormat();
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, excelFile);
				List<LapRow> lstLapRow = new List<LapRow>();
				int intRowIndex_Last = intRowIndex;
                DataRow dtrKyougishaInf = null;
                DataTable dtbKyougishaInf = null;
                DataView dtvKyougishaInf = null;
				DataRow dtrSource = null;
				// One row per distinct round and heat pair, as in ExecuteAllProgramResult.
				DataTable dtbSource = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");//ラウンドＮＯ、組Noがユニン
				if (m_dtbKyougishaInf == null)
				{
					m_dtbKyougishaInf = new DataTable();
				}
				// Rebuilt on every run from the whole view. It is taken before the loop sets any
				// RowFilter, so OutputBanhen's tie check sees every round and heat of the event.
				m_dtbKyougishaInf = dtvParamKyougishaInf.ToTable(true);
				DataView dtvSource = new DataView(dtbSource);
				dtvSource.Sort = "ROUNDNO,KUMINO";
				int intRoundNo;
				int intRoundNo_Before = int.MinValue;
				int intKumiNo;
				bool blnProgram = false;
				bool blnIsProgram;

				// Pre-scan: finds the first pair with round number 6 and asks
				// IsAnyTimeRaceRegKyogi whether the extra summary tables below are needed. Without
				// such a round, blnProgram stays false.
				if (dtvSource.Count > 0)
				{
					intRoundNo_Before = MyParse.TO_Int(dtvSource[0].Row["ROUNDNO"]);
					for (int intNum = 0; intNum < dtvSource.Count; intNum++)
					{
						dtrSource = dtvSource[intNum].Row;
						intRoundNo = MyParse.TO_Int(dtrSource["ROUNDNO"]);
						if (intRoundNo == 6)
						{
							blnProgram = this.IsAnyTimeRaceRegKyogi(ValueKYOGINO, ValueSubNo, intRoundNo);
							break;
						}
					}
				}

				bool blnPageBreak = false;
                this.SetPositionFirst(ref intRowIndex_Last);
				// The main loop follows the same placement and page-break steps as
				// ExecuteAllProgramResult, heat by heat.
				for (int intNum = 0; intNum < dtvSource.Count; intNum++)
				{

					dtrSource = dtvSource[intNum].Row;
					intRoundNo = MyParse.TO_Int(dtrSource["ROUNDNO"]);
					m_RoundNo = intRoundNo;
					intKumiNo = MyParse.TO_Int(dtrSource["KUMINO"]);
					dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
					dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
					dtvKyougishaInf = new DataView(dtbKyougishaInf);
					dtvKyougishaInf.Sort = dtvParamKyougishaInf.Sort;
					dtrKyougishaInf = dtvKyougishaInf[0].Row;
					// The round label is refreshed for every heat, so every break point added in
					// this iteration carries the current round's name.
					m_RoundChakuDoriMei = this.GetRoundTyakudoriStr(dtrKyougishaInf, true);
					// ラウンドの最後が偶数レコードの場合は改ページ位置を挿入して次のラウンドに進む
					blnIsProgram = false;
					int ListCut = 0;
					Math.DivRem(this.RecordCount, 2, out ListCut);
					if (ListCut == 1)
					{
						blnIsProgram = true;
					}

					// With no pending round break, a break goes only where a fresh left-hand row
					// pair starts.
					if (blnPageBreak != true)
					{
						if (blnIsProgram == true)
						{
							excelFile.AddPageBreakPoint(intRowIndex_Last);
							excelFile.AddPageBreakPointRoundmei(m_RoundChakuDoriMei);
						}
					}
					else
					{
						// A pending round break lands on the new round's title row: the previous
						// block reset the row to PosDefaltRow, which is the title row + 2.
						excelFile.AddPageBreakPoint(intRowIndex_Last - 2);
						excelFile.AddPageBreakPointRoundmei(m_RoundChakuDoriMei);
						blnPageBreak = false;
					}
					// A round change completes the current pair if needed and arms the title-row
					// break.
					if (intRoundNo_Before != intRoundNo)
					{
						this.SetPositionRound(ref intRowIndex_Last);
						blnPageBreak = true;
					}


					// Writes the title, adds the spacer row and restarts placement at the left
					// column with RecordCount 1.
					if (intNum == 0 || intRoundNo_Before != intRoundNo)
					{
						intRoundNo_Before = intRoundNo;
						// ラウンド名を出力する
                        OutputTyakudori2(dtrKyougishaInf, intRowIndex_Last, 1, excelFile, true);
                        intRowIndex_Last += 1;
						excelFile.SetRowHeight(intRowIndex_Last, 1, 6, clsFormat);
                        this.SetPositionFirst(ref intRowIndex_Last);
					}
					// リザルトリストの出力
					lstLapRow.Add(this.OutputROUNDKUMI(dtvKyougishaInf, excelFile, ref intRowIndex_Last));
					// Round number 6 consumes its title-row break at once rather than in the next
					// iteration.
					if (intRoundNo_Before == 6)
					{
						if (blnPageBreak == true)
						{
							excelFile.AddPageBreakPoint(intRowIndex_Last - 2);
							excelFile.AddPageBreakPointRoundmei(m_RoundChakuDoriMei);
							blnPageBreak = false;
						}
					}
				}

				// Only a last round numbered 7 adds the top-eight table. It gets its own page and
				// occupies one block slot.
				if (intRoundNo_Before == 7)
				{
					excelFile.AddPageBreakPoint(intRowIndex_Last);
					this.OutputTimeraceTotal(ref intRowIndex_Last, PosCol, excelFile);
					this.SetPositionNext(ref intRowIndex_Last);
				}
				// Writes one summary per SYUKEINO returned for round 6. Each summary starts a page
				// and then takes a block slot through SetPositionNext.
				if (blnProgram)  //タイムレース
				{
					MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa743 dtbAnyTimeRaceSyukeiNo = GetAnyTimeRaceSyukeiNo(ValueKYOGINO, ValueSubNo, 6);
					MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa744 dtbAnyTimeRaceSyukeiReg;
					foreach (SQL_SELa743Unit AnyTimeRaceRecord in dtbAnyTimeRaceSyukeiNo)
					{
						dtbAnyTimeRaceSyukeiReg = GetAnyTimeRaceSyukeiRegInfo(AnyTimeRaceRecord.SYUKEINO);
						// With more than one registration item, the first item's SYUKEIMEI becomes
						// the title and the inner loop stops after it. With one item or none, the
						// title is empty and OutputAnyTimeraceTotal uses its generic heading.
						if (dtbAnyTimeRaceSyukeiReg.Items.Length > 1)
						{
							foreach (SQL_SELa744Unit AnyTimeRaceSyukeiReg in dtbAnyTimeRaceSyukeiReg)
							{
								excelFile.AddPageBreakPoint(intRowIndex_Last);
								this.OutputAnyTimeraceTotal(ref intRowIndex_Last, PosCol, excelFile, AnyTimeRaceSyukeiReg.SYUKEIMEI, AnyTimeRaceRecord.SYUKEINO);
								this.SetPositionNext(ref intRowIndex_Last);
								break;
							}
						}
						else
						{
							excelFile.AddPageBreakPoint(intRowIndex_Last);
							this.OutputAnyTimeraceTotal(ref intRowIndex_Last, PosCol, excelFile,string.Empty, AnyTimeRaceRecord.SYUKEINO);
							this.SetPositionNext(ref intRowIndex_Last);
						}
					}
				}

				// Converts the placement state into the last used row before the lap table and
				// print area.
				this.SetPositionFinal(ref intRowIndex_Last);

				//ラップ表
				if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && 
                    this.IniCov.Visible_LapHyo)
				{
					// The lap table begins on a new page with no round name attached.
					excelFile.AddPageBreakPoint(intRowIndex_Last);
					excelFile.AddPageBreakPointRoundmei(string.Empty);
					OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, lstLapRow, ref intRowIndex_Last, ref intParamRightEndColumnIndex, excelFile);
				}
				// 正常終了

				excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intRowIndex_Last - 1, intParamRightEndColumnIndex);
				excelFile.SetPrintLine(intRowIndex_Last);
				excelFile.InsertRoundTyakudoriMei();
                excelFile.SetPrintLine(intRowIndex_Last);
                excelFile.InsertRoundTyakudoriMei();
				this.SetAdjustRowForLaneHendo(intRowIndex_Last, excelFile);

				// Blank footer when only the bare label remains, otherwise a 7-point footer.
				string strFooterText = CommentCov.FooterText();
				if (strFooterText.CompareTo("凡例 ") != 0)
				{
					excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
				}
				else
				{
					excelFile.PageLeftFooder(string.Empty);
				}
				CommentCov.ListClear();

                // AllSheetPrintOn runs before EndJob hands the workbook over under the report id.
                excelFile.AllSheetPrintOn();
                excelFile.EndJob(this.ValueCyohyoID);
                excelFile = null;
            }
			catch (Exception ex)
			{
				if (excelFile != null)
				{
					excelFile.Dispose();
					excelFile = null;
				}
				throw ex;
			}
		}

		/// <summary>
		/// 実行(トラック１列)
		/// </summary>
		/// <param name="dtvParamKyougishaInf">競技者情報</param>
		/// <param name="intParamRightEndColumnIndex">項目の右端の列位置</param>
		/// <param name="dtvParamLapInf">ラップタイム情報</param>
		/// <param name="dtvParamLapInf_Result">ラップタイム結果情報</param>
		private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
		{
			// One row per distinct round, sorted, so each round gets its own workbook.
			DataTable dtbSource = dtvParamKyougishaInf.ToTable(true, "ROUNDNO");//ラウンドＮＯがユニン
			DataView dtvSource = new DataView(dtbSource);
			dtvSource.Sort = "ROUNDNO";
			int intRoundNo;
			for (int intNum = 0; intNum < dtvSource.Count; intNum++)
			{
				// In PrintOnly mode, waits three seconds before each round after the first. The
				// first round starts at once.
				if (intNum != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    System.Threading.Thread.Sleep(3000);
                }

                intRoundNo = MyParse.TO_Int(dtvSource[intNum].Row["ROUNDNO"]);
				// Leaves this filter on the caller's view. The round's rows are copied into a new
				// view with the original Sort, and ExecuteRound filters that copy per heat.
				dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", intRoundNo);
				DataTable dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
				DataView dtvKyougishaInf = new DataView(dtbKyougishaInf);
				dtvKyougishaInf.Sort = dtvParamKyougishaInf.Sort;
				this.ExecuteRound(dtvKyougishaInf, intRoundNo, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
			}
		}


		/// <summary>
		/// 実行(トラック１列)
		/// </summary>
		/// <param name="dtvParamKyougishaInf">競技者情報</param>
		/// <param name="intParamRoundNo">ラウンド番号</param>
		/// <param name="intParamRightEndColumnIndex">項目の右端の列位置</param>
		/// <param name="dtvParamLapInf">ラップタイム情報</param>
		/// <param name="dtvParamLapInf_Result">ラップタイム結果情報</param>
		private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
		{
			ExcelExClass excelFile = null;
			ExcelWriteFormat clsFormat = new ExcelWriteFormat();
			try
			{
				// Each round opens the template afresh and writes to GetOutPath of the same
				// template name.
				excelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\060902リザルトリスト（トラック２列）.xls"), GetOutPath(@"\Printing\060902リザルトリスト（トラック２列）.xls"));
				excelFile.Open();
				// All writes go to the first sheet of the template.
				excelFile.SheetsSelect(1);
				int intRowIndex_Top = Output_Header3(intParamRightEndColumnIndex, excelFile);
				DataTable dtbSource = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
				DataView dtvSource = new DataView(dtbSource);
				dtvSource.Sort = "ROUNDNO,KUMINO";
                DataTable dtbKyougishaInf;
                DataView dtvKyougishaInf;
                DataRow dtrKyougishaInf;
                int intKumiNo;
                // Heats start one row below the header, and a break there makes the round start a
                // page.
                int intRowIndex = intRowIndex_Top + 1;
                List<LapRow> lstLapRow = new List<LapRow>();
				excelFile.AddPageBreakPoint(intRowIndex);

				// The round's first row supplies the title fields, so the view must hold at least
				// one row. ExecuteCalendaer only passes rounds that came from the data.
				dtrKyougishaInf = dtvParamKyougishaInf[0].Row;
				OutputTyakudori2(dtrKyougishaInf, intRowIndex, 1, excelFile, true);
                intRowIndex += 1;
				// Spacer row 6 high between the title and the first heat. SetPositionFirst then
				// moves one row down and resets the column to 1 and RecordCount to 1.
				excelFile.SetRowHeight(intRowIndex, 1, 6, clsFormat);
                this.SetPositionFirst(ref intRowIndex);
                for (int intNum = 0; intNum < dtvSource.Count; intNum++)
				{
					intKumiNo = MyParse.TO_Int(dtvSource[intNum].Row["KUMINO"]);
					// Filters the per-round copy to one heat. The new view keeps the Sort, so
					// competitors stay in order.
					dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);
					dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
					dtvKyougishaInf = new DataView(dtbKyougishaInf);
					dtvKyougishaInf.Sort = dtvParamKyougishaInf.Sort;
					int ListCut;
					// A break goes before zero-based heats 2, 4, 6 and so on, the first heat of
					// each new row pair. After heats 0 and 1, SetPositionNext has moved to
					// PosNextRow + 2, so heat 2 gets a break at that row.
					Math.DivRem(intNum, 2, out ListCut);
					if (intNum > 0 && ListCut == 0)
					{
						excelFile.AddPageBreakPoint(intRowIndex);
					}
					lstLapRow.Add(this.OutputROUNDKUMI(dtvKyougishaInf, excelFile, ref intRowIndex));
				}

                // Turns the placement state into the last used row.
                this.SetPositionFinal(ref intRowIndex);

                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && 
                    this.IniCov.Visible_LapHyo)
				{
					// The lap table starts on a new page when it is shown.
					excelFile.AddPageBreakPoint(intRowIndex);
					OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, lstLapRow, ref intRowIndex, ref intParamRightEndColumnIndex, excelFile);
				}
				// Same footer rule as the other layouts: blank for the bare label, otherwise
				// 7-point text.
				string strFooterText = CommentCov.FooterText();
				if (strFooterText.CompareTo("凡例 ") != 0)
				{
					excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
				}
				else
				{
					excelFile.PageLeftFooder(string.Empty);
				}
				CommentCov.ListClear();
				// Print area from the header row to the row above the last written row.
				excelFile.SetPrintArea(1, intRowIndex_Top, intRowIndex_Top + 1, 1, intRowIndex - 1, intParamRightEndColumnIndex);
                excelFile.SetPrintLine(intRowIndex);
                this.SetAdjustRowForLaneHendo(intRowIndex, excelFile);
                excelFile.EndJob(this.ValueCyohyoID);
                excelFile = null;
            }
			catch (Exception ex)
			{
				if (excelFile != null)
				{
					excelFile.Dispose();
					excelFile = null;
				}
				throw ex;
			}
		}	
		
		#region リザルトリスト
		/// <summary>
		///  競技成績記録
		/// </summary>
		/// <param name="dtvParamKyougishaInf">競技者情報</param>
		/// <param name="exlParamExcelFile">エクセルファイル</param>
		/// <param name="intParamRowIndex">行位置</param>
		private LapRow OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
		{
			// Heat-level fields are read from the first competitor row; the caller guarantees at
			// least one row.
			DataRow dtrKyougishaInf = dtvParamKyougishaInf[0].Row;

            int intKyougiNo;
			int intSubNo;
			int intRoundNo;
			string strRoundMei;
			int intKumiNo;
			int intKumiSuu;
			int intLaneNo;

			intKyougiNo = MyParse.TO_Int(dtrKyougishaInf["KYOGINO"]);
			intSubNo = MyParse.TO_Int(dtrKyougishaInf["SUBNO"]);
			intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
			strRoundMei = MyParse.TO_Char(dtrKyougishaInf["ROUNDMEI"]);
			intKumiNo = MyParse.TO_Int(dtrKyougishaInf["KUMINO"]);
			intKumiSuu = MyParse.TO_Int(dtrKyougishaInf["KUMISUU"]);
			intLaneNo = MyParse.TO_Int(dtrKyougishaInf["LANE"]);
			string strKaze;

			LapRow clsLapRow = new LapRow();
			clsLapRow.RoundNo = intRoundNo;
			// RoundTitle also receives whether this is the last round, according to
			// XmlCov.LastRoundCheck. Only round, title and heat go into the LapRow.
			clsLapRow.RoundMei = this.RoundTitle(intRoundNo, strRoundMei, intKumiSuu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));
			clsLapRow.KumiNo = intKumiNo;
			// Heat title at the current row in the block's start column. The wind value goes 10
			// columns to its right.
			this.OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, PosCol, exlParamExcelFile);
			// LANE equal to int.MinValue is the same sentinel OutputMainList uses to send a heat
			// to BrankKUMI. Such a heat gets an empty wind cell, and KAZE is read only for heats
			// with a real lane.
			if (intLaneNo == int.MinValue)
			{
                this.OutputKaze2(intParamRowIndex, PosCol + 10, string.Empty, exlParamExcelFile);
			}
			else
			{
				strKaze = MyParse.TO_Char(dtrKyougishaInf["KAZE"]);
                this.OutputKaze2(intParamRowIndex, PosCol + 10, strKaze, exlParamExcelFile);
			}
			// The header goes on the next row.
			intParamRowIndex += 1;
			bool blnIsProgram = false;

			// Program layout is considered only when KyogiFlgCheck finds no recorded results for
			// the heat. ProgramListCheck gets the view by ref, so the view given to OutputMainList
			// is whatever it leaves there.
			bool blnIsExistsKiroku = this.KyogiFlgCheck(intKyougiNo, intSubNo, intRoundNo, intKumiNo);

			if (!blnIsExistsKiroku)
			{
				blnIsProgram = ProgramListCheck(ref dtvParamKyougishaInf);
			}
			OutputKumiHeader(intRoundNo, PosCol, ref intParamRowIndex, exlParamExcelFile, blnIsProgram);
			OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, PosCol, blnIsProgram);
            // Moves placement to the other column or the next row pair. Callers must not call
            // SetPositionNext again for this heat.
            this.SetPositionNext(ref intParamRowIndex);

            return clsLapRow;
		}

		private void OutputMainList(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intColumnIndex_Start, bool blnIsProgram)
		{
			// The first row decides whether the heat has real lanes. A LANE of int.MinValue hands
			// the whole heat to BrankKUMI, whose returned row replaces the caller's.
			DataRow dtr = dtvParamKyougishaInf[0].Row;
			int intRoundNo = MyParse.TO_Int(dtr["ROUNDNO"]);
			int intLane = MyParse.TO_Int(dtr["LANE"]);
			if (intLane == int.MinValue)
			{
				intParamRowIndex = BrankKUMI(intRoundNo, intParamRowIndex, intColumnIndex_Start, exlParamExcelFile);
				return;
			}

			int intRoundChkLanePoint;
			int intRoundChkLane;
			DataRow dtrKyougishaInf;
			int intLaneCount;
			int intNextLane;
			bool blnDefultBrank;
			int intNoEntoryNo;
			ExcelWriteFormat clsFormat;
			int intLaneIndex;
			// RoundChkLane gives this round's first lane and lane count. Only the fixed-lane
			// program layout below uses them.
			XmlCov.RoundChkLane(intRoundNo, out intRoundChkLanePoint, out intRoundChkLane);
			// Fixed-lane events line competitors up by lane number, and variable-lane events list
			// rows as they come. Any other lane type writes nothing.
			switch (mAthleticEvents.GetLaneType(SyumokuKbn))
			{
				case AthleticEvents.LANETYPE.KOTEI:
					if (blnIsProgram)
					{
						intLaneCount = 0;
						intNextLane = 0;
						// Each lane takes two rows. A competitor is placed only when its LANE
						// equals the current lane, and rows are taken in view order, so the view
						// must be sorted by ascending lane for every competitor to appear. For
						// example, with lanes 1–8 and competitors in 2 and 5, lanes 1, 3, 4, 6, 7
						// and 8 are drawn blank.
						for (int intLaneIndex1 = intRoundChkLanePoint; intLaneIndex1 < intRoundChkLanePoint + intRoundChkLane; intLaneIndex1++)
						{
							blnDefultBrank = true;
							if (intNextLane < dtvParamKyougishaInf.Count)
							{
								dtrKyougishaInf = dtvParamKyougishaInf[intNextLane].Row;
								intLane = MyParse.TO_Int(dtrKyougishaInf["LANE"]);
								if (intLane == intLaneIndex1)
								{
                                    this.OutputBanhen(intRoundNo, dtrKyougishaInf, intParamRowIndex, intColumnIndex_Start, exlParamExcelFile, blnIsProgram);
									intNextLane += 1;
									blnDefultBrank = false;
								}
							}
							if (blnDefultBrank)
							{
								clsFormat = new ExcelWriteFormat();
								// Blank lanes get the same 10.5 row heights as filled ones. They
								// show the lane number plus underlines from lane to affiliation
								// and for record and comment.
								exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, clsFormat);
								exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, clsFormat);
								exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 2, intLaneIndex1.ToString());
								exlParamExcelFile.Line3(intParamRowIndex + 1, intColumnIndex_Start + 2, intParamRowIndex + 1, intColumnIndex_Start + 8);
								this.DefultBrankLane(intParamRowIndex, intColumnIndex_Start, intRoundNo, exlParamExcelFile);
							}
							intParamRowIndex += 2;
							intLaneCount = intLaneIndex1;
						}
						// Pads the heat so blocks have equal height. Counting runs from the last
						// lane number up to LaneMax - 2. For example, with lanes 1–6 and LaneMax
						// 9, iterations 6 and 7 add 4 rows, 16 rows in all, the height of eight
						// lanes.
						for (intLaneIndex = intLaneCount; intLaneIndex < (LaneMax - 1); intLaneIndex++)
						{
							intParamRowIndex += 2;
						}
					}
					else
					{
						intNoEntoryNo = 0;
						// Results layout: rows are written in view order, stopping after LaneMax
						// rows.
						for (; intNoEntoryNo < dtvParamKyougishaInf.Count; intNoEntoryNo++)
						{
							if (intNoEntoryNo >= LaneMax)
							{
								break;
							}
							dtrKyougishaInf = dtvParamKyougishaInf[intNoEntoryNo].Row;
							this.OutputBanhen(intRoundNo, dtrKyougishaInf, intParamRowIndex, intColumnIndex_Start, exlParamExcelFile, blnIsProgram);
							intParamRowIndex += 2;
						}
						// Pads up to LaneMax - 1 slots. For example, 5 competitors with LaneMax 9
						// run iterations 5, 6 and 7, adding 6 rows for a total of eight two-row
						// slots.
						for (; intNoEntoryNo < (LaneMax - 1); intNoEntoryNo++)
						{
							intParamRowIndex += 2;
						}
					}
					break;
				case AthleticEvents.LANETYPE.HENDOU:
					// Variable lanes write every row and add no padding, so block height follows
					// the number of competitors.
					for (int intRecordCount = 0; intRecordCount < dtvParamKyougishaInf.Count; intRecordCount++)
					{
						dtrKyougishaInf = dtvParamKyougishaInf[intRecordCount].Row;
                        this.OutputBanhen(intRoundNo, dtrKyougishaInf, intParamRowIndex, intColumnIndex_Start, exlParamExcelFile, blnIsProgram);
						intParamRowIndex += 2;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 空白出力
		/// </summary>
		/// <param name="intParamRoundNo">ラウンドＮＯ</param>
		/// <param name="intParamRowIndex">行位置</param>
		/// <param name="intParamColumnIndex">列位置</param>
		/// <param name="exlParamExcelFile">エクセルファイル</param>
		/// <returns>出力行位置</returns>
		private int BrankKUMI(int intParamRoundNo, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
		{
		    ExcelWriteFormat clsFormat = new ExcelWriteFormat();
			// Thin bottom border on the row above, across the block's first two columns, closing
			// off the header area of an empty heat.
			clsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
			exlParamExcelFile.Line(intParamRowIndex - 1, intParamColumnIndex, intParamRowIndex - 1, intParamColumnIndex + 1,
				ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Nothing);
			int intSaishoLane, intLaneSuu;
			switch (mAthleticEvents.GetLaneType(SyumokuKbn))
			{
				// Fixed-lane events and any unknown lane type share this branch.
				case AthleticEvents.LANETYPE.KOTEI:
				default:
					XmlCov.RoundChkLane(intParamRoundNo, out intSaishoLane, out intLaneSuu);
					// When the round's lane count equals LaneMax, Lane_Num from the private
					// profile takes its place. An unparseable value (int.MinValue) falls back to
					// LaneMax.
					if (intLaneSuu == LaneMax)
					{
						intLaneSuu = MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.Lane_Num);
						if (intLaneSuu == int.MinValue)
						{
							intLaneSuu = LaneMax;
						}
					}
					break;
				case AthleticEvents.LANETYPE.HENDOU:
					// Variable-lane empty heats always start at lane 1, with the count of empty
					// lanes from GetkaraLaneSuu.
					intSaishoLane = 1;
					intLaneSuu = GetkaraLaneSuu(intParamRoundNo);  //空レーン数
					break;
			}
			// Starts at 1 and grows by one per drawn lane, so after n lanes it holds n + 1.
			int intLaneCount = 1;
			for (int intCount = intSaishoLane; intCount < intSaishoLane + intLaneSuu; intCount++)
			{
				// Lane number on the lower row of each two-row slot, with underlines for number,
				// name and affiliation. DefultBrankLane adds the record and comment underlines.
				exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 2, intCount.ToString());
				exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 4, intParamRowIndex + 1, intParamColumnIndex + 4);
				exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 6, intParamRowIndex + 1, intParamColumnIndex + 6);
				exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 8, intParamRowIndex + 1, intParamColumnIndex + 10);
                DefultBrankLane(intParamRowIndex, intParamColumnIndex, intParamRoundNo, exlParamExcelFile);
                intParamRowIndex += 2;
                intLaneCount += 1;
			}

            // Pads with empty 10.5-high slots up to LaneMax - 1 slots. For example, with LaneMax 9
            // and 6 lanes, intLaneCount is 7, so slots 7 and 8 are added for eight in all.
            for (int intLaneCount1 = intLaneCount; intLaneCount1 < LaneMax; intLaneCount1++)
			{
				exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, clsFormat);
				exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, clsFormat);
				intParamRowIndex += 2;
			}
			// The caller replaces its row index with this value.
			return intParamRowIndex;
		}


		/// <summary>
		/// レーン出力処理
		/// </summary>
		/// <param name="intParamRowIndex">行</param>
		/// <param name="intParamColumnIndex">列</param>
		/// <param name="intParamRoundNo">ラウンド</param>
		/// <param name="exlParamExcelFile">エクセルデータ</param>
		private void DefultBrankLane(int intParamRowIndex, int intParamColumnIndex, int intParamRoundNo, ExcelExClass exlParamExcelFile)
		{
			// Underlines the record cell and the comment cells (+12 to +14) on the lower row of a
			// two-row slot.
			exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 10, intParamRowIndex + 1, intParamColumnIndex + 10);
			exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 12, intParamRowIndex + 1, intParamColumnIndex + 14);
		}


		/// <summary>
		/// タイムレース集計結果
		/// </summary>
		/// <param name="intParamRowIndex">行位置</param>
		/// <param name="intParamColumnIndex">列位置</param>
		/// <param name="exlParamExcelFile">エクセルファイル</param>
		private void OutputTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
		{
			// Bold 11-point left-aligned format, used for the title and for that row's 15-point
			// height.
			ExcelWriteFormat clsFormat = new ExcelWriteFormat();
			clsFormat.SetFontSize = 11;
			clsFormat.SetFontBold = true;
			clsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
			clsFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            // The English result translates the Japanese title through ToEnglishString.
            if (IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, ToEnglishString("タイムレース上位8位"), clsFormat);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", clsFormat);
            }

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
			intParamRowIndex += 1;
            // Header row. With wind shown, comment sits at +14 after wind at +12; otherwise
            // comment moves to +12. The English header underlines to +14 in both cases, while the
            // Japanese one stops at +12 without wind.
            if (IsEnglishResult())
            {
                exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, ToEnglishString("ﾅﾝﾊﾞｰ"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, ToEnglishString("氏名"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, ToEnglishString("所属"));
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, ToEnglishString("記録"));
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, ToEnglishString("風力"));
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, ToEnglishString("ｺﾒﾝﾄ"));
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 14);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, ToEnglishString("ｺﾒﾝﾄ"));
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 14);
                }
            }
            else
            {
                exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "順位", Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾅﾝﾊﾞｰ");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, "氏名");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, "所属");
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, "記録");
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "風力");
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, "ｺﾒﾝﾄ");
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 14);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "ｺﾒﾝﾄ");
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);
                }
            }

			// Data starts below the header, and each record uses two rows.
			intParamRowIndex += 1;
			bool blnisData = false;
            // The English result reads SQL_SELb731 and the Japanese result reads SQL_SEL0c0a. Both
            // are keyed by tournament and event number.
            if (IsEnglishResult())
            {
                MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb731Parameters parameters = new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb731Parameters();
                parameters.TAIKAINO = ValueTAIKAINO;
                parameters.KYOGINO = ValueKYOGINO;
                MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb731 SQLDATA = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELb731(parameters);
                foreach (SQL_SELb731Unit Record in SQLDATA)
                {
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex, Record.JYUNI.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                    // A non-empty NUMBER1 is used as a prefix to NUMBER2; for example "A" and 12
                    // give "A12". Otherwise only NUMBER2 is written.
                    string strNO = Record.NUMBER1;
                    if (!string.IsNullOrEmpty(strNO))
                    {
                        strNO = strNO + Record.NUMBER2.ToString();
                    }
                    else
                    {
                        strNO = Record.NUMBER2.ToString();
                    }
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 4, strNO, 8, false, Excel.XlHAlign.xlHAlignRight);

                    string strRecordn = Record.KYOGISYAKANA;
                    // Reading on the upper row at 7 points, and the name from IniCov.Write_Shimei
                    // on the lower row at 8 points.
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, strRecordn, 7, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 6);

                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 6, IniCov.Write_Shimei(Record.KYOGISYAMEI, Record.GAKUNEN, Record.SEINEN), 8, false,
                        Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 6);

                    // Locality and affiliation are written only when the ini settings enable them.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, Record.KOJINSYOZOKUTIMEI, 7, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 8);
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 8, Record.SYOZOKUMEI, 8, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 8);
                    }
                    string strKirokuInfo = string.Empty;
                    if (!string.IsNullOrEmpty(Record.KIROKU))
                    {
                        // KIROKU must contain a decimal point. With ValueKirokuTani 1, a two-digit
                        // fraction is padded to three, for example "10.52" becomes "10.520".
                        // Otherwise a two-digit fraction is kept as is and any other fraction goes
                        // through ConvertKiroku.
                        if (this.ValueKirokuTani == 1)
                        {
                            strKirokuInfo = Record.KIROKU;
                            string[] testInfo = Record.KIROKU.Split('.');
                            if (testInfo[1].Length == 2)
                            {
                                strKirokuInfo += "0";
                            }
                        }
                        else
                        {
                            bool blnOutputFlg = true;
                            string[] testInfo = Record.KIROKU.Split('.');
                            if (testInfo[1].Length == 2)
                            {
                                blnOutputFlg = false;
                            }
                            if (blnOutputFlg)
                            {
                                strKirokuInfo = this.ConvertKiroku(Record.KIROKU);
                            }
                            else
                            {
                                strKirokuInfo = Record.KIROKU;
                            }
                        }
                    }
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 10, strKirokuInfo, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 10);

                    // EXTEND5 is written at 6 points on the upper row of the record column.
                    if (!string.IsNullOrEmpty(Record.EXTEND5))
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, Record.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 10);
                    }

                    // With wind shown, wind (EXTEND1) goes on the lower row at +12 and the comment
                    // on the upper row at +14. Otherwise the comment takes +12.
                    if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                    {
                        exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 12, Record.EXTEND1, 8, false, Excel.XlHAlign.xlHAlignRight);
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 12);

                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, CommentCov.CovRyaku(Record.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, CommentCov.CovRyaku(Record.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                    exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 14);
                    intParamRowIndex += 2;
                    blnisData = true;
                }
            }
            else
            {
                MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c0aParameters parameters = new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c0aParameters();
                parameters.TAIKAINO = ValueTAIKAINO;
                parameters.KYOGINO = ValueKYOGINO;
                MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SEL0c0a SQLDATA = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c0a(parameters);
                foreach (SQL_SEL0c0aUnit Record in SQLDATA)
                {
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex, Record.JYUNI.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                    string strNO = Record.NUMBER1;
                    if (!string.IsNullOrEmpty(strNO))
                    {
                        strNO = strNO + Record.NUMBER2.ToString();
                    }
                    else
                    {
                        strNO = Record.NUMBER2.ToString();
                    }
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 4, strNO, 8, false, Excel.XlHAlign.xlHAlignRight);

                    string strRecordn = Record.KYOGISYAKANA;
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, strRecordn, 7, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 6);

                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 6, IniCov.Write_Shimei(Record.KYOGISYAMEI, Record.GAKUNEN, Record.SEINEN), 8, false,
                        Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 6);

                    if (IniCov.Visible_Syozokuchi)
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, Record.KOJINSYOZOKUTIMEI, 7, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 8);
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 8, Record.SYOZOKUMEI, 8, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 8);
                    }

                    string strKirokuInfo = string.Empty;
                    if (!string.IsNullOrEmpty(Record.KIROKU))
                    {
                        // KIROKU must contain a decimal point. With ValueKirokuTani 1, fractions
                        // are padded to three digits: "10.5" becomes "10.500" and "10.52" becomes
                        // "10.520". Otherwise one- or two-digit fractions are kept, and other
                        // lengths such as three digits go through ConvertKiroku.
                        if (this.ValueKirokuTani == 1)
                        {
                            strKirokuInfo = Record.KIROKU;
                            string[] testInfo = Record.KIROKU.Split('.');
                            if (testInfo[1].Length == 1)
                            {
                                strKirokuInfo += "00";
                            }
                            if (testInfo[1].Length == 2)
                            {
                                strKirokuInfo += "0";
                            }
                        }
                        else
                        {
                            bool blnOutputFlg = true;
                            string[] testInfo = Record.KIROKU.Split('.');
                            if (testInfo[1].Length == 1)
                            {
                                blnOutputFlg = false;
                            }
                            if (testInfo[1].Length == 2)
                            {
                                blnOutputFlg = false;
                            }
                            if (blnOutputFlg)
                            {
                                strKirokuInfo = this.ConvertKiroku(Record.KIROKU);
                            }
                            else
                            {
                                strKirokuInfo = Record.KIROKU;
                            }
                        }
                    }
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 10, strKirokuInfo, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 10);

                    if (!string.IsNullOrEmpty(Record.EXTEND5))
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, Record.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 10);
                    }

                    if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                    {
                        exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 12, Record.EXTEND1, 8, false, Excel.XlHAlign.xlHAlignRight);
                        exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 12);

                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, CommentCov.CovRyaku(Record.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, CommentCov.CovRyaku(Record.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                   
                    // The row underline ends at +14 with wind and at +12 without, matching the
                    // header width.
                    if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                    {
                        exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 14);
                    }
                    else
                    {
                        exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 12);
                    }
                    intParamRowIndex += 2;
                    blnisData = true;
                }
            }

			// With no records, eight numbered placeholder slots are drawn. Tracing from row R: R -
			// 1, then numbers on R + 1, R + 3 … R + 15, ending at R + 16, the same height as eight
			// records.
			if (blnisData == false)
			{
				intParamRowIndex = intParamRowIndex - 1;
                for (int intCount = 0; intCount < 8; intCount++)
				{
					{
						intParamRowIndex += 2;
						exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, (intCount + 1).ToString());
						exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 2, intParamRowIndex, intParamColumnIndex + 4); //番号
						exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6); //氏名
						exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 8); //所属
						exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10); //記録
						if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
						{
							exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12); //風力
							exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 14, intParamRowIndex, intParamColumnIndex + 14); //ｺﾒﾝﾄ
						}
						else
						{
                            // Without wind, the English layout underlines +12 to +14 to match its
                            // header, while the Japanese layout underlines only +12.
                            if (IsEnglishResult())
                            {
                                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 14); //ｺﾒﾝﾄ
                            }
                            else
                            {
                                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12); //ｺﾒﾝﾄ
                            }
						}
					}
				}
				intParamRowIndex = intParamRowIndex + 1;
			}
		}

		/// <summary>
		/// タイムレース集計結果
		/// </summary>
		/// <param name="intParamRowIndex">行位置</param>
		/// <param name="intParamColumnIndex">列位置</param>
		/// <param name="exlParamExcelFile">エクセルファイル</param>
		/// <param name="strTitle">集計名</param>
		/// <param name="intParamSyukeiNo">集計番号</param>
		private void OutputAnyTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile, string strTitle ,int intParamSyukeiNo)
		{
			// Same bold 11-point title format as OutputTimeraceTotal.
			ExcelWriteFormat clsFormat = new ExcelWriteFormat();
			clsFormat.SetFontSize = 11;
			clsFormat.SetFontBold = true;
			clsFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
			clsFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            // An empty title gives the generic top-eight heading. A named summary uses its name
            // plus a suffix, and the Japanese form first merges the title across columns +0 to
            // +12.
            if (string.IsNullOrEmpty(strTitle))
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "Time Race Summary Top8", clsFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", clsFormat);
                }
            }
            else
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strTitle + " Summary Top8", clsFormat);
                }
                else
                {
                    exlParamExcelFile.MergeCells(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strTitle + " 上位8位(合算)", clsFormat);
                }
            }
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
            intParamRowIndex += 1;
			// Same header layout as OutputTimeraceTotal, including the narrower Japanese underline
			// without wind.
			if (IsEnglishResult())
			{
				exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignCenter);
				exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex);
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, ToEnglishString("ﾅﾝﾊﾞｰ"));
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, ToEnglishString("氏名"));
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, ToEnglishString("所属"));
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, ToEnglishString("記録"));
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, ToEnglishString("風力"));
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, ToEnglishString("ｺﾒﾝﾄ"));
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 14);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, ToEnglishString("ｺﾒﾝﾄ"));
                    exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 14);
                }
            }
			else
			{
				exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex, "順位", Excel.XlHAlign.xlHAlignCenter);
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "ﾅﾝﾊﾞｰ");
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, "氏名");
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, "所属");
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, "記録");
				if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
				{
					exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "風力");
					exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, "ｺﾒﾝﾄ");
					exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 14);
				}
				else
				{
					exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, "ｺﾒﾝﾄ");
					exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);
				}
			}

			intParamRowIndex += 1;
			bool blnisData = false;
			// Ranked rows of this summary number from GetAnyTimeRaceSyukeiKekkaTop8. Each row
			// takes two sheet rows.
			MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa745 SQLDATA = GetAnyTimeRaceSyukeiKekkaTop8(intParamSyukeiNo);
			foreach (SQL_SELa745Unit Record in SQLDATA)
			{
				exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex, Record.JYUNI.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
				// Always concatenated. A null NUMBER1 adds nothing in C# string concatenation, so
				// only NUMBER2 remains.
				string strNO = Record.NUMBER1 + Record.NUMBER2.ToString();
				exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 4, strNO, 8, false, Excel.XlHAlign.xlHAlignRight);

				string strRecordn = Record.KYOGISYAKANA;
				// The English result prefers KYOGISYAMEI_E on the upper row and falls back to the
				// reading when it is empty.
				if (IsEnglishResult() && !string.IsNullOrEmpty(Record.KYOGISYAMEI_E))
				{
					strRecordn = Record.KYOGISYAMEI_E;
				}
				exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, strRecordn, 7, false, Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 6);

				exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 6, IniCov.Write_Shimei(Record.KYOGISYAMEI, Record.GAKUNEN, Record.SEINEN), 8, false,
					Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 6);

				if (IniCov.Visible_Syozokuchi)
				{
					// The English result appends a space and COUNTRY to the locality.
					string strValue = Record.KOJINSYOZOKUTIMEI;
					if (IsEnglishResult())
					{
						strValue = strValue + " " + Record.COUNTRY;
					}
					exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 8, strValue, 7, false, Excel.XlHAlign.xlHAlignLeft);
					exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 8);
				}
				if (IniCov.Visible_Syozoku)
				{
					// The English result prefers SYOZOKUMEI_E and keeps SYOZOKUMEI when it is
					// empty.
					string strValue = Record.SYOZOKUMEI;
					if (IsEnglishResult() && !string.IsNullOrEmpty(Record.SYOZOKUMEI_E))
					{
						strValue = Record.SYOZOKUMEI_E;
					}
					exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 8, strValue, 8, false, Excel.XlHAlign.xlHAlignLeft);
					exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 8);
				}
				string strKirokuInfo = string.Empty;
				// The record is written only when KIROKU is non-empty. With ValueKirokuTani 1,
				// only a one-digit fraction is padded ("10.5" becomes "10.500"). Otherwise
				// ConvertKiroku runs only for an exactly three-digit fraction, and others are kept
				// as is.
				if (!string.IsNullOrEmpty(Record.KIROKU))
				{
					if (this.ValueKirokuTani == 1)
					{
						strKirokuInfo = Record.KIROKU;
						string[] testInfo = Record.KIROKU.Split('.');
						if (testInfo[1].Length == 1)
						{
							strKirokuInfo += "00";
						}
					}
					else
					{
						bool blnOutputFlg = true;
						string[] testInfo = Record.KIROKU.Split('.');
						if (testInfo[1].Length != 3)
						{
							blnOutputFlg = false;
						}
						if (blnOutputFlg)
						{
							strKirokuInfo = this.ConvertKiroku(Record.KIROKU);
						}
						else
						{
							strKirokuInfo = Record.KIROKU;
						}
					}
					exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 10, strKirokuInfo, 8, false, Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex + 10);
				}

				if (!string.IsNullOrEmpty(Record.EXTEND5))
				{
					exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, Record.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 10);
				}

                // Wind comes from KAZE here, not EXTEND1, and the comment shifts to +14 when wind
                // is shown.
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex + 12, Record.KAZE, 8, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex + 12);

                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 14, CommentCov.CovRyaku(Record.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
                }
                else
                {
                    exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 12, CommentCov.CovRyaku(Record.RCOMMENT, true), 8, false, Excel.XlHAlign.xlHAlignLeft);
                }
				// The English underline always ends at +14. The Japanese underline follows the
				// wind setting.
				if (IsEnglishResult())
				{
					exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 14);
				}
				else if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
				{
					exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 14);
				}
				else
				{
					exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 12);
				}
                intParamRowIndex += 2;
				blnisData = true;
			}

			// No data: eight numbered placeholder slots, with the same row arithmetic as
			// OutputTimeraceTotal, ending 16 rows below the start.
			if (blnisData == false)
			{
				intParamRowIndex = intParamRowIndex - 1;
				for (int intCount = 0; intCount < 8; intCount++)
				{
					intParamRowIndex = intParamRowIndex + 2;
					exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, (intCount + 1).ToString());
					exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 2, intParamRowIndex, intParamColumnIndex + 4); //番号
					exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6); //氏名
					exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 8); //所属
					exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10); //記録
					if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
					{
						exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12); //風力
						exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 14, intParamRowIndex, intParamColumnIndex + 14); //ｺﾒﾝﾄ
					}
					else
					{
						if (IsEnglishResult())
						{
							exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 14); //ｺﾒﾝﾄ
						}
						else
						{
							exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12); //ｺﾒﾝﾄ
						}
					}
				}
                intParamRowIndex += 1;
            }
		}


        /// <summary>
        /// 競技別結果表ヘッダ印刷処理(単一)
        /// </summary>
        /// <param name="intParamRoundNo">出力ラウンド</param>
        /// <param name="intColumnIndex_Start">出力開始位置＜Ａオリジン＞</param>
        /// <param name="intParamRowIndex">出力行位置</param>
        /// <param name="exlParamExcelFile">EXCELデータ</param>
        /// <param name="blnParamIsProgram">タイムレースブラン：True 直行したブランク False</param>
        private void OutputKumiHeader(int intParamRoundNo, int intColumnIndex_Start, ref int intParamRowIndex, ExcelExClass exlParamExcelFile,
            bool blnParamIsProgram)
        {
            // Four formats that differ only in horizontal alignment, one per column style.
            ExcelWriteFormat clsFormatGeneral = new ExcelWriteFormat();
  			clsFormatGeneral.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            ExcelWriteFormat clsFormatLeft = new ExcelWriteFormat();
            clsFormatLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            ExcelWriteFormat clsFormatRight = new ExcelWriteFormat();
            clsFormatRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            ExcelWriteFormat clsFormatCenter = new ExcelWriteFormat();
            clsFormatCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            // Header row height 10.5, matching competitor rows.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5D, clsFormatGeneral);
            // Program layout has no rank column at +0. Lane title, number, name and affiliation
            // come first, the rank label sits at +10, and the record label goes in merged cells
            // +12 to +14. The underline starts at +2.
            if (blnParamIsProgram)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 2, XmlCov.LeanTitle(), clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 4, "ﾅﾝﾊﾞｰ", clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 6, "氏名", clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 8, "所属", clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 10, "順位", clsFormatRight);
                exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, intColumnIndex_Start + 12, intParamRowIndex, intColumnIndex_Start + 14, "");
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 12, "記録", clsFormatLeft);
                exlParamExcelFile.Line(intParamRowIndex, intColumnIndex_Start + 2, intParamRowIndex, intColumnIndex_Start + 14);
            }
            else if (IsEnglishResult())
            {
                // English results list rank, lane, number, name, affiliation, record and comment,
                // with an underline to +14 and no advance column.
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start, ToEnglishString("順位"), clsFormatCenter);
                exlParamExcelFile.TextFit(intParamRowIndex, intColumnIndex_Start);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 2, ToEnglishString(XmlCov.LeanTitle()), clsFormatCenter);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 4, ToEnglishString("ﾅﾝﾊﾞｰ"), clsFormatCenter);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 6, ToEnglishString("氏名"), clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 8, ToEnglishString("所属"), clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 10, ToEnglishString("記録"), clsFormatRight);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 12, ToEnglishString("ｺﾒﾝﾄ"), clsFormatLeft);
                exlParamExcelFile.Line(intParamRowIndex, intColumnIndex_Start, intParamRowIndex, intColumnIndex_Start + 14);
            }
            else
            {
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start, "順位", clsFormatCenter);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 2, XmlCov.LeanTitle(), clsFormatCenter);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 4, "ﾅﾝﾊﾞｰ", clsFormatCenter);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 6, "氏名", clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 8, "所属", clsFormatGeneral);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 10, "記録", clsFormatRight);
                exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 12, "ｺﾒﾝﾄ", clsFormatCenter);
                // The Japanese header adds the 通過 column at +14 only for a non-last round. Its
                // underline width matches the one OutputBanhen draws per competitor.
                if (!XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    exlParamExcelFile.Write2(intParamRowIndex, intColumnIndex_Start + 14, "通過", clsFormatCenter);
                    exlParamExcelFile.Line(intParamRowIndex, intColumnIndex_Start, intParamRowIndex, intColumnIndex_Start + 14);
                }
                else
                {
                    exlParamExcelFile.Line(intParamRowIndex, intColumnIndex_Start, intParamRowIndex, intColumnIndex_Start + 12);
                }
            }
            // The header uses exactly one row; competitor rows follow directly.
            intParamRowIndex += 1;
        }

		/// <summary>
		/// 競技者情報出力
		/// </summary>
		/// <param name="intParamRoundNo">ラウンド番号</param>
		/// <param name="dtrParamKyougishaInf">記録情報</param>
		/// <param name="intParamRowIndex">行位置</param>
		/// <param name="intColumnIndex_Start"></param>
		/// <param name="exlParamExcelFile">エクセルファイル</param>
		/// <param name="blnParamIsProgram"></param>
		private void OutputBanhen(int intParamRoundNo, DataRow dtrParamKyougishaInf, int intParamRowIndex, int intColumnIndex_Start, ExcelExClass exlParamExcelFile, bool blnParamIsProgram)
		{
			bool blnHantei;
			// JyuniDisplayCov returns the rank text and a flag, and CovRyaku later uses that flag
			// when rendering the comment.
			string strJyuni = XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]), out blnHantei);
			ExcelWriteFormat clsFormat = new ExcelWriteFormat();
			// Applied at the end: 7 points on the upper row and 8 points on the lower row.
			int intNotMeisyogiFontSize = 7;
			int intMeikiFontSize = 8;
			// Each competitor takes two 10.5-high rows. This method does not move the row index,
			// so callers add 2.
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, clsFormat);
			exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, clsFormat);
			// The rank is written only in results layout.
			if (!blnParamIsProgram)
			{
				exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start, strJyuni);
			}
			// Lane, and the number built by Write_KyogisyaNumber from NUMBER1 and NUMBER2, go on
			// the lower row.
			exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 2, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));
			exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 4, this.Write_KyogisyaNumber(
				MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));
			exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 6, MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAKANA"]));
			exlParamExcelFile.TextFit(intParamRowIndex, intColumnIndex_Start + 6);
			exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 6, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));
			exlParamExcelFile.TextFit(intParamRowIndex + 1, intColumnIndex_Start + 6);
			if (IniCov.Visible_Syozokuchi)
			{
				exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 8, MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]));
				exlParamExcelFile.TextFit(intParamRowIndex, intColumnIndex_Start + 8);
			}
			if (IniCov.Visible_Syozoku)
			{
				exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 8, MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"]));
				exlParamExcelFile.TextFit(intParamRowIndex + 1, intColumnIndex_Start + 8);
			}
			// Program layout leaves the record and comment cells blank with underlines, and
			// underlines lane through affiliation.
			if (blnParamIsProgram)
			{
				this.DefultBrankLane(intParamRowIndex, intColumnIndex_Start, intParamRoundNo, exlParamExcelFile);
				exlParamExcelFile.Line3(intParamRowIndex + 1, intColumnIndex_Start + 2, intParamRowIndex + 1, intColumnIndex_Start + 8);
			}
			else
			{
                decimal decKiroku;
                string strKiroku;
                int intKirokuFlg;

                // Looks up this competitor's result rows by tournament, event, sub number, round,
                // heat and lane. The first non-empty EXTEND5 found is written at 6 points on the
                // upper row of the record column.
                SQL_SEL0c06Parameters ParamsEKMEYRH = new SQL_SEL0c06Parameters();
                ParamsEKMEYRH.TAIKAINO = MyParse.TO_Int(dtrParamKyougishaInf["TAIKAINO"]);
                ParamsEKMEYRH.KYOGINO = MyParse.TO_Int(dtrParamKyougishaInf["KYOGINO"]);
                ParamsEKMEYRH.SUBNO = MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]);
                ParamsEKMEYRH.ROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);
                ParamsEKMEYRH.KUMINO = MyParse.TO_Int(dtrParamKyougishaInf["KUMINO"]);
                ParamsEKMEYRH.LANE = MyParse.TO_Int(dtrParamKyougishaInf["LANE"]);

                SQL_SEL0c06 EKMEYRH = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c06(ParamsEKMEYRH);
                foreach (SQL_SEL0c06Unit eKMEYRHSTRUCT in EKMEYRH)
                {
                    if (!string.IsNullOrEmpty(eKMEYRHSTRUCT.EXTEND5))
                    {
                        exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 10, eKMEYRHSTRUCT.EXTEND5, 6, false, Excel.XlHAlign.xlHAlignRight);
                        break;
                    }
                }
                decKiroku = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);
                intKirokuFlg = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);
                EventRecord Kiroku;
                // With ValueKirokuTani 1, the raw decimal is formatted with three decimals, and
                // zero gives an empty cell. Otherwise XmlCov.Write_Kiroku formats it using
                // KIROKUFLG.
                if (ValueKirokuTani == 1)
                {
                    Kiroku = new EventRecord(decKiroku);
                    if (Kiroku.Value == 0)
                    {
                        strKiroku = string.Empty;
                    }
                    else
                    {
                        strKiroku = Kiroku.ToString(this.KirokuKbn, 3);
                    }
                }
                else
                {
                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, decKiroku, intKirokuFlg);
                }
                // 同記録がある場合は詳細記録を出力する
                if (m_dtbKyougishaInf != null && ValueKirokuTani != 1)
                {
                    bool blnDuplicate = false;
                    // ExistsDuplicateKiroku gets true for a non-last round, or for the round whose
                    // number equals the TimeRace code in GenericCodeMap, and false for other last
                    // rounds.
                    if (!XmlCov.LastRoundCheck(intParamRoundNo) || intParamRoundNo.Equals(GenericCodeMap.GroupOf("RoundCode")["TimeRace"].Code))
                    {
                        blnDuplicate = ExistsDuplicateKiroku(dtrParamKyougishaInf, m_dtbKyougishaInf, true);
                    }
                    else
                    {
                        blnDuplicate = ExistsDuplicateKiroku(dtrParamKyougishaInf, m_dtbKyougishaInf, false);
                    }
                    if (blnDuplicate)
                    {
                        // For a tie with a non-zero value, the three-decimal record is wrapped in
                        // brackets and written at 6 points on the upper row of the comment column.
                        EventRecord DetailKiroku = new EventRecord(decKiroku);
                        string strDetailKiroku = string.Empty;
                        if (DetailKiroku.Value != 0)
                        {
                            strDetailKiroku = DetailKiroku.ToString(KirokuKbn, 3);
                            strDetailKiroku = string.Format("[{0}]", strDetailKiroku);
                            exlParamExcelFile.Write(intParamRowIndex, intColumnIndex_Start + 12, strDetailKiroku, 6, false, Excel.XlHAlign.xlHAlignLeft);
                        }
                    }
                }
                // The record goes on the lower row at +10. The comment goes at +12, rendered by
                // CovRyaku with the rank flag.
                exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 10, strKiroku);
                exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 12, CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), blnHantei));
                exlParamExcelFile.TextFit(intParamRowIndex + 1, intColumnIndex_Start + 12);
                if (!XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    // For a non-last round, TUUKA is matched against COMMENT_NO in
                    // m_AdvancingCommentList. The short text found goes at +14, and an unmatched
                    // code leaves the cell empty.
                    string strKajyou = string.Empty;
                    int intTuka = MyParse.TO_Int(dtrParamKyougishaInf["TUUKA"]);
                    int intCounter = m_AdvancingCommentList.FindIndex(info => info.COMMENT_NO == intTuka);
                    if (0 <= intCounter)
                    {
                        strKajyou = m_AdvancingCommentList[intCounter].COMMENT_RYAKU;
                    }
                    exlParamExcelFile.Write(intParamRowIndex + 1, intColumnIndex_Start + 14, strKajyou);
                    // The results of GetCommentNo and CovRyaku are not used here; only the calls
                    // themselves take effect.
                    string strComment = CommentCov.GetCommentNo(strKajyou);
                    CommentCov.CovRyaku(strComment, blnHantei);
                    // Underline widths match the header: +14 when the advance column or the
                    // English layout is present, +12 otherwise.
                    exlParamExcelFile.Line3(intParamRowIndex + 1, intColumnIndex_Start, intParamRowIndex + 1
                        , intColumnIndex_Start + 14);
                }
                else if (IsEnglishResult())
                {
                    exlParamExcelFile.Line3(intParamRowIndex + 1, intColumnIndex_Start, intParamRowIndex + 1
                        , intColumnIndex_Start + 14);
                }
                else
                {
                    exlParamExcelFile.Line3(intParamRowIndex + 1, intColumnIndex_Start, intParamRowIndex + 1
                        , intColumnIndex_Start + 12);
                }
            }

			// Upper row, columns +0 to +9: 7 points, bottom-aligned. Clear then resets the format
			// so the lower row, +0 to +16, gets only the 8-point size.
			clsFormat.SetFontSize = intNotMeisyogiFontSize;
			clsFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
			exlParamExcelFile.SetFormat(intParamRowIndex, intColumnIndex_Start, intParamRowIndex, intColumnIndex_Start + 9, clsFormat);
			clsFormat.Clear();
			clsFormat.SetFontSize = intMeikiFontSize;
			exlParamExcelFile.SetFormat(intParamRowIndex + 1, intColumnIndex_Start, intParamRowIndex + 1, intColumnIndex_Start + 16, clsFormat);
		}
        #endregion


        /// <summary>
        /// レーン変動種目の場合、行の高さを調整する
        /// </summary>
        /// <param name="intParamRowIndex_Last">行FROM</param>
        /// <param name="exlParamExcelFile">オブジェクト</param>
        protected void SetAdjustRowForLaneHendo(int intParamRowIndex_Last, ExcelExClass exlParamExcelFile)
		{
			// Only variable-lane events get SetAdjustRow. All other lane types return unchanged.
			AthleticEvents.LANETYPE LaneType = mAthleticEvents.GetLaneType(SyumokuKbn);
			if (LaneType != AthleticEvents.LANETYPE.HENDOU)
			{
				return;
			}
			exlParamExcelFile.SetAdjustRow(intParamRowIndex_Last);
        }

	
		/// <summary>
		/// 記録をＨ：ＭＭ：ＳＳ．ＭＭＭ　から　ＭＭ：ＳＳ．ＭＭＭ　へ変換
		/// </summary>
		/// <param name="strParamKiroku">記録</param>
		/// <returns></returns>
		private string ConvertKiroku(string strParamKiroku)
		{
			// Empty or null input returns null.
			if (string.IsNullOrEmpty(strParamKiroku))
			{
				return null;
			}
			else
			{
				// Input is padded to a 12-character H:MM:SS.fff-style form. An 11-character value
				// gets a leading "0".
				if (strParamKiroku.Length == 11)
				{ //時刻があるとき
					strParamKiroku = "0" + strParamKiroku;
				}
			}
			// A 9-character value gets "00:" and an 8-character value gets "00:0". For example,
			// "1:23.456" becomes "00:01:23.456".
			if (strParamKiroku.Length == 9)
			{
				strParamKiroku = "00:" + strParamKiroku;
			}
			else
			{
				if (strParamKiroku.Length == 8)
				{
					strParamKiroku = "00:0" + strParamKiroku;
				}
			}
			// A 6-character value gets "00:00:" and a 5-character value gets "00:00:0". For
			// example, "23.456" becomes "00:00:23.456". Other lengths pass through unchanged.
			if (strParamKiroku.Length == 6)
			{
				strParamKiroku = "00:00:" + strParamKiroku;
			}
			else
			{
				if (strParamKiroku.Length == 5)
				{
					strParamKiroku = "00:00:0" + strParamKiroku;
				}
			}
			// Replacing the point with a colon gives four parts, for example "00:01:23:456"
			// becomes 00, 01, 23, 456. RecordConverter parses these with 3 and formats the result
			// with 2.
			strParamKiroku = strParamKiroku.Replace(".", ":");
			string[] strKirokus = strParamKiroku.Split(':');
            return RecordConverter.ConvertToString(5, 2, RecordConverter.ConvertToDecimal(5, 3, strKirokus));
		}
		/// <summary>
		/// 行位置設定
		/// </summary>
		/// <param name="intParamRowIndex"></param>
		private void SetPositionFirst(ref int intParamRowIndex)
		{
			// Starts a round's placement: left column, one row down, both pair rows set to that
			// row, and RecordCount 1.
			PosCol = 1;
			intParamRowIndex += 1;
			PosNextRow = intParamRowIndex;
			PosDefaltRow = intParamRowIndex;
			RecordCount = 1;
		}
		/// <summary>
		/// 行位置設定
		/// </summary>
		/// <param name="intParamRowIndex"></param>
		private void SetPositionNext(ref int intParamRowIndex)
		{
			int intList;
			// Odd RecordCount: the left block just finished. The lowest row reached is recorded,
			// and the row returns to PosDefaltRow in column 17. Even RecordCount: the pair is
			// complete, so the next pair starts at PosNextRow + 2 in column 1. For example, from
			// row 11, a left block ending at 30 and a right block ending at 28 put the next pair
			// at 32.
			Math.DivRem(RecordCount, 2, out intList);
			switch (intList)
			{
				case 1:
					if (PosNextRow < intParamRowIndex)
					{
						PosNextRow = intParamRowIndex;
					}
					intParamRowIndex = PosDefaltRow;
					PosCol = 17;
					break;
				case 0:
					if (PosNextRow < intParamRowIndex)
					{
						PosNextRow = intParamRowIndex;
					}
					intParamRowIndex = PosNextRow + 2;
					PosDefaltRow = intParamRowIndex;
					PosNextRow = intParamRowIndex;
					PosCol = 1;
					break;
			}
			RecordCount += 1;
		}
		/// <summary>
		/// 行位置設定
		/// </summary>
		/// <param name="intParamRowIndex"></param>
		private void SetPositionRound(ref int intParamRowIndex)
		{
			int intList;
			// Acts only when the next slot is the right column (even RecordCount), closing the
			// pair so a new round starts at the left. With odd RecordCount it does nothing.
			Math.DivRem(RecordCount, 2, out intList);
			switch (intList)
			{
				case 0:
					this.SetPositionNext(ref intParamRowIndex);
					break;
			}
		}
		/// <summary>
		/// 行位置設定
		/// </summary>
		/// <param name="intParamRowIndex"></param>
		private void SetPositionFinal(ref int intParamRowIndex)
		{
			int intList;
			// Odd RecordCount (last pair complete): the row becomes PosNextRow - 1, one above the
			// unused next pair. Even RecordCount (only the left block used): the row becomes
			// PosNextRow, the lowest row that block reached.
			Math.DivRem(RecordCount, 2, out intList);
			switch (intList)
			{
				case 1:
					intParamRowIndex = PosNextRow - 1;
					break;
				case 0:
					intParamRowIndex = PosNextRow;
					break;
			}
		}
	}
}
