/*
 * Writes a results sheet for a combined-event jump round into an Excel workbook built from a
 * template. Execute opens the workbook, lets the inherited header code write its part, then calls
 * Output_MainList, which sorts the main rows and writes a column-label row and a two-row block for
 * each competitor. Before any labels are written, Output_MainList calls
 * SetShougakuseiCombinedMode. That method reads the event master's BIKOU text and sets
 * m_blnIsShougakuseiCombineKyougi, which OutputKonseiHeader and the competitor loop both read.
 * When the flag is set, only attempts 1 and 2 are printed, and record, points and comment move
 * left to columns 10, 12 and 14. Otherwise three attempts sit at 6, 8 and 10, with record at 12,
 * points at 14 and comment at 16.
 */
using System;
using System.Collections.Generic;

using System.Data;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	/// 処　理：リザルトリスト出力(PrintV09)
	/// プログラム：090503リザルトリスト（混成跳躍長さ予選）
	/// </summary>
	/// <remarks>
	///		《090503リザルトリスト（混成跳躍長さ予選）》
	///		（１）ラベル文言の変更（小学生だけの混成競技のとき）
	///			３回目⇒「記録」、「記録」⇒「得点」、「得点」⇒「ｺﾒﾝﾄ」
	///		（２）小学生だけの混成競技（ 限界値が設定されている or 参考扱いが設定されている or 男子の場合に参考記録がFSに記録確認されている,小学生だけの混成競技です）の場合のみ
	///			・３回目列、得点列のレイアウト位置を変更。（先頭の列へ左寄せ）
	///			・ラベル文言は、ラベル文言の変更（１）を適用することとする
	/// </remarks>
	internal class C090503EXECUTE : C090302EXECUTE
	{
		//小学生だけの混成競技であるか
		private bool m_blnIsShougakuseiCombineKyougi = false;

		/// <summary>
		/// Raw BIKOU text from the last successful event-master read; it is parsed as segments
		/// separated by ';'.
		/// </summary>
		private string m_strShumokuMaster_Bikou = string.Empty;

		/// <summary>
		/// First ';' segment of BIKOU; any non-empty value turns on the left-aligned layout.
		/// </summary>
		private string m_strShumokuMaster_Bikou_Kagenchi = string.Empty;

		/// <summary>
		/// Second ';' segment of BIKOU; any non-empty value also turns on the left-aligned layout.
		/// </summary>
		private string m_strShumokuMaster_Bikou_Sankaten = string.Empty;

		/// <summary>
		/// True only when the third ';' segment of BIKOU is exactly "1".
		/// </summary>
		private bool m_blnFSSankouKiroku = false;
		/// <summary>
		/// 初期化処理
		/// </summary>
		internal C090503EXECUTE()
		{
			// Set at construction so the combined-event flag already holds before Execute runs any
			// output.
			KonseiFLG = true;			//混成競技フラグを設定
		}
		#region - Method -
		/// <summary>
		/// エクセルのメソッドを呼び出し処理を実行
		/// </summary>
		internal void Execute()
		{
			//-------------------------------
			//	エクセルクラス準備
			//-------------------------------
			ExcelExClass objExcel = null;
			// If anything fails, the workbook is disposed and the exception is rethrown; on
			// success EndJob finishes the job and the reference is simply dropped.
			try
			{
				// The template and the output use the same relative file name under their own base
				// paths.
				objExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090503リザルトリスト（混成跳躍長さ予選）.xls"), GetOutPath(@"\ResultRegistration\090503リザルトリスト（混成跳躍長さ予選）.xls"));
				objExcel.Open();

				//-------------------------------
				//	書式を行う
				//-------------------------------
				int intPageEndColumn = 16;										//最終カラム：16
				// Row index returned by the header writer; it is shifted later to address the
				// column-label row.
				int intPreIdx;													//見出し行		
				// Row after the last competitor block, as returned by Output_MainList; reduced by
				// one to the last written row.
				int intLastIdx;													//最終行		

				// The main list starts one row below whatever row the header writer returns.
				intPreIdx = Output_Header3(intPageEndColumn, objExcel);			//ヘッダー部の作成
				intLastIdx = Output_MainList(intPreIdx + 1, objExcel);			//得点リスト部
				// Worked example with groups present: the header returns 5, so the list starts at
				// 6. Spacing moves it to 8, the group line is written there, and labels land at 9,
				// which equals 5 + 4. With two competitors the blocks fill rows 10 to 13.
				intPreIdx = intPreIdx + 4;
				// Output_MainList returns the first unused row (14 in the example), so one is
				// subtracted to reach the last written row (13).
				intLastIdx -= 1;
				//印刷範囲の設定
				objExcel.SetPrintArea(1, intPreIdx, intPreIdx + 1, 1, intLastIdx, intPageEndColumn);
				// Page breaks are placed within the competitor rows only, from the row after the
				// labels to the last row.
				objExcel.SetPageBreakLine(mSyumokuKbn, ValueSubNo, intPreIdx + 1, intLastIdx);

				//PrintJyu.ExeclCovで指定されたフッター左部を設定
				objExcel.PageLeftFooder("&09" + CommentCov.FooterText());

				//-------------------------------
				//	終了する
				//-------------------------------
				objExcel.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo);
				// No Dispose on this path; EndJob is the final call on the workbook.
				objExcel = null;
			}
			catch (Exception ex)
			{
				// The workbook may still be null if the constructor itself threw.
				if (objExcel != null)
				{
					objExcel.Dispose();
				}
				objExcel = null;

				// The caller still sees the failure after cleanup.
				throw ex;
			}
		}
		/// <summary>
		/// リザルトリストをエクセルに書き込む
		/// </summary>
		/// <param name="intParamExcelRowIndex">エクセルの行目</param>
		/// <param name="exlParamExcelFile">xls</param>
		/// <returns>戻り値：行目</returns>
		private int Output_MainList(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
		{
			// Set for each competitor by the rank conversion; when false, attempts, record and
			// points are skipped, and it is also passed to the comment shortener.
			bool blnFilter;
			// The sort ID chosen for this report drives both views below.
			ResultSort objSort = new ResultSort(ValueSortID);		//CommonのResultSortクラスを宣言し、コンストラクタを実行
			// Tables[0] holds one row per competitor, in ranking order.
			DataView dtvMain = objSort.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);			//得点リスト
			// Tables[1] holds attempt rows; the view is filtered by lane for each competitor.
			DataView dtvRecord = objSort.SigiViewCov(ValueDataSet.Tables[1]);			//試技記録
			DataRow dtrMainRow;	
			DataRow dtrRecordRow;	

			ExcelWriteFormat ewfFormat_Left = new ExcelWriteFormat();		//既定の書式
			#region -- ヘッダー --

			//-------------------------------
			//	組部を出力
			//-------------------------------
			exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, ewfFormat_Left);
			// Two rows are left after the spacer row before the group line.
			intParamExcelRowIndex += 2;
			// With no competitors, no group line is written and the sheet keeps its name; only the
			// two-row step above applies.
			if (0 < dtvMain.Count)
			{
				// The group number is taken from the first sorted row, so all rows are treated as
				// one group.
				dtrMainRow = dtvMain[0].Row;
				int intKumiNo = MyParse.TO_Int(dtrMainRow["KUMINO"]);
				OutputKumi(intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
				// The sheet name uses m_KumiMeiForSheetMei, read right after OutputKumi.
				exlParamExcelFile.SetSheetMei("{0}", new string[]{m_KumiMeiForSheetMei});
				intParamExcelRowIndex += 1;
			}

			//罫線を引く
			exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1 + 2 * dtvMain.Count - 1, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);
			#endregion

			//-------------------------------
			//	書式を定義する
			//-------------------------------
			ExcelWriteFormat ewfFormatLeft = new ExcelWriteFormat();			//値を左詰で配置する書式
			ewfFormatLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;		//左詰

			ExcelWriteFormat ewfFormatCenter = new ExcelWriteFormat();		//値を中央で配置する書式
			ewfFormatCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;	//中央

			ExcelWriteFormat ewfFormatFont8 = new ExcelWriteFormat();			//フォントサイズ８書式;
			ewfFormatFont8.SetFontSize = 8;						//フォントサイズ8

			ExcelWriteFormat ewfFormatFont7 = new ExcelWriteFormat();			//フォントサイズ７書式;
			ewfFormatFont7.SetFontSize = 7;						//フォントサイズ7

			ExcelWriteFormat ewfFormatFont8Center = new ExcelWriteFormat();	//フォントサイズ書式;
			ewfFormatFont8Center.SetFontSize = 8;					//フォントサイズ8;
			ewfFormatFont8Center.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;//値を中央で配置する

			ExcelWriteFormat ewfFormatFont8Left = new ExcelWriteFormat();		//フォントサイズ書式;
			ewfFormatFont8Left.SetFontSize = 8;					//フォントサイズ8;
			ewfFormatFont8Left.SetYokoIchi =  Excel.XlHAlign.xlHAlignLeft;		//値を左詰で配置する

			// Sets the height of the column-label row that OutputKonseiHeader is about to fill.
			exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, ewfFormatCenter);

			// Must run before OutputKonseiHeader and the loop, because both read the flag it sets;
			// it queries the database on every call.
			SetShougakuseiCombinedMode();

			#region -- データ部の書き込み --
			//-------------------------------
			//	混成競技のヘッダーを出力
			//-------------------------------

		    intParamExcelRowIndex = OutputKonseiHeader(ewfFormatLeft, ewfFormatCenter, intParamExcelRowIndex, exlParamExcelFile);
	
			//-------------------------------
			//	欠場者以外の情報書込み
			//-------------------------------
			for (int i = 0; i < dtvMain.Count; i++)
			{
				// Each competitor uses two rows. The upper row holds kana, location and the
				// attempt or record value; the lower row holds rank, lane, number, name, wind,
				// points and comment.
				dtrMainRow = dtvMain[i].Row;

				//レーン
				int intLaneNo;
				// The lane is printed as the trial order and is also the key for filtering attempt
				// rows.
				intLaneNo = MyParse.TO_Int(dtrMainRow["LANE"]);

				//順位（左カラム）
				exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrMainRow["JYUNI"]), out blnFilter), ewfFormatFont8);

				//試順（左カラム）
				exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intLaneNo.ToString(), ewfFormatFont8);

				//ナンバー（左カラム）
				exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(dtrMainRow["NUMBER"]), ewfFormatFont8);

				//氏名
				if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
				{
					// The kana goes on the upper row only when the profile setting is "1"; TextFit
					// then shrinks it to the cell.
					exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtrMainRow["KYOGISYAKANA"]), ewfFormatFont7);
					exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
				}
				exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, IniCov.Write_Shimei(MyParse.TO_Char(dtrMainRow["KYOGISYAMEI"]), MyParse.TO_Char(dtrMainRow["GAKUNEN"]), MyParse.TO_Char(dtrMainRow["SEINEN"])), ewfFormatFont8);
				exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);

				if( IniCov.Visible_Syozokuchi )
				{
					// The location name is written above the affiliation, in the same column.
					exlParamExcelFile.Write2(intParamExcelRowIndex, 5, MyParse.TO_Char(dtrMainRow["SYOZOKUTIMEI"]), ewfFormatFont7);
					exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
				}

				//所属
				if (IniCov.Visible_Syozoku)		//ini設定から値取得
				{
					// When the affiliation kana is non-empty it is appended in parentheses, so
					// affiliation "A" with kana "B" prints "A(B)".
					string strSyozoku = MyParse.TO_Char(dtrMainRow["SYOZOKUMEI"]);
					if (IniCov.Visible_SyozokuKana)		//ini設定から値取得
					{
						string strSyozokuKana = MyParse.TO_Char(dtrMainRow["SYOZOKUKANA"]);
						if(!strSyozokuKana.Equals(string.Empty))
						{
							strSyozokuKana = MyParse.TO_Char(dtrMainRow["SYOZOKUKANA"]);
							strSyozoku = string.Format("{0}({1})", strSyozoku, strSyozokuKana);
						}
					}

					if( IniCov.Visible_Syozoku )		//ini設定から値取得
					{
						exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, strSyozoku, ewfFormatFont8);
						//所属欄の幅を合わせる
						exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
					}
				}
				//-------------------------------
				//	試技を出力
				//-------------------------------
				int intShumokuKB = MyParse.TO_Int(dtrMainRow["SYUMOKUKUBUN"]);
				int intKirokuKB = MyParse.TO_Int(dtrMainRow["KIROKUKUBUN"]);
				// A single converter per competitor is shared by the attempt cells and the record
				// cell.
				RecordingUnits objRecordingUnit = new RecordingUnits();
				int intRowCount = 0;

				// When the rank conversion clears blnFilter, the attempt, record and points cells
				// stay empty, but merges and the comment are still written.
				if (blnFilter)
				{
					// The filter is replaced for every competitor, so earlier lanes never leak
					// into later rows.
					dtvRecord.RowFilter = "LANE = " + intLaneNo.ToString();
					// Target columns for attempt rows in view order: first row to 6, second to 8,
					// third to 10 only in the normal layout.
					List<int> icolumns = new List<int>();
					icolumns.Add(6);
					icolumns.Add(8);

					if(!m_blnIsShougakuseiCombineKyougi)
					{
						icolumns.Add(10);
					}
					int dataRows = dtvRecord.Count;
					if( m_blnIsShougakuseiCombineKyougi )
					{
						// In primary-only mode at most two attempt rows are printed, so 3 attempt
						// rows give 2 printed attempts and 2 rows give 2. With no attempt rows the
						// loop does not run.
						dataRows = Math.Min(dataRows, icolumns.Count);
					}
					// The i-th filtered attempt row is written to icolumns[i], so the view order
					// decides which attempt lands in which column.
					for (intRowCount = 0; intRowCount < dataRows; intRowCount++)
					{
						dtrRecordRow = dtvRecord[intRowCount].Row;
				
						//試技
						OutputSigi(intShumokuKB, intKirokuKB, objRecordingUnit, dtrRecordRow, intParamExcelRowIndex, icolumns[intRowCount], exlParamExcelFile);
					}

					//記録
					decimal decSigiKiroku = MyParse.TO_Decimal(dtrMainRow["KIROKU"]);
					// The record is written only when it is positive; zero or a negative value
					// leaves both record cells blank.
					if (0 < decSigiKiroku)
					{
						string strText = objRecordingUnit.ConvertDisplay(intShumokuKB, intKirokuKB, decSigiKiroku);
						//小学生だけの混成競技の場合
						if(m_blnIsShougakuseiCombineKyougi)
						{
							exlParamExcelFile.Write2(intParamExcelRowIndex, 10, strText, ewfFormatFont8Center);
							exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10, MyParse.TO_Char(dtrMainRow["KIROKUKAZE"]), ewfFormatFont8Center);
						}
						else
						{
							exlParamExcelFile.Write2(intParamExcelRowIndex, 12, strText, ewfFormatFont8Center);
							exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, MyParse.TO_Char(dtrMainRow["KIROKUKAZE"]), ewfFormatFont8Center);
						}
					}

					//得点
					if( m_blnIsShougakuseiCombineKyougi )
					{
						// Points go on the lower row, in the column that matches the header label
						// for the active layout.
						exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, MyParse.TO_Char(dtrMainRow["TOKUTEN"]), ewfFormatFont8Center);
					}
					else
					{
						exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, MyParse.TO_Char(dtrMainRow["TOKUTEN"]), ewfFormatFont8Center);
					}					
				}

				#region -- セルの結合処理 --

				//横方間隔を調整する
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
				// Attempt columns span two cells on both rows, matching the header merges.
				exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);

				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
				exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);

				// In the left-aligned layout, columns 14 to 16 merge into one comment cell;
				// otherwise 14 to 15 hold points and 16 stays single for the comment.
				if( m_blnIsShougakuseiCombineKyougi )
				{
					exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
					exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

					exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
					exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

					exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 16);
					exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 14, intParamExcelRowIndex + 1, 16);

				}
				else
				{
					exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
					exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

					exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
					exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

					exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 15);
					exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 14, intParamExcelRowIndex + 1, 15);
				}
				#endregion

				//コメント
				//仕様確認中のため、親メソッドの値をコピー
				bool blnCutSha = true;			//「に」以降を削除する

				//小学生だけの混成競技の場合
				if( m_blnIsShougakuseiCombineKyougi )
				{
					// The comment lands in the merged 14 to 16 cell, under the left-aligned
					// comment label.
					exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, CommentCov.CovRyaku(MyParse.TO_Char(dtrMainRow["COMMENT"]), blnFilter, blnCutSha), ewfFormatFont8Left);

					//コメント欄の幅を文字数に合わせる
					exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 14);

					//罫線を引く
					exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);
				}
				else
				{
					exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 16, CommentCov.CovRyaku(MyParse.TO_Char(dtrMainRow["COMMENT"]), blnFilter, blnCutSha), ewfFormatFont8Left);

					//コメント欄の幅を文字数に合わせる
					exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);

					//罫線を引く
					exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);
				}
				// Advances past both rows of this block.
				intParamExcelRowIndex = intParamExcelRowIndex + 2;
			}
			#endregion
			
			// Returns the first unused row; Execute subtracts one to get the print-area end.
			return intParamExcelRowIndex;
		}

		/// <summary>
		/// 記録にかかる情報を出力する
		/// </summary>
		/// <param name="intParamShumokuKB">種目区分</param>
		/// <param name="intKirokuKB">記録区分</param>
		/// <param name="rduParamRecordingUnits">記録単位</param>
		/// <param name="dtrParamShigiRow">試技</param>
		/// <param name="intParamRowIndex">行目</param>
		/// <param name="intParamColumnIndex">列目</param>
		/// <param name="exlParamExcelFile">エクセル</param>
		private void OutputSigi(int intParamShumokuKB, int intKirokuKB, RecordingUnits rduParamRecordingUnits, DataRow dtrParamShigiRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
		{
			try
			{
				ExcelWriteFormat ewfFont = new ExcelWriteFormat();;
				ewfFont.SetFontSize = 8;
				// The attempt value is read first so Output_Sigi can decide whether to fill the
				// cell itself or leave it for the lines below.
				decimal decSigiKiroku = MyParse.TO_Decimal(dtrParamShigiRow["SIGIKIROKU"]);

				// Only when Output_Sigi returns true is the converted value written to the upper
				// row and the wind to the lower row, in the same column.
				if (Output_Sigi(decSigiKiroku, intParamRowIndex, intParamColumnIndex, exlParamExcelFile))				//試技記録
				{
					string strText = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intKirokuKB, decSigiKiroku);
					exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strText, ewfFont);
					exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex, MyParse.TO_Char(dtrParamShigiRow["SIGIKAZE"]), ewfFont);
				}
			}
			catch (Exception ex)
			{
				// Rethrows to Output_MainList, which does not catch it, so the error reaches
				// Execute's cleanup.
				throw ex;
			}

			return;
		}

		/// <summary>
		/// 混成ヘッダーを出力します。
		/// </summary>
		/// <param name="ewfFormat_Left">左寄せの書式</param>
		/// <param name="ewfFormat_Center">真ん中寄せの書式</param>
		/// <param name="intParamExcelRowIndex">エクセルの行目</param>
		/// <param name="exlParamExcelFile">xls</param>
		/// <returns>戻り値：行目</returns>
		/// <remarks>
		/// ・小学生だけの混成競技の場合、3回目の列がなく、記録・得点・ｺﾒﾝﾄが左へ寄ります
		/// </remarks>
		private int OutputKonseiHeader(ExcelWriteFormat ewfFormat_Left, ExcelWriteFormat ewfFormat_Center, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
		{
			//順位（左カラム）
			exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", ewfFormat_Center);

			//試順（左カラム）
			exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", ewfFormat_Center);

			//ナンバー
			exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", ewfFormat_Center);

			//氏名
			exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", ewfFormat_Left);

			//所属
			exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", ewfFormat_Left);

			//1回目
			exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", ewfFormat_Center);

			//2回目
			exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", ewfFormat_Center);

			//順位
			exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", ewfFormat_Center);

			//試順
			exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", ewfFormat_Center);

			//ナンバー
			exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", ewfFormat_Center);

			//氏名
			exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", ewfFormat_Left);

			//所属
			exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", ewfFormat_Left);

			//1回目
			exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", ewfFormat_Center);

			//2回目
			exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", ewfFormat_Center);

			// Label positions here must match the data columns the competitor loop uses for the
			// same flag.
			if( m_blnIsShougakuseiCombineKyougi )
			{
				//小学生だけの混成競技の場合

				//記録ラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "記録", ewfFormat_Center);

				//得点ラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "得点", ewfFormat_Center);

				//コメントラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "ｺﾒﾝﾄ", ewfFormat_Center);
			}
			else
			{
				//3回目ラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", ewfFormat_Center);

				//記録ラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", ewfFormat_Center);

				//「得点」ラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "得点", ewfFormat_Center);
	
				//コメントラベル
				exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", ewfFormat_Center);					
			}
	

			//-------------------------------
			//	セルの結合処理
			//-------------------------------
			exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
			// Header merges mirror the two-column attempt cells in the data rows.
			exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);

			//小学生だけの混成競技の場合
			if( m_blnIsShougakuseiCombineKyougi )
			{
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 16);
			}
			else
			{
				//小学生だけの混成競技でない場合
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
				exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 15);
			}
			// A single line under the label row; the data blocks below it draw their own lines.
			exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16);
			// Returns the row of the first competitor block.
			intParamExcelRowIndex = intParamExcelRowIndex + 1;
			
			return intParamExcelRowIndex;
		}

		#region//テーブル：種目マスタアクセス

		/// <summary>
		/// 小学生だけの混成競技である場合にデータベースの値を設定する
		/// </summary>
		private void SetShougakuseiCombinedMode()
		{
			// Called once per Output_MainList, so the flag reflects the event master as read for
			// that call.
			m_blnIsShougakuseiCombineKyougi = IsShougakuseiCombinedKyougi();
		}

		/// <summary>
		/// 小学生だけの混成競技であるか
		/// true : 小学生だけの混成競技
		/// </summary>
		/// <returns>
		///   限界値が設定されている
		/// or 参考扱いが設定されている
		/// or 男子の場合に参考記録がFSに記録確認されている
		/// なら
		///   true
		///   それ以外
		///   false
		/// </returns>
		private bool IsShougakuseiCombinedKyougi()
		{
			// GetShumokuMasterInf must run first, because this check reads only the fields it
			// fills.
			bool blnRet = false;
			//種目マスタの備考情報を取得します
			GetShumokuMasterInf();

			// Any one of the three conditions is enough. BIKOU "x;;" gives true from the first
			// segment, and ";;1" gives true from the flag.
			if(!m_strShumokuMaster_Bikou_Kagenchi.Equals(string.Empty)||
				!m_strShumokuMaster_Bikou_Sankaten.Equals(string.Empty)||
				m_blnFSSankouKiroku)
			{
				blnRet = true;
			}

			return blnRet;
		}

		/// <summary>
		/// 種目マスタの備考情報を取得します。
		/// </summary>
		private void GetShumokuMasterInf()
		{
			//パラメータ
			SQL_SELb724Parameters obj = new SQL_SELb724Parameters();
			// The event master row is looked up by meet number and event number.
			obj.TAIKAINO = ValueTAIKAINO;
			obj.KYOGINO = ValueKYOGINO;
			//データベースから取得
			SQL_SELb724 objSQE705 = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration.ExecuteSQL_SELb724(obj);

			// When no row comes back, the parsed fields keep their previous values, or their
			// initial defaults on the first call.
			if (objSQE705.ResultSet.Tables[0].Rows.Count > 0)
			{
				//種目マスタ情報の備考を取得し、設定する
				m_strShumokuMaster_Bikou = objSQE705.ResultSet.Tables[0].Rows[0]["BIKOU"].ToString();

				// Reset before parsing so values from an earlier read cannot survive.
				m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
				m_strShumokuMaster_Bikou_Sankaten = string.Empty;
				m_blnFSSankouKiroku = false;
				// BIKOU without any ';' leaves all three fields cleared, so a plain "x" gives
				// false.
				if (m_strShumokuMaster_Bikou.Contains(";"))
				{
					// "a;b;1" splits into "a", "b" and "1"; segments after the third are ignored.
					string[] bikou = m_strShumokuMaster_Bikou.Split(';');
					m_strShumokuMaster_Bikou_Kagenchi = bikou[0];
					if (bikou.Length > 1)
					{
						m_strShumokuMaster_Bikou_Sankaten = bikou[1];
					}
					if (bikou.Length > 2)
					{
						string flag = bikou[2];
						if (flag.Length > 0)
						{
							// A third segment other than "0" or "1" leaves the flag false and
							// returns early; the first two segments are already stored, so "a;b;2"
							// still gives true through "a".
							if (flag != "0" && flag != "1")
							{
								//許可されていない値
								m_blnFSSankouKiroku = false;
								return;
							}
							bool tmp = false;
							// Only the exact string "1" sets the flag; "0" leaves it false.
							if (flag.Equals("1"))
							{
								tmp = true;
							}
							m_blnFSSankouKiroku = tmp;

						}
					}
				}


			}



		}

		#endregion
		#endregion - Method -
	}
}
