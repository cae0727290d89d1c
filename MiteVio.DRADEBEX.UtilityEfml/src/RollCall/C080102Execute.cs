/*
 * Builds the team start-list workbook for one round and heat from a template. Execute writes the
 * header, the round title and the column headings, then walks lanes from the round's start lane.
 * For each lane it writes either the matching team's member rows through OutputTeam or an empty
 * block. OutputTeam records every remark it prints in m_HanreiCommnetList, and Execute reads that
 * list after the lane loop to build the legend footer. That is why the footer has to be built
 * after all teams are written.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.RollCall
{
	/// <summary>
	/// Excel出力クラス(080102競技者チームスタートリスト)
	/// </summary>
	internal class C080102EXECUTE : BaseExecute
	{
		/// <summary>
		/// Last used column: the affiliation column, the heading and team underlines, and the right
		/// edge of the print area.
		/// </summary>
		private const int COLUMN_END_INDEX = 20;
		/// <summary>
		/// Remarks seen in BIKO while teams are written, kept without duplicates; the legend lists
		/// only the remark kinds found here.
		/// </summary>
		private System.Collections.Generic.List<string> m_HanreiCommnetList = new System.Collections.Generic.List<string>();
		/// <summary>
		/// 実行制御メソッド
		/// </summary>
		internal void Execute()
		{
			// 変数宣言
			bool RoundChk;
			bool LastRoundYosen;
			int LaneCnt;
			int HeaderPoint;
			int ExcelRow;
			int KumiSu;
			int SenbatuNin;
			int SenbatuPlus;
			int LaneSeigenKuiki_Start = int.MinValue;
			int LaneSeigenKuiki_End = int.MinValue;
			int LaneLow;
			int LaneHigh;
			int PointCount;
			int wkCnt = 0;
			int RoundYosenCode;

			decimal KumiKiroku = 0;
			string Round = string.Empty;
			string RoundTitleMei = string.Empty;

			DataRow UpRow = null;
			DataRow MainRow = null;
			DataView UpView = null;

			// インスタンス作成
			mAttendance = new Common.Xml.Attendance();

			// Excel出力関連クラスの初期化
			ExcelExClass xls = new ExcelExClass
				(ValueOutputFlg, GetTempletePath(@"\RollCall\080102競技者チームスタートリスト.xls"), GetOutPath(@"\RollCall\080102競技者チームスタートリスト.xls"));
			ExcelWriteFormat ExSet = new ExcelWriteFormat();

			try
			{
				// Excel出力開始
				xls.Open();

				// Rows come back as a DataView sorted for team start order; the lane loop below
				// relies on this order, with all members of one team next to each other.
				ResultSort sort = new ResultSort(ValueSortID);
				// チームスタートで並び変えたDataViewをもらう
				UpView = sort.RollCallTeam(ValueDataSet.Tables[0]);
				ExSet.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

				//-----------------------
				// 名称出力
				//-----------------------
				HeaderPoint = Output_Header3(COLUMN_END_INDEX, xls);

				ExcelRow = HeaderPoint;

				//-----------------------
				// 競技目と距離の出力
				//-----------------------
				if (UpView.Count > 0)
				{
					// Round-level values are read from the first row only, so every row is taken
					// to belong to the same round and heat.
					UpRow = UpView[0].Row;
					int Syumokukubun = MyParse.TO_Int(UpRow["SYUMOKUKUBUN"]);
					int Kirokukubun = MyParse.TO_Int(UpRow["KIROKUKUBUN"]);

					Round = MyParse.TO_Char(UpRow["ROUNDMEI"]);
					KumiSu = MyParse.TO_Int(UpRow["KUMISUU"]);
					SenbatuNin = MyParse.TO_Int(UpRow["TYAKUDORI"]);
					SenbatuPlus = MyParse.TO_Int(UpRow["PLUS"]);
					KumiKiroku = MyParse.TO_Decimal(UpRow["TUKAKIROKU"]);
					ExcelRow = ExcelRow + 2;
					//------------------
					// ラウンド名取得
					//------------------

					Common.Xml.RecordingUnits unit = new Common.Xml.RecordingUnits();
					string KIROKU_VALUE = unit.ConvertDisplay(Syumokukubun, Kirokukubun, KumiKiroku);
					// The title combines round name, heat count, qualifiers by place plus extra
					// qualifiers, and the qualifying mark converted to its display unit.
					RoundTitleMei = RoundTitle(Round, KumiSu, SenbatuNin, SenbatuPlus, KIROKU_VALUE, XmlCov.LastRoundCheck(ValueRoundNO));

					xls.Write(ExcelRow, 1, RoundTitleMei, 12, true);
					xls.SetRowHeight(ExcelRow, 1, 15, ExSet);
				}

				//-----------------------
				// レーン指定処理
				//-----------------------
				ExcelRow = ExcelRow + 2;
				OutputKumi(ref ExcelRow, xls);

				//-------------------
				// 最終ラウンド用項目
				//-------------------
				RoundYosenCode = XmlCov.RoundCodeByFirstYosen;
				// True when this round is the first-heat round; it is passed to OutputTeam, which
				// hands it to KirokuDisplay.
				if (ValueRoundNO == RoundYosenCode)
				{
					LastRoundYosen = true;
				}
				else
				{
					LastRoundYosen = false;
				}

				//-----------------------
				// 項目の出力 
				//-----------------------
				xls.SetRowHeight(ExcelRow, 1, 15, ExSet);
				xls.Write4(ExcelRow, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignCenter);
				xls.Write4(ExcelRow, 3, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
				xls.Write4(ExcelRow, 5, XmlCov.BeforeKirokuTitle(ValueRoundNO), Excel.XlHAlign.xlHAlignRight);
				xls.Write4(ExcelRow, 7, "確認", Excel.XlHAlign.xlHAlignCenter);
				xls.Write4(ExcelRow, 8, "備考", Excel.XlHAlign.xlHAlignCenter);
				xls.Write4(ExcelRow, 10, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignCenter);
				xls.Write4(ExcelRow, 12, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
				xls.Write4(ExcelRow, 14, "氏名", Excel.XlHAlign.xlHAlignLeft);
				xls.Write4(ExcelRow, 16, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
				// The affiliation-area and affiliation columns are optional and are shown only
				// when the matching settings are on; OutputTeam checks the same flags for member
				// rows.
				if (IniCov.Visible_Syozokuchi)
				{
					xls.Write4(ExcelRow, 18, "所属地", Excel.XlHAlign.xlHAlignLeft);
				}
				if (IniCov.Visible_Syozoku)
				{
					xls.Write4(ExcelRow, COLUMN_END_INDEX, "所属", Excel.XlHAlign.xlHAlignLeft);
				}
				xls.Line(ExcelRow, 1, ExcelRow, COLUMN_END_INDEX);
				ExcelRow = ExcelRow + 1;

				int i = 0;

				//----------------------
				// チーム別
				//----------------------
				LaneCnt = UpView.Count > 0 ? MyParse.TO_Int(UpView[0].Row["LANE"]) : 0;
				//-------------------------
				// 同レーンで選手数を数える
				//-------------------------
				UpView.RowFilter = "LANE = " + LaneCnt.ToString();
				PointCount = UpView.Count;

				//--------------------
				// 組の各レーン出力設定
				//--------------------
				XmlCov.RoundChkLane(ValueRoundNO, out LaneSeigenKuiki_Start, out LaneSeigenKuiki_End);

				// The filter must be cleared before the loop, because the loop walks the full view
				// by index i.
				UpView.RowFilter = null;
				// The second value from RoundChkLane is used as a lane count, so the loop covers
				// start to start+count-1; for example start 1 and 8 give lanes 1 to 8.
				LaneHigh = LaneSeigenKuiki_Start + LaneSeigenKuiki_End;

				LaneLow = LaneSeigenKuiki_Start;
				// LaneCnt2 advances only inside the body: when a team's last member is written or
				// an empty lane is printed. One loop pass therefore handles one data row or one
				// empty lane.
				for (int LaneCnt2 = LaneLow; LaneCnt2 < LaneHigh; )
				{
					RoundChk = true;
					if (i < UpView.Count)
					{
						MainRow = UpView[i].Row;
						LaneCnt = MyParse.TO_Int(UpView[i].Row["LANE"]);
						// Rows in lanes below the allowed start are skipped, and the member count
						// is recomputed for the next row's lane so OutputTeam starts that team
						// with the right total.
						if (LaneCnt < LaneSeigenKuiki_Start)
						{
							i = i + 1;
							if (i < UpView.Count)
							{
								UpView.RowFilter = "LANE = " + MyParse.TO_Int(UpView[i].Row["LANE"]).ToString();
								PointCount = UpView.Count;
								UpView.RowFilter = null;
							}
							continue;
						}
						// On a lane match one member row is written; the lane moves on only when
						// OutputTeam reports the team complete.
						if (LaneCnt2 == LaneCnt)
						{
							if (OutputTeam(ref wkCnt, ref ExcelRow, ref i, ref PointCount, xls, UpView, MainRow, LastRoundYosen))
							{
								LaneCnt2++;
							}
							i = i + 1;
							RoundChk = false;
						}
					}

					// 途中レーン出力処理
					if (RoundChk)
					{
						//◆2014/03/19 メンバ数で増やして
						ExSet = new ExcelWriteFormat();
						// No team or row for this lane: a block of MemberSu rows with only the
						// lane number keeps every lane the same height as a full team.
						for (int k = 0; k < XmlCov.MemberSu; k++)
						{
							xls.SetRowHeight(ExcelRow + k, 1, 15, ExSet);
						}

						xls.Write(ExcelRow, 1, LaneCnt2.ToString());
						//◆2014/03/19 メンバ数で増やして
						ExcelRow = ExcelRow + (XmlCov.MemberSu - 1);

						// Together with the +1 below, the empty block advances ExcelRow by exactly
						// MemberSu rows.
						Output_TeamLowFream(xls, ExcelRow);
						LaneCnt2++;
					}
					// Each pass moves one row down, so member rows and block padding line up with
					// the next lane.
					ExcelRow = ExcelRow + 1;
				}

				string HanreiComment = string.Empty;
				//複数
				string[] arrKbn = ValueBikoSortStr.Split(',');
				// The legend order follows ValueBikoSortStr. A remark kind is added only if it was
				// printed in some team's remarks during the loop.
				foreach (string comment in arrKbn)
				{
					if (comment.Equals(CS_YELLOW_CARD_COMMENT_DISP))
					{
						if (m_HanreiCommnetList.Contains(comment))
						{
							if (string.IsNullOrEmpty(HanreiComment))
							{
								// The leading &07 is an Excel header/footer size code; later
								// entries are appended after a full-width space.
								HanreiComment = "&07凡例\u3000(YC)：警告累積1回";
							}
							else
							{
								HanreiComment += "\u3000(YC)：警告累積1回";
							}
						}
					}

					if (comment.Equals(CS_LANE_SHINGGAI_COMMENT_DISP))
					{
						if (m_HanreiCommnetList.Contains(comment))
						{
							if (string.IsNullOrEmpty(HanreiComment))
							{
								HanreiComment = "&07凡例\u3000(L)：以前のラウンドでレーン侵害1回目";
							}
							else
							{
								HanreiComment += "\u3000(L)：以前のラウンドでレーン侵害1回目";
							}
						}
					}
				}

				if (!string.IsNullOrEmpty(HanreiComment))
				{
					xls.PageLeftFooder(HanreiComment);
				}

				// Undoes the final +1 of the loop so the print area ends on the last written row.
				ExcelRow = ExcelRow - 1;


				xls.SetPrintArea(1, HeaderPoint + 5, HeaderPoint + 2, 1, ExcelRow, COLUMN_END_INDEX);
				xls.SetSheetMei("{0}", new[] { m_KumiMeiForSheetMei });
				xls.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo);

				// このクラスで使われたインスタンス変数の解放
				mAttendance = null;
				mAthleticEvents = null;
			}
			finally
			{
				// Runs even when writing fails, so the Excel wrapper is always disposed.
				xls.Dispose();
				xls = null;
			}
		}


		//******************************************************************
		//  機能                     :  チームの出力処理
		//  関数名                   :  OutputTeam
		//  引き数                   :  MemberCnt, ExcelRow, i, MemberMax,
		//                              ExcelFile, MainView, MainRow, RoundByYosen
		//
		//  返り値                    : チームの出力が終わった場合 true
		//
		//  機能詳細                 :　チーム名と競技者の出力を行う
		//******************************************************************
		protected bool OutputTeam(
			ref int MemberCnt,
			ref int ExcelRow,
			ref int i,
			ref int MemberMax,
			ExcelExClass ExcelFile,
			DataView MainView,
			DataRow MainRow,
			bool RoundByYosen)
		{
			// Returns true only on the call that writes a team's last member; the caller then
			// moves to the next lane.
			bool processTrho = true;
			ExcelWriteFormat ExSet;
			try
			{
				ExSet = new ExcelWriteFormat();
				ExcelFile.SetRowHeight(ExcelRow, 1, 15, ExSet);
				// Team-level columns (lane, team name and kana on the row below, mark, attendance,
				// remarks) are written only on the first member row of a team.
				if (MemberCnt == 0)
				{
					int LaneCnt = MyParse.TO_Int(MainRow["LANE"]);
					ExcelFile.Write2(ExcelRow, 1, MyParse.TO_Char(LaneCnt), ExSet);
					ExcelFile.Write2(ExcelRow, 3, MyParse.TO_Char(MainRow["TEAMMEI"]), ExSet);
					ExcelFile.TextFit(ExcelRow, 3);
					ExcelFile.Write2(ExcelRow + 1, 3, MyParse.TO_Char(MainRow["TEAMKANA"]), ExSet);
					ExcelFile.TextFit(ExcelRow + 1, 3);

					int TeamNO = MyParse.TO_Int(MainRow["TEAMNO"]);
					int Syumokukubun = MyParse.TO_Int(MainRow["SYUMOKUKUBUN"]);
					int Kirokukubun = MyParse.TO_Int(MainRow["KIROKUKUBUN"]);
					string STR_KIROKU_SOKUTEI = KirokuDisplay(TeamNO, LaneCnt, RoundByYosen, Syumokukubun, Kirokukubun);
					ExcelFile.Write2(ExcelRow, 5, STR_KIROKU_SOKUTEI, ExSet);
					ExcelFile.TextFit(ExcelRow, 5);

					int Attendance = MyParse.TO_Int(MainRow["SYUKKETU"]);
					ExcelFile.Write2(ExcelRow, 7, mAttendance.TitleSelect(Attendance), ExSet);

					string Biko = MyParse.TO_Char(MainRow["BIKO"]);
					if (!string.IsNullOrEmpty(Biko))
					{
						string[] resArray = Biko.Split(',');
						foreach (string comment in resArray)
						{
							// Each comma-separated remark is stored once, so Execute can later
							// tell which legend entries are needed.
							if (!m_HanreiCommnetList.Contains(comment))
							{
								m_HanreiCommnetList.Add(comment);
							}
						}
						ExcelFile.Write4(ExcelRow, 8, Biko, Excel.XlHAlign.xlHAlignCenter);
						ExcelFile.TextFit(ExcelRow, 8);
					}
				}
				String strSoujun = DisplaySoujun(MyParse.TO_Int(MainRow["SOUJUN"]));
				// Member details are written only for a real running order: an empty string
				// (withdrawn or disqualified) or "0" leaves the member columns blank.
				if (!string.IsNullOrEmpty(strSoujun) && strSoujun != "0")
				{
					ExcelFile.Write2(ExcelRow, 10, strSoujun, ExSet);
					ExcelFile.Write2(ExcelRow, 12, Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])), ExSet);
					ExcelFile.Write2(ExcelRow, 14, IniCov.Write_Shimei(MyParse.TO_Char(MainRow["KYOGISYAMEI"]), MyParse.TO_Char(MainRow["GAKUNEN"]), MyParse.TO_Char(MainRow["SEINEN"])), ExSet);
					ExcelFile.TextFit(ExcelRow, 14);
					ExcelFile.Write2(ExcelRow, 16, MyParse.TO_Char(MainRow["KYOGISYAKANA"]), ExSet);
					ExcelFile.TextFit(ExcelRow, 16);
					if (IniCov.Visible_Syozokuchi)
					{
						ExcelFile.Write2(ExcelRow, 18, MyParse.TO_Char(MainRow["SYOZOKUTIMEI"]), ExSet);
						ExcelFile.TextFit(ExcelRow, 18);
					}
					if (IniCov.Visible_Syozoku)
					{
						ExcelFile.Write2(ExcelRow, COLUMN_END_INDEX, MyParse.TO_Char(MainRow["SYOZOKUMEI"]), ExSet);
						ExcelFile.TextFit(ExcelRow, COLUMN_END_INDEX);
					}
				}

				// MemberCnt counts the rows written for the current team, and MemberMax is the
				// number of rows in its lane.
				MemberCnt = MemberCnt + 1;
				if (MemberCnt == MemberMax)
				{

					bool ValueBool = true;

					// １着ラウンドは別
					if (MemberMax == 1)
					{
						// A single-row team with no valid order (zero or less, or disqualified)
						// gets blank legs numbered 1 to 4 in the order column.
						int Soujun = MyParse.TO_Int(MainRow["SOUJUN"]);
						if (Soujun <= 0 || Soujun == int.MaxValue)
						{
							ExcelFile.SetRowHeight(ExcelRow, 1, 15, ExSet);
							ExcelFile.Write4(ExcelRow, 10, "1", Excel.XlHAlign.xlHAlignRight);
							ExcelFile.SetRowHeight(ExcelRow + 1, 1, 15, ExSet);
							ExcelFile.Write4(ExcelRow + 1, 10, "2", Excel.XlHAlign.xlHAlignRight);
							ExcelFile.SetRowHeight(ExcelRow + 2, 1, 15, ExSet);
							ExcelFile.Write4(ExcelRow + 2, 10, "3", Excel.XlHAlign.xlHAlignRight);
							ExcelFile.SetRowHeight(ExcelRow + 3, 1, 15, ExSet);
							ExcelFile.Write4(ExcelRow + 3, 10, "4", Excel.XlHAlign.xlHAlignRight);
							ExcelRow = ExcelRow + XmlCov.MemberSu - 1;
							ValueBool = false;
						}
					}

					//◆2014/03/19 メンバ数で増やして
					if ((ValueBool) && MemberCnt <= XmlCov.MemberSu)
					{
						// Pads the team block to MemberSu rows; for example MemberSu 4 with 2
						// members adds 2 rows, and the caller's +1 gives 4 rows in total.
						ExcelRow = ExcelRow + (XmlCov.MemberSu - MemberCnt);
					}
					Output_TeamLowFream(ExcelFile, ExcelRow);

					// Loads the next row's lane member count and resets the counter, so the next
					// team starts with its team-level row. After the last row nothing is reset.
					if ((i + 1) < MainView.Count)
					{
						int LaneCnt = MyParse.TO_Int(MainView[i + 1].Row["LANE"]);
						MainView.RowFilter = "LANE = " + LaneCnt.ToString();
						MemberMax = MainView.Count;
						MainView.RowFilter = null;
						MemberCnt = 0;
					}
					processTrho = true;
				}
				else
				{
					processTrho = false;
				}
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
			return processTrho;
		}

		/// <summary>
		/// 次ラウンド進出順位
		/// </summary>
		/// <param name="Soujun">順位</param>
		private string DisplaySoujun(int Soujun)
		{
			string result;
			try
			{
				//Int32.MinValue(-2147483648) 途中抜け
				//Int32.MaxValue(2147483647) 失格
				switch (Soujun)
				{
					// Any other value, including 0 and negatives, is returned as its number text.
					case int.MinValue:
					case int.MaxValue:
						result = string.Empty;
						break;
					default:
						//上記以外は順位表示
						result = MyParse.TO_Char(Soujun);
						break;
				}
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
			return result;
		}
		/// <summary>
		/// 組下記枠表示
		/// </summary>
		/// <param name="ExcelFile">Excel出力共通クラス</param>
		/// <param name="ExcelRow">行位置</param>
		private void Output_TeamLowFream(ExcelExClass ExcelFile, int ExcelRow)
		{
			// Draws the bottom border under a team or empty-lane block across columns 1 to 20.
			try
			{
				//外枠下線
				ExcelFile.Line(ExcelRow, 1, ExcelRow, COLUMN_END_INDEX);
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
	}
}
