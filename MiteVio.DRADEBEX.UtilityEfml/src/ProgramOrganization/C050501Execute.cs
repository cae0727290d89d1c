/*
 * Builds an advancing-teams workbook with two sheets drawn from the same sorted data. Execute
 * sorts ValueDataSet's first table with ResultSort, using the record unit's sort order, and
 * applies RankConv. OutputShinshutsuTeam and SheetAlfaer each set a RowFilter on that view,
 * re-sort it and pass it to ExcelDisplay, which writes a title, a column-header row and one row
 * per team. The main sheet keeps rows whose PLUS is non-zero; the "+α" sheet keeps rows whose PLUS
 * is neither 0 nor 1. ExcelDisplay and SQL_TeamMember are protected because C050503EXECUTE reuses
 * them for its all-teams list.
 */
using System;
using System.Data;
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
	///' 進出チーム組分表
	///' </summary>
	///' <remarks> </remarks>
	internal class C050501EXECUTE : BaseExecute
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
			// opened.
			ExcelExClass exlExcelFile = null;
			try
			{

				mAdvancingType = new AdvancingType();
				mRecordingUnits = new RecordingUnits();

				//***** Excel オブジェクト作成 *****
				exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\ProgramOrganization\\050501進出チーム一覧.xls"), GetOutPath("\\ProgramOrganization\\050501進出チーム一覧.xls"));

				exlExcelFile.Open();

				SQL_Kyogimei();
				ResultSort clsResultSort = new ResultSort(ValueSortID);
				// mRecordingUnits has to exist at this point because SortOrder(KirokuKbn) supplies
				// the record ordering for the sort.
				DataView dtvSortTable = clsResultSort.ProgramOGCyohyoShinsyutu(base.ValueDataSet.Tables[0], mRecordingUnits.SortOrder(KirokuKbn));
				// RankConv runs once on the full sorted view, before either sheet applies its
				// filter.
				RankConv(dtvSortTable);

				SQL_Kyogimei();
				DataView dvwTeamMember = SQL_TeamMember();

				OutputShinshutsuTeam(dtvSortTable, dvwTeamMember, exlExcelFile);

                // SheetAlfaer receives the same view that OutputShinshutsuTeam filtered and
                // replaces its RowFilter, so the second sheet does not inherit the first sheet's
                // filter.
                SheetAlfaer(dtvSortTable, dvwTeamMember, exlExcelFile);

				//***** シートの印刷を終了 *****
				exlExcelFile.AllSheetPrintOn();

				exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO);

				exlExcelFile = null;
				mAdvancingType = null;
				mRecordingUnits = null;

			}
			catch (System.Exception ex)
			{
				if ((exlExcelFile != null))
				{
					exlExcelFile.Dispose();
				}
				exlExcelFile = null;
				// Only the workbook is disposed here before the exception is passed on.
				throw ex;
			}
		}

		///' <summary>
		///' 帳票に出力する進出チーム一覧のみ出力
		///' </summary>
		///' <param name="dtvParamShinshutsuTeamInf">進出チーム一覧</param>
		///' <param name="dtvParamTeamMemberInf">チーム情報</param>
		///' <param name="exlParamExcelFile">Excel</param>
		///' <remarks></remarks>
		private void OutputShinshutsuTeam(DataView dtvParamShinshutsuTeamInf, DataView dtvParamTeamMemberInf, ExcelExClass exlParamExcelFile)
		{
            //メインシートを出力
			exlParamExcelFile.SheetsSelect("進出チーム一覧");
			
            // Rows with PLUS 0 are left off the main sheet; every other PLUS value is listed.
            dtvParamShinshutsuTeamInf.RowFilter = "(PLUS <> 0)";
			dtvParamShinshutsuTeamInf = MyComment_InPut(dtvParamShinshutsuTeamInf, false);

			ResultSort clsResultSort = new ResultSort(ValueSortID);

			AthleticEvents clsAthleticEvents = new AthleticEvents();

			// Track, road or walking race and long relay events are re-sorted with
			// ProgramOGZenKyogisyaSort; any other sort type keeps the order from the initial
			// ResultSort.
			switch (clsAthleticEvents.GetSortType(SyumokuKbn))
			{
				case AthleticEvents.SortType.Track:
				case AthleticEvents.SortType.RoadRaceOrWalkingRace:
				case AthleticEvents.SortType.LongRelayRace:
					dtvParamShinshutsuTeamInf.Sort = clsResultSort.ProgramOGZenKyogisyaSort(KirokuKbn);
					break;
			}

			ExcelDisplay(dtvParamShinshutsuTeamInf, dtvParamTeamMemberInf, exlParamExcelFile);
		}

		///' <summary>
		///' 帳票に出力する+αチーム一覧のみ出力
		///' </summary>
		///' <param name="dtvParamShinshutsuTeamInf">進出チーム一覧</param>
		///' <param name="dtvParamTeamMemberInf">チーム情報</param>
		///' <param name="exlParamExcelFile">Excel</param>
		///' <remarks></remarks>
		private void SheetAlfaer(DataView dtvParamShinshutsuTeamInf, DataView dtvParamTeamMemberInf, ExcelExClass exlParamExcelFile)
		{
            //「+α」シートを出力
			exlParamExcelFile.SheetsSelect("+αチーム一覧");
            // Rows with PLUS 0 or 1 are excluded, so a row with PLUS 2 appears on both sheets
            // while a row with PLUS 1 appears only on the main sheet.
            dtvParamShinshutsuTeamInf.RowFilter = "(PLUS <> 0) AND (PLUS <> 1)";
			dtvParamShinshutsuTeamInf = MyComment_InPut(dtvParamShinshutsuTeamInf, true);

			ResultSort clsResultSort = new ResultSort(ValueSortID);
			// This sheet is always sorted with ProgramOGPlusASort, whatever the event's sort type.
			dtvParamShinshutsuTeamInf.Sort = clsResultSort.ProgramOGPlusASort(KirokuKbn);

			ExcelDisplay(dtvParamShinshutsuTeamInf, dtvParamTeamMemberInf, exlParamExcelFile);
		}



		///' <summary>
		///' 各シートに共通の処理
		///' </summary>
		///' <param name="dtvParamShinshutsuTeamInf"></param>
		///' <param name="dtvParamTeamMemberInf"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		protected void ExcelDisplay(DataView dtvParamShinshutsuTeamInf, DataView dtvParamTeamMemberInf, ExcelExClass exlParamExcelFile)
		{
			var intParamRowIndex = 0;
			var intCol = 0;

			// The title block is written starting at column 19 and returns its last row and a
			// column value through intCol.
			intParamRowIndex = KyogiTitle2(19, exlParamExcelFile, out intCol);
			int intCount = dtvParamShinshutsuTeamInf.Count;

			//***** 組番号記録用 *****
			if (intCount > 0)
			{
				MyParse.TO_Int(dtvParamShinshutsuTeamInf[0]["KUMINO"]);
			}
			// The header goes two rows below the title; TitleHeader takes the row by value, so the
			// increment after it moves to the first data row.
			intParamRowIndex = intParamRowIndex + 2;
			//***** ヘッダ部 ***********
			TitleHeader(intParamRowIndex, exlParamExcelFile);

			//***** 出力配列数分件数 *****
			intParamRowIndex = intParamRowIndex + 1;

            //***** 出力 *****
			foreach (DataRowView dtrShinsyutuTeam in dtvParamShinshutsuTeamInf)
			{
				int intJyuni = MyParse.TO_Int(dtrShinsyutuTeam["JYUNI"]);
                int intRank = MyParse.TO_Int(dtrShinsyutuTeam["RANK"]);

				int intKirokuFlg = MyParse.TO_Int(dtrShinsyutuTeam["KIROKUFLG"]);
				decimal decKiroku = MyParse.TO_Decimal(dtrShinsyutuTeam["KIROKU"]);

				string strKiroku, strJyuni, strFukuSetteiComment;
				// JyuniDisplay2 turns place, rank, record flag and record into the place text, the
				// record text and a comment; when no comment comes back, the row's KIROKUCOMMENT
				// fills column 3.
				JyuniDisplay2(intJyuni, intRank, intKirokuFlg, decKiroku, out strKiroku, out strJyuni, out strFukuSetteiComment);

                if (string.IsNullOrEmpty(strFukuSetteiComment))
                {
                    strFukuSetteiComment = dtrShinsyutuTeam["KIROKUCOMMENT"].ToString();
                }

				
				ExcelWriteFormat clsFormat = new ExcelWriteFormat();

				exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
                exlParamExcelFile.Write4(intParamRowIndex, 1, strJyuni, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 3, strFukuSetteiComment, Excel.XlHAlign.xlHAlignRight);
				// TextFit is applied after writing so the comment fits its cell.
				exlParamExcelFile.TextFit(intParamRowIndex, 3);

				var NoData = false;
				// The heat name is looked up with the round the rows come from (ROUNDNO, which the
				// page sets to its previous round), because the heat listed here is the one the team came from.
				string strKumiKaisu = CommonFunctions.GetKumiMei(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, MyParse.TO_Int(dtrShinsyutuTeam["KUMINO"]), out NoData);
                exlParamExcelFile.Write4(intParamRowIndex, 5, strKumiKaisu, Excel.XlHAlign.xlHAlignRight);
				exlParamExcelFile.TextFit(intParamRowIndex, 5);

                exlParamExcelFile.Write4(intParamRowIndex, 7, MyParse.TO_Char(dtrShinsyutuTeam["LANE"]), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 9, strKiroku, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 11, MyParse.TO_Char(dtrShinsyutuTeam["KYOGISYAMEI"]), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 13, MyParse.TO_Char(dtrShinsyutuTeam["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 15, MyParse.TO_Char(dtrShinsyutuTeam["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                }
                if (IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 17, MyParse.TO_Char(dtrShinsyutuTeam["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                }

				//***** 最終ラウンド判別 *****
				if (!XmlCov.LastRoundCheck(ValueRoundNO))
				{
                    //***** 「通過」のコメント出力 *****
                    string strTuka = string.Empty;
                    int intPlus = MyParse.TO_Int(dtrShinsyutuTeam["PLUS"]);

                    // PLUS is looked up as a COMMENT_NO in m_AdvancingCommentList; when no entry
                    // matches, column 19 is written empty.
                    int index = m_AdvancingCommentList.FindIndex(info => info.COMMENT_NO == intPlus);
                    if (0 <= index)
                    {
                        strTuka = m_AdvancingCommentList[index].COMMENT_RYAKU;
                    }

                    exlParamExcelFile.Write4(intParamRowIndex, 19, strTuka, Excel.XlHAlign.xlHAlignCenter);

                    //***** 通過順位での表示フォーマットが指定されている場合はコメントに反映する *****
                    XmlCov.JyuniDisplayCov(intJyuni, out bool isSet);

                    string selectComment = strTuka;
                    string comId = CommentCov.GetCommentNo(selectComment);
                    CommentCov.CovRyaku(comId, isSet);
				}

				intParamRowIndex = intParamRowIndex + 1;
			}

			// The loop leaves the cursor one row past the last team, so it is stepped back to the
			// last written row.
			intParamRowIndex = intParamRowIndex - 1;

			intCol = intCol + 4;
            // The print area ends at the last written row and column 19, the rightmost column of
            // the header.
            exlParamExcelFile.SetPrintArea(1, intCol, intCol + 1, 1, intParamRowIndex, 19);

			//***** フッターセット *****
			string sFooterText = CommentCov.FooterText();
            // When the footer text is only the legend label "凡例 ", the left footer is cleared;
            // otherwise the text is written with the Excel footer code &07, which sets a 7-point
            // font.
            if (sFooterText.CompareTo("凡例 ") != 0)
			{
				exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
			}
			else
			{
				exlParamExcelFile.PageLeftFooder(string.Empty);
			}
		}
		///' <summary>
		///' 進出チーム組分表のヘッダの出力
		///' </summary>
		///' <param name="intParamRowIndex"></param>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void TitleHeader(int intParamRowIndex, ExcelExClass exlParamExcelFile)
		{
			// The row index is passed by value, so the caller moves past the header itself.
			var clsFormat = new ExcelWriteFormat();
			
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, clsFormat);
            exlParamExcelFile.Write4(intParamRowIndex, 1, "Rnk", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 3, "前記録", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 5, "組", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 7, "ﾚｰﾝ", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 9, "順位", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 11, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 13, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 15, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 17, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            //最終ラウンドは通過を出力しない
            if (!XmlCov.LastRoundCheck(ValueRoundNO))
            {
                exlParamExcelFile.Write4(intParamRowIndex, 19, "通過", Excel.XlHAlign.xlHAlignCenter);
			}
            // The underline runs from column 1 to column 19 even when the pass column is left
            // empty.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 19);

		}


		///' <summary>
		///' 出場チーム名をSQLより取得
		///' </summary>
		///' <returns>出場チーム名Dataview</returns>
		///' <remarks></remarks>
		protected DataView SQL_TeamMember()
		{
			// Team members are queried by tournament, event, sub number and round.
			SQL_SELa211Parameters clsParamSQl_SELa211 = new SQL_SELa211Parameters();
			clsParamSQl_SELa211.TAIKAINO = ValueTAIKAINO;
			clsParamSQl_SELa211.KYOGINO = ValueKYOGINO;
			clsParamSQl_SELa211.SUBNO = ValueSubNo;
			clsParamSQl_SELa211.ROUNDNO = ValueRoundNO;

			SQL_SELa211 clsTeamMember = PrintForProgramOrganization.ExecuteSQL_SELa211(clsParamSQl_SELa211);

			DataView dvwTeamMember = new DataView(clsTeamMember.ResultSet.Tables[0]);
			return dvwTeamMember;
		}


		#endregion

	}
}
