/*
 * Builds Excel passing-time sheets for a long relay race: for each row of m_EkidenView (set
 * through DataView1), OutputCalendar copies the template sheet, then writes the header, the column
 * titles, one row per team, the legend footer and the print area. MyConstructors must run first in
 * each call, because it resolves the event and record-unit codes that the athlete query and the
 * time formatting depend on. Lap lookups read the shared ValueLapNo, which the loop sets before
 * SQL_Lap and Output_Header use it. Team rows combine the sorted team view with row-filtered
 * copies of the athlete view. Comments are loaded once in the constructor and filtered by category
 * before printing; when m_EkidenView is empty, one sheet with headings only is produced.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	using System.Security.Cryptography;
	using System;
	using System.Data;
	using System.Windows.Forms;

	using MiteVio.DRADEBEX;
	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
	using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
	using MiteVio.DRADEBEX.UtilityEfml;
	using MiteVio.DRADEBEX.UtilityEfml.Common;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
	using MiteVio.DRADEBEX.UtilityEfml.Printing;

	using Excel = Microsoft.Office.Interop.Excel; 
	/// <summary>
	/// クラス
	/// </summary>
	internal partial class C061603EXECUTE:C0616
	{
		/// <summary>
		/// Every lap sheet is made by copying this sheet, so the template must stay at this
		/// position in the workbook.
		/// </summary>
		private const int CS_TEMPLATE_SHEET_INDEX=3;	//個人通過計測テンプレートが存在するシート位置番号（０から始まる）	コメントシート追加に伴い+1
		#region プロパティ

		/// <summary>
		/// Write-only entry point for the per-lap rows; it must be assigned before OutputCalendar
		/// runs, because that method iterates m_EkidenView directly and also checks its Count
		/// afterwards.
		/// </summary>
		internal DataView DataView1 
		{
			// Only the reference is stored; later RowFilter changes on the caller's view show
			// through here.
			set{this.m_EkidenView = value;}
		}

		#endregion

		#region メンバ変数

		/// <summary>
		/// Each row drives one output sheet; ROUNDNO, KUMINO and LAPNO are read from it.
		/// </summary>
		protected	DataView	m_EkidenView;					//駅伝選手レコード View
		/// <summary>
		/// Comment master rows used by GetCommentBunruiByPK to look up BUNRUI by COMMENTNO.
		/// </summary>
		protected	DataView	m_CommentView;					//コメントレコード View	
		protected AthleticEvents	AthleticEvents;				//競技種目区分 var
		/// <summary>
		/// Code looked up with "LongRelayRace" in MyConstructors; it is passed to every sort and
		/// display conversion in this class.
		/// </summary>
		protected int	SyumokuKbn_Eki;							//競技種目区分 EKI
		/// <summary>
		/// Code looked up with "Time" in MyConstructors; it selects the display format for the
		/// passing and advance times.
		/// </summary>
		protected int	Kirokukubun_Eki;						//記録区分 EKI
		#endregion メンバ変数

		#region コンストラクタ
		/// <summary>
		/// The comment table is loaded here, so it is ready for every later OutputCalendar call
		/// without being queried again.
		/// </summary>
		internal C061603EXECUTE()
		{
			ValueSortID = BaseInfo.SortID.C061603;
			ProgramCyohyo = false;
			ChukeijyoCyohyo = true;
			Tukakiroku = true;
			// Runs after the flags above are set, and fills m_CommentView before any output method
			// can read it.
			SQL_Comment();	//コメント情報取得
		}
		#endregion コンストラクタ

		#region デストラクタ
		/// <summary>
		/// Called at the end of a successful OutputCalendar; the next call gets a new instance from
		/// MyConstructors, so Output_Main must not be used outside that sequence.
		/// </summary>
		private void MyDestructors()
		{
			mRecordingUnits = null;
		}
		#endregion デストラクタ

		#region MyConstructors
		/// <summary>
		/// The codes must be set before SQL_EkidenKyogisya and SQL_TeamViewCustm run, because both
		/// sort with SyumokuKbn_Eki; mRecordingUnits created here is later used by Output_Main for
		/// time formatting.
		/// </summary>
		protected void MyConstructors(DataView dtvParamEkidenTeamView, out DataView dtvParamEkidenKyogisyaView, out DataView dtvParamEkidenTeamViewCustm)
		{
			//競技種目区分 var 取得
			mRecordingUnits = new RecordingUnits();

			AthleticEvents = new AthleticEvents();
			AthleticEvents = new AthleticEvents();
			// The result is stored in a field and reused by every sort and ConvertDisplay call for
			// this output run.
			SyumokuKbn_Eki = AthleticEvents.GetCode("LongRelayRace");

			//記録単位区分 var 取得
			mRecordingUnits = new RecordingUnits();
			// Kirokukubun_Eki is paired with SyumokuKbn_Eki whenever Output_Main converts a
			// decimal time into display text.
			Kirokukubun_Eki = mRecordingUnits.GetCode("Time");
			//駅伝選手情報
			dtvParamEkidenKyogisyaView = SQL_EkidenKyogisya();
			//駅伝チーム情報（チームNO、対校チームView順）
			dtvParamEkidenTeamViewCustm = SQL_TeamViewCustm(dtvParamEkidenTeamView);
		}
		#endregion MyConstructors

		#region 個人通過表計測出力

		/// <summary>
		/// Per row of m_EkidenView: filter the team view by round and group, filter the athlete
		/// view by round, group and lap, snapshot the filtered athlete rows, copy the template,
		/// then write header, titles and team rows. The unfiltered athlete copy made after
		/// MyConstructors is passed to Output_Main as its lap view, where it is filtered per team.
		/// </summary>
		internal void OutputCalendar(DataView dtvParamEkidenTeamView, DataView dtvParamLapView, ExcelExClass exlParamExcelFile)
		{
			int RoundNo = 0;
			int KumiNo = 0;
			int LapNo = 0;
			int IndividualLapNo = 0;
			int SheetNo = 0;
			int SheetColumnIndex = 0;
			string LapMei = string.Empty;
			string Lapkana = string.Empty;
			string Bikou = string.Empty;
			string strFooterText = string.Empty;
			ResultSort mResultSort = null;
			try
			{
				//変数
				DataView dtvEkidenKyogisyaView;
				DataView dtvEkidenTeamViewCustm;

				// Also fills the two out views; both are reused and re-filtered on every loop pass
				// below.
				MyConstructors(dtvParamEkidenTeamView, out dtvEkidenKyogisyaView, out dtvEkidenTeamViewCustm);

				mResultSort = new ResultSort(ValueSortID);

				//出力順を基にした対校チームView作成
				DataView dtvEkidenTeamViewCustm2 = new DataView(dtvEkidenKyogisyaView.ToTable());

				// dtvEkidenTeamViewCustm2 above is taken before any RowFilter is applied, so it
				// holds every athlete row of the event.
				foreach (DataRowView dr in m_EkidenView)
				{
					RoundNo = @MyParse.TO_Int(dr.Row["ROUNDNO"]);
					KumiNo = @MyParse.TO_Int(dr.Row["KUMINO"]);
					LapNo = @MyParse.TO_Int(dr.Row["LAPNO"]);
					// ValueLapNo must be set here, before SQL_Lap and Output_Header, because both
					// filter the lap view by this shared value rather than by a parameter.
					ValueLapNo = @MyParse.TO_Int(dr.Row["LAPNO"]);
					// 駅伝チームView の NARROWING設定
					dtvEkidenTeamViewCustm.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} ", RoundNo, KumiNo);
					// 駅伝位置記録View の NARROWING設定
					dtvEkidenKyogisyaView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LAPNO = {2} AND (SIGINO/2 = SIGINO2)", RoundNo, KumiNo, LapNo);
					// ToTable copies only the rows that pass the current filter, so this view
					// stays fixed when dtvEkidenKyogisyaView is filtered again on the next pass.
					DataView dtvEkidenTeamCopyView = new DataView(dtvEkidenKyogisyaView.ToTable());

					// Prepares the snapshot against the team view that is already narrowed to this
					// round and group.
					mResultSort.PrintEkidenTeamViewSet(dtvEkidenTeamCopyView, dtvEkidenTeamViewCustm);

					//通過テンプレートシートをコピー
					SheetNo = exlParamExcelFile.SheetCopy(CS_TEMPLATE_SHEET_INDEX);
					// Later writes go to the selected sheet, so selecting the new copy must come
					// before any Write call.
					exlParamExcelFile.SheetsSelect(SheetNo);

					LapMei = string.Empty;
					Lapkana = string.Empty;
					Bikou = string.Empty;
					IndividualLapNo = 0;

					// Only IndividualLapNo is used below, to name the sheet; it is the ID column
					// of the matching lap row, or Int32.MinValue when no lap row matches.
					SQL_Lap(dtvParamLapView, out LapMei, out Lapkana, out Bikou, out IndividualLapNo);

					// Sheet name is the text for passing followed by the lap ID and the text for
					// section; for ID 3 this gives 通過3区.
					exlParamExcelFile.SetSheetMei("通過" + IndividualLapNo + "区");

					//見出し作成
					SheetColumnIndex = Output_Header(dtvParamLapView, 19, exlParamExcelFile);

					//見出し行の次行 Index 作成
					int ExcelRow = SheetColumnIndex + 1;

					//タイトル作成
					Output_Title(ExcelRow, exlParamExcelFile);

					//タイトル行の次行 Index 作成
					ExcelRow++;
					// 駅伝出力
					ExcelRow = Output_Main(dtvEkidenTeamViewCustm, dtvEkidenTeamCopyView, dtvEkidenTeamViewCustm2, exlParamExcelFile, ExcelRow, LapNo);

					//凡例
					strFooterText = this.CommentCov.FooterText();
					// The footer text equals exactly "凡例 " when no legend items were collected,
					// and in that case the footer is left blank.
					if (strFooterText.CompareTo("凡例 ") != 0)
					{
						// FooterText is read a second time here, so its result must not change
						// between the two calls.
						exlParamExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
					}
					else
					{
						exlParamExcelFile.PageLeftFooder(string.Empty);
					}

					// Legend entries gathered while writing this sheet are cleared so they do not
					// carry over into the next lap's footer.
					this.CommentCov.ListClear();

					//空白行Del
					ExcelRow--;
					// Output_Main returns the first unused row, so the decrement above makes the
					// last written row the bottom of the print area. Example: header ends at row
					// 12, titles at 13, three teams on 14–16; Output_Main returns 17, which
					// becomes 16.
					exlParamExcelFile.SetPrintArea(1, SheetColumnIndex, SheetColumnIndex + 1, 1, ExcelRow, 19);
				}

                // データ無しの場合は表示明細フォーマットで出力する
                if (m_EkidenView.Count == NIS.MagicNumber.Zero)
                {
                    //通過テンプレートシートをコピー
                    SheetNo = exlParamExcelFile.SheetCopy(CS_TEMPLATE_SHEET_INDEX);
                    // Reached only when m_EkidenView has no rows: one template copy is made with
                    // header and titles but no team rows, and no footer or print area is set.
                    exlParamExcelFile.SheetsSelect(SheetNo);

                    LapMei = string.Empty;
                    Lapkana = string.Empty;
                    Bikou = string.Empty;
                    IndividualLapNo = 0;

                    // ValueLapNo is not set in this branch, so the lap lookup uses whatever value
                    // the field already holds.
                    SQL_Lap(dtvParamLapView, out LapMei, out Lapkana, out Bikou, out IndividualLapNo);

                    exlParamExcelFile.SetSheetMei("通過" + IndividualLapNo + "区");

                    //見出し作成
                    SheetColumnIndex = Output_Header(dtvParamLapView, NIS.MagicNumber.Twelve, exlParamExcelFile);

                    //見出し行の次行 Index 作成
                    int ExcelRow = SheetColumnIndex + 1;
                    //タイトル作成
                    Output_Title(ExcelRow, exlParamExcelFile);

                    //タイトル行の次行 Index 作成
                    ExcelRow++;
 
                }

				// Skipped if an exception is thrown above, because the catch rethrows before this
				// line.
				MyDestructors();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion 個人通過表計測出力

		#region SQL
		/// <summary>
		/// 駅伝選手情報検索
		/// </summary>
		/// <returns>駅伝選手情報 REC ARRAY</returns>
		protected DataView SQL_EkidenKyogisya()
		{
			// Queries the athletes for the current tournament, event and sub number, then sorts
			// the first result table by rank for the relay event.
			try
			{
				SQL_SELa72fParameters parameters = new SQL_SELa72fParameters();
				parameters.TAIKAINO = this.ValueTAIKAINO;
				parameters.KYOGINO = this.ValueKYOGINO;
				parameters.SUBNO = this.ValueSubNo;

				SQL_SELa72f rcSEL = PrintForPrinting.ExecuteSQL_SELa72f(parameters);

				//順位でソートする
				ResultSort mResultSort = new ResultSort(ValueSortID);
				// SyumokuKbn_Eki must already be set by MyConstructors; otherwise the sort runs
				// with its default value of zero.
				DataView dtvreturn = mResultSort.PrintResultListSort(SyumokuKbn_Eki, rcSEL.ResultSet.Tables[0]);
				return dtvreturn;		//SQL_SELa72f ステートメント戻り値 return
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Converts the caller's team view into the sort helper's team table. KYOGISYANO is taken
		/// as the team number, one added row per input row, and the result is sorted by the relay
		/// event code.
		/// </summary>
		private DataView SQL_TeamViewCustm(DataView EkidenTeamView)
		{
			int RoundNo;
			int KumiNo;
			int TeamNo;
			string KyogisyaMei;
			int OpenFlg;
			int Syukketu;
			ResultSort mResultSort;
			DataTable mdt;
			DataView returnView;
			try
			{
				mResultSort = new ResultSort(ValueSortID);
				// The empty table created here sets the column layout that PrintEkidenTeamViewAdd
				// fills and PrintResultListSort sorts.
				mdt = mResultSort.PrintEkidenTeamViewCreate();

				foreach (DataRowView dr in EkidenTeamView)
				{
					RoundNo = @MyParse.TO_Int(dr["ROUNDNO"]);
					KumiNo = @MyParse.TO_Int(dr["KUMINO"]);
					TeamNo = @MyParse.TO_Int(dr["KYOGISYANO"]);
					OpenFlg = @MyParse.TO_Int(dr["OPENFLG"]);
					Syukketu = @MyParse.TO_Int(dr["SYUKKETU"]);
					KyogisyaMei = @MyParse.TO_Char(dr["KYOGISYAMEI"]);
					
					mResultSort.PrintEkidenTeamViewAdd(
						RoundNo
						,KumiNo
						,TeamNo
						,KyogisyaMei
						,OpenFlg
						,Syukketu
						,mdt);
				}

				returnView = mResultSort.PrintResultListSort(SyumokuKbn_Eki, mdt);

			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnView;
		}


		/// <summary>
		/// Lap情報検索
		/// </summary>
		/// <param name="LapMei">通過ﾀｲﾑ名</param>
		/// <param name="Lapkana">かな</param>
		/// <param name="Bikou">備考</param>
		/// <param name="ID">ID</param>
		protected void SQL_Lap(DataView LapView, out string LapMei, out string Lapkana, out string Bikou, out int ID)
		{
			// 駅伝Lap View の NARROWING設定
			LapView.RowFilter = "LAPNO = " + ValueLapNo.ToString();

			// Only the first matching lap row is used. The RowFilter stays set after return, so
			// callers see the lap view narrowed to ValueLapNo.
			if (0 < LapView.Count)
			{
				DataRow dr = LapView[NIS.MagicNumber.Zero].Row;
				LapMei = @MyParse.TO_Char(dr["LAPMEI"]);
				Lapkana = @MyParse.TO_Char(dr["LAPKANA"]);
				Bikou = @MyParse.TO_Char(dr["BIKOU"]);
				ID = @MyParse.TO_Int(dr["ID"]);
				return;
			}
			else
			{
				LapMei = string.Empty;
				Lapkana = string.Empty;
				Bikou = string.Empty;
				// Int32.MinValue marks that no lap row matched; the name, kana and note are
				// returned empty in that case.
				ID = Int32.MinValue;
			}
		}
		/// <summary>
		/// 駅伝歴代区間レコード検索
		/// </summary>
		/// <param name="intParamSyumokuKbn">競技種目区分</param>
		/// <param name="intParamKirokuKbn">記録区分</param>
		/// <param name="strParamSensyuMei">選手名</param>
		/// <param name="strParamKiroku">記録</param>
		protected void SQL_RekidaiKukan(int intParamSyumokuKbn, int intParamKirokuKbn, out string strParamSensyuMei, out string strParamKiroku)
		{
			// Looks up the all-time section record for the current tournament, event and lap, and
			// takes the record time from the first item only.
			RecordingUnits mRecordingUnits = new RecordingUnits();
			try
			{
				SQL_SELa705 rcSEL = SQL_Rekidai(ValueTAIKAINO, ValueKYOGINO, ValueLapNo);

				if (1 <= rcSEL.Items.Length)
				{
					strParamSensyuMei = rcSEL.Items[NIS.MagicNumber.Zero].SENSYUMEI;
					strParamKiroku = mRecordingUnits.ConvertDisplay(
						intParamKirokuKbn,
						rcSEL.Items[NIS.MagicNumber.Zero].KIROKU,
						intParamSyumokuKbn,
						rcSEL.Items[NIS.MagicNumber.Zero].SOKUTEI);

					// Names of further holders are appended after the first; with three items the
					// result is "A/B/C", while the time still comes from item zero.
					for (int i = 1; i <= rcSEL.Items.Length - 1; i++)
					{
						strParamSensyuMei = strParamSensyuMei + "/" + rcSEL.Items[i].SENSYUMEI;
					}
				}
				else
				{
					// Both out values are empty when there is no record, so callers can print them
					// directly.
					strParamSensyuMei = string.Empty;
					strParamKiroku = string.Empty;
				}
			}
			finally
			{
				mRecordingUnits = null;
			}
		}

		/// <summary>
		/// コメント情報
		/// </summary>
		private void SQL_Comment()
		{
			// Clearing the old table first drops its rows before the view is replaced with a new
			// query result.
			if (null != m_CommentView)
			{
				m_CommentView.Table.Clear();
			}
			SQL_SELf105 comment = Core.ExecuteSQL_SELf105();
			// Only the first result table is used, through its DefaultView, so no filter or sort
			// is applied.
			m_CommentView = comment.ResultSet.Tables[0].DefaultView;
		}
		#endregion SQL
		
		#region Excel出力
		/// <summary>
		/// 見出し作成
		/// </summary>
		/// <param name="dtvParamLapView">Lap情報</param>
		/// <param name="intParamRightEndCol">Excel書込最終列</param>
		/// <param name="exlParamExcelFile">Excelﾌｧｲﾙ</param>
		/// <returns>Excel行位置</returns>
		protected int Output_Header(DataView dtvParamLapView, int intParamRightEndCol, ExcelExClass exlParamExcelFile)
		{
			int tmpExcelRow = NIS.MagicNumber.Zero;
			int tmpSheetLapNo = NIS.MagicNumber.Zero;
			int tmpLapRow = NIS.MagicNumber.Zero;
			string tmpLapMei = string.Empty;
			string tmpLapkana = string.Empty;
			string tmpBikou = string.Empty;

			try
			{
				// Set before the overload below writes the outer frame.
				mTaikaiBox.AfterRow = 11;

				//外枠作成
				tmpExcelRow = Output_Header(intParamRightEndCol, exlParamExcelFile);

				// The lap caption row depends on whether tournament details are shown: row 9 when
				// they are, row 3 when they are not.
				tmpLapRow = IniCov.Visible_TaikaiSyosai ? NIS.MagicNumber.Nine : NIS.MagicNumber.Three;// Excel書込み列

				//通過ﾀｲﾑMEI取得
				SQL_Lap(dtvParamLapView, out tmpLapMei, out tmpLapkana, out tmpBikou, out tmpSheetLapNo);

				//Excel項目書き
				exlParamExcelFile.Write(tmpLapRow, 1, "通過タイム(" + tmpLapMei + ")", NIS.MagicNumber.Twelve, true, Excel.XlHAlign.xlHAlignLeft);
				
				// The returned row comes from the frame overload; the caller writes the titles on
				// the next row.
				return tmpExcelRow;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// タイトル作成
		/// </summary>
		/// <param name="ExcelRow">Excel行位置</param>
		/// <param name="ExcelFile">Excelﾌｧｲﾙ</param>
		private void Output_Title(int ExcelRow, ExcelExClass ExcelFile)
		{
			try
			{
				// Headings use the odd columns 1 to 19; Output_Main writes data to the same
				// columns, so the two methods must be changed together.
				ExcelFile.Write4(ExcelRow, 1, "順位", Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Write4(ExcelRow, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Write4(ExcelRow, 5, "ﾁｰﾑ", Excel.XlHAlign.xlHAlignLeft);
				ExcelFile.Write4(ExcelRow, 7, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
				ExcelFile.Write4(ExcelRow, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
				// Columns 11 and 13 are left blank unless enabled, and Output_Main applies the
				// same two flags to its data cells.
				if (IniCov.Visible_Syozokuchi)
				{
					ExcelFile.Write4(ExcelRow, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
				}
				if (IniCov.Visible_Syozoku)
				{
					ExcelFile.Write4(ExcelRow, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
				}
				ExcelFile.Write4(ExcelRow, 15, "通過ﾀｲﾑ", Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Write4(ExcelRow, 17, "繰上時刻", Excel.XlHAlign.xlHAlignRight);
				ExcelFile.Write4(ExcelRow, 19, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

				// A rule under the title row spans columns 1 to 19, the same right edge the header
				// and print area use.
				ExcelFile.Line(ExcelRow, 1, ExcelRow, 19);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Excel書込み処理
		/// </summary>
		/// <param name="dtvParamEkidenTeamViewCustm">競技出力view</param>
		/// <param name="dtvParamEkidenKyogisyaView">出力(出走)view</param>
		/// <param name="dtvParamEkidenLapView">駅伝LAP情報</param>
		/// <param name="exlParamExcelFile">Excel Class</param>
		/// <param name="intParamExcelRow">Excel現在行位置</param>
		/// <returns>Excelの次行Index</returns>
		private int Output_Main(DataView dtvParamEkidenTeamViewCustm, DataView dtvParamEkidenKyogisyaView, DataView dtvParamEkidenLapView, ExcelExClass exlParamExcelFile, int intParamExcelRow, int intParamLapNo)
		{
			// For each row of the sorted team view: take the team's runner row from the athlete
			// snapshot; if there is none, use the lap row for that team and lap; if that is also
			// missing, use the team name alone. Then write one Excel row and return the row index
			// after the last one.
			DataRowView drv;
			bool Jyuni = false;
			bool KijoSyokiChek = false;
			bool tmpKuriageFLG = false;
			int tmpRoundNo = 0;
			int tmpKumiNo = 0;
			int tmpSoujun = 0;
			int tmpJyuni = 0;
			// This constructor gives Decimal.MinValue, used as an unset marker; the time columns
			// are written only when KijoSyokiChek is true, so the marker itself is never printed.
			decimal tmpSigiKiroku = new Decimal(-1,-1,-1,true,(byte)0);
			decimal tmpSigiKiroku2 = new Decimal(-1, -1, -1, true, (byte)0);
			string tmpTeamMei = string.Empty;
			string tmpKyogisyaMei = string.Empty;
			string tmpGakunen = string.Empty;
			string tmpSeinen = string.Empty;
			string tmpKyogisyaKana = string.Empty;
			string tmpKjyenTimei = string.Empty;
			string tmpSyozokuMei = string.Empty;
			string tmpCommentS = string.Empty;
			string strCommentPrint = string.Empty;
			ResultSort mResultSort = new ResultSort(ValueSortID);

			// Runs once on the team view before the loop, with zero as the second argument.
			mResultSort.PrintKIROKUNullCheck(ref dtvParamEkidenTeamViewCustm, NIS.MagicNumber.Zero, SyumokuKbn_Eki);
			RoadraceSection section;
                
			foreach (DataRowView dr in dtvParamEkidenTeamViewCustm)
			{
				// ｺﾝﾎﾟｰﾈﾝﾄ　区間記録開始状況、区間記録構築開始状況初期化処理
				KijoSyokiChek = false;
				// Reset for each team so a previous team's advance flag or times cannot leak into
				// this row.
				tmpKuriageFLG = false;
				tmpSigiKiroku2 = new Decimal(-1, -1, -1, true, (byte)0);
				tmpSigiKiroku = new Decimal(-1, -1, -1, true, (byte)0);
                           
				// TEAMNO is the team's number; it filters both views and is printed in column 3,
				// while TUKAJUNI is the passing rank shown in column 1.
				tmpJyuni = @MyParse.TO_Int(dr["TEAMNO"]);	// 内部番号
				tmpSoujun = @MyParse.TO_Int(dr["TUKAJUNI"]);// 順位
				tmpRoundNo = @MyParse.TO_Int(dr["ROUNDNO"]);
				tmpKumiNo = @MyParse.TO_Int(dr["KUMINO"]);

				// 計測対象チーム単位にチーム通過結果情報を抽出
				// 駅伝Lap View の NARROWING設定
				dtvParamEkidenLapView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND TEAMNO = {2}", tmpRoundNo, tmpKumiNo, tmpJyuni);

				// 駅伝競技者View の NARROWING設定
				dtvParamEkidenKyogisyaView.RowFilter = string.Format("TEAMNO = {0}", tmpJyuni);

                // Only the first runner row of the team in the lap snapshot is used.
                if (0 < dtvParamEkidenKyogisyaView.Count)
                {
                    //チーム間区間一致行
                    drv = dtvParamEkidenKyogisyaView[NIS.MagicNumber.Zero];

                    //総順から通過記録・繰上記録を取得
                    section = Calc_KirokuTake2(@MyParse.TO_Int(drv["SOUJUN"]), dtvParamEkidenLapView, out tmpSigiKiroku2, out tmpKuriageFLG);
                    // A null section leaves KijoSyokiChek false, so columns 15 and 17 stay empty
                    // for this team.
                    if (section != null)
                    {
                        KijoSyokiChek = section.IsValid;
                        if (KijoSyokiChek)
                        {
                            // The advance time is returned separately through tmpSigiKiroku2; only
                            // the section's own time goes in column 15.
                            tmpSigiKiroku = section.RecordTime;
                        }
                    }

                    tmpTeamMei = @MyParse.TO_Char(drv["TEAMMEI"]);
                    tmpKyogisyaMei = @MyParse.TO_Char(drv["KYOGISYAMEI"]);
                    tmpGakunen = @MyParse.TO_Char(drv["GAKUNEN"]);
                    tmpSeinen = @MyParse.TO_Char(drv["SEINEN"]);
                    tmpKyogisyaKana = @MyParse.TO_Char(drv["KYOGISYAKANA"]);
                    tmpKjyenTimei = @MyParse.TO_Char(drv["KOJINSYOZOKUTIMEI"]);
                    tmpSyozokuMei = @MyParse.TO_Char(drv["KYOGISYASYOZOKUMEI"]);
                    tmpCommentS = @MyParse.TO_Char(drv["KUKANCOMMENT"]);
                }
                else
                {
                    // Fallback: the lap filter gains LAPNO so that only this lap's row for the
                    // team is picked up.
                    dtvParamEkidenLapView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND TEAMNO = {2} AND LAPNO = {3}", tmpRoundNo, tmpKumiNo, tmpJyuni, intParamLapNo);

                    if (0 < dtvParamEkidenLapView.Count)
                    {
                        //通過情報に選手情報が無いので、通過情報から区間順位・記録・コメントを取得
                        drv = dtvParamEkidenLapView[NIS.MagicNumber.Zero];

                        tmpTeamMei = @MyParse.TO_Char(drv["TEAMMEI"]);
                        tmpKyogisyaMei = @MyParse.TO_Char(drv["KYOGISYAMEI"]);
                        tmpGakunen = @MyParse.TO_Char(drv["GAKUNEN"]);
                        tmpSeinen = @MyParse.TO_Char(drv["SEINEN"]);
                        tmpKyogisyaKana = @MyParse.TO_Char(drv["KYOGISYAKANA"]);
                        tmpKjyenTimei = @MyParse.TO_Char(drv["KOJINSYOZOKUTIMEI"]);
                        tmpSyozokuMei = @MyParse.TO_Char(drv["KYOGISYASYOZOKUMEI"]);
                        tmpCommentS = @MyParse.TO_Char(drv["KUKANCOMMENT"]);
                    }
                    else
                    {
                        // With no runner or lap data, the row still appears with rank, number and
                        // team name, and every other column is blank.
                        tmpTeamMei = @MyParse.TO_Char(dr["TEAMMEI"]);
                        tmpKyogisyaMei = string.Empty;
                        tmpGakunen = string.Empty;
                        tmpSeinen = string.Empty;
                        tmpKyogisyaKana = string.Empty;
                        tmpKjyenTimei = string.Empty;
                        tmpSyozokuMei = string.Empty;
                        tmpCommentS = string.Empty;
                    }
                }			
				// ＮＡＲＲＯＷＩＮＧ解除
                dtvParamEkidenLapView.RowFilter = null;

                // The RowFilter on the lap view is cleared just above, after each team, so the
                // view is left unfiltered when this method returns. JyuniDisplayCov also sets
                // Jyuni, which is passed on to the comment filter below.
                exlParamExcelFile.Write4(intParamExcelRow, 1, XmlCov.JyuniDisplayCov(tmpSoujun, out Jyuni), Excel.XlHAlign.xlHAlignRight);// 順位
				exlParamExcelFile.Write4(intParamExcelRow, 3, @MyParse.TO_Char(tmpJyuni), Excel.XlHAlign.xlHAlignRight);	// 内部番号
				exlParamExcelFile.Write4(intParamExcelRow, 5, tmpTeamMei, Excel.XlHAlign.xlHAlignLeft); // 大学名
				exlParamExcelFile.Write4(intParamExcelRow, 7, IniCov.Write_Shimei(tmpKyogisyaMei, tmpGakunen, tmpSeinen), Excel.XlHAlign.xlHAlignLeft);// 姓名
				exlParamExcelFile.Write4(intParamExcelRow, 9, tmpKyogisyaKana, Excel.XlHAlign.xlHAlignLeft);// かな

				// 表示の場合
				if (IniCov.Visible_Syozokuchi)
				{
					exlParamExcelFile.Write4(intParamExcelRow, 11, tmpKjyenTimei, Excel.XlHAlign.xlHAlignLeft);// 所属地
				}
				if (IniCov.Visible_Syozoku)
				{
					exlParamExcelFile.Write4(intParamExcelRow, 13, tmpSyozokuMei, Excel.XlHAlign.xlHAlignLeft);// 所属
				}
				// Column 17 is written only when the passing time is valid and the team also
				// advanced; an advance flag without a valid time prints nothing.
				if (KijoSyokiChek)
				{
					exlParamExcelFile.Write4(intParamExcelRow, 15, mRecordingUnits.ConvertDisplay(SyumokuKbn_Eki,
						Kirokukubun_Eki,
						tmpSigiKiroku), Excel.XlHAlign.xlHAlignRight);
					if (tmpKuriageFLG)
					{
						exlParamExcelFile.Write4(intParamExcelRow, 17, mRecordingUnits.ConvertDisplay(SyumokuKbn_Eki,
							Kirokukubun_Eki,
							tmpSigiKiroku2),
							Excel.XlHAlign.xlHAlignRight);
					}
				}

				// コメント出力
				strCommentPrint = GetCommentWithoutRekidaiKiroku(Jyuni, tmpCommentS);
				// Category 1 comments are dropped; the rest are abbreviated and joined with
				// commas.
				exlParamExcelFile.Write4(intParamExcelRow, 19, strCommentPrint, Excel.XlHAlign.xlHAlignLeft);
				// Fits the comment cell after writing, since the joined comment text can be long.
				exlParamExcelFile.TextFit(intParamExcelRow, 19);
				intParamExcelRow++;
			}

			// This is one past the last team row; the caller subtracts one to get the print area's
			// bottom row.
			return intParamExcelRow;
		}


		/// <summary>
		/// Builds a RoadraceRecord from the athlete rows and returns the section flags for rank
		/// Soujun. Row 0 is the start row; for each lap row with ID n it matches SIGINO 2n as the
		/// current time and 2n+1 as the next time. Example: ID 2 matches SIGINO 4 and 5.
		/// </summary>
		private void Calc_Kiroku(int Soujun, DataView EkidenKyogisyaView, DataView LapView, out bool KuriageFlg, out decimal KuriageKiroku, out bool IsValid)
		{
			KuriageFlg = false;
			// decimal(0,0,0,false,1) is zero with one decimal place; it is used as the "no time"
			// value in the comparisons below.
			KuriageKiroku = new decimal(0, 0, 0, false, (byte)1);
			IsValid = false;

			// 区間順位が1の記録を取得
			if ((@MyParse.TO_Int(EkidenKyogisyaView[0]["SIGINO"]) != NIS.MagicNumber.One)
				|| (@MyParse.TO_Int(EkidenKyogisyaView[0]["KUKANKIROKU"]) != Int32.MinValue))
			{
				// Processing continues only when the first row's SIGINO is 1 and its KUKANKIROKU
				// reads as Int32.MinValue.
				return;
			}

			RoadraceRecord roadraceRecord = new RoadraceRecord
				(@MyParse.TO_Decimal(EkidenKyogisyaView[0]["KUKANKIROKU"]));

			//DataViewから決められたチーム順位の情報を取得
			// 駅伝Lap View の NARROWING解除
			LapView.RowFilter = null;
			// i starts after the start row and is advanced only while another row exists, so it
			// stops on the last row; the break below fires only when the view has at most one row.
			int i = 1;
            for (int j = 0; j < LapView.Count; j++)
            {
                int SectionId = @MyParse.TO_Int(LapView[j]["ID"]);
                // 駅伝競技者View とLap View をマージ後の行か判定
                int CurrentSectionIndex = SectionId * 2;
				int NextSectionIndex = SectionId * 2 + 1;

                decimal nextTime = new decimal(0, 0, 0, false, (byte)1);
                decimal currentTime = new decimal(0, 0, 0, false, (byte)1);

                if (i >= EkidenKyogisyaView.Count)
                    break;

				//駅伝競技者Viewの行登録
				if (CurrentSectionIndex == @MyParse.TO_Int(EkidenKyogisyaView[i]["SIGINO"]))
                {
                    currentTime = @MyParse.TO_Decimal(EkidenKyogisyaView[i]["KUKANKIROKU"]);
                    if (i + 1 != EkidenKyogisyaView.Count)
                        i++;
				}

				if (NextSectionIndex == @MyParse.TO_Int(EkidenKyogisyaView[i]["SIGINO"]))
				{
					nextTime = @MyParse.TO_Decimal(EkidenKyogisyaView[i]["KUKANKIROKU"]);
					// The advance time is captured only for the section whose ID equals Soujun.
					if (SectionId == Soujun)
						KuriageKiroku = @MyParse.TO_Decimal(EkidenKyogisyaView[i]["KUKANKIROKU"]);
					if (i + 1 != EkidenKyogisyaView.Count)
						i++;
				}

				// Sections with neither time found are not registered.
				if (nextTime != new decimal(0, 0, 0, false, (byte)1) || currentTime != new decimal(0, 0, 0, false, (byte)1))
				{
                    //区間記録クラスにセッティング	
                    if (LapView.Count == SectionId)
                    {
                        // The section whose ID equals the lap count is registered without a next
                        // time.
                        roadraceRecord.RegisterCheckPoint(SectionId, currentTime, null);
					}
					else
					{
                        roadraceRecord.RegisterCheckPoint(SectionId, currentTime,nextTime);
					}

				}
            }

			//取得した区間記録クラスから時間と区間記録対象区間を取得
			RoadraceSection section = roadraceRecord.GetSection(Soujun);
            KuriageFlg = section.IsAdvancing;
            IsValid = section.IsValid;
        }

        /// <summary>
        /// Returns the BUNRUI of the comment with this number, or 0 when the comment table is
        /// missing or empty, the number is not positive, no row matches, or BUNRUI is DBNull.
        /// </summary>
        private int GetCommentBunruiByPK(int intParamCommNo)
        {
            int intResult = 0;

            if (null != this.m_CommentView && this.m_CommentView.Table.Rows.Count > 0 && intParamCommNo > 0)
            {
                DataRow[] rows = m_CommentView.Table.Select("COMMENTNO=" + intParamCommNo.ToString());
                if (rows.Length > 0 && !Convert.IsDBNull(rows[0]["BUNRUI"]))
                {
                    intResult = Convert.ToInt32(rows[0]["BUNRUI"]);
                }
            }

            return intResult;

        }

        /// <summary>
        /// Splits the stored comma list, abbreviates each entry with the rank flag, maps it back to
        /// a comment number, and keeps only entries whose category is positive and not 1. Example:
        /// for "A,B" where A has category 1 and B has category 3, only B's abbreviation is
        /// returned.
        /// </summary>
        private string GetCommentWithoutRekidaiKiroku(bool blnParamJyuniFLG, string strParamComments)
        {
            int intBunrui = 0;
            string strResult = string.Empty;
            string strTmp = string.Empty;
            string strTmp1 = string.Empty;

            string[] arrComment = strParamComments.Split(',');

            // コメント分類取得
            foreach (string strComment in arrComment)
            {
                strTmp = this.CommentCov.CovRyaku(strComment, blnParamJyuniFLG);
                if (!string.IsNullOrEmpty(strTmp))
                {
                    strTmp1 = CommentCov.GetCommentNo(strTmp);
                    if (!string.IsNullOrEmpty(strTmp1))
                    {
                        intBunrui = GetCommentBunruiByPK(Convert.ToInt32(strTmp1));
                        // Unknown comments return category 0 and are dropped as well, so only
                        // comments found in m_CommentView can be printed.
                        if (intBunrui > 0 && !intBunrui.Equals(1)) // コメント分類が「歴代記録」以外の場合
                        {
                            if (strResult.Length > 0)
                            {
                                // A comma is added only between kept entries, so the result never
                                // starts or ends with one.
                                strResult += ",";
                            }
                            strResult += strTmp;
                        }
                    }
                }

            }

            return strResult;
        }
		#endregion
	}
}
