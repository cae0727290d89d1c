/*
 * Builds the relay timerace result list. Execute first creates the inherited converters IniCov,
 * CommentCov, XmlCov and mAthleticEvents, then loads the comment table from the SELa905 query;
 * these must exist before the list is written because the list methods call them. It opens the
 * template and writes the inherited title block. TimeraceTotalMainList writes a heading, a column
 * header row, and then one block per team from table 0 of the data set. Each block lists the
 * team's members, taken from table 1 filtered by the team's KYOGISYANO. Execute then adds the
 * legend footer, print area, page breaks and print line, finishes through EndJob, and releases the
 * converters.
 */
using System;
using System.Data;

using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using QueryEvaluators = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
	/// <summary>
	/// Inherits the shared converter fields, TimeraceTotalTitle and other helpers from
	/// C130101EXECUTE.
	/// </summary>
	class C130102EXECUTE : C130101EXECUTE
	{
		internal void Execute()
		{
			ExcelExClass exlXlsMakeFile = null;
			try
			{
				// 変数のインスタンス生成
				IniCov = new IniConvert();
				CommentCov = new CommentCollection();
				//DataSetから            
				QueryEvaluators.SQL_SELa905 SQLa905 = PrintForTimeraceTotal.ExecuteSQL_SELa905();
				// The comment table must be loaded here, before the list is written, because
				// CovRyaku and FooterText read it.
				CommentCov.GetCommentTable(SQLa905.ResultSet.Tables[0]);
				XmlCov = new XmlCovert();
				mAthleticEvents = new Common.Xml.AthleticEvents();

				// エクセル準備
				exlXlsMakeFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\TimeraceTotal\\130102リザルトリスト(タイムレースリレー).xls"), GetOutPath("\\TimeraceTotal\\130102リザルトリスト(タイムレースリレー).xls"));
				exlXlsMakeFile.Open();
				//最初のシートをアクティブにするために追加
				exlXlsMakeFile.SheetsSelect(1);
				int intRowIndex = 0;
				int selRowIndex = TimeraceTotalTitle(exlXlsMakeFile, 25);
				int LRow = TimeraceTotalMainList(selRowIndex, exlXlsMakeFile);

				// The footer is set only when FooterText returns something other than the bare
				// label "凡例 ".
				if (!CommentCov.FooterText().Equals("凡例 "))
				{
					//フッダー(左側)にコメントの記述方法を記す
					exlXlsMakeFile.PageLeftFooder(CommentCov.FooterText());
				}

				// TimeraceTotalMainList returns the row after the last block; subtracting one
				// gives the last used row, stored in both variables.
				intRowIndex = (LRow = LRow - 1);
				// The title ends at row p. The list heading goes on p+2 and the column header row
				// on p+4, so after this step selRowIndex is the header row and selRowIndex+1 is
				// the first data row.
				selRowIndex += 4;

				// 印刷範囲の設定
				exlXlsMakeFile.SetPrintArea(1, selRowIndex, selRowIndex + 1, 1, intRowIndex, 25);

				// ページブレーク位置の設定
				exlXlsMakeFile.SetPageBreakLine(mSyumokuKbn, ValueSubNo, selRowIndex + 1, intRowIndex);

				// 印刷行の設定
				exlXlsMakeFile.SetPrintLine(selRowIndex);

				// 終了処理
				exlXlsMakeFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo);
				// Cleared after EndJob so the catch block does not dispose a file that has already
				// been finished.
				exlXlsMakeFile = null;

				// インスタンス削除
				XmlCov = null;
				CommentCov = null;
				IniCov = null;
				mAthleticEvents = null;

			}
			catch (System.Exception exc)
			{
				if (exlXlsMakeFile != null)
				{
					exlXlsMakeFile.Dispose();
				}
				exlXlsMakeFile = null;
				throw exc;
			}
		}
		// タイムレース集計一覧の出力を行います。
		private int TimeraceTotalMainList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			RecordingUnits objRecordUtil = new RecordingUnits();
			// Filled by each JyuniDisplayCov call and passed to CovRyaku. The comment therefore
			// uses the flag from the JYUNI call, because the SYUKEIMAEJYUNI call comes after it.
			bool isKosa = false;
			// Excel書式形式
			ExcelWriteFormat objExcelWK = new ExcelWriteFormat();
			//団体一覧データ用
			DataView dtvTimeraceTotalMain = new DataView(this.ValueDataSet.Tables[0]);
			ResultSort objResultSort = new ResultSort(this.ValueSortID);
			// Member rows from table 1 come back as a DataView, which is re-filtered for each team
			// below.
			DataView dtvTimeraceTotalSub = objResultSort.SoujunCov(this.ValueDataSet.Tables[1]);

			// カレント行初期化
			int intRowIndex = intParamRowIndex + 2;


			// 団体一覧ヘッダ部
			this.ExcelEditListHeader(ref intRowIndex, exlParamExcelFile);
			// ExcelEditListHeader leaves the index on the column header row (p+4), so this moves
			// to the first data row.
			intRowIndex++;

			//データ出力
			int _count = dtvTimeraceTotalMain.Count;
			if (_count > 0)
			{
				//団体
				for (int i = 0; i < _count; i++)
				{
					exlParamExcelFile.Write4(intRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtvTimeraceTotalMain[i]["JYUNI"]), out isKosa), Excel.XlHAlign.xlHAlignRight);
					// 人３行
					exlParamExcelFile.Write4(intRowIndex, 3, MyParse.TO_Char(dtvTimeraceTotalMain[i]["KYOGISYAMEI"]), Excel.XlHAlign.xlHAlignLeft);
					// The team kana is written one row below the team name, so it shares a row
					// with the team's second member.
					exlParamExcelFile.Write4(intRowIndex + 1, 3, MyParse.TO_Char(dtvTimeraceTotalMain[i]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
					// 人
					exlParamExcelFile.Write4(intRowIndex, 17, MyParse.TO_Char(dtvTimeraceTotalMain[i].Row["KIROKU"]), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intRowIndex, 19, CommentCov.CovRyaku(MyParse.TO_Char(dtvTimeraceTotalMain[i]["COMMENT"]), isKosa), Excel.XlHAlign.xlHAlignLeft);
					exlParamExcelFile.Write4(intRowIndex, 21, MyParse.TO_Char(dtvTimeraceTotalMain[i]["SYUKEIMAEKUMI"]), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intRowIndex, 23, MyParse.TO_Char(dtvTimeraceTotalMain[i]["SYUKEIMAELANE"]), Excel.XlHAlign.xlHAlignRight);
					exlParamExcelFile.Write4(intRowIndex, 25, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtvTimeraceTotalMain[i]["SYUKEIMAEJYUNI"]), out isKosa), Excel.XlHAlign.xlHAlignRight);
					//2011.05.12 追加　選手のソート処理のみDataViewで来ないので対応
					dtvTimeraceTotalSub.RowFilter = null;
					dtvTimeraceTotalSub.RowFilter = "KYOGISYANO = " + MyParse.TO_Char(dtvTimeraceTotalMain[i]["KYOGISYANO"]);
					int _count1 = dtvTimeraceTotalSub.Count;
					// 選手
					for (int j = 0; j < _count1; j++)
					{
						exlParamExcelFile.SetRowHeight(intRowIndex, 1, 15, objExcelWK);

						exlParamExcelFile.Write4(intRowIndex, 5, MyParse.TO_Char(dtvTimeraceTotalSub[j]["SOUJUN"]), Excel.XlHAlign.xlHAlignRight);
						exlParamExcelFile.Write4(intRowIndex, 7, Write_KyogisyaNumber(MyParse.TO_Char(dtvTimeraceTotalSub[j]["NUMBER1"]), MyParse.TO_Int(dtvTimeraceTotalSub[j]["NUMBER2"])), Excel.XlHAlign.xlHAlignRight);
						string StrShimei = IniCov.Write_Shimei(MyParse.TO_Char(dtvTimeraceTotalSub[j]["KYOGISYAMEI"]), MyParse.TO_Char(dtvTimeraceTotalSub[j]["GAKUNEN"]), MyParse.TO_Char(dtvTimeraceTotalSub[j]["SEINEN"]));
						exlParamExcelFile.Write4(intRowIndex, 9, StrShimei, Excel.XlHAlign.xlHAlignLeft);
						exlParamExcelFile.Write4(intRowIndex, 11, MyParse.TO_Char(dtvTimeraceTotalSub[j]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
						//2011.05.12 修正　２...所属のみ ３...所属地のみ 　以外...両方印字
						// 所属　
						if (!(PrivateProFile.PrintSyozoku == "2"))
						{
							exlParamExcelFile.Write4(intRowIndex, 13, MyParse.TO_Char(dtvTimeraceTotalSub[j]["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
						}

						if (!(PrivateProFile.PrintSyozoku == "3"))
						{
							// 所属　半角
							exlParamExcelFile.Write4(intRowIndex, 15, MyParse.TO_Char(dtvTimeraceTotalSub[j]["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
						}
						intRowIndex++;
					}

					// Pads short blocks so each team keeps its kana row. For a team starting at
					// row 10: with 0 members, rows 10–13 are sized and the index ends at 14; with
					// 1 member, it ends at 12; with 3 members, rows 10–12 are written and it ends
					// at 13.
					switch (dtvTimeraceTotalSub.Count)
					{
						case 0:
							for (int k = 0; k < 4; k++)
							{
								// 行挿入
								exlParamExcelFile.SetRowHeight(intRowIndex, 1, 15, objExcelWK);
								intRowIndex++;
							}
							break;
						case 1:
							intRowIndex++;
							break;
						default:
							break;
					}
					// 線引き
					exlParamExcelFile.Line(intRowIndex - 1, 1, intRowIndex - 1, 25);
					//改頁スプールを設置
					exlParamExcelFile.AddPageBreakPoint(intRowIndex);
				}
			}
			// 最終ポインタリターン
			return intRowIndex;

		}
		/// <summary>
		/// Writes the list heading at the given row, advances the row by two, writes the column
		/// header row with a bottom border, and leaves the row index on that header row. IniCov is
		/// created again here, replacing the instance made in Execute.
		/// </summary>
		private void ExcelEditListHeader(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			// 変数のインスタンス生成
			IniCov = new IniConvert();
			//2011.06.02 修正
			ExcelWriteFormat objExcelWK = new ExcelWriteFormat();
			objExcelWK.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
			objExcelWK.SetFontSize = 12;
			objExcelWK.SetFontBold = true;

			if (IsEnglishResult())
			{
				int copy_max = 0;
				string string_base = ToEnglishString("タイムレース集計");
				// The aggregate filter finds the row or rows holding the largest SYUKEIMAEKUMI.
				// With an empty table none match, copy_max stays 0, and the heading uses the
				// "タイムレース集計" text.
				DataRow[] dataRows = this.ValueDataSet.Tables[0].Select("SYUKEIMAEKUMI = MAX(SYUKEIMAEKUMI)");
				if (dataRows.Length > 0)
				{
					copy_max = System.Convert.ToInt32(dataRows[0]["SYUKEIMAEKUMI"]);
					string_base = ToEnglishString("タイムレース");
				}
				// The English text acts as a format string with copy_max as its {0} argument.
				string string_max = string.Format(string_base, copy_max);

				exlParamExcelFile.Write2(intParamRowIndex, 1, string_max, objExcelWK);
			}
			else
			{
				exlParamExcelFile.Write2(intParamRowIndex, 1, "タイムレース", objExcelWK);
			}
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, objExcelWK);
			intParamRowIndex = intParamRowIndex + 2;

			ExcelWriteFormat objExcelWK2 = new ExcelWriteFormat();
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, objExcelWK2);

			if (IsEnglishResult())
			{
				exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.TextFit(intParamRowIndex, 1);

				//2011.06.02 修正
				exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString("ﾁｰﾑ"), Excel.XlHAlign.xlHAlignLeft);

				exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("ｵｰﾀﾞｰ"), Excel.XlHAlign.xlHAlignCenter);
				exlParamExcelFile.TextFit(intParamRowIndex, 5);

				exlParamExcelFile.Write4(intParamRowIndex, 7, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);
				//2011.05.12 修正　２...所属のみ ３...国籍のみ 　以外...所属
				if (PrivateProFile.PrintSyozoku == "3")
				{
					exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("国籍"), Excel.XlHAlign.xlHAlignLeft);
					exlParamExcelFile.TextFit(intParamRowIndex, 13);
				}
				else if (PrivateProFile.PrintSyozoku == "2")
				{
					exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
				}
				else
				{
					exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
				}

				//2011.06.02 修正
				exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);
				exlParamExcelFile.Write4(intParamRowIndex, 19, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);

				// The English heat, lane and place headings are joined into one text merged across
				// columns 21–25, instead of the three separate cells the Japanese branch writes.
				string sCOMMENT = "(" + ToEnglishString("組（トラック）") + "  " + ToEnglishString(XmlCov.LeanTitle()) + "  " + ToEnglishString("順位") + ")";
				exlParamExcelFile.Write4(intParamRowIndex, 21, string.Empty, Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 21, intParamRowIndex, 25, sCOMMENT);
			}
			else
			{
				exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.Write4(intParamRowIndex, 5, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignCenter);
				exlParamExcelFile.Write4(intParamRowIndex, 7, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.Write4(intParamRowIndex, 9, "氏名", Excel.XlHAlign.xlHAlignLeft);
				//2011.06.02 修正
				exlParamExcelFile.Write4(intParamRowIndex, 11, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
				//2011.05.12 修正　２...所属のみ ３...所属地のみ 　以外...両方印字
				if (!(PrivateProFile.PrintSyozoku == "2"))
				{
					exlParamExcelFile.Write4(intParamRowIndex, 13, "所属地", Excel.XlHAlign.xlHAlignLeft);
				}

				if (!(PrivateProFile.PrintSyozoku == "3"))
				{
					exlParamExcelFile.Write4(intParamRowIndex, 15, "所属", Excel.XlHAlign.xlHAlignLeft);
				}
				//2011.06.02 修正
				exlParamExcelFile.Write4(intParamRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignRight);
				exlParamExcelFile.Write4(intParamRowIndex, 19, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
				exlParamExcelFile.Write4(intParamRowIndex, 21, "組", Excel.XlHAlign.xlHAlignRight);

				exlParamExcelFile.Write4(intParamRowIndex, 23, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
				exlParamExcelFile.Write4(intParamRowIndex, 25, "着順", Excel.XlHAlign.xlHAlignRight);
			}

			// 線引き
			exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 25, ExcelBaseClass.MyLinePosition.Bottom);
		}
	}

}
