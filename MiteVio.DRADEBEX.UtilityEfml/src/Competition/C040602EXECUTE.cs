/*
 * Builds a per-affiliation table of entrant counts by event in an Excel workbook opened from a
 * template. It makes one sheet for a single category when a save path is given, and otherwise one
 * copied sheet per category. Execute calls GetOutputInfo to fill mSyubetuInfo from the queries.
 * Then, for each category, it runs SetOutputPosition, OutputHeader and OutputMainList in that
 * order, because the last two read the row and column fields the first one sets. The mMode flag
 * chosen in Execute steers both the category filter and the title text.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
	// 都道府県別一覧
	class C040602EXECUTE : BaseInfo
	{
		// 性別
		private const int CNS_SEIBETU_MEN = 1;  // 1: 男性
		private const int CNS_SEIBETU_WOMEN = 2;  // 2: 女性
		/// <summary>
		/// GetOutputInfo does not compare against this value; any sex number other than 1 and 2
		/// goes into the mixed lists.
		/// </summary>
		private const int CNS_SEIBETU_MIX = 3;  // 3: 混合

		// 出力項目開始列番号
		private int mClmSyumoku_1 = 0;
		/// <summary>
		/// First sheet column of the women's event block: 3 plus the number of men's events, which
		/// is also the column just past the men's block.
		/// </summary>
		private int mClmSyumoku_2 = 0;
		/// <summary>
		/// First sheet column of the mixed event block: the women's start plus the number of
		/// women's events.
		/// </summary>
		private int mClmSyumoku_3 = 0;

		// 合計項目開始列番号
		private int mClmTotal_1 = 0;
		/// <summary>
		/// The per-sex total columns follow the last mixed event directly (men, women, mixed), and
		/// the grand total comes after them in mClmTotal_All.
		/// </summary>
		private int mClmTotal_2 = 0;
		private int mClmTotal_3 = 0;
		private int mClmTotal_All = 0;

		// 出力終了列番号
		private int mClmTitleEnd = 0;

		// 出力終了行番号
		private int mRowSyozokutiEnd = 0;
		/// <summary>
		/// Sheet row of the total line; data starts at row 7, so with n affiliations this is n + 7.
		/// </summary>
		private int mRowTotal = 0;

		// シートモード
		private bool mMode = false;

		#region << --- 内部クラス --- >>
		// 競技別合計出場者数情報
		private class KYOGI_INFO
		{
			public int SEIBETU { get; set; }
			public int KYOGI_NO { get; set; }
			public string KYOGIMEI_MEI { get; set; }
			/// <summary>
			/// In a category total list this is the count from the event query; in a
			/// per-affiliation list it is the count GetOutputInfo tallies from entry rows.
			/// </summary>
			public int SANKA_NINZU { get; set; }
		}

		// 都道府県毎の参加者情報
		private class TODOUHUKEN_KYOGI_INFO
		{
			public int SYOZOKUTI_NO { get; set; }
			public string SYOZOKUTI_MEI { get; set; }
			/// <summary>
			/// Each list holds one entry per event of that sex, added in the same order as the
			/// category's total lists, and zero counts are kept.
			/// </summary>
			public List<KYOGI_INFO> KYOGI_INFO_LIST_MEN { get; set; }
			public List<KYOGI_INFO> KYOGI_INFO_LIST_WOMEN { get; set; }
			public List<KYOGI_INFO> KYOGI_INFO_LIST_MIX { get; set; }
		}

		// 種目情報
		private class SYUBETU_INFO
		{
			public int SYUBETU_NO { get; set; }
			public string SYUBETU_MEI { get; set; }
			/// <summary>
			/// One entry per usable affiliation, in master-list order, created while the category's
			/// first event is processed.
			/// </summary>
			public List<TODOUHUKEN_KYOGI_INFO> TODOUHUKEN_KYOGI_INFO_LIST { get; set; }
			public List<KYOGI_INFO> KYOGI_TOTAL_LIST_MEN { get; set; }
			public List<KYOGI_INFO> KYOGI_TOTAL_LIST_WOMEN { get; set; }
			public List<KYOGI_INFO> KYOGI_TOTAL_LIST_MIX { get; set; }
		}
		#endregion

		// 出力情報
		private int mRowStart = 5;
		/// <summary>
		/// Filled by GetOutputInfo and read by index elsewhere; categories appear in the order they
		/// first occur in the event query.
		/// </summary>
		private List<SYUBETU_INFO> mSyubetuInfo = new List<SYUBETU_INFO>();

		internal void Execute()
		{
			// EXCELクラス インスタンス化
			ExcelExClass objExcel = null;

			try
			{
				// An empty save path means one sheet per category; a given path switches to
				// single-category mode for ValueSyubetuNo.
				if (string.IsNullOrEmpty(ValueExcelOutputSavePath))
				{
					objExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Competition\\040602都道府県別一覧.xls"), string.Empty);
				}
				else
				{
					objExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Competition\\040602都道府県別一覧.xls"), ValueExcelOutputSavePath);
					mMode = true;
				}
				// EXCEL OPEN
				objExcel.Open();

				// Affiliation master list; GetOutputInfo uses it to decide the rows of each sheet.
				SQL_SEL0109 SEL0109 = MasterMaintenance.ExecuteSQL_SEL0109();

				// mMode is already set at this point, so GetOutputInfo filters on ValueSyubetuNo
				// in this branch.
				if (mMode)
				{
					// キー情報からの都道府県／種目を取得
					GetOutputInfo(SEL0109);

					// With no events for the chosen category the template is left as it is.
					if (0 < mSyubetuInfo.Count)
					{
						// 出力位置決め
						SetOutputPosition(0);

						// ヘッダー作成
						OutputHeader(objExcel, 0);

						// メインリスト作成
						OutputMainList(objExcel, 0);

						// 印刷範囲指定
						objExcel.SetPrintArea(1, 7, 7, 1, mRowTotal, mClmTitleEnd);
					}
				}
				else
				{
					// キー情報からの都道府県／種目を取得
					GetOutputInfo(SEL0109);

					// 種目別にシート作成
					for (int i = 0; i < mSyubetuInfo.Count; i++)
					{
						// シートのコピーを作成
						int sheetNo = objExcel.SheetCopy(1);
						// Selecting the copy makes the following writes go to it and not to the
						// template in sheet 1.
						objExcel.SheetsSelect(sheetNo);

						// The sheet name is the category number, an underscore and the category
						// name, so category 2 gets a name starting "2_".
						string sheetMei = mSyubetuInfo[i].SYUBETU_NO.ToString() + "_" + mSyubetuInfo[i].SYUBETU_MEI;

						// シート名設定
						objExcel.SetSheetMei(sheetMei);

						// 出力位置決め
						SetOutputPosition(i);

						// ヘッダー作成
						OutputHeader(objExcel, i);

						// メインリスト作成
						OutputMainList(objExcel, i);

						// 印刷範囲指定
						objExcel.SetPrintArea(1, 7, 7, 1, mRowTotal, mClmTitleEnd);
					}

					// Once at least one copy exists, template sheet 1 is removed and the first
					// remaining sheet is selected; with no categories the template is kept.
					if (0 < mSyubetuInfo.Count)
					{
						objExcel.DeleteSheet(1);
						objExcel.SheetsSelect(1);
					}
				}

				// EXCEL終了
				objExcel.EndJob(ValueCyohyoID);

				// ポインタ破棄
				objExcel = null;
			}
			catch (Exception e)
			{
				// The workbook is disposed only on failure; on success EndJob is the last call and
				// the reference is just cleared.
				if (objExcel != null) objExcel.Dispose();
				objExcel = null;

				//例外処理はスローする
				throw e;
			}
		}
		#region << --- 出力情報取得 --- >>
		/// <summary>
		/// Builds mSyubetuInfo from the event query for ValueTAIKAINO and, for each event, counts
		/// entrants for each affiliation in SEL0109.
		/// </summary>
		private void GetOutputInfo(SQL_SEL0109 SEL0109)
		{
			try
			{
				// Cleared first so that a repeat call does not append to an earlier result.
				mSyubetuInfo.Clear();

				// 出力対象_取得
				SQL_SELa110Parameters inParam = new SQL_SELa110Parameters();
				inParam.TAIKAINO = ValueTAIKAINO;
				SQL_SELa110 SELa110 = PrintForCompetitionManagement.ExecuteSQL_SELa110(inParam);

				// Each row describes one event: its category, sex, name and total entrant count.
				// In single-category mode, rows of other categories are skipped.
				foreach (SQL_SELa110Unit SELa110Unit in SELa110)
				{
					// モードが指定の場合は対象となる内容のみを取得する
					if (mMode && SELa110Unit.SYUBETUNO != ValueSyubetuNo) continue;

					// 検索している種目情報の取得
					int syubetuIndex = mSyubetuInfo.FindIndex(info => info.SYUBETU_NO == SELa110Unit.SYUBETUNO);

					// Categories are grouped by number with a linear search, so rows of one
					// category need not be adjacent.
					if (syubetuIndex < 0)
					{
						// 種目情報がない場合は新規に作成する
						SYUBETU_INFO syubetu = new SYUBETU_INFO();

						syubetu.SYUBETU_NO = SELa110Unit.SYUBETUNO;
						syubetu.SYUBETU_MEI = SELa110Unit.SYUBETUMEI;
						syubetu.TODOUHUKEN_KYOGI_INFO_LIST = new List<TODOUHUKEN_KYOGI_INFO>();
						syubetu.KYOGI_TOTAL_LIST_MEN = new List<KYOGI_INFO>();
						syubetu.KYOGI_TOTAL_LIST_WOMEN = new List<KYOGI_INFO>();
						syubetu.KYOGI_TOTAL_LIST_MIX = new List<KYOGI_INFO>();
						mSyubetuInfo.Add(syubetu);
						syubetuIndex = mSyubetuInfo.Count - 1;
					}

					// 種目合計の競技情報を更新
					KYOGI_INFO kyogiInfo = new KYOGI_INFO();
					kyogiInfo.KYOGI_NO = SELa110Unit.KYOGINO;
					kyogiInfo.KYOGIMEI_MEI = SELa110Unit.KYOGIMEI;
					kyogiInfo.SANKA_NINZU = SELa110Unit.SANKANINZU;

					// Each event goes into exactly one of the three total lists; the header and
					// data methods lay out columns in men, women, mixed order from these lists.
					if (SELa110Unit.SEIBETUNO == CNS_SEIBETU_MEN)
					{
						mSyubetuInfo[syubetuIndex].KYOGI_TOTAL_LIST_MEN.Add(kyogiInfo);
					}
					else if (SELa110Unit.SEIBETUNO == CNS_SEIBETU_WOMEN)
					{
						mSyubetuInfo[syubetuIndex].KYOGI_TOTAL_LIST_WOMEN.Add(kyogiInfo);
					}
					else
					{
						// Every sex number other than 1 and 2, including 3, falls through to here.
						mSyubetuInfo[syubetuIndex].KYOGI_TOTAL_LIST_MIX.Add(kyogiInfo);
					}

					// 競技別の都道府県情報を取得
					SQL_SELa10fParameters par = new SQL_SELa10fParameters();
					par.TAIKAINO = ValueTAIKAINO;
					par.KYOGINO = SELa110Unit.KYOGINO;
					// Entry rows for this event only; they are rescanned once per affiliation
					// below, so the work grows with events × affiliations × entries.
					SQL_SELa10f sanka = PrintForCompetitionManagement.ExecuteSQL_SELa10f(par);

					// An affiliation whose name is empty or a single full-width space is skipped
					// and gets no row.
					foreach (SQL_SEL0109Unit unitSyozokutiMaster in SEL0109)
					{
						// 所属団体
						if (string.IsNullOrEmpty(unitSyozokutiMaster.SYOZOKUTIMEI) || unitSyozokutiMaster.SYOZOKUTIMEI.CompareTo("　") == 0) continue;

						// 検索している都道府県情報の取得
						List<TODOUHUKEN_KYOGI_INFO> todouhukenInfoList = mSyubetuInfo[syubetuIndex].TODOUHUKEN_KYOGI_INFO_LIST;
						// The affiliation entry created on the category's first event is reused
						// for later events, so each affiliation collects one count per event.
						int todouhukenIndex = todouhukenInfoList.FindIndex(info => info.SYOZOKUTI_NO == unitSyozokutiMaster.SYOZOKUTINO);

						if (todouhukenIndex < 0)
						{
							// 都道府県情報がない場合は新規に作成する
							TODOUHUKEN_KYOGI_INFO todouhukenInfo = new TODOUHUKEN_KYOGI_INFO();
							todouhukenInfo.SYOZOKUTI_NO = unitSyozokutiMaster.SYOZOKUTINO;
							todouhukenInfo.SYOZOKUTI_MEI = unitSyozokutiMaster.SYOZOKUTIMEI;

							todouhukenInfo.KYOGI_INFO_LIST_MEN = new List<KYOGI_INFO>();
							todouhukenInfo.KYOGI_INFO_LIST_WOMEN = new List<KYOGI_INFO>();
							todouhukenInfo.KYOGI_INFO_LIST_MIX = new List<KYOGI_INFO>();
							mSyubetuInfo[syubetuIndex].TODOUHUKEN_KYOGI_INFO_LIST.Add(todouhukenInfo);

							todouhukenIndex = mSyubetuInfo[syubetuIndex].TODOUHUKEN_KYOGI_INFO_LIST.Count - 1;
						}

						// ☆合算項目_競技別都道府県毎の参加者数取得
						int sankaninzu = 0;

						foreach (SQL_SELa10fUnit nintei in sanka)
						{
							// An entry counts when its flag is not 1 and its personal affiliation
							// name, with every full-width space removed, equals the master name
							// stripped the same way; names that differ only by such spaces
							// therefore match.
							if (nintei.KYOGISYAFLG != 1 && !string.IsNullOrEmpty(nintei.KOJINSYOZOKUTIMEI))
							{
								string kojinSyozokutiMei = nintei.KOJINSYOZOKUTIMEI.Replace("　","");
								string syozokutiMei = unitSyozokutiMaster.SYOZOKUTIMEI.Replace("　", "");
								if (kojinSyozokutiMei.Equals(syozokutiMei))
								{
									sankaninzu++;
								}
							}
						}

						// 参加者数の更新
						KYOGI_INFO kyogiInfoTmp = new KYOGI_INFO();
						kyogiInfoTmp.KYOGI_NO = SELa110Unit.KYOGINO;
						kyogiInfoTmp.KYOGIMEI_MEI = SELa110Unit.KYOGIMEI;
						kyogiInfoTmp.SANKA_NINZU = sankaninzu;

						// A zero count is still stored, which keeps one entry per event;
						// OutputMainList leaves zero cells blank.
						if (SELa110Unit.SEIBETUNO == CNS_SEIBETU_MEN)
						{
							mSyubetuInfo[syubetuIndex].TODOUHUKEN_KYOGI_INFO_LIST[todouhukenIndex].KYOGI_INFO_LIST_MEN.Add(kyogiInfoTmp);
						}
						else if (SELa110Unit.SEIBETUNO == CNS_SEIBETU_WOMEN)
						{
							mSyubetuInfo[syubetuIndex].TODOUHUKEN_KYOGI_INFO_LIST[todouhukenIndex].KYOGI_INFO_LIST_WOMEN.Add(kyogiInfoTmp);
						}
						else
						{
							mSyubetuInfo[syubetuIndex].TODOUHUKEN_KYOGI_INFO_LIST[todouhukenIndex].KYOGI_INFO_LIST_MIX.Add(kyogiInfoTmp);
						}
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion

		#region << --- 出力位置決め --- >>
		/// <summary>
		/// Sets the row and column fields for category listInex; it must run before OutputHeader
		/// and OutputMainList for the same index.
		/// </summary>
		private void SetOutputPosition(int listInex)
		{
			try
			{
				// With n affiliations, headings use rows 5–6, data uses rows 7 to n + 6, and the
				// total is row n + 7. For example, n = 47 gives 53 here and 54 for mRowTotal.
				mRowSyozokutiEnd = mRowStart + mSyubetuInfo[listInex].TODOUHUKEN_KYOGI_INFO_LIST.Count + 1;
				mRowTotal = mRowSyozokutiEnd + 1;

				mClmSyumoku_1 = 3;
				// Example with 4 men's, 3 women's and 1 mixed event: event blocks start at columns
				// 3, 7 and 10, the per-sex totals sit at 11, 12 and 13, and the grand total is at
				// 14.
				mClmSyumoku_2 = mSyubetuInfo[listInex].KYOGI_TOTAL_LIST_MEN.Count + mClmSyumoku_1;
				mClmSyumoku_3 = mSyubetuInfo[listInex].KYOGI_TOTAL_LIST_WOMEN.Count + mClmSyumoku_2;

				mClmTotal_1 = mSyubetuInfo[listInex].KYOGI_TOTAL_LIST_MIX.Count + mClmSyumoku_3;
				mClmTotal_2 = mClmTotal_1 + 1;
				mClmTotal_3 = mClmTotal_2 + 1;
				mClmTotal_All = mClmTotal_3 + 1;
				mClmTitleEnd = 34;

				// The titles span at least 34 columns and widen to the grand total column when the
				// table is wider.
				if (mClmTitleEnd < mClmTotal_All)
				{
					mClmTitleEnd = mClmTotal_All;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion
		#region << --- ヘッダー作成 --- >>
		/// <summary>
		/// Writes the two merged title rows, the sex-group headings in row 5, and the event names
		/// and total headings in row 6.
		/// </summary>
		private void OutputHeader(ExcelExClass ExcelFile, int listIndex)
		{
			try
			{
				string strTitle = string.Empty;
				string strTemp = string.Empty;
				string strTitle2 = string.Empty;

				// Single-category mode builds the titles from supplied values; otherwise the
				// competition name is read from a query.
				if (mMode)
				{
					// 大会名称
					if (!string.IsNullOrEmpty(ValueTaikaiMei))
					{
						strTitle = ValueTaikaiMei;
						// The code is appended only when positive, so 0 leaves the plain name.
						if (0 < ValueKyogikaiCode)
						{
							strTitle = strTitle + " 【" + ValueKyogikaiCode.ToString() + "】";
						}
					}
					else
					{
						// Without a competition name, the category name becomes the title.
						strTitle = ValueSyubetuMei;
					}
					strTitle2 = "都道府県・競技別　出場者一覧表";
				}
				else
				{
					// 大会名称
					SQL_SEL0b17Parameters taikaiNameParam = new SQL_SEL0b17Parameters();
					taikaiNameParam.TAIKAINO = ValueTAIKAINO;
					SQL_SEL0b17 taikaiName = Finals.ExecuteSQL_SEL0b17(taikaiNameParam);

					// With several rows the last name wins, and the code kept is the one from the
					// last row whose code is positive; with no rows the title stays empty.
					foreach (SQL_SEL0b17Unit unit in taikaiName)
					{
						strTitle = unit.TAIKAIMEI;
						if (0 < unit.KYOGIKAICODE)
						{
							strTemp = MyParse.TO_Char(unit.KYOGIKAICODE);
						}
					}
					if (!string.IsNullOrEmpty(strTemp)) strTitle = strTitle + "【" + strTemp + "】";

					// 種目
					string syubetuMei = mSyubetuInfo[listIndex].SYUBETU_MEI;

					strTitle2 = "[ " + syubetuMei + " ] 都道府県・競技別　出場者一覧表";
				}

				// タイトル
				ExcelFile.MergeCells(1, 1, 1, mClmTitleEnd);
				ExcelFile.Write(1, 1, strTitle, 18, true, Excel.XlHAlign.xlHAlignCenter);
				ExcelFile.TextFit(1, 1);

				ExcelFile.MergeCells(2, 1, 2, mClmTitleEnd);
				ExcelFile.Write(2, 1, strTitle2, 18, true, Excel.XlHAlign.xlHAlignCenter);
				ExcelFile.TextFit(2, 1);

				// 競技名
				// 男子
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
				{
					// The heading spans from the group's first column to the column before the
					// next group's start.
					ExcelFile.MergeCells(mRowStart, mClmSyumoku_1, mRowStart, mClmSyumoku_2 - 1);
					ExcelFile.Write(mRowStart, mClmSyumoku_1, "男　子", 8, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.TextFit(mRowStart, mClmSyumoku_1);
				}

				// 女子
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
				{
					ExcelFile.MergeCells(mRowStart, mClmSyumoku_2, mRowStart, mClmSyumoku_3 - 1);
					ExcelFile.Write(mRowStart, mClmSyumoku_2, "女　子", 8, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.TextFit(mRowStart, mClmSyumoku_2);
				}

				// 混合
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
				{
					ExcelFile.MergeCells(mRowStart, mClmSyumoku_3, mRowStart, mClmTotal_1 - 1);
					ExcelFile.Write(mRowStart, mClmSyumoku_3, "混　合", 8, false, Excel.XlHAlign.xlHAlignCenter);
					ExcelFile.TextFit(mRowStart, mClmSyumoku_3);
				}

				// ★競技情報出力
				// 男子
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
				{
					int writeColumn = mClmSyumoku_1;

					foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN)
					{
						// Text from the first "(" onward is dropped; a name with no "(" or one
						// starting with "(" is written whole. A full-width space is appended in
						// both cases.
						int strIndex = writeInfo.KYOGIMEI_MEI.IndexOf("(");
						if (0 < strIndex)
						{
							ExcelFile.Write(mRowStart + 1, writeColumn, writeInfo.KYOGIMEI_MEI.Remove(strIndex) + "　");
						}
						else
						{
							ExcelFile.Write(mRowStart + 1, writeColumn, writeInfo.KYOGIMEI_MEI + "　");
						}
						writeColumn++;
					}
				}

				// 女子
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
				{
					int writeColumn = mClmSyumoku_2;

					foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN)
					{
						int strIndex = writeInfo.KYOGIMEI_MEI.IndexOf("(");
						if (0 < strIndex)
						{
							ExcelFile.Write(mRowStart + 1, writeColumn, writeInfo.KYOGIMEI_MEI.Remove(strIndex) + "　");
						}
						else
						{
							ExcelFile.Write(mRowStart + 1, writeColumn, writeInfo.KYOGIMEI_MEI + "　");
						}
						writeColumn++;
					}
				}

				// 混合
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
				{
					int writeColumn = mClmSyumoku_3;

					foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX)
					{
						int strIndex = writeInfo.KYOGIMEI_MEI.IndexOf("(");
						if (0 < strIndex)
						{
							ExcelFile.Write(mRowStart + 1, writeColumn, writeInfo.KYOGIMEI_MEI.Remove(strIndex) + "　");
						}
						else
						{
							ExcelFile.Write(mRowStart + 1, writeColumn, writeInfo.KYOGIMEI_MEI + "　");
						}
						writeColumn++;
					}
				}

				// 合算項目
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
				{
					ExcelFile.Write(mRowStart + 1, mClmTotal_1, "男子合計");
				}
				else
				{
					// A sex group with no events gets its total column hidden with width 0.
					ExcelFile.ColumnWidthChange(mClmTotal_1, 0);
				}

				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
				{
					ExcelFile.Write(mRowStart + 1, mClmTotal_2, "女子合計");
				}
				else
				{
					ExcelFile.ColumnWidthChange(mClmTotal_2, 0);
				}

				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
				{
					ExcelFile.Write(mRowStart + 1, mClmTotal_3, "混合合計");
				}
				else
				{
					ExcelFile.ColumnWidthChange(mClmTotal_3, 0);
				}

				// The grand total heading is written even when every group is empty.
				ExcelFile.Write(mRowStart + 1, mClmTotal_All, "合　　計");
				return;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion
		#region << --- メインリスト作成 --- >>
		/// <summary>
		/// Fills the data block from A7 with a single AllWrite call (one row per affiliation plus a
		/// total row), then labels the total row and draws borders.
		/// </summary>
		private void OutputMainList(ExcelExClass ExcelFile, int listIndex)
		{
			try
			{
				int maxRow = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST.Count;
				// The array column index is the sheet column minus 1, so sheet column 3 is index
				// 2. The extra row holds totals, and cells left null stay blank.
				string[,] strList = new string[maxRow + 1, mClmTotal_All];
				object[,] objList = new object[maxRow + 1, mClmTotal_All];

				for (int i = 0; i < maxRow; i++)
				{
					// 都道府県情報の出力
					strList[i, 0] = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].SYOZOKUTI_NO.ToString();
					strList[i, 1] = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].SYOZOKUTI_MEI;

					int kyogiSumM = 0;  // 男子競技者数
					int kyogiSumW = 0;  // 女子競技者数
					int kyogiSumX = 0;  // 混合競技者数

					// 男子
					if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
					{
						// Columns follow the category's men's list, so each affiliation's count
						// lands under the matching event heading.
						int writeColumn = mClmSyumoku_1 - 1;
						foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN)
						{
							// 競技情報からの検索
							List<KYOGI_INFO> kyogiMenList = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MEN;

							int kyogiIndex = kyogiMenList.FindIndex(info => info.KYOGI_NO == writeInfo.KYOGI_NO);

							// Only positive counts are written, so zero cells stay blank and add
							// nothing to the sum.
							if (0 <= kyogiIndex && 0 < mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MEN[kyogiIndex].SANKA_NINZU)
							{
								strList[i, writeColumn] = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MEN[kyogiIndex].SANKA_NINZU.ToString();
								kyogiSumM += mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MEN[kyogiIndex].SANKA_NINZU;
							}
							writeColumn++;
						}
					}

					// 女子
					if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
					{
						int writeColumn = mClmSyumoku_2 - 1;
						foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN)
						{
							// 競技情報からの検索
							List<KYOGI_INFO> kyogiWomenList = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_WOMEN;

							int kyogiIndex = kyogiWomenList.FindIndex(info => info.KYOGI_NO == writeInfo.KYOGI_NO);

							if (0 <= kyogiIndex && 0 < mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_WOMEN[kyogiIndex].SANKA_NINZU)
							{
								strList[i, writeColumn] = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_WOMEN[kyogiIndex].SANKA_NINZU.ToString();
								kyogiSumW += mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_WOMEN[kyogiIndex].SANKA_NINZU;
							}

							writeColumn++;
						}
					}

					// 混合
					if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
					{
						int writeColumn = mClmSyumoku_3 - 1;
						foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX)
						{
							// 競技情報からの検索
							List<KYOGI_INFO> kyogiMixList = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MIX;

							int kyogiIndex = kyogiMixList.FindIndex(info => info.KYOGI_NO == writeInfo.KYOGI_NO);

							if (0 <= kyogiIndex && 0 < mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MIX[kyogiIndex].SANKA_NINZU)
							{
								strList[i, writeColumn] = mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MIX[kyogiIndex].SANKA_NINZU.ToString();
								kyogiSumX += mSyubetuInfo[listIndex].TODOUHUKEN_KYOGI_INFO_LIST[i].KYOGI_INFO_LIST_MIX[kyogiIndex].SANKA_NINZU;
							}

							writeColumn++;
						}
					}

					// A group's total is written even when it is 0, as long as the group has
					// events; the grand total is always written.
					if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
						strList[i, mClmTotal_1 - 1] = kyogiSumM.ToString();
					if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
						strList[i, mClmTotal_2 - 1] = kyogiSumW.ToString();
					if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
						strList[i, mClmTotal_3 - 1] = kyogiSumX.ToString();
					strList[i, mClmTotal_All - 1] = (kyogiSumM + kyogiSumW + kyogiSumX).ToString();
				}

				//----
				// 合計
				//----
				int kyogiSumAllM = 0;
				int kyogiSumAllW = 0;
				int kyogiSumAllX = 0;

				// 男子
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
				{
					int writeColumn = mClmSyumoku_1 - 1;

					foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN)
					{
						// The total row uses each event's count from the event query, not the sum
						// of the rows above. The two can differ when entries have flag 1 or their
						// affiliation matches no master name.
						strList[maxRow, writeColumn] = writeInfo.SANKA_NINZU.ToString();
						kyogiSumAllM += writeInfo.SANKA_NINZU;
						writeColumn++;
					}
				}

				// 女子
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
				{
					int writeColumn = mClmSyumoku_2 - 1;

					foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN)
					{
						strList[maxRow, writeColumn] = writeInfo.SANKA_NINZU.ToString();
						kyogiSumAllW += writeInfo.SANKA_NINZU;
						writeColumn++;
					}
				}

				// 混合
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
				{
					int writeColumn = mClmSyumoku_3 - 1;

					foreach (KYOGI_INFO writeInfo in mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX)
					{
						strList[maxRow, writeColumn] = writeInfo.SANKA_NINZU.ToString();
						kyogiSumAllX += writeInfo.SANKA_NINZU;
						writeColumn++;
					}
				}

				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MEN.Count)
				{
					strList[maxRow, mClmTotal_1 - 1] = kyogiSumAllM.ToString();
					// Groups that have events get width 3 for their total column, the counterpart
					// of the width 0 OutputHeader sets for empty groups.
					ExcelFile.ColumnWidthChange(mClmTotal_1, 3);
				}
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_WOMEN.Count)
				{
					strList[maxRow, mClmTotal_2 - 1] = kyogiSumAllW.ToString();
					ExcelFile.ColumnWidthChange(mClmTotal_2, 3);
				}
				if (0 < mSyubetuInfo[listIndex].KYOGI_TOTAL_LIST_MIX.Count)
				{
					strList[maxRow, mClmTotal_3 - 1] = kyogiSumAllX.ToString();
					ExcelFile.ColumnWidthChange(mClmTotal_3, 3);
				}
				strList[maxRow, mClmTotal_All - 1] = (kyogiSumAllM + kyogiSumAllW + kyogiSumAllX).ToString();
				ExcelFile.ColumnWidthChange(mClmTotal_All, 3);
				//--
				//Array配列をObject型へ変換
				for (int strRow = 0; strRow < maxRow + 1; strRow++)
				{
					// AllWrite takes an object grid, so each string cell is copied over; null
					// cells stay null.
					for (int strClm = 0; strClm < mClmTotal_All; strClm++)
					{
						objList[strRow, strClm] = strList[strRow, strClm];
					}
				}
				//オブジェクト変数を転記する。合計だから、maxRow(都道府県毎)+1
				ExcelFile.AllWrite("A7", maxRow + 1, mClmTotal_All, objList);

				// The label goes into columns 1–2 of the total row, which the array left empty.
				ExcelFile.MergeCells(mRowTotal, 1, mRowTotal, 2);
				ExcelFile.Write(mRowTotal, 1, "合　計", 8, false, Excel.XlHAlign.xlHAlignCenter);
				// Borders run from heading row 5 down to the total row, across every column up to
				// the grand total.
				ExcelFile.Line(mRowStart, 1, mRowTotal, mClmTotal_All, ExcelBaseClass.MyLinePosition.All);

				return;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion

	}
}
