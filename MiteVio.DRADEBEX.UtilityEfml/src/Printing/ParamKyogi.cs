/*
 * Gathers the settings for one printed report: TaikaiNo, KyogiNo, SubNo, the report kind, output
 * destinations, display flags and a list of ROUNDNO/KUMINO/LAPNO selections. It then picks the
 * matching generator class and runs it. Callers set properties, call SetPrintType and add
 * selections with FilterItems before calling CyohyoExecute. CyohyoExecute reads the event's
 * SYUMOKUKUBUN from the database and classifies it through AthleticEvents. For combined events, a
 * second query finds the component event and classifies that. Each private C06xx method turns the
 * shared FilterList into a filter string such as "(ROUNDNO = 1 AND KUMINO = 2) OR (ROUNDNO = 3)"
 * and passes it, with the stored settings, to a generator's EXECUTE. EkidenTable holds the same
 * selections as rows for the road race and long relay result generators.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	/// <summary>
	/// An instance keeps its selections across calls. Nothing in this class removes entries from
	/// FilterList or EkidenTable, so each FilterItems call adds to what earlier calls built.
	/// </summary>
	internal class ParamKyogi
    {
        // 帳票用項目の印刷対象指定
        internal enum ItemsPrintRound
        {
            /// <summary>
            /// Read only by the CreateRowFilter overload that takes an ItemsPrintRound. NonFinal
            /// drops FilterList entries whose RoundNo equals RoundCode.GetCode("Final"), and Final
            /// keeps only those entries.
            /// </summary>
            NonFinal = 1,
            Final = 2
        }
        /// <summary>
        /// The numeric values match the integers CovPrintType accepts, and there is no member for
        /// 6. ResultList and ResultList_Eng share one branch in CyohyoExecute. The result
        /// generators receive the value as an int through Convert.ToInt32, so they see 2 or 7 and
        /// that is the only difference between the two.
        /// </summary>
        internal enum ItemsPrintType
        {
            ProgramList = 1
            , ResultList = 2
            , RollCallList = 3
            , RankingList = 4
            , MemorySheet = 5
            , ResultList_Eng = 7
            , WindSheet = 8
        }

        // データ集合を使って印刷する場合の設定項目
        protected int TaikaiNo;
        /// <summary>
        /// TaikaiNo, KyogiNo and SubNo start as int.MinValue in the constructor. CheckKyogi
        /// compares all three. GetSyumokuKbn queries by TaikaiNo and KyogiNo only, while
        /// GetSyumokuKbnKonsei also passes SubNo. Every generator receives all three.
        /// </summary>
        protected int KyogiNo;
        protected int SubNo;
        /// <summary>
        /// Assigned only through SetPrintType. Until that call it holds the enum default 0, which
        /// matches no case in CyohyoExecute's switch, so nothing would be printed.
        /// </summary>
        protected ParamKyogi.ItemsPrintType PrintType;
        /// <summary>
        /// CyohyoExecute does not read this field or SyumokuKbn_Konseikyogi. It fetches the codes
        /// from the database on every call through GetSyumokuKbn and GetSyumokuKbnKonsei.
        /// </summary>
        protected int SyumokuKbn;
        protected int SyumokuKbn_Konseikyogi;   // 混成競技の構成競技の種目区分
        /// <summary>
        /// Passed as prflg to every generator this class creates, whatever the report kind.
        /// </summary>
        protected BaseInfo.prFlgItem OutputPattern;
        /// <summary>
        /// Passed as HtmlOutputPath only to the result-list generators and to the high jump program
        /// list generator (C060302). The other program lists, roll calls, rankings, memory sheets
        /// and wind sheets do not get it.
        /// </summary>
        protected string OutputPath;
        /// <summary>
        /// The three AllOutput values and ExcelOutputPath are forwarded unchanged to the
        /// program-list and result-list generators. Roll call, ranking, memory sheet and wind sheet
        /// generators do not receive them.
        /// </summary>
        protected string AllOutputFileName;
        protected string AllOutputPath;
        protected bool AllOutputFlg;
        protected string ExcelOutputPath;

        internal int TAIKAINO
        {
            get { return this.TaikaiNo; }
            set { this.TaikaiNo = value; }
        }
        internal int KYOGINO
        {
            get { return this.KyogiNo; }
            set { this.KyogiNo = value; }
        }
        internal int SUBNO
        {
            get { return this.SubNo; }
            set { this.SubNo = value; }
        }
        internal int SYUMOKUKUBUN
        {
            get { return this.SyumokuKbn; }
            set { this.SyumokuKbn = value; }
        }
        internal int SYUMOKUKUBUNKONSEIKYOGI
        {
            get { return this.SyumokuKbn_Konseikyogi; }
            set { this.SyumokuKbn_Konseikyogi = value; }
        }
        /// <summary>
        /// This property and HtmlOutputPath, AllProgramResultOutputLastFlg and ExcelOutputSavePath
        /// are write-only, so their values are read back only inside this class when generators are
        /// built.
        /// </summary>
        internal BaseInfo.prFlgItem PrintFLG
		{
			set { this.OutputPattern = value; }
		}
		internal string HtmlOutputPath
		{
			set { this.OutputPath = value; }
		}
		internal string AllProgramResultFileName
        {
            get { return this.AllOutputFileName; }
            set { this.AllOutputFileName = value; }
        }
        internal string AllProgramResultOutputPath
        {
            get { return this.AllOutputPath; }
            set { this.AllOutputPath = value; }
        }
        internal bool AllProgramResultOutputLastFlg
        {
            set { this.AllOutputFlg = value; }
        }
        internal string ExcelOutputSavePath
        {
            set { this.ExcelOutputPath = value; }
        }
        
        // データテーブルを使って印刷する場合の設定項目
        // データテーブルは複数必要 EkidenTABLE など一件で終了しない場合
        internal System.Data.DataTable EkidenTable = new DataTable();
        /// <summary>
        /// One selection added by FilterItems. int.MinValue in any field means "no condition on
        /// this column", and the filter builders skip such a field. FilterItems(RoundNo) relies on
        /// this to select a whole round.
        /// </summary>
        private struct FilterRow
        {
            internal int RoundNo;
            internal int KumiNo;
            internal int LapNo;
        }
        /// <summary>
        /// The source of every filter string. Insertion order becomes the order of the OR terms,
        /// and repeated entries are kept as repeated terms.
        /// </summary>
        List<ParamKyogi.FilterRow> FilterList;

        // 記録単位
        protected int KirokuTani;
        
        /// <summary>
        /// Forwarded as KirokuTani to the track and relay result generators, the combined-event
        /// track result generators, and the C061801 and C061802 ranking generators. The combined
        /// ranking (C061803) and all program lists do not receive it.
        /// </summary>
        internal int KirokuTaniKind
        {
            get { return this.KirokuTani; }
            set { this.KirokuTani = value; }
        }

        // 種目混合総合
        protected int MixedTotalFlg;

        internal int MixedTotaleFlgKind
        {
            get { return this.MixedTotalFlg; }
            set { this.MixedTotalFlg = value; }
        }

        protected bool KaiteiFlg;
        /// <summary>
        /// This flag and REPRINT_FLG, TUKA_NONDISP_FLG and PRINTOBSERVER_FLG are forwarded only by
        /// C0609ResultListTrack and C0610ResultListRelay, as Kaitei, RePrint, TukaInfoNonDispFlg
        /// and PrintObserverFlg. Other result generators never see them.
        /// </summary>
        internal bool KAITEI_FLG
        {
            get { return this.KaiteiFlg; }
            set { this.KaiteiFlg = value; }
        }

        // リプリント
        protected bool rePrintFlg;
        internal bool REPRINT_FLG
        {
            get { return this.rePrintFlg; }
            set { this.rePrintFlg = value; }
        }

        // 通過情報 非表示設定
        protected bool tukaInfoNonDispFlg;
        internal bool TUKA_NONDISP_FLG
        {
            get { return this.tukaInfoNonDispFlg; }
            set { this.tukaInfoNonDispFlg = value; }
        }
        
        // 役員表示
        protected bool printObserverFlg;
        internal bool PRINTOBSERVER_FLG
        {
            get { return this.printObserverFlg; }
            set { this.printObserverFlg = value; }
        }

		/// <summary>
		/// Sets the three identifying numbers to int.MinValue as "not assigned" markers. Until they
		/// are set, CheckKyogi matches only arguments that are int.MinValue too, and the lookup
		/// queries receive int.MinValue. It then creates the empty selection list and the
		/// EkidenTable columns.
		/// </summary>
		internal ParamKyogi()
		{
			try
			{
				TaikaiNo = int.MinValue;
				KyogiNo = int.MinValue;
				SubNo = int.MinValue;
				FilterList = new List<ParamKyogi.FilterRow>();
				
                // The columns must exist before FilterItems writes ROUNDNO, KUMINO and LAPNO into
                // a new row, because DataRow's string indexer throws for an unknown column name.
                MakeEkidenTable();
			}
			catch( Exception e )
			{
				throw e;
			}
		}

        /// <summary>
        /// Adds three Int32 columns named after the FilterRow fields; Type.GetType("System.Int32")
        /// gives the same type as typeof(int). The constructor is the only caller. A second call on
        /// the same table would fail, because DataTable rejects a duplicate column name.
        /// </summary>
        private void MakeEkidenTable()
        {
            DataColumn RecordColumn1 = new DataColumn();
            RecordColumn1.DataType = System.Type.GetType("System.Int32");
            RecordColumn1.ColumnName = "ROUNDNO";
            EkidenTable.Columns.Add(RecordColumn1);

            DataColumn RecordColumn2 = new DataColumn();
            RecordColumn2.DataType = System.Type.GetType("System.Int32");
            RecordColumn2.ColumnName = "KUMINO";
            EkidenTable.Columns.Add(RecordColumn2);
            
            DataColumn RecordColumn3 = new DataColumn();
            RecordColumn3.DataType = System.Type.GetType("System.Int32");
            RecordColumn3.ColumnName = "LAPNO";
            EkidenTable.Columns.Add(RecordColumn3);
        }

        /// <summary>
        /// Selects a whole round. KumiNo and LapNo are stored as int.MinValue, so every filter
        /// built from this entry contains only a ROUNDNO condition.
        /// </summary>
        internal void FilterItems(int RoundNo)
        {
            FilterItems(RoundNo, int.MinValue, int.MinValue);
        }
        /// <summary>
        /// Writes the same three values to FilterList and to a new EkidenTable row, so the nth list
        /// entry and the nth table row always match. Duplicates are not checked: two identical
        /// calls give a repeated OR term and two identical rows. The int.MinValue markers go into
        /// the table as ordinary integers.
        /// </summary>
        internal void FilterItems(int RoundNo, int KumiNo, int LapNo)
        {
            ParamKyogi.FilterRow FilterRow;

            FilterRow.RoundNo = RoundNo;
            FilterRow.KumiNo = KumiNo;
            FilterRow.LapNo = LapNo;
            FilterList.Add(FilterRow);

			// NewRow only creates a row with the table's schema. The row is not part of
			// EkidenTable until Rows.Add is called.
			DataRow RecWtkRoadRace = this.EkidenTable.NewRow();
			RecWtkRoadRace["ROUNDNO"] = RoundNo;
			RecWtkRoadRace["KUMINO"] = KumiNo;
			RecWtkRoadRace["LAPNO"] = LapNo;
			this.EkidenTable.Rows.Add(RecWtkRoadRace);
        }

    	/// <summary>
    	/// Returns true only when all four stored values equal the arguments. ParamPrintType first
    	/// goes through CovPrintType, so an undefined code such as 6 throws instead of returning
    	/// false. Example: with stored values (10, 3, 1, ResultList), the arguments (10, 3, 1, 2)
    	/// give true and (10, 3, 1, 7) give false, because 7 maps to ResultList_Eng.
    	/// </summary>
    	internal bool CheckKyogi(int ParamTaikaiNo, int ParamKyogiNo, int ParamSubNo, int ParamPrintType)
    	{
    		if(TaikaiNo == ParamTaikaiNo
    		   && KyogiNo == ParamKyogiNo
    		   && SubNo == ParamSubNo
    		   && PrintType == CovPrintType(ParamPrintType))
    		{
    			return true;
    		}
    		
    		return false;
    	}
    	
    	/// <summary>
    	/// Must run before CyohyoExecute. If the code is undefined, CovPrintType throws before the
    	/// assignment, so PrintType keeps its earlier value.
    	/// </summary>
    	internal void SetPrintType(int intParamPrintType)
    	{
    		// この呼出しは、選択条件をクリアする目的から現状のPGに対し
    		// CyohyoCheckClear が呼ばれるタイミングで呼出しを追加している。
    		
    		PrintType = CovPrintType(intParamPrintType);
    	}
    	
		/// <summary>
		/// Maps 1 to 5, 7 and 8 to the enum members with the same numbers. Any other int, including
		/// 0 and 6, throws a plain Exception whose message contains the value and whose Source is
		/// set to this method's signature.
		/// </summary>
		internal ParamKyogi.ItemsPrintType CovPrintType(int intParamPrintType)
		{
			switch(intParamPrintType)
			{
                case 1:
                    return ItemsPrintType.ProgramList;
                case 2:
                    return ItemsPrintType.ResultList;
                case 3:
                    return ItemsPrintType.RollCallList;
                case 4:
                    return ItemsPrintType.RankingList;
                case 5:
                    return ItemsPrintType.MemorySheet;
                case 7:
                    return ItemsPrintType.ResultList_Eng;
                case 8:
                    return ItemsPrintType.WindSheet;
				default:
					throw new Exception( "帳票種別(プログラムリスト/リザルトリスト/ロールコール/ランキングリスト/記録用紙)として" + "\n" + "判別できない値がありました。"+ "\n" + "帳票種別:("+ intParamPrintType.ToString() +") "){Source = "MiteVio.DRADEBEX.UtilityEfml.Printing.ParamKyogi.CovPrintType(int intParamPrintType)"}; 
			}
		}

		// 帳票実行 //
		internal void CyohyoExecute(BaseInfo.PrintingForm prfParamOutForm)
		{
			// ※プログラムリスト、種目混合総合リザルトの場合、競技データ(SYUMOKUKUBUN)の取得要
			// (1) カラムレイアウト判別に使用しているが、コードを変更し、不要化が可能。
			// (2) 混成競技以外の構成競技での参照値は、分けたコードに構成種目区分を引数にして実行するだけ。
			
			AthleticEvents AthleticEvents = new AthleticEvents();
			// GetSyumokuKbn returns int.MinValue when the event row is missing, and that value
			// then goes into the AthleticEvents classifiers. In every branch below, a
			// classification that is not listed falls through without printing anything and
			// without an error.
			int intSyumokuKbn;
			
			intSyumokuKbn = GetSyumokuKbn();
			AthleticEvents.GetId(intSyumokuKbn);
			
			// The outer switch picks the report family from PrintType. The inner switches pick a
			// generator from the event's classification. For example, ResultList with a Relay
			// event runs C0610ResultListRelay.
			switch(PrintType)
			{
                case ItemsPrintType.ProgramList:
					switch(AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
					{
						case AthleticEvents.ChyohyoTYPE.Track:							C0601ProgramListTrack(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.Relay:							C0602ProgramListRelay(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.JumpOfHeight:					C0603ProgramListJumpOfHeight(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.JumpOfLength:					C0604ProgramListJumpOfLength(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.Throwing:						C0605ProgramListThrowing(prfParamOutForm); break;
						// A combined event has no generator of its own. intSyumokuKbn is replaced
						// with the component event's code, found through SubNo, and classified
						// again. Only Track, JumpOfHeight, JumpOfLength and Throwing components
						// are handled, so any other component classification prints nothing.
						case AthleticEvents.ChyohyoTYPE.Mixed:							
                            intSyumokuKbn = GetSyumokuKbnKonsei(AthleticEvents);
							switch(AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
							{
								case AthleticEvents.ChyohyoTYPE.Track:						C0606ProgramListMixedInTrack(prfParamOutForm); break;
								case AthleticEvents.ChyohyoTYPE.JumpOfHeight:				C0606ProgramListMixedInJumpOfHeight(prfParamOutForm); break;
								case AthleticEvents.ChyohyoTYPE.JumpOfLength:				C0606ProgramListMixedInJumpOfLength(prfParamOutForm); break;
								case AthleticEvents.ChyohyoTYPE.Throwing:					C0606ProgramListMixedInThrowing(prfParamOutForm); break;
							}
							break;
						case AthleticEvents.ChyohyoTYPE.RoadRaceOrWalkingRace:				C0607ProgramListRoadRaceOrWalkingRace(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.LongRelayRace:						C0607ProgramListLongRelayRace(prfParamOutForm); break;
					}
					break;

                // Both result kinds use the same generator methods. They differ only in the
                // PrintType integer (2 or 7) that those methods forward.
                case ItemsPrintType.ResultList:
                case ItemsPrintType.ResultList_Eng:
					switch(AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
					{
						case AthleticEvents.ChyohyoTYPE.Track:							C0609ResultListTrack(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.Relay:							C0610ResultListRelay(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.JumpOfHeight:					C0611ResultListJumpOfHeight(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.JumpOfLength:					C0612ResultListJumpOfLength(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.Throwing:						C0613ResultListThrowing(prfParamOutForm); break;
						// Same resolution as the program list: the component's code replaces
						// intSyumokuKbn, and only the four listed component classifications print.
						case AthleticEvents.ChyohyoTYPE.Mixed:
                            intSyumokuKbn = GetSyumokuKbnKonsei(AthleticEvents);
							switch(AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
							{
								case AthleticEvents.ChyohyoTYPE.Track:						C0614ResultListMixedInTrack(prfParamOutForm); break;
								case AthleticEvents.ChyohyoTYPE.JumpOfHeight:				C0614ResultListMixedInJumpOfHeight(prfParamOutForm); break;
								case AthleticEvents.ChyohyoTYPE.JumpOfLength:				C0614ResultListMixedInJumpOfLength(prfParamOutForm); break;
								case AthleticEvents.ChyohyoTYPE.Throwing:					C0614ResultListMixedInThrowing(prfParamOutForm); break;
							}
							break;
						case AthleticEvents.ChyohyoTYPE.RoadRaceOrWalkingRace:				C0615ResultListRoadRaceOrWalkingRace(prfParamOutForm); break;
						case AthleticEvents.ChyohyoTYPE.LongRelayRace:						C0616ResultListLongRelayRace(prfParamOutForm); break;
					}
					break;

                // Roll call and ranking lists use their own classifiers, GetRollCallCyohyo and
                // GetRankingListCyohyo. They are not passed prfParamOutForm, and there is no
                // combined-event component lookup here.
                case ItemsPrintType.RollCallList:
					switch(AthleticEvents.GetRollCallCyohyo(intSyumokuKbn))
					{
						case AthleticEvents.RollCallCyohyo.KYOGISYA:					C0621RollCallList(); break;
						case AthleticEvents.RollCallCyohyo.TEAMRELAY:					C0621RollCallListRelay(); break;
						case AthleticEvents.RollCallCyohyo.TEAMEKIDEN:					C0621RollCallListLongRelayRace(); break;
					}
					break;

                // The MIXED ranking case is decided by GetRankingListCyohyo on the event's own
                // code, so the whole combined event is ranked rather than one component.
                case ItemsPrintType.RankingList:
					switch(AthleticEvents.GetRankingListCyohyo(intSyumokuKbn))
					{
						case AthleticEvents.RankingListCyohyo.KYOGISYA:					C0618RankingList(); break;
						case AthleticEvents.RankingListCyohyo.TEAM:						C0618RankingListRelay(); break;
						case AthleticEvents.RankingListCyohyo.MIXED:					C0618RankingListMixed(); break;
					}
					break;
				
                // Memory sheets exist only for field events. Track, Relay, road race and long
                // relay classifications print nothing. A combined event prints a sheet only when
                // its component is a jump or a throw.
                case ItemsPrintType.MemorySheet:
					switch(AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
					{
						case AthleticEvents.ChyohyoTYPE.JumpOfHeight:					C0622MemorySheetJumpOfHeight(); break;
						case AthleticEvents.ChyohyoTYPE.JumpOfLength:					C0622MemorySheetJumpOfLength(); break;
						case AthleticEvents.ChyohyoTYPE.Throwing:						C0622MemorySheetThrowing(); break;
						case AthleticEvents.ChyohyoTYPE.Mixed:							
                            intSyumokuKbn = GetSyumokuKbnKonsei(AthleticEvents);
							switch(AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
							{
                                case AthleticEvents.ChyohyoTYPE.JumpOfHeight:					C0622MemorySheetJumpOfHeight(); break;
                                case AthleticEvents.ChyohyoTYPE.JumpOfLength:					C0622MemorySheetJumpOfLength(); break;
                                case AthleticEvents.ChyohyoTYPE.Throwing:						C0622MemorySheetThrowing(); break;
							}
							break;
					}
					break;
					
                // Only JumpOfLength, either directly or as the component of a combined event,
                // leads to a wind sheet, through C0622WindSheetJumpOfHeight. Every other
                // classification prints nothing.
                case ItemsPrintType.WindSheet:
                    switch (AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
                    {
                        case AthleticEvents.ChyohyoTYPE.JumpOfLength: C0622WindSheetJumpOfHeight(); break;
                        case AthleticEvents.ChyohyoTYPE.Mixed:
                            intSyumokuKbn = GetSyumokuKbnKonsei(AthleticEvents);
                            switch (AthleticEvents.GetChyohyoTYPE(intSyumokuKbn))
                            {
                                case AthleticEvents.ChyohyoTYPE.JumpOfLength: C0622WindSheetJumpOfHeight(); break;
                            }
                            break;
                    }
					break;
			}
		}

		/// <summary>
		/// Builds two filters in one pass. RoundKumiFilter gets a ROUNDNO/KUMINO term for every
		/// entry. LapFilter gets a ROUNDNO/KUMINO/LAPNO term only for entries with LapNo greater
		/// than 0, so int.MinValue, 0 and negative laps are left out. Example: entries (1,2,3) and
		/// (1,4,MinValue) give RoundKumiFilter "(ROUNDNO = 1 AND KUMINO = 2) OR (ROUNDNO = 1 AND
		/// KUMINO = 4)" and LapFilter "(ROUNDNO = 1 AND KUMINO = 2 AND LAPNO = 3)".
		/// </summary>
		private void CreateRowFilterByLapMitayo(out string RoundKumiFilter, out string LapFilter)
		{
			// Both outputs start empty. With an empty FilterList, or no positive LapNo, the
			// corresponding output stays string.Empty.
			RoundKumiFilter = string.Empty;
			LapFilter = string.Empty;
			
			for(int intFilterCount=0; intFilterCount < FilterList.Count; intFilterCount++)
			{
				//ROUNDNO、KUMINO を組み合わせた条件を定義。
				CreateFilterItem(FilterList[intFilterCount], true, true, false, ref RoundKumiFilter);
        		if(0 < FilterList[intFilterCount].LapNo)
				{
					 CreateFilterItem(FilterList[intFilterCount], true, true, true, ref LapFilter);
				}
			}
		}

		/// <summary>
		/// ORs together the per-entry terms from CreateFilterItem, and the three flags choose which
		/// columns go into each term. It returns string.Empty when FilterList is empty or when
		/// every entry's chosen fields are int.MinValue. Most callers treat that result as "print
		/// nothing".
		/// </summary>
		private string CreateRowFilter(bool FilterRound, bool FilterKumi, bool FilterLap)
		{
			string RowFilter = string.Empty;
			for(int FilterCount=0; FilterCount < FilterList.Count; FilterCount++)
			{
				CreateFilterItem(FilterList[FilterCount], FilterRound, FilterKumi, FilterLap, ref RowFilter);
			}
			return RowFilter;
		}
		
		/// <summary>
		/// ANDs each enabled field that is not int.MinValue, wraps the result in parentheses and
		/// appends it to RowFilter with OR. An entry that contributes no field adds nothing, so no
		/// empty "()" appears. Example: (2, MinValue, 5) with all flags set, appended to "(ROUNDNO
		/// = 1)", gives "(ROUNDNO = 1) OR (ROUNDNO = 2 AND LAPNO = 5)".
		/// </summary>
		private void CreateFilterItem(ParamKyogi.FilterRow FilterItem, bool FilterRound, bool FilterKumi, bool FilterLap, ref string RowFilter)
		{
			string TmpFilter = string.Empty;

			if(FilterRound && int.MinValue < FilterItem.RoundNo)
			{
				// The separator is added only after a first condition exists, so a term never
				// starts with AND.
				if(0 < TmpFilter.Length)	TmpFilter = TmpFilter + " AND ";
				TmpFilter = TmpFilter+"ROUNDNO = "+FilterItem.RoundNo.ToString();
			}
			if(FilterKumi && int.MinValue < FilterItem.KumiNo)
			{
				if(0 < TmpFilter.Length)	TmpFilter = TmpFilter + " AND ";
				TmpFilter = TmpFilter+"KUMINO = "+FilterItem.KumiNo.ToString();
			}
			if(FilterLap && int.MinValue < FilterItem.LapNo)
			{
				if(0 < TmpFilter.Length)	TmpFilter = TmpFilter + " AND ";
				TmpFilter = TmpFilter+"LAPNO = "+FilterItem.LapNo.ToString();
			}
			if(0 < TmpFilter.Length)
			{
				// The OR is added only when RowFilter already holds a term, so the result never
				// starts with OR, even when earlier entries contributed nothing.
				if(0 < RowFilter.Length) RowFilter = RowFilter + " OR ";
				RowFilter = RowFilter + "(" + TmpFilter + ")";
			}
		}

		/// <summary>
		/// Builds terms the same way as CreateFilterItem, but inline, and first screens each entry
		/// by round. For every entry it looks up the code RoundCode.GetCode("Final"). NonFinal
		/// skips entries whose RoundNo equals that code, and Final skips all other entries.
		/// Example: if the code is F, then rounds F and 1 with NonFinal and the round flag give
		/// "(ROUNDNO = 1)".
		/// </summary>
		private string CreateRowFilter(bool FilterRound, bool FilterKumi, bool FilterLap, ParamKyogi.ItemsPrintRound Final)
		{
			string RowFilter = string.Empty;
			for(int FilterCount=0; FilterCount < FilterList.Count; FilterCount++)
			{
				string TmpFilter = string.Empty;
				RoundCode RoundCode = new RoundCode();
				int intRoundCode = RoundCode.GetCode("Final");
				// int.Parse(RoundNo.ToString()) gives back the same integer RoundNo, so this
				// compares the round code directly. An int.MinValue round never equals the final
				// code, so NonFinal keeps it and Final drops it.
				if(Final == ParamKyogi.ItemsPrintRound.NonFinal
                    && intRoundCode == int.Parse(FilterList[FilterCount].RoundNo.ToString()))
                {
                    continue;
                }
				if(Final == ParamKyogi.ItemsPrintRound.Final
                    && intRoundCode != int.Parse(FilterList[FilterCount].RoundNo.ToString()))
                {
                    continue;
                }
				if(FilterRound && int.MinValue < FilterList[FilterCount].RoundNo)
				{
					if(0 < TmpFilter.Length)	TmpFilter  += " AND ";
					TmpFilter = TmpFilter+"ROUNDNO = "+FilterList[FilterCount].RoundNo.ToString();
				}
				if(FilterKumi && int.MinValue < FilterList[FilterCount].KumiNo)
				{
					if(0 < TmpFilter.Length)	TmpFilter  += " AND ";
					TmpFilter = TmpFilter+"KUMINO = "+FilterList[FilterCount].KumiNo.ToString();
				}
				if(FilterLap && int.MinValue < FilterList[FilterCount].LapNo)
				{
					if(0 < TmpFilter.Length)	TmpFilter  += " AND ";
					TmpFilter = TmpFilter+"LAPNO = "+FilterList[FilterCount].LapNo.ToString();
				}
				if(0 < TmpFilter.Length)
				{
					if(0 < RowFilter.Length) RowFilter  += " OR ";
					RowFilter = RowFilter + "(" + TmpFilter + ")";
				}
			}
			return RowFilter;
		}

		/// <summary>
		/// Queries ExecuteSQL_SELa70a with TaikaiNo and KyogiNo and returns the first row's
		/// SYUMOKUKUBUN. If there are no rows it returns int.MinValue. SubNo plays no part, so
		/// every SubNo of one KyogiNo gets the same code.
		/// </summary>
		private int GetSyumokuKbn()
		{
		    SQL_SELa70aParameters pSQL_SELa70aParameter = new SQL_SELa70aParameters();
		    pSQL_SELa70aParameter.TAIKAINO = this.TaikaiNo;
		    pSQL_SELa70aParameter.KYOGINO = this.KyogiNo;
		    
		    SQL_SELa70a pSQL_SELa70aItem = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa70a(pSQL_SELa70aParameter);
			if(0 < pSQL_SELa70aItem.Items.Length)	return pSQL_SELa70aItem.Items[0].SYUMOKUKUBUN;
			
			return int.MinValue;
		}

		/// <summary>
		/// Called only from the combined-event branches. Adds SubNo, and
		/// AthleticEvents.GetCode("Mixed") as SYUMOKUKUBUN_KON, to the query parameters. It returns
		/// the first row's SYUMOKUKUBUN, or int.MinValue when there are no rows.
		/// </summary>
		private int GetSyumokuKbnKonsei(AthleticEvents AthleticEvents)
		{
    		SQL_SELa703Parameters pSQL_SELa703Parameter = new SQL_SELa703Parameters();
    		pSQL_SELa703Parameter.TAIKAINO = this.TaikaiNo;
    		pSQL_SELa703Parameter.KYOGINO = this.KyogiNo;
    		pSQL_SELa703Parameter.SYUMOKUNO_SUB = this.SubNo;
    		pSQL_SELa703Parameter.SYUMOKUKUBUN_KON = AthleticEvents.GetCode("Mixed");
    		
    		SQL_SELa703 pSQL_SELa703Item = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa703(pSQL_SELa703Parameter);
			if(0 < pSQL_SELa703Item.Items.Length)	return pSQL_SELa703Item.Items[0].SYUMOKUKUBUN;
			
			return int.MinValue;
		}
		
		/// <summary>
		/// Filters on ROUNDNO and KUMINO. The PrintRetusuTrack setting "1" to "4" picks one of four
		/// generators that receive identical settings, and any other value prints nothing. Unlike
		/// the field-event program lists, there is no empty-filter check. The generator receives no
		/// HtmlOutputPath, PrintType or display flags.
		/// </summary>
		private void C0601ProgramListTrack(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			switch(Utility.PrivateProFile.PrintRetusuTrack)
			{
				
				case "1":new C060101EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "2":new C060102EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "3":new C060103EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "4":new C060104EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
			}
		}
		
		/// <summary>
		/// Uses the same PrintRetusuTrack selection as the program list. These generators also
		/// receive HtmlOutputPath, the PrintType number (2 or 7), KirokuTani and the four display
		/// flags.
		/// </summary>
		private void C0609ResultListTrack(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			switch(Utility.PrivateProFile.PrintRetusuTrack)
			{
				case "1":new C060901EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
				case "2":new C060902EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
				case "3":new C060903EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
				case "4":new C060904EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
			}
		}
		
		/// <summary>
		/// Same pattern as the track program list, but driven by the PrintRetusuRelay setting.
		/// Values other than "1" to "4" print nothing.
		/// </summary>
		private void C0602ProgramListRelay(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			switch(Utility.PrivateProFile.PrintRetusuRelay)
			{
				case "1":new C060201EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "2":new C060202EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "3":new C060203EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "4":new C060204EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
			}
		}
		
		/// <summary>
		/// If PrintRelayTokusyuResult equals "1", C061005 runs with RelayKyogisyaKanaFlg true and
		/// PrintRetusuRelay is ignored. Otherwise PrintRetusuRelay chooses. "3" and "4" both create
		/// C061003 and differ only in RelayKyogisyaKanaFlg (true or false). "1" and "2" leave that
		/// flag unset.
		/// </summary>
		private void C0610ResultListRelay(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if (Utility.PrivateProFile.PrintRelayTokusyuResult.CompareTo("1") == 0)
			{
				new C061005EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, RelayKyogisyaKanaFlg=true, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE();
			}
			else
			{
					switch(Utility.PrivateProFile.PrintRetusuRelay)
				{
					case "1":new C061001EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
					case "2":new C061002EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
					case "3":new C061003EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, RelayKyogisyaKanaFlg=true, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
					case "4":new C061003EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, RelayKyogisyaKanaFlg=false, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani,Kaitei =KAITEI_FLG, RePrint=REPRINT_FLG, TukaInfoNonDispFlg=TUKA_NONDISP_FLG, PrintObserverFlg = PRINTOBSERVER_FLG}.EXECUTE(); break;
				}
			}
		}
		
		/// <summary>
		/// A single generator with no setting to choose between variants. The filter is passed even
		/// when empty. This is the only program list that receives HtmlOutputPath.
		/// </summary>
		private void C0603ProgramListJumpOfHeight(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			new C060302EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
		}
		
		/// <summary>
		/// Receives PrintType but not KirokuTani or the display flags. Like the program-list
		/// counterpart, it runs even when the filter is empty.
		/// </summary>
		private void C0611ResultListJumpOfHeight(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			new C061102EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType)}.EXECUTE();
		}
		
		/// <summary>
		/// Prints nothing when the filter is empty, that is, when no selection was added or every
		/// entry has int.MinValue for both ROUNDNO and KUMINO.
		/// </summary>
		private void C0604ProgramListJumpOfLength(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C060403EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
		}
		
		/// <summary>
		/// Runs C061203 only for a non-empty filter. C0613ResultListThrowing creates the same
		/// class.
		/// </summary>
		private void C0612ResultListJumpOfLength(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C061203EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType)}.EXECUTE();
		}
		
		/// <summary>
		/// Generator for a combined event whose component is a horizontal jump. It is skipped when
		/// the filter is empty.
		/// </summary>
		private void C0606ProgramListMixedInJumpOfLength(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C060606EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
		}
		
		/// <summary>
		/// Combined-event counterpart of C0612. It receives PrintType and is skipped when the
		/// filter is empty.
		/// </summary>
		private void C0614ResultListMixedInJumpOfLength(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C061406EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType)}.EXECUTE();
		}
		
		/// <summary>
		/// Skipped when the filter is empty. Same settings as the other field-event program lists.
		/// </summary>
		private void C0605ProgramListThrowing(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C060503EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
		}
		
		/// <summary>
		/// Creates the same C061203 class as the horizontal-jump result list, with identical
		/// settings, so the only differences come from the event data passed through TaikaiNo,
		/// KyogiNo and SubNo.
		/// </summary>
		private void C0613ResultListThrowing(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C061203EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType)}.EXECUTE();
		}
		
		/// <summary>
		/// Combined-event component throw: a separate class from the plain throw program list, and
		/// skipped when the filter is empty.
		/// </summary>
		private void C0606ProgramListMixedInThrowing(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C060607EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
		}
		
		/// <summary>
		/// Combined-event component throw result. It receives PrintType and is skipped when the
		/// filter is empty.
		/// </summary>
		private void C0614ResultListMixedInThrowing(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C061407EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType)}.EXECUTE();
		}
		
		/// <summary>
		/// Uses the same PrintRetusuTrack values as the plain track program list but selects the
		/// C0606xx generators. There is no empty-filter check.
		/// </summary>
		private void C0606ProgramListMixedInTrack(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			switch(Utility.PrivateProFile.PrintRetusuTrack)
			{
				case "1":new C060601EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "2":new C060602EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "3":new C060603EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
				case "4":new C060604EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE(); break;
			}
		}
		
		/// <summary>
		/// A single generator with no empty-filter check, like the plain high jump program list,
		/// but without HtmlOutputPath.
		/// </summary>
		private void C0606ProgramListMixedInJumpOfHeight(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			new C060605EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
		}
		
		/// <summary>
		/// Uses the PrintRetusuTrack selection. These generators receive HtmlOutputPath, PrintType
		/// and KirokuTani, but none of the four display flags that the plain track result list
		/// forwards.
		/// </summary>
		private void C0614ResultListMixedInTrack(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			switch(Utility.PrivateProFile.PrintRetusuTrack)
			{
				case "1":new C061401EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani}.EXECUTE(); break;
				case "2":new C061402EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani}.EXECUTE(); break;
				case "3":new C061403EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani}.EXECUTE(); break;
				case "4":new C061404EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType), KirokuTani=KirokuTani}.EXECUTE(); break;
			}
		}
		
		/// <summary>
		/// A single generator with no empty-filter check. It receives PrintType but not KirokuTani.
		/// </summary>
		private void C0614ResultListMixedInJumpOfHeight(BaseInfo.PrintingForm prfParamOutForm)
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			new C061405EXECUTE() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=prfParamOutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath, PrintType=System.Convert.ToInt32(PrintType)}.EXECUTE();
		}
		
		/// <summary>
		/// Skipped when the ROUNDNO/KUMINO filter is empty. The generator gets only the plain
		/// filter, not EkidenTable or a lap filter.
		/// </summary>
		private void C0607ProgramListRoadRaceOrWalkingRace(BaseInfo.PrintingForm OutForm)
		{
			try
			{
				string RowFilter = CreateRowFilter(true, true, false);
				if(RowFilter != string.Empty)	new C060701EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=OutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
			}
			catch( Exception e )
			{
				throw e;
			}
		}
		
		/// <summary>
		/// Uses the lap-aware split. RowFilter0 holds ROUNDNO/KUMINO terms for all entries, and
		/// RowFilter1 holds terms only for entries with a positive LapNo. EkidenTable goes in as
		/// GetTaskTB, with every row including int.MinValue markers. There is no empty check, so it
		/// runs even with no selections.
		/// </summary>
		private void C0615ResultListRoadRaceOrWalkingRace(BaseInfo.PrintingForm OutForm)
		{
			try
			{
				string RowFilter = string.Empty;
				string LapFilter = string.Empty;
				CreateRowFilterByLapMitayo(out RowFilter, out LapFilter);
				new C0615() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=OutForm, RowFilter0=RowFilter, RowFilter1=LapFilter, GetTaskTB=EkidenTable, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
			}
			catch( Exception e )
			{
				throw e;
			}
		}

		/// <summary>
		/// Skipped when the filter is empty. The generator does not receive EkidenTable.
		/// </summary>
		private void C0607ProgramListLongRelayRace(BaseInfo.PrintingForm OutForm)
		{
			try
			{
				string RowFilter = CreateRowFilter(true, true, false);
				if(RowFilter != string.Empty)	new C060702EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=OutForm, RowFilter0=RowFilter, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
			}
			catch( Exception e )
			{
				throw e;
			}
		}

		/// <summary>
		/// Builds the same two filters as the road race result. EkidenTable is passed as DataTable1
		/// rather than GetTaskTB. It runs even when both filters are empty.
		/// </summary>
		private void C0616ResultListLongRelayRace(BaseInfo.PrintingForm OutForm)
		{
			try
			{
				string RowFilter = string.Empty;
				string LapFilter = string.Empty;
				CreateRowFilterByLapMitayo(out RowFilter, out LapFilter);

				new C0616() {prflg=OutputPattern, HtmlOutputPath=OutputPath, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, OutputForm=OutForm, RowFilter0=RowFilter, RowFilter1=LapFilter, DataTable1=EkidenTable, AllProgramResultFileName=AllOutputFileName, AllProgramResultSavePath=AllOutputPath, AllProgramResultOutputLast=AllOutputFlg, ExcelOutputSavePath=ExcelOutputPath}.EXECUTE();
			}
			catch( Exception e )
			{
				throw e;
			}
		}

        /// <summary>
        /// Filters on ROUNDNO only, so KUMINO and LAPNO are ignored. Entries (1,2) and (1,3) give
        /// "(ROUNDNO = 1) OR (ROUNDNO = 1)". Skipped when the filter is empty, and KirokuTani is
        /// forwarded.
        /// </summary>
        private void C0618RankingList()
		{
			string RowFilter = CreateRowFilter(true, false, false);
			
			if(RowFilter != string.Empty)	new C061801EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, KirokuTani=KirokuTani, RowFilter0=RowFilter}.EXECUTE();
		}
        
		/// <summary>
		/// Same round-only filter and empty check as the individual ranking, with KirokuTani
		/// forwarded.
		/// </summary>
		private void C0618RankingListRelay()
		{
			string RowFilter = CreateRowFilter(true, false, false);
			
			if(RowFilter != string.Empty)	new C061802EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, KirokuTani=KirokuTani, RowFilter0=RowFilter}.EXECUTE();
		}

		/// <summary>
		/// Round-only filter and empty check. Unlike the other two ranking lists, KirokuTani is not
		/// forwarded.
		/// </summary>
		private void C0618RankingListMixed()
		{
			string RowFilter = CreateRowFilter(true, false, false);
			
			if(RowFilter != string.Empty)	new C061803EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=RowFilter}.EXECUTE();
		}

        /// <summary>
        /// Filters on ROUNDNO and KUMINO and is skipped when empty. Only prflg, the three
        /// identifying numbers and the filter are passed, with no output form or paths.
        /// </summary>
        private void C0621RollCallList()
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C062101EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=RowFilter}.EXECUTE();
		}
        
		/// <summary>
		/// Relay roll call with the same filter, empty check and settings as the individual roll
		/// call.
		/// </summary>
		private void C0621RollCallListRelay()
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty)	new C062102EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=RowFilter}.EXECUTE();
		}
        
        /// <summary>
        /// Long relay roll call. It uses the plain ROUNDNO/KUMINO filter, not EkidenTable or lap
        /// terms.
        /// </summary>
        private void C0621RollCallListLongRelayRace()
		{
			string RowFilter = CreateRowFilter(true, true, false);
			
			if(RowFilter != string.Empty) new C062103EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=RowFilter}.EXECUTE();
		}

		/// <summary>
		/// A single generator with no empty-filter check. Only prflg, the identifying numbers and
		/// the filter are passed.
		/// </summary>
		private void C0622MemorySheetJumpOfHeight()
		{
			string TmpRowFilter = string.Empty;
			
			TmpRowFilter = CreateRowFilter(true, true, false);

			AthleticEvents AthleticEvents = new AthleticEvents();

			new C062201EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=TmpRowFilter}.EXECUTE();
		}
		
		/// <summary>
		/// The PrintRecTop8Distance setting "1" or "2" picks the generator, and any other value
		/// prints nothing.
		/// </summary>
		private void C0622MemorySheetJumpOfLength()
		{
			string TmpRowFilter = string.Empty;
			
			TmpRowFilter = CreateRowFilter(true, true, false);
			
			AthleticEvents AthleticEvents = new AthleticEvents();

			switch(Utility.PrivateProFile.PrintRecTop8Distance)
			{
				case"1":	new C062202EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=TmpRowFilter}.EXECUTE();	break;
				case"2":	new C062203EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=TmpRowFilter}.EXECUTE();	break;
			}
		}
		
		/// <summary>
		/// The PrintRecTop8Throw setting "1" or "2" picks the generator, and any other value prints
		/// nothing.
		/// </summary>
		private void C0622MemorySheetThrowing()
		{
			string TmpRowFilter = string.Empty;
			
			TmpRowFilter = CreateRowFilter(true, true, false);

			AthleticEvents AthleticEvents = new AthleticEvents();
			
			switch(Utility.PrivateProFile.PrintRecTop8Throw)
			{
				case"1":	new C062204EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=TmpRowFilter}.EXECUTE();	break;
				case"2":	new C062205EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=TmpRowFilter}.EXECUTE();	break;
			}
		}
		
		/// <summary>
		/// Reached only from the JumpOfLength branches of the WindSheet case. It calls
		/// PRINT_EXECUTE instead of EXECUTE and runs without an empty-filter check.
		/// </summary>
		private void C0622WindSheetJumpOfHeight()
		{
			string TmpRowFilter = string.Empty;
			
			TmpRowFilter = CreateRowFilter(true, true, false);

			new C062221EXECUTE() {prflg=OutputPattern, TAIKAINO=TaikaiNo, KYOGINO=KyogiNo, SUBNO=SubNo, RowFilter0=TmpRowFilter}.PRINT_EXECUTE();
		}
	}
}
