/*
 * Builds a heat-by-team sheet in an Excel workbook. Execute first opens either a copy of sheet 2
 * inside an existing combined workbook or a fresh copy of the template. It then writes a title
 * block, has KyogiMainList write each heat's header and one row per team, sets the print area and
 * hands the workbook to EndJob. KyogiMainList groups the ResultSort-ordered rows of ValueDataSet's
 * first table by KUMINO; for fixed-lane events it fills every lane slot of the round's lane range
 * with either the team seated there or a row showing only the lane number. The row cursor is
 * passed by ref through TitleHeader, Output_Team and WriteZeroTeam, each moving it past the rows
 * it writes. mAthleticEvents is created at the start of Execute and cleared at its end, so
 * KyogiMainList and WriteLane must only run inside Execute.
 */
using System;
using System.Data;
using System.IO;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{

	///' <summary>
	///' 番組編成組分チーム（初回）
	///' </summary>
	///' <remarks> </remarks>
	internal class C050401EXECUTE : BaseExecute
	{

		#region " 変更必要な処理 "
		//以下は各クラス毎に変更が必要です。

		///' <summary>
		///' データ取得&Excel出力
		///' </summary>
		///' <remarks></remarks>
		internal void Execute()
		{
			// Declared outside the try so the catch block can dispose a workbook that was already
			// opened when a later step throws.
			ExcelExClass exlExcelFile = null;
			try
			{
				mAdvancingType = new AdvancingType();
				mAthleticEvents = new AthleticEvents();

                // Combined mode: the same path is passed as both template and output, so this
                // sheet is added to the shared workbook instead of producing a separate file.
                if (ValueOutputFlg == BaseInfo.prFlgItem.AllProgramOrganization)
                {

                    string savePath = Path.Combine(AllProgramOrganizationSavePath, AllProgramOrganizationFileName);

                    exlExcelFile = new ExcelExClass(ValueOutputFlg, savePath, savePath);
                    exlExcelFile.Open();
                    
                    // Sheet 2 is copied and the copy's index, returned by SheetCopy, is selected,
                    // so every write below lands on the new copy.
                    exlExcelFile.SheetsSelect(2);
                    //***** シートのコピー *****
                    int intPageAlmighty = exlExcelFile.SheetCopy(2);

                    exlExcelFile.SheetsSelect(intPageAlmighty);

                }
                else
                {
                    //***** Excel オブジェクト作成 *****
					exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\ProgramOrganization\\050401番組編成組分チーム(初回).xls"), GetOutPath("\\ProgramOrganization\\050401番組編成組分チーム(初回).xls"));
					// Normal mode: each run opens its own copy of the fixed template and writes to
					// the output path built by GetOutPath.
					exlExcelFile.Open();

                }


				int intCol = 0;

                // KyogiTitle2 writes the title block from row 13, returns the last row it used and
                // reports a column through intCol; the heat list starts one row lower.
                int intRowIndex = KyogiTitle2(13, exlExcelFile, out intCol);
				intRowIndex = KyogiMainList(intRowIndex + 1, exlExcelFile);

				// KyogiMainList returns the next free row, so one is subtracted to get the last
				// written row for the print area.
				intRowIndex = intRowIndex - 1;

				// The column from KyogiTitle2 is shifted by 3 before SetPrintArea, whose right
				// edge is column 13, the last column Output_Team writes.
				intCol = intCol + 3;
				//***** PrintAreaは特別に設定 *****
				exlExcelFile.SetPrintArea(1, intCol, intCol + 1, 1, intRowIndex, 13);
				exlExcelFile.SetPrintLine(intRowIndex);

				exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO);

				// On success the workbook has been handed to EndJob, so the reference and both
				// helper fields are only dropped, not disposed.
				exlExcelFile = null;
				mAdvancingType = null;
				mAthleticEvents = null;
			}
			catch (System.Exception ex)
			{
				if ((exlExcelFile != null))
				{
					exlExcelFile.Dispose();
				}
				exlExcelFile = null;
				mAdvancingType = null;
				mAthleticEvents = null;
				// Cleanup is done before the exception goes back to the caller, so a failed run
				// leaves no open workbook and no stale helper objects.
				throw ex;
			}
		}

		///' <summary>
		///' メイン表の出力
		///' </summary>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <returns></returns>
		///' <remarks></remarks>
		private int KyogiMainList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{

			// The view holds every row of the first table in ResultSort order; its RowFilter is
			// replaced per heat inside the loop below.
			var clsResultSort = new ResultSort(ValueSortID);
			var dtvKyogiMei= clsResultSort.ProgramOGCyohyo(base.ValueDataSet.Tables[0]);
			//***** チーム毎のメンバー表 *****
			DataView dvwTeamMember = SQL_TeamMember();

            /*重複する組番号を取り除く*/
			DataTable tableKumiNo = dtvKyogiMei.ToTable(true, "KUMINO");
			// ToTable(true, "KUMINO") keeps one row per distinct heat number; for rows in heats 2,
			// 1, 2 the view sorted below yields 1, 2.
			DataView dvwKumiNo = new DataView(tableKumiNo);
			//***** 組番号順に表示 *****
			dvwKumiNo.Sort = "KUMINO";

			DataRow dtrKumiNo = null;
			int intKumiNo = 0;
			int intLane;
			int j;

			int intLaneStart = 0;
            int intLaneCount = 0;

			// RoundChkLane gives the first lane number and the lane count for the round;
			// fixed-lane output prints exactly that range of slots.
			XmlCov.RoundChkLane(ValueRoundNO, out intLaneStart, out intLaneCount);

			// The member count from GetBrankTeam is passed to the row writers and to WriteLane
			// along with the row cursor.
			int intTeamMax = GetBrankTeam();

			for (int i = 0; i < dvwKumiNo.Count; i++)
			{

				intKumiNo = MyParse.TO_Int(dvwKumiNo[i].Row["KUMINO"]);
				dtrKumiNo = dvwKumiNo[i].Row;

				//***** 組毎の記録対象者を抽出 *****
				dtvKyogiMei.RowFilter = "KUMINO = " + intKumiNo;
                // One spacer row before each heat; TitleHeader leaves the cursor on its
                // column-header row, and the next increment moves below it.
                intParamRowIndex = intParamRowIndex + 1;
                //***** 組数分タイトル処理 *****
                TitleHeader(ref intParamRowIndex, intKumiNo, exlParamExcelFile);
				intParamRowIndex = intParamRowIndex + 1;

				// Only the first row of the heat in view order is checked; a lane of 0 or less
				// means lanes are not yet assigned, so the whole heat is printed as blank lane
				// rows.
				intLane = MyParse.TO_Int(dtvKyogiMei[0].Row["LANE"]);
				if (intLane <= 0)
				{
					//***** レーン未設定の場合は空白出力 *****
					WriteLane(intLaneStart, intLaneCount, intTeamMax, ref intParamRowIndex, exlParamExcelFile);
					dtvKyogiMei.Sort = null;
					continue;
				}

				// Fixed-lane events print one row per lane slot; variable-lane events print only
				// the teams present.
				switch (mAthleticEvents.GetLaneType(SyumokuKbn))
				{
					case AthleticEvents.LANETYPE.KOTEI:
						// Skips rows whose lane is below the first lane of the round; j stops at
						// the first row with a lane of at least intLaneStart, or at Count if there
						// is none.
						for (j = 0; j < dtvKyogiMei.Count; j++)
						{
							dtrKumiNo = dtvKyogiMei[j].Row;
							intLane = MyParse.TO_Int(dtrKumiNo["LANE"]);
							if (intLaneStart <= intLane)
							{
								//***** 固定ランは詰めて表示 *****
								break;
							}
						}

						//***** 予定しているチームが未登録の場合は空白チーム表示　*****
						bool blnKotei;
                        int intCount = 0;
                        // j moves on only when the current slot matches its row's lane, so
                        // matching depends on rows coming in ascending lane order. Example: start
                        // 1, count 4, rows in lanes 2 and 4 give lane 1 blank, lane 2 team, lane 3
                        // blank, lane 4 team.
                        for (intCount = intLaneStart; intCount < intLaneStart + intLaneCount; intCount++)
						{
							blnKotei = true;
							if (j < dtvKyogiMei.Count)
							{
								dtrKumiNo = dtvKyogiMei[j].Row;
								intLane = MyParse.TO_Int(dtrKumiNo["LANE"]);

								if (intCount == intLane)
								{
									//***** 指定通り出力 *****
									Output_Team(dtrKumiNo, intLane, ref intParamRowIndex, intTeamMax, dvwTeamMember, exlParamExcelFile);
									j += 1;
									blnKotei = false;
								}
							}
							if (blnKotei)
							{
								//***** 詰めて表紙 *****
								WriteZeroTeam(intCount, intTeamMax, ref intParamRowIndex, exlParamExcelFile);
							}
						}

						//***** 最大レーン数まで行を空ける *****
                        for (int l = intCount; l < LaneMax; l++)
						{
							intParamRowIndex = intParamRowIndex + 1;
						}
						break;

					// Variable-lane heats print each row in view order with the lane number taken
					// from the data and no blank slots.
					case AthleticEvents.LANETYPE.HENDOU:
						for (j = 0; j < dtvKyogiMei.Count; j++)
						{
							dtrKumiNo = dtvKyogiMei[j].Row;
							intLane = MyParse.TO_Int(dtrKumiNo["LANE"]);
							//***** 変動ランのチームは Indexを増やしただけ *****
							Output_Team(dtrKumiNo, intLane, ref intParamRowIndex, intTeamMax, dvwTeamMember, exlParamExcelFile);
						}
						break;
				}
			}

			return intParamRowIndex;
		}

		///' <summary>
		///' メインリスト組の部分
		///' </summary>
		///' <param name="dtrParamTeamInf"></param>
		///' <param name="intParamLane"></param>
		///' <param name="intParamRowIndex"></param>
		///' <param name="intParamOrderMaxCount"></param>
		///' <param name="dtvParamTeamInf"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void Output_Team(DataRow dtrParamTeamInf, int intParamLane, ref int intParamRowIndex, int intParamOrderMaxCount, DataView dtvParamTeamInf, ExcelExClass exlParamExcelFile)
		{
			// Columns 1, 3, 5, 7, 9, 11 and 13 line up with the headers written by TitleHeader;
			// columns 7 and 9 follow the same visibility settings.
			var clsFormat = new ExcelWriteFormat();
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
			exlParamExcelFile.Write4(intParamRowIndex, 1, intParamLane.ToString(), Excel.XlHAlign.xlHAlignRight);

			exlParamExcelFile.Write4(intParamRowIndex, 3, MyParse.TO_Char(dtrParamTeamInf["KYOGISYAMEI"]), Excel.XlHAlign.xlHAlignLeft);
			exlParamExcelFile.Write4(intParamRowIndex, 5, MyParse.TO_Char(dtrParamTeamInf["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
			if (IniCov.Visible_Syozokuchi)
			{
				exlParamExcelFile.Write4(intParamRowIndex, 7, MyParse.TO_Char(dtrParamTeamInf["SYOZOKUTI"]), Excel.XlHAlign.xlHAlignLeft);
			}
			if (IniCov.Visible_Syozoku)
			{
				exlParamExcelFile.Write4(intParamRowIndex, 9, MyParse.TO_Char(dtrParamTeamInf["SYOZOKU"]), Excel.XlHAlign.xlHAlignLeft);
			}

			//***** 記録出力 *****
			exlParamExcelFile.Write4(intParamRowIndex, 11, XmlCov.Write_Kiroku(MyParse.TO_Decimal(dtrParamTeamInf["KIROKU"]), MyParse.TO_Int(dtrParamTeamInf["KIROKUFLG"])), Excel.XlHAlign.xlHAlignRight);
			//***** ランキング *****
			exlParamExcelFile.Write4(intParamRowIndex, 13, MyParse.TO_Char(dtrParamTeamInf["RANK"]), Excel.XlHAlign.xlHAlignRight);
			// Each team takes exactly one row.
			intParamRowIndex = intParamRowIndex + 1;
		}

		protected int GetBrankTeam()
		{
			// The lap count (0 when SQL_Lapsu finds no row) must be given to SetEkidenMember
			// before MemberSu is read back.
			XmlCov.SetEkidenMember(SQL_Lapsu());
			return XmlCov.MemberSu;
		}


		///' <summary>
		///' 固定出場組で空白出力する場合
		///' </summary>
		///' <param name="intParamLane_Start">開始レーン</param>
		///' <param name="intParamLaneSuu">レーン数</param>
		///' <param name="intParamOrderSuu">オーダー人数</param>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		protected void WriteLane(int intParamLane_Start, int intParamLaneSuu, int intParamOrderSuu, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			// Lane numbers for the blank rows count up from the round's first lane.
			var intLaneCount = intParamLane_Start;

			switch (mAthleticEvents.GetLaneType(SyumokuKbn))
			{
				case AthleticEvents.LANETYPE.KOTEI:
					//***** レーン数回か区間数回 *****
					for (int i = 0; i < XmlCov.KoteiRow; i++)
					{
						// Fixed lanes: the loop runs KoteiRow times but only the first
						// intParamLaneSuu passes write a row, so with KoteiRow 9, lane count 6 and
						// start 1 it writes lanes 1 to 6.
						if (i < intParamLaneSuu)
						{
							//***** レーンが存在するケース *****
							WriteZeroTeam(intLaneCount, intParamOrderSuu, ref intParamRowIndex, exlParamExcelFile);
						}
						intLaneCount = intLaneCount + 1;
					}
					break;

				case AthleticEvents.LANETYPE.HENDOU:
					// Variable lanes: KoteiRow blank rows are written regardless of the round's
					// lane count.
					for (var i = 0; i < XmlCov.KoteiRow; i++)
					{
						//***** レーンが存在するケース *****
						WriteZeroTeam(intLaneCount, intParamOrderSuu, ref intParamRowIndex, exlParamExcelFile);
						intLaneCount = intLaneCount + 1;
					}
					break;
			}

		}
		///' <summary>
		///' 固定出場組で空白チーム出力
		///' </summary>
		///' <param name="intParamLane"></param>
		///' <param name="intParamOrderSuu"></param>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void WriteZeroTeam(int intParamLane, int intParamOrderSuu, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			var clsFormat = new ExcelWriteFormat();
			// Same row height as a team row, but only the lane number is written, so the row stays
			// empty beside it.
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
			exlParamExcelFile.Write4(intParamRowIndex, 1, intParamLane.ToString(), Excel.XlHAlign.xlHAlignRight);
			//***** 
			//  名称 ,所属,所属地 は空白
			// ****

			intParamRowIndex = intParamRowIndex + 1;
		}

		///' <summary>
		///' 出場チームの共通データ　選手は別クエリによる取得となるため、使われません。
		///' </summary>
		///' <param name="intParamLane"></param>
		///' <param name="intParamOrderMaxCount"></param>
		///' <param name="dtvParamTeamInf"></param>
		///' <param name="intParamTeamNo"></param>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void Output_Order(int intParamLane, int intParamOrderMaxCount, DataView dtvParamTeamInf, int intParamTeamNo, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{

			//***** 指定されたチームの選手にしぼる *****
			dtvParamTeamInf.RowFilter = "TEAMNO = " + intParamTeamNo.ToString();
			// The RowFilter replaces any earlier filter on the passed view, and sorting by ID
			// fixes the member order.
			dtvParamTeamInf.Sort = "ID";


			if (dtvParamTeamInf.Count > 0)
			{
				//***** 選手に関連する項目をOutput *****
				foreach (DataRowView dtrParamTeam in dtvParamTeamInf)
				{
					WriteKyogisya(dtrParamTeam, ref intParamRowIndex, exlParamExcelFile);
				}
				//***** 配列ピッタリなら1増やす必要なし *****
				if ((dtvParamTeamInf.Count <= 1))
				{
					// A team with exactly one member gets one extra empty row after it; two or
					// more members leave the cursor just below the last member.
					intParamRowIndex = intParamRowIndex + 1;
				}
			}
			else
			{
				//***** 選手指定がない場合はblank出力 *****
				WriteZeroTeam(intParamLane, intParamOrderMaxCount, ref intParamRowIndex, exlParamExcelFile);
			}
		}

		///' <summary>
		///' チームのメンバー出力
		///' </summary>
		///' <param name="dtrParamTeamInf"></param>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void WriteKyogisya(DataRowView dtrParamTeamInf, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			// Each member row writes a "(   )" placeholder in column 5, the number built from
			// NUMBER1 and NUMBER2, and the name formatted by IniCov.Write_Shimei from KYOGISYAMEI,
			// GAKUNEN and SEINEN.
			var clsFormat = new ExcelWriteFormat();
			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
			exlParamExcelFile.Write(intParamRowIndex, 5, "(   )");      //***** 順位記録用フォーマット *****
			exlParamExcelFile.Write(intParamRowIndex, 7, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamTeamInf["NUMBER1"]), MyParse.TO_Int(dtrParamTeamInf["NUMBER2"])));
			exlParamExcelFile.Write(intParamRowIndex, 9, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamTeamInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamTeamInf["GAKUNEN"]), MyParse.TO_Char(dtrParamTeamInf["SEINEN"])));
			exlParamExcelFile.Write(intParamRowIndex, 11, MyParse.TO_Char(dtrParamTeamInf["KYOGISYAKANA"]));
			if (IniCov.Visible_Syozokuchi)
			{
				exlParamExcelFile.Write(intParamRowIndex, 13, MyParse.TO_Char(dtrParamTeamInf["KOJINSYOZOKUTIMEI"]));
			}
			if (IniCov.Visible_Syozoku)
			{
				exlParamExcelFile.Write(intParamRowIndex, 15, MyParse.TO_Char(dtrParamTeamInf["SYOZOKUMEI"]));
			}


			intParamRowIndex = intParamRowIndex + 1;
		}



		//***** 組数分タイトル処理 *****
		private void TitleHeader(ref int intParamRowIndex, int intParamKumiNo, ExcelExClass exlParamExcelFile)
		{
			// A page break is set at the heat's first row so each heat can start a new printed
			// page.
			exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
			if (KumiVisible)
			{
				var NoData = false;
				// The heat name is only looked up and written when KumiVisible is set; the NoData
				// result is not checked.
				string strKumiMei = CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, intParamKumiNo, out NoData);

				exlParamExcelFile.Write(intParamRowIndex, 1, strKumiMei, 11, true);

			}

			ExcelWriteFormat clsFormat = new ExcelWriteFormat();
			clsFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
            
            // The column headers go on the row after the heat name, and the cursor is left on that
            // header row for the caller to step past.
            intParamRowIndex = intParamRowIndex + 1;

			exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
			exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
			exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
			exlParamExcelFile.Write4(intParamRowIndex, 5, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
			if (IniCov.Visible_Syozokuchi)
			{
				exlParamExcelFile.Write4(intParamRowIndex, 7, "所属地", Excel.XlHAlign.xlHAlignLeft);
			}
			if (IniCov.Visible_Syozoku)
			{
                exlParamExcelFile.Write4(intParamRowIndex, 9, "所属", Excel.XlHAlign.xlHAlignLeft);
			}
			exlParamExcelFile.Write4(intParamRowIndex, 11, "資格記録", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 13, "Rnk", Excel.XlHAlign.xlHAlignRight);
			LowLine(intParamRowIndex, exlParamExcelFile);
		}

		///' <summary>
		///' 計測の下線
		///' </summary>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void LowLine(int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			// Draws the underline from column 1 to column 13 on the header row.
			exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 13);
		}


		///' <summary>
		///' 出場チーム名をSQLより取得
		///' </summary>
		///' <returns>出場チーム名Dataview</returns>
		///' <remarks></remarks>
		private DataView SQL_TeamMember()
		{
			// Team members are queried by tournament number only, so the view covers every team in
			// the tournament.
			SQL_SELa210Parameters clsParamSQl_SELa210 = new SQL_SELa210Parameters();
			clsParamSQl_SELa210.TAIKAINO = ValueTAIKAINO;

			SQL_SELa210 clsTeamMember = PrintForProgramOrganization.ExecuteSQL_SELa210(clsParamSQl_SELa210);

			DataView dvwTeamMember = new DataView(clsTeamMember.ResultSet.Tables[0]);

			return dvwTeamMember;
		}

		///' <summary>
		///' 出場ラップをSQLより取得
		///' </summary>
		///' <returns>出場ラップ</returns>
		///' <remarks></remarks>
		protected int SQL_Lapsu()
		{
			SQL_SELa213Parameters clsParamSQl_SELa213 = new SQL_SELa213Parameters();
			clsParamSQl_SELa213.TAIKAINO = ValueTAIKAINO;
			clsParamSQl_SELa213.KYOGINO = ValueKYOGINO;

			SQL_SELa213 clsSql_SELa213 = PrintForProgramOrganization.ExecuteSQL_SELa213(clsParamSQl_SELa213);

			// Returns 0 when the query finds no row; otherwise the LAPSU of the first item.
			if (clsSql_SELa213.Items.Length <= 0)
			{
				return 0;
			}
			return clsSql_SELa213[0].LAPSU;
		}

		#endregion
	}
}
