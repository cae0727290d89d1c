/*
 * Writes an all-teams list with the sorting and row layout inherited from C050501EXECUTE.
 * MainDataSet sorts ValueDataSet's first table, applies RankConv and MyComment_InPut, re-sorts for
 * track, road or walking race and long relay events, and passes the view to ExcelDisplay. No PLUS
 * filter is set, so rows with any PLUS value appear in the list.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{

	///' <summary>
	///' 全チーム一覧
	///' </summary>
	///' <remarks> </remarks>
	internal class C050503EXECUTE : C050501EXECUTE
	{

		#region " 変更必要な処理 "
		//以下は各クラス毎に変更が必要です。


		///' <summary>
		///' データ取得&Excel出力
		///' </summary>
		///' <remarks></remarks>
		internal void Execute()
		{
			ExcelExClass exlExcelFile = null;

			try
			{
				//***** クラスを生成 *****
				mRecordingUnits = new RecordingUnits();
				mAdvancingType = new AdvancingType();

				//***** Excel オブジェクト作成 *****
				exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\ProgramOrganization\\050503全チーム一覧.xls"), GetOutPath("\\ProgramOrganization\\050503全チーム一覧.xls"));

				exlExcelFile.Open();

				SQL_Kyogimei();

				MainDataSet(exlExcelFile);

				// EndJob is called with the report ID alone.
				exlExcelFile.EndJob(ValueCyohyoID);

				exlExcelFile = null;
				mAdvancingType = null;
				mRecordingUnits = null;
			}

			catch (Exception ex)
			{
				if ((exlExcelFile != null))
				{
					exlExcelFile.Dispose();
				}

				//***** クラスを削除 *****
				exlExcelFile = null;
				mAdvancingType = null;
				mRecordingUnits = null;
				// The workbook is disposed and the helper fields cleared before the exception is
				// passed on.
				throw ex;
			}
		}

		///' <summary>
		///' メインシート
		///' </summary>
		///' <param name="exlParamExcelFile"></param>
		///' <remarks></remarks>
		private void MainDataSet(ExcelExClass exlParamExcelFile)
		{
			ResultSort clsResultSort = new ResultSort(ValueSortID);
			DataView dtvSortTable = clsResultSort.ProgramOGCyohyoShinsyutu(ValueDataSet.Tables[0], mRecordingUnits.SortOrder(KirokuKbn));
			RankConv(dtvSortTable);

			//***** チームメンバー *****
			DataView dvwTeamMember = SQL_TeamMember();

			// No RowFilter is set before this call, so every sorted row goes through
			// MyComment_InPut and into the list.
			dtvSortTable = MyComment_InPut(dtvSortTable, false);
			
            AthleticEvents clsAthleticEvents = new AthleticEvents();

			switch (clsAthleticEvents.GetSortType(SyumokuKbn))
			{
				case AthleticEvents.SortType.Track:
				case AthleticEvents.SortType.RoadRaceOrWalkingRace:
				case AthleticEvents.SortType.LongRelayRace:
					dtvSortTable.Sort = clsResultSort.ProgramOGZenKyogisyaSort(KirokuKbn);
					break;
			}

			// No sheet is selected here, unlike the parent's two sheet writers, so ExcelDisplay
			// writes to whichever sheet is active after Open.
			ExcelDisplay(dtvSortTable, dvwTeamMember, exlParamExcelFile);
		}

		#endregion

	}
}
