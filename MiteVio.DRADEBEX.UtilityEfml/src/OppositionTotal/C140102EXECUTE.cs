/*
 * Writes the affiliation-location result list for the opposition total into an Excel template.
 * Execute opens the file, calls OppositionTotalTitle for the starting row, and then calls
 * OppositionTotalMainList. OppositionTotalMainList reads ValueDataSet: Tables[0] holds one row per
 * location and Tables[1] holds per-event scores. It calls ExcelEditListHeader, which calls
 * KyogiList. KyogiList fills the shared KyogiHash (event number to column) and RightEndCol. That
 * must happen before the score rows, the borders and the print area use them.
 */
using System;
using System.Data;
using System.Collections;
using Excel=Microsoft.Office.Interop.Excel;

using Excel_Xls						= MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using DataAccess					= MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using Queries						= MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.OppositionTotal
{
	/// <summary>
	/// 対抗戦集計 [C140102]
	/// リザルトリスト(対抗戦所属地)
	/// </summary>
	internal class C140102EXECUTE : BaseInfo
	{
		/// <summary>
		/// 環境ファイルオブジェクト
		/// </summary>
		protected MiteVio.DRADEBEX.UtilityEfml.Common.IniConvert IniCov;

		#region 宣言
		/// <summary>
		///メイン抽出件数MAX
		/// </summary>
		private int MainMaxRow;

		/// <summary>
		///競技抽出件数MAX
		/// </summary>
		private int KyogiMaxRow;

		/// <summary>
		///右端列
		/// </summary>
		private int  RightEndCol;

		/// <summary>
		/// 競技を格納するハッシュテーブル
		/// </summary>
		private Hashtable KyogiHash = new Hashtable();

		/// <summary>
		/// 大会詳細紫枠
		/// </summary>
		protected struct TaikaiSyosaiText
		{
			/// <summary>
			/// Position and size of the tournament-detail text box, plus the sheet row where the
			/// list may start when the box is shown.
			/// </summary>
			public float PosY;		// 縦
			public float PosX;		// 横
			public int Width;		// 幅
			public int Height;		// 高さ
			public int AfterRow;	// 次の行
		}
		#endregion

		/// <summary>
		/// 大会詳細情報
		/// </summary>
		protected TaikaiSyosaiText mTaikaiBox;

		#region Excel出力
		/// <summary>
		/// Excel出力
		/// </summary>
		internal void Execute()
		{
			Excel_Xls.ExcelExClass ExcelFile = null;							//Excel
			try
			{
				// 印刷ファイルを開く
				ExcelFile = new Excel_Xls.ExcelExClass(ValueOutputFlg, GetTempletePath(@"\OppositionTotal\140102リザルトリスト(対抗戦所属地).xls"),GetOutPath(@"\OppositionTotal\140102リザルトリスト(対抗戦所属地).xls"));
				//ファイルオープン
				ExcelFile.Open();
				//枚数指定
				ExcelFile.SheetsSelect(1);
				//大会情報、競技情報出力
				int ExcelRow	= OppositionTotalTitle(ExcelFile);
				// OppositionTotalTitle returns 2, or 9 when the detail box is shown, so the list
				// starts at row 4 or 11.
				ExcelRow		= ExcelRow + 2;

				// 対抗戦集計リザルトリスト(種目別成績入力一覧表)を出力する
				int maxRow		= OppositionTotalMainList(ExcelRow, ExcelFile);

				// The print area and repeated header use RightEndCol, so they run after the main
				// list has set it.
				ExcelFile.AutoFitRow();
				// ページ設定
				ExcelFile.SetPrintArea(1, ExcelRow, ExcelRow+1, 1, maxRow, RightEndCol);
				// 見出し行(列)を印刷する
				ExcelFile.SetColumnsPageNo(ExcelRow,RightEndCol);
				//終了印刷
				ExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, int.MinValue, int.MinValue, int.MinValue, int.MinValue, this.ValueTaikousenNo);
				// Dispose is called only on the failure path below; after EndJob the reference is
				// simply dropped.
				ExcelFile = null;
			}
			catch(System.Exception e)
			{
				if (ExcelFile != null) {ExcelFile.Dispose();}
				ExcelFile = null;
				throw e;
			}
		}

		/// <summary>
		/// リザルトリスト(対抗戦個人宛名)の印刷
		/// </summary>
		/// <param name="ExcelRow">行</param>
		/// <param name="ExcelFile">エクセルチェグループのエクセル印刷処理クラス ExcelExClassのインスタンス</param>
		/// <returns>maxrow</returns>
		protected int OppositionTotalMainList(int ExcelRow, Excel_Xls.ExcelExClass ExcelFile)
		{
			DataView mMainView			= null;
			DataView mKyogiView			= null;

			string tokuten				= null;
			string strSyukei			= "";
			Excel_Xls.ExcelWriteFormat format;
			int ColNo;
			// These become true if any location row has a positive bonus or participation score;
			// otherwise those columns are hidden.
			bool bonusFlg				= false;
			bool aSanKaFlg				= false;
			// Number of location rows before the first row with an empty TOKUTEN; only these rows
			// are bordered and printed.
			int RowCount				= 0;

			try
			{
				MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits mRecUnit		=new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();	//Xmlのアクセス
				mMainView						=new DataView(ValueDataSet.Tables[0]);
				mKyogiView						=new DataView(ValueDataSet.Tables[1]);
				//// 集計名を取得する
				if (0 < mMainView.Count) { strSyukei	= MyParse.TO_Char(mMainView[0]["SYUKEIMEI"]); }

				//見出し印刷
				format			= new Excel_Xls.ExcelWriteFormat();
				format.SetYokoIchi	= Excel.XlHAlign.xlHAlignLeft;
				format.SetFontSize	= 12;
				format.SetFontBold	= true;
				ExcelFile.Write2(1, 1, PrintStamp(strSyukei), format);

				MainMaxRow			= mMainView.Count;
				// Skips two rows below the start row for the header, e.g. start 4 puts the header
				// on row 6 and the first data row on 7.
				ExcelRow			+= 2;
				//見出しの印刷
				ExcelEditListHeader(ref ExcelRow, mKyogiView, ExcelFile);
				ExcelRow++;

				if (0 < MainMaxRow)
				{
					#region ボーナスおよび参加得点表示チェック
					// NULLの確認（ボーナス、参加得点）
					foreach (DataRowView  Row in mMainView)
					{
						// ボーナスの合計が0（非表示）かをチェックする
						if (0< (int)MyParse.TO_Int(Row["BONUS"]))
						{
							// The flags are checked before the empty-TOKUTEN break, so the
							// terminating row can still make its column visible.
							bonusFlg = true;
						}
						// 参加得点の合計が0（非表示）かをチェックする
						if (0< (int)MyParse.TO_Int(Row["SANKATOKUTEN"]))
						{
							aSanKaFlg = true;
						}

						// Null(最終行)の場合はブレイク
						if (string.IsNullOrEmpty(MyParse.TO_Char(Row["TOKUTEN"])))
						{
							// Stops counting at the first row with an empty total score; later
							// rows are neither counted nor printed.
							break;
						}
						// 行カウント
						RowCount ++;
					}
					// Nullの場合はボーナスと参加得点列を非表示にする
					if (false == bonusFlg)
					{
						// A width of 0 hides column 4 when no row had a positive bonus.
						ExcelFile.ColumnWidthChange(4, 0);				// ボーナス列
					}
					if (false == aSanKaFlg)
					{
						ExcelFile.ColumnWidthChange(5, 0);				// 参加得点列
					}
					#endregion

					//罫線
					ExcelFile.Line(ExcelRow, 1, ExcelRow+RowCount-1, RightEndCol,Excel_Xls.ExcelBaseClass.MyLinePosition.All);

					//印刷処理
					foreach (DataRowView  Row in mMainView)
					{
						// Null(最終行)の場合はブレイク
						if (0 >= RowCount--)
						{
							// Post-decrement lets exactly RowCount rows through. For RowCount 3
							// the checks see 3, 2 and 1, then stop at 0.
							break;
						}

						// 順位
						ExcelFile.Write(ExcelRow,1,MyParse.TO_Char(Row["JYUNI"]));
						// 所属地名
						ExcelFile.Write(ExcelRow,2,MyParse.TO_Char(Row["SYOZOKUTIMEI"]));
						// 総合得点
						ExcelFile.Write(ExcelRow,3,MyParse.TO_Char(Row["TOKUTEN"]));
						// ボーナス得点
						ExcelFile.Write(ExcelRow,4,MyParse.TO_Char(Row["BONUS"]));
						// 参加得点
						ExcelFile.Write(ExcelRow,5,MyParse.TO_Char(Row["SANKATOKUTEN"]));

						ColNo = 0;
						//競技数文
						mKyogiView.RowFilter			= null;
						// Limits the event view to the current location's scores; the number is
						// inserted into the filter expression as text.
						mKyogiView.RowFilter			=  "SYOZOKUNO = " + MyParse.TO_Char(Row["SYOZOKUNO"]);
						foreach (DataRowView Kyogi in mKyogiView)
						{
							// Every KYOGINO in this view was added to KyogiHash by KyogiList from
							// the same table, so the lookup finds the event's column (6 and up).
							ColNo = (int)KyogiHash[Kyogi["KYOGINO"]];
							tokuten = MyParse.TO_Char(Kyogi["TOKUTEN"]);
							// Empty scores leave the cell blank.
							if (!string.IsNullOrEmpty(tokuten))
							{
								ExcelFile.Write(ExcelRow,ColNo,tokuten);
							}
						}
						ExcelRow++;
					}
				}
				// Returns the row after the last printed location row.
				return(ExcelRow);
			}
			catch(System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// リザルトリスト(対抗戦所属地)のエクセル印刷処理
		/// </summary>
		/// <param name="ExcelRow">行</param>
		/// <param name="KyogiView">競技結果DataView</param>
		/// <param name="ExcelFile">エクセルチェグループのエクセル印刷処理クラス ExcelExClassのインスタンス</param>
		private void ExcelEditListHeader(ref int ExcelRow, DataView KyogiView, Excel_Xls.ExcelExClass ExcelFile)
		{
			try
			{
				// Fixed headings occupy columns 1 to 5; f1 aligns them left and bottom, f2 centres
				// them at the top.
				IniCov	= new MiteVio.DRADEBEX.UtilityEfml.Common.IniConvert();
				Excel_Xls.ExcelWriteFormat f1 = new Excel_Xls.ExcelWriteFormat();
				f1.SetYokoIchi	= Excel.XlHAlign.xlHAlignLeft;
				f1.SetTateIchi	= Excel.XlVAlign.xlVAlignBottom;
				Excel_Xls.ExcelWriteFormat f2 = new Excel_Xls.ExcelWriteFormat();
				f2.SetYokoIchi	= Excel.XlHAlign.xlHAlignCenter;
				f2.SetTateIchi	= Excel.XlVAlign.xlVAlignTop;
				f2.MojiHoukou	= false;

				//固定情報書き出し
				ExcelFile.Write2(ExcelRow, 1, "順位", f1);
				ExcelFile.Write2(ExcelRow, 2, "所属地", f1);
				ExcelFile.Write2(ExcelRow, 3, "総合得点", f2);
				ExcelFile.Write2(ExcelRow, 4, "ボーナス得点", f2);
				ExcelFile.Write2(ExcelRow, 5, "参加得点", f2);

				//競技情報書き出し
				KyogiList(ExcelRow, KyogiView, ExcelFile);
				// Borders the header row across all columns, which is known only after KyogiList
				// sets RightEndCol.
				ExcelFile.Line(ExcelRow, 1, ExcelRow, RightEndCol,Excel_Xls.ExcelBaseClass.MyLinePosition.All);

			}
			catch(System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 対抗戦集計リザルトリストのタイトルを出力する
		/// </summary>
		/// <param name="ExcelFile">エクセル書き出しオブジェクト</param>
		/// <returns>ExcelRow</returns>
		protected int OppositionTotalTitle(Excel_Xls.ExcelExClass ExcelFile)
		{
			DataAccess.QueryEvaluators.SQL_SELaa01 theResult;	
			try
			{
				// Default start row when the tournament-detail box is not shown.
				int ExcelRow		= 2;
				IniCov				= new MiteVio.DRADEBEX.UtilityEfml.Common.IniConvert();
				if (IniCov.Visible_PrintTime)
				{
					//右上に印刷時間を出力する
					ExcelFile.PageRightFooder();
				}
				//// タイトル情報Get
				Queries.SQL_SELaa01Parameters condition = new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELaa01Parameters();
				condition.TAIKAINO		= ValueTAIKAINO;
				theResult				= DataAccess.PrintForOppositionTotal.ExecuteSQL_SELaa01(condition);
				// No tournament record for ValueTAIKAINO stops the report with an exception naming
				// the tournament number.
				if (theResult.Items.GetLength(0) <= 0)
				{
					Exception ex		= new Exception("大会情報の取得に失敗しました。" + "\n大会NO:" + ValueTAIKAINO);
					ex.Source			= "MiteVio.DRADEBEX.UtilityEfml.OppositionTotal.C140102EXECUTE.OppositionTotalTitle(ExcelExClass ExcelFile)";
					throw ex;

				}

				// 大会詳細表示
				if (IniCov.Visible_TaikaiSyosai)
				{
					try
					{
						// If any of the four profile values fails to convert, the catch below uses
						// fixed defaults of 60, 15, 392 and 100.
						mTaikaiBox.PosX			= System.Convert.ToSingle(Utility.PrivateProFile.PrintHeaderPosX);
						mTaikaiBox.PosY			= System.Convert.ToSingle(Utility.PrivateProFile.PrintHeaderPosY);
						mTaikaiBox.Width		= System.Convert.ToInt32(Utility.PrivateProFile.PrintHeaderWidth);
						mTaikaiBox.Height		= System.Convert.ToInt32(Utility.PrivateProFile.PrintHeaderHeight);
						mTaikaiBox.AfterRow		= 9;
					}
					catch
					{
						mTaikaiBox.PosX			= 60;
						mTaikaiBox.PosY			= 15;
						mTaikaiBox.Width		= 392;
						mTaikaiBox.Height		= 100;
						mTaikaiBox.AfterRow		= 9;
					}

					ExcelFile.AddCommentBox(GetOriginalSyousai(theResult.Items[0].SYOSAI),
						mTaikaiBox.PosX,
						mTaikaiBox.PosY,
						(float)mTaikaiBox.Width,
						(float)mTaikaiBox.Height,
						"ＭＳ 明朝", 9);		//詳細
					// The list moves below the box to row 9 whether the profile values or the
					// defaults were used.
					ExcelRow			= mTaikaiBox.AfterRow;
				}
				return(ExcelRow);
			}
			catch(System.Exception e)
			{
				// エラーをスローする
				throw e;
			}
		}

		/// <summary>
		/// 競技情報を出力する
		/// </summary>
		/// <param name="ExcelRow">行</param>
		/// <param name="KyogiView">対抗戦集計リザルトリスト(対抗戦個人宛名)DataView</param>
		/// <param name="ExcelFile">エクセルチェグループのエクセル印刷処理クラス ExcelExClassクラスのインスタンス</param>
		protected void KyogiList(int ExcelRow, DataView KyogiView, Excel_Xls.ExcelExClass ExcelFile)
		{
			try
			{
				//競技名称取得
				string[] ColumnsList		=new string[2];
				ColumnsList[0]				="KYOGINO";							//競技NO
				ColumnsList[1]				="KYOGIMEI";						//競技名
				// ToTable with distinct true yields one row per event number and name pair, so
				// each event gets one column.
				DataTable dtKyogi			=KyogiView.ToTable(true, ColumnsList);
				DataView dvKyogi			=new DataView(dtKyogi);
				KyogiMaxRow					=dvKyogi.Count;

				//各セル最大行印
				Excel_Xls.ExcelWriteFormat f	= new Excel_Xls.ExcelWriteFormat();
				f.SetYokoIchi		= Excel.XlHAlign.xlHAlignCenter;
				f.SetTateIchi		= Excel.XlVAlign.xlVAlignTop;
				f.MojiHoukou		= false;

				// Event columns start after the five fixed columns. Three events map to columns 6,
				// 7 and 8, and RightEndCol becomes 8.
				int strKyCol		=5;									//競技ｱﾄﾞﾚｽ用
				for (int x = 0; x < KyogiMaxRow; x++)
				{
					strKyCol++;
					KyogiHash.Add(dvKyogi[x]["KYOGINO"], strKyCol);
				}
				RightEndCol		=5;
				// Writes event names in the same order as the KyogiHash columns, so each heading
				// sits above that event's scores.
				for (int kysk = 0; kysk < KyogiMaxRow; kysk++)
				{
					RightEndCol++;
					ExcelFile.Write2(ExcelRow, RightEndCol,  MyParse.TO_Char(dvKyogi[kysk]["KYOGIMEI"]),f);
				}
			}
			catch(System.Exception e)
			{
				// エラーをスローする
				throw e;
			}
		}

		#endregion

	}
}
