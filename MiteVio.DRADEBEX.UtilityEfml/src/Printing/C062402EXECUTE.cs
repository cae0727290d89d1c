/*
 * Builds an Excel report listing, for each affiliation in the caller's data set, its athletes'
 * results per event of one meet, in a left and a right block on each 52-row page. EXECUTE runs the
 * steps in a fixed order: GetAllKyogiInfo fills the event list, GetMixTotalInfo the combined-event
 * totals, GetSyozokutiKyogisyaInfo the per-affiliation athlete rows, and only then are the header
 * and results written into a workbook opened from a template. GetSyozokutiKyogisyaInfo reads
 * m_KyougiInf to decide wind values for combined events, so the event list must exist first.
 * OutPutResultInfo walks affiliations and events, tracking a sheet row, a row-within-page counter
 * and a column offset, and returns the row where the unused rest of the sheet starts.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Excel = Microsoft.Office.Interop.Excel; 

using MiteVio.DRADEBEX.CoreGadgets;
using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;


using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	using Printing = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Printing;
	using RollCall = MiteVio.DRADEBEX.CoreGadgets.DataAccess.RollCall;

	/// <summary>
	/// [062400 所属／個人所属地別記録一覧]
	/// </summary>
	class C062402EXECUTE : BaseExecute
	{
		/// <summary>競技情報</summary>
		private List<KYOGI_INFO> m_KyougiInf = new List<KYOGI_INFO>();

		/// <summary>所属地別の競技者情報</summary>
		private SortedDictionary<int, List<SYOZOKUTI_KYOGIYSA_INFO>> m_ShozokuchiKyougishaInf = new SortedDictionary<int, List<SYOZOKUTI_KYOGIYSA_INFO>>();
        
        /// <summary>混成集計</summary>
		public List<MIXED_TOTAL_INFO> m_MixedTotalInf = new List<MIXED_TOTAL_INFO>();
        
        /// <summary>ラウンド番号：決勝</summary>
        private const int CS_ROUND_NO_KESSHOU = 6;

        /// <summary>ラウンド番号：タイムレース</summary>
        private const int CS_ROUND_NO_TAIMERACE = 7;

        /// <summary>記録編集クラス</summary>
        protected RecordingUnits RecordingUnits;

        #region 構造体
          /// <summary> 競技情報(クラス) </summary>
        public class KYOGI_INFO
        {
	        /// <summary>競技種目コード</summary>
	        public int KYOGI_NO{ set; get; }

	        /// <summary>競技種目名</summary>
	        public string KYOGI_MEI{ set; get; }

	        /// <summary>補助番号</summary>
	        public int SUB_NO{ set; get; }

	        /// <summary>補助名</summary>
	        public string SUB_MEI{ set; get; }

	        /// <summary>補助種目区分</summary>
	        public int SUB_SYUMOKU_KUBUN{ set; get; }

	        /// <summary>補助記録区分</summary>
	        public int SUB_KIROKU_KUBUN{ set; get; }

	        /// <summary>ラウンド番号(1～)</summary>
	        public int ROUND_NO{ set; get; }

	        /// <summary>ラウンド名称</summary>
	        public string ROUND_MEI{ set; get; }

	        /// <summary>組数</summary>
	        public int KUMISUU{ set; get; }

	        /// <summary>日付</summary>
	        public string HIDUKE{ set; get; }

	        /// <summary>全組確定フラグ(未確定の組あり:false 全組確定：true)</summary>
            public bool ALL_KUMI_KAKUTEI_FLG { set; get; }

            /// <summary>表示用文字列</summary>
            public string DISP_STR { set; get; }
        }

        /// <summary> 競技会(所属)クラス </summary>
        public class SYOZOKUTI_KYOGIYSA_INFO
        {
	        /// <summary>所属コード</summary>
	        public int SYOZOKUTI_NO{ set; get; }

	        /// <summary>所属名称(略)</summary>
	        public string SYOZOKUTI_MEI{ set; get; }

	        /// <summary>競技種目コード</summary>
	        public int KYOGI_NO{ set; get; }

	        /// <summary>補助番号</summary>
	        public int SUB_NO{ set; get; }

	        /// <summary>ラウンド番号(1～)</summary>
	        public int ROUND_NO{ set; get; }

	        /// <summary>組番号</summary>
	        public int KUMI_NO{ set; get; }

	        /// <summary>REX_EXTEND1</summary>
	        public int REX_EXTEND1{ set; get; }

	        /// <summary>組名(REX_EXTEND1=1:有効)</summary>
	        public string KUMI_MEI{ set; get; }

	        /// <summary>レーン番号</summary>
	        public int LANE_NO{ set; get; }

	        /// <summary>種目区分</summary>
	        public int SYUMOKU_KUBUN{ set; get; }
      
	        /// <summary>記録区分</summary>
	        public int KIROKU_KUBUN{ set; get; }

	        /// <summary>記録フラグ</summary>
            public int KIROKU_FLG { set; get; }

	        /// <summary>競技者コード</summary>
	        public int KYOGISYA_NO{ set; get; }
      
	        /// <summary>競技者名</summary>
	        public string KYOGISYA_MEI{ set; get; }

	        /// <summary>競技者フラグ区分</summary>
	        public int KYOGISYA_FLG{ set; get; }

	        /// <summary>オープンフラグ</summary>
	        public int OPEN_FLG{ set; get; }

            /// <summary>学年</summary>
            public string GAKUNEN { set; get; }

            /// <summary>記録</summary>
            public decimal KIROKU { set; get; }

            /// <summary>着順</summary>
	        public int JYUNI{ set; get; }

	        /// <summary>リレー並び順</summary>
	        public List<ORDER_INFO> ORDER_LIST{ set; get; }

	        /// <summary>順位フラグ</summary>
	        public int RANKING{ set; get; }

	        /// <summary>特記事項</summary>
            public string COMMENT { set; get; }

	        /// <summary>対象風速</summary>
            public string KAZE { set; get; }

	        /// <summary>得点</summary>
	        public string TOKUTEN{ set; get; }

	        /// <summary>連続記録(特記事項)</summary>
            public string REKIDAI_COMMENT { set; get; }
        }

        /// <summary>リレー並び順 クラス</summary>
        public class ORDER_INFO
        {
            /// <summary>競技者名</summary>
            public string KYOGISYA_MEI { set; get; }
            /// <summary>学年</summary>
            public string GAKUNEN { set; get; }
        }

        /// <summary>混成集計 クラス</summary>
        public class MIXED_TOTAL_INFO
        {
            /// <summary>所属コード</summary>
            public int SYOZOKUTI_NO { set; get; }

            /// <summary>所属名称(略)</summary>
            public string SYOZOKUTI_MEI { set; get; }

            /// <summary>競技種目コード</summary>
            public int KYOGI_NO { set; get; }

            /// <summary>競技種目</summary>
            public string KYOGI_MEI { set; get; }

            /// <summary>競技者コード</summary>
            public int KYOGISYA_NO { set; get; }

            /// <summary>競技者</summary>
            public string KYOGISYA_MEI { set; get; }

            /// <summary>学年</summary>
            public string GAKUNEN { set; get; }

            /// <summary>着順</summary>
            public int JYUNI { set; get; }	

            /// <summary>得点</summary>
            public int TOKUTEN { set; get; }

            /// <summary>特記事項</summary>
            public string COMMENT { set; get; }

            /// <summary>得点フラグ値</summary>
            public int TOKUTEN_FLG { set; get; }

            /// <summary>出力フラグ(true:出力済み)</summary>
            public bool OUTPUT_FLG { set; get; }
        }
        #endregion 構造体

        /// <summary>
        /// 帳票出力
        /// </summary>
        internal void EXECUTE()
		{
			// The three collection steps must run before any writing, and in this order:
			// GetSyozokutiKyogisyaInfo looks up m_KyougiInf entries, and OutPutResultInfo reads
			// all three collections plus RecordingUnits, which is only created here. exlExcelFile
			// stays null until the constructor succeeds, so a failure in the queries leaves
			// nothing for the catch block to dispose.
			ExcelExClass exlExcelFile = null;
            // Receives the row returned by OutPutResultInfo, which is either 6 (nothing written)
            // or the first row of the page after the last one used.
            int intAddrTop = 0;
			
			// Any exception from the queries or workbook calls lands in the catch below, which
			// releases the workbook and passes the exception on.
			try
			{
                //共通クラスのインスタンス化
                RecordingUnits = new RecordingUnits();
                
                //競技情報取得
                GetAllKyogiInfo();

                //混成集計情報取得
                GetMixTotalInfo();

                //所属情報取得
                GetSyozokutiKyogisyaInfo();

                //エクセルファイルのオープン
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\062400所属_個人所属地別記録一覧.xls"), GetOutPath("\\Printing\\062400所属_個人所属地別記録一覧.xls"));

                // The template is copied to the output path given to the constructor; all later
                // Write calls go to that opened workbook, so Open must come before them.
                exlExcelFile.Open();

                // タイトル
                exlExcelFile.Write(1, 15, "個人所属地別 記録一覧");


                //**********************
                //*    対象競技会情報  *
                //**********************
                OutPutTaikaiInfo(exlExcelFile);

                // Rows 1 to 4 are filled by the title and OutPutTaikaiInfo; results start at row
                // 6, and the returned value is where content ends.
                intAddrTop = OutPutResultInfo(exlExcelFile);

                // A return of 6 means no affiliation produced output; in both branches the rows
                // from the returned row onward are passed to RowsDelete, with 53253 as its second
                // argument.
                if (intAddrTop == 6)
                {
                    exlExcelFile.RowsDelete(intAddrTop, 53253);
                }
                else
                {
                    exlExcelFile.RowsDelete(intAddrTop, 53253);
                }
                // The print range ends at intAddrTop - 1, the last row of the last page used, and
                // at column 15, which is the right block's record column (7 plus the offset of 8).
                exlExcelFile.SetPrintArea(1, 5, 6, 
                                            1, intAddrTop - 1, 15);

                //シート名を設定
                exlExcelFile.SetSheetMei("6-24-2個人所属地別記録一覧");
                // Sheet name and print settings are applied before EndJob, which receives the
                // report ID and meet number held by the base class.
                exlExcelFile.AllSheetPrintOn();

                //帳票ＩＤと帳票用の競技会№を設定する。
                exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO);
				
				// Cleared once the job has ended, so the reference is no longer held; the catch
				// below only disposes when a failure happened while it was still set.
				exlExcelFile = null;
			}
			catch(Exception e)
			{
				// Releases the workbook opened earlier in the try block before the exception is
				// passed on, so a failed run does not keep it open.
				if(exlExcelFile != null)exlExcelFile.Dispose();
				exlExcelFile = null;
				throw e;
			}
		}


        /// <summary>
        /// 競技情報取得
        /// </summary>
        private void GetAllKyogiInfo()
        {
            // Fills m_KyougiInf with one entry per distinct combination of KYOGINO, SUBNO and
            // ROUNDNO in the order the query returns them; OutPutResultInfo later prints events in
            // this same order. Each further row with an existing combination increments KUMISUU
            // and can clear ALL_KUMI_KAKUTEI_FLG.
            int index = 0;
            string sMei = string.Empty;
            int nPos = 0;

            // Cleared so that a repeated call rebuilds the list instead of appending a second copy
            // of every event.
            m_KyougiInf.Clear();

            // The query is keyed only by the meet number from the base class.
            SQL_SEL0c11Parameters param = new SQL_SEL0c11Parameters();

            param.TAIKAINO = this.ValueTAIKAINO;

            SQL_SEL0c11 result = Printing.ExecuteSQL_SEL0c11(param);

            foreach (SQL_SEL0c11Unit unit in result)
            {
                // The empty-list branch and the not-found branch below build the entry in the same
                // way; FindIndex is only run once the list has content.
                if (0 < m_KyougiInf.Count)
                {
                    // Linear search for an entry with the same event, sub number and round; for
                    // example, a second row with KYOGINO 10, SUBNO 0, ROUNDNO 2 finds the entry
                    // created by the first such row.
                    index = m_KyougiInf.FindIndex(
                        delegate(KYOGI_INFO info)
                        {
                            if (info.KYOGI_NO == unit.KYOGINO && info.SUB_NO == unit.SUBNO && info.ROUND_NO == unit.ROUNDNO)
                            {
                                return true;
                            }
                            return false;
                        }
                        );

                    // No entry yet for this key, so a new one is built from this row.
                    if(index < 0)
                    {
                        sMei = unit.KYOGIMEI;
                        // Everything from the first "(" on is dropped, but only when it is not the
                        // first character: "abc(x)" becomes "abc", while "(x)" and a name without
                        // "(" stay unchanged. KYOGIMEI must not be null, since IndexOf is called
                        // on it.
                        nPos = sMei.IndexOf("(");
                        if (0 < nPos)
                        {
                            sMei = sMei.Remove(nPos);
                        }

                        // The sub name is trimmed the same way; SUBMEI must also be non-null for
                        // IndexOf.
                        string strSubMei = unit.SUBMEI;
                        nPos = strSubMei.IndexOf("(");
                        if (0 < nPos)
                        {
                            strSubMei = strSubMei.Remove(nPos);
                        }

                        KYOGI_INFO info = new KYOGI_INFO();
                        info.KYOGI_NO           = unit.KYOGINO;
                        info.KYOGI_MEI          = sMei;
                        info.SUB_NO             = unit.SUBNO;
                        info.SUB_MEI            = strSubMei;
                        info.SUB_SYUMOKU_KUBUN  = unit.SUBSYUMOKUKUBUN;
                        info.SUB_KIROKU_KUBUN   = unit.SUBKIROKUKUBUN;
                        info.ROUND_NO           = unit.ROUNDNO;
                        info.ROUND_MEI          = unit.ROUNDMEI;
                        // Starts at 1 because this row itself is the first one counted for the
                        // key.
                        info.KUMISUU            = 1;
                        // Keeps characters 4 to 7 of HIDUKE, so the value must be at least eight
                        // characters long or Substring throws; for "abcdefgh" the result is
                        // "efgh".
                        info.HIDUKE             = unit.HIDUKE.Substring(4, 4);

                        // Starts as all confirmed and is cleared by any row whose KYOGIFLG is not
                        // 1, here or in the later rows for the same key.
                        info.ALL_KUMI_KAKUTEI_FLG = true;
                        if (unit.KYOGIFLG != 1)
                        {
                            info.ALL_KUMI_KAKUTEI_FLG = false;
                        }

                        // Heading text printed above the event's rows: with no sub number the
                        // round name is used, otherwise the sub name, each joined by full-width
                        // spaces; Insert(2, "/") turns "efgh" into "ef/gh".
                        if (info.SUB_NO == 0)
                        {
                            info.DISP_STR = info.KYOGI_MEI + "　" + info.ROUND_MEI + "　" + info.HIDUKE.Insert(2, "/");
                        }
                        else
                        {
                            info.DISP_STR = info.KYOGI_MEI + "　" + info.SUB_MEI + "　" + info.HIDUKE.Insert(2, "/");
                        }
                        m_KyougiInf.Add(info);
                    }
                    else
                    {
                        // A repeated key only updates state: any row with KYOGIFLG other than 1
                        // clears the flag for good, and the count grows by one. Rows with flags 1,
                        // 0, 1 leave KUMISUU at 3 and ALL_KUMI_KAKUTEI_FLG false.
                        if (unit.KYOGIFLG != 1)
                        {
                            m_KyougiInf[index].ALL_KUMI_KAKUTEI_FLG = false;
                        }
                        m_KyougiInf[index].KUMISUU++;
                    }
                }
                else
                {
                    // First row of the result: same trimming, date cut and heading as for a new
                    // key above.
                    sMei = unit.KYOGIMEI;
                    nPos = sMei.IndexOf("(");
                    if (0 < nPos)
                    {
                        sMei = sMei.Remove(nPos);
                    }

                    string sSubMei = unit.SUBMEI;
                    nPos = sSubMei.IndexOf("(");
                    if (0 < nPos)
                    {
                        sSubMei = sSubMei.Remove(nPos);
                    }


                    KYOGI_INFO info = new KYOGI_INFO();
                    info.KYOGI_NO           = unit.KYOGINO;
                    info.KYOGI_MEI          = sMei;
                    info.SUB_NO             = unit.SUBNO;
                    info.SUB_MEI            = sSubMei;
                    info.SUB_SYUMOKU_KUBUN  = unit.SUBSYUMOKUKUBUN;
                    info.SUB_KIROKU_KUBUN   = unit.SUBKIROKUKUBUN;
                    info.ROUND_NO           = unit.ROUNDNO;
                    info.ROUND_MEI          = unit.ROUNDMEI;
                    info.KUMISUU            = 1;
                    info.HIDUKE             = unit.HIDUKE.Substring(4, 4);

                    info.ALL_KUMI_KAKUTEI_FLG = true;
                    if (unit.KYOGIFLG != 1)
                    {
                        info.ALL_KUMI_KAKUTEI_FLG = false;
                    }

                    if (info.SUB_NO == 0)
                    {
                        info.DISP_STR = info.KYOGI_MEI + "　" + info.ROUND_MEI + "　" + info.HIDUKE.Insert(2, "/");
                    }
                    else
                    {
                        info.DISP_STR = info.KYOGI_MEI + "　" + info.SUB_MEI + "　" + info.HIDUKE.Insert(2, "/");
                    }
                    m_KyougiInf.Add(info);
                }
            }
        }

        /// <summary>
        /// 混成集計情報取得
        /// </summary>
        private void GetMixTotalInfo()
        {
            // Fills m_MixedTotalInf with one entry per row of the combined-event query, running
            // one extra query per row for the event's periods and one per listed comment code.
            // OutPutResultInfo prints these entries under the first confirmed round of the
            // matching event and affiliation, and marks each one printed.
            m_MixedTotalInf.Clear();

            SQL_SEL0c14Parameters param = new SQL_SEL0c14Parameters();

            param.TAIKAINO = this.ValueTAIKAINO;

            // Each row carries affiliation, event, athlete, grade, place, points and a
            // comma-separated comment code list.
            SQL_SEL0c14 result = Printing.ExecuteSQL_SEL0c14(param);

            foreach (SQL_SEL0c14Unit unit in result)
            {
                // Starts from the event name as returned; unlike GetAllKyogiInfo, no "(" trimming
                // is done here.
                string KyougiMei = unit.KYOGIMEI;

                SQL_SEL0c15Parameters param2 = new SQL_SEL0c15Parameters();
                param2.TAIKAINO = this.ValueTAIKAINO;
                param2.KYOGINO  = unit.KYOGINO;
                // Runs once per total row, even when several rows share the same event number, and
                // each period row adds one range to the name.
                SQL_SEL0c15 result2 = Printing.ExecuteSQL_SEL0c15(param2);

                foreach (SQL_SEL0c15Unit unit2 in result2)
                {
                    // The trimmed values are written back into unit2; KAISI and SYURYO must be at
                    // least eight characters long.
                    unit2.KAISI = unit2.KAISI.Substring(4, 4);

                    unit2.SYURYO = unit2.SYURYO.Substring(4, 4);

                    KyougiMei = KyougiMei + "　" + unit2.KAISI.Insert(2, "/") + " ～ " + unit2.SYURYO.Insert(2, "/");
                }

                MIXED_TOTAL_INFO task = new MIXED_TOTAL_INFO();

                // Points and their flag are copied as numbers; the output shows points only when
                // TOKUTEN is nonzero.
                task.SYOZOKUTI_NO   = unit.SYOZOKUTINO;
                task.SYOZOKUTI_MEI  = unit.SYOZOKUTIMEI;
                task.KYOGI_NO       = unit.KYOGINO; 
                task.KYOGI_MEI      = KyougiMei;
                task.KYOGISYA_NO    = unit.KYOGISYANO;
                task.KYOGISYA_MEI   = unit.KYOGISYAMEI;
                task.GAKUNEN        = unit.GAKUNEN;
                task.JYUNI          = unit.JYUNI;
                task.TOKUTEN        = unit.TOKUTEN;
                task.TOKUTEN_FLG    = unit.TOKUTENFLG;
                
                //特記事項補足
                if (false == string.IsNullOrEmpty(unit.RCOMMENT))
                {
                    // RCOMMENT holds comment numbers separated by commas; each piece must parse as
                    // an integer, or Convert.ToInt32 throws FormatException.
                    string[] strArray = unit.RCOMMENT.Split(',');
                    foreach (string stCOMMENTNO in strArray)
                    { 
                        SQL_SELb712Parameters param3 = new SQL_SELb712Parameters();
                        param3.COMMENTNO = Convert.ToInt32(stCOMMENTNO);

                        SQL_SELb712 result3 = Printing.ExecuteSQL_SELb712(param3);
                        // Only the first row of the lookup is used, and the lookup must return at
                        // least one row, or the indexer fails.
                        SQL_SELb712Unit unit3 = result3[0];

                        //失格
                        if (MissionSettings["Disqualification"]["Comment"].Value.ToString().Equals(unit3.COMMENTRYAKU))
                        {
                            // For the first text added, the comment is set and the loop moves to
                            // the next code, so the "記録無し" test below is not checked for this same
                            // code.
                            if (null == task.COMMENT)
                            {
                                task.COMMENT = "失格";
                                continue;
                            }
                            else
                            {
                                // A non-null but empty comment gets no leading comma; otherwise
                                // texts are joined, e.g. codes matching both settings in turn give
                                // "失格,記録無し".
                                if (0 < task.COMMENT.Length)
                                {
                                    task.COMMENT += ",";
                                }
                                task.COMMENT += "失格";
                            }
                        }
                        
                        //記録無し
                        if (MissionSettings["Field"]["Comment"].Value.ToString().Equals(unit3.COMMENTRYAKU))
                        {
                            // The configured field comment text adds "記録無し", using the same join
                            // rule as above.
                            if (null == task.COMMENT)
                            {
                                task.COMMENT = "記録無し";
                            }
                            else
                            {
                                if (0 < task.COMMENT.Length)
                                {
                                    task.COMMENT += ",";
                                }
                                task.COMMENT += "記録無し";
                            }
                        }
                    }
                }

                // Set false here and true in OutPutResultInfo once printed, so each total appears
                // only once even when an event has several confirmed rounds.
                task.OUTPUT_FLG = false;
                m_MixedTotalInf.Add(task);
            }
        }

        /// <summary>
        /// 所属情報取得
        /// </summary>
        private void GetSyozokutiKyogisyaInfo()
        {
            // For each row of the caller's first table, queries that affiliation's entries, keeps
            // the wanted ones and appends them to m_ShozokuchiKyougishaInf under the row's
            // SYOZOKUTINO. Comments, record, place, relay member order, wind and points are
            // settled here so that output only has to format them. m_KyougiInf must already be
            // filled for the combined-event wind lookup.
            int shozokuCode = 0;
            int sortedIndex = 0;
            
            // Cleared so that a second run does not append to lists left over from a previous one.
            m_ShozokuchiKyougishaInf.Clear();

            //所属集計(競技会（学校）)
            foreach (DataRow dr in this.ValueDataSet.Tables[0].Rows)
            {

                // SYOZOKUTINO must be present and numeric; Convert.ToInt32 throws on DBNull or
                // non-numeric text.
                shozokuCode = Convert.ToInt32(dr["SYOZOKUTINO"]);

                //競技会（学校）
                SQL_SEL0c13Parameters crtParam = new SQL_SEL0c13Parameters();

                crtParam.TAIKAINO = this.ValueTAIKAINO;
                crtParam.SYOZOKUTINO = shozokuCode;

                // One query per affiliation row; an affiliation listed twice in the table is
                // queried twice and its entries added twice.
                SQL_SEL0c13 result = Printing.ExecuteSQL_SEL0c13(crtParam);

                foreach (SQL_SEL0c13Unit unit in result)
                {
                    //リレー及び長距離リレーで且つ競技者フラグ＝０の場合、スルー
                    if (unit.SYUMOKUKUBUN != ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code && unit.SYUMOKUKUBUN != ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code || unit.KYOGISYAFLG != 0)
                    {
                        // Reached for every row that is neither a relay nor a long relay, and for
                        // relay rows whose KYOGISYAFLG is not 0; && binds tighter than || in the
                        // condition above, giving that reading.
                        SYOZOKUTI_KYOGIYSA_INFO info = new SYOZOKUTI_KYOGIYSA_INFO();

                        info.SYOZOKUTI_NO   = unit.SYOZOKUTINO;
                        info.SYOZOKUTI_MEI  = unit.SYOZOKUTIMEI;
                        info.KYOGI_NO       = unit.KYOGINO;
                        info.SUB_NO         = unit.SUBNO;
                        info.ROUND_NO       = unit.ROUNDNO;
                        info.KUMI_NO        = unit.KUMINO; 
                        info.LANE_NO        = unit.LANE;
                        info.SYUMOKU_KUBUN  = unit.SYUMOKUKUBUN;
                        info.KIROKU_KUBUN   = unit.KIROKUKUBUN;
                        info.KYOGISYA_NO    = unit.KYOGISYANO;
                        info.KYOGISYA_MEI   = unit.KYOGISYAMEI;
                        info.GAKUNEN        = unit.GAKUNEN;
                        info.OPEN_FLG       = unit.OPENFLG;
                        info.REX_EXTEND1    = unit.REX_EXTEND1;
                        info.KUMI_MEI       = unit.KUMIMEI;

                        // Only track events take a record flag from EXTEND2, and only when it is
                        // non-empty; otherwise KIROKU_FLG stays 0, and non-numeric text makes
                        // Convert.ToInt32 throw.
                        if (IsTrack(unit.SYUMOKUKUBUN) == true && !string.IsNullOrEmpty(unit.EXTEND2))
                        {
                            info.KIROKU_FLG = Convert.ToInt32(unit.EXTEND2);
                        }
                        // A SYUKKETU of 0 gives the configured absence comment and skips all
                        // record-based comment rules below.
                        if (unit.SYUKKETU == 0)
                        {
                            info.COMMENT = MissionSettings["Absence"]["Comment"].Value;
                        }
                        else
                        {
                            // Absence is also shown when the record is DBNull, or when it is 0 and
                            // there are no comment codes.
                            if (DBNullChk(unit.KIROKU) == true)
                            {
                                info.COMMENT = MissionSettings["Absence"]["Comment"].Value;
                            }
                            else if (unit.KIROKU == 0 && string.IsNullOrEmpty(unit.RCOMMENT))
                            {
                                info.COMMENT = MissionSettings["Absence"]["Comment"].Value;
                            }
                            else if (unit.KIROKU == 0 && !string.IsNullOrEmpty(unit.RCOMMENT))
                            {
                                // A zero record with codes gets its comment from the codes:
                                // disqualification, no record and did-not-finish texts, joined
                                // with commas in code order.
                                string[] strArray = unit.RCOMMENT.Split(',');
                                foreach (string stCOMMENTNO in strArray)
                                {
                                    SQL_SELb712Parameters param4 = new SQL_SELb712Parameters();
                                    param4.COMMENTNO = Convert.ToInt32(stCOMMENTNO);

                                    SQL_SELb712 result4 = Printing.ExecuteSQL_SELb712(param4);
                                    SQL_SELb712Unit unit4 = result4[0];

                                    //失格
                                    if (MissionSettings["Disqualification"]["Comment"].Value.ToString().Equals(unit4.COMMENTRYAKU))
                                    {
                                        // The first text added ends work on that code, so a code
                                        // matching several settings only adds the first; later
                                        // codes still append with a comma.
                                        if (null == info.COMMENT)
                                        {
                                            info.COMMENT = "失格";
                                            continue;
                                        }
                                        else
                                        {
                                            if (0 < info.COMMENT.Length)
                                            {
                                                info.COMMENT += ",";
                                            }
                                            info.COMMENT += "失格";
                                        }
                                    }
                                    //記録無し
                                    if (MissionSettings["Field"]["Comment"].Value.ToString().Equals(unit4.COMMENTRYAKU))
                                    {
                                        // Same rule for the field comment: set and move on when
                                        // first, appended after a comma when not.
                                        if (null == info.COMMENT)
                                        {
                                            info.COMMENT = "記録無し";
                                            continue;
                                        }
                                        else
                                        {
                                            if (0 < info.COMMENT.Length)
                                            {
                                                info.COMMENT += ",";
                                            }
                                            info.COMMENT += "記録無し";
                                        }
                                    }
                                    //途中棄権
                                    if (MissionSettings["DontFinish"]["Comment"].Value.ToString().Equals(unit4.COMMENTRYAKU))
                                    {
                                        // The did-not-finish text is taken from the setting itself
                                        // rather than a fixed string, and follows the same joining
                                        // rule.
                                        if (null == info.COMMENT)
                                        {
                                            info.COMMENT = MissionSettings["DontFinish"]["Comment"].Value;
                                        }
                                        else
                                        {
                                            if (0 < info.COMMENT.Length)
                                            {
                                                info.COMMENT += ",";
                                            }
                                            info.COMMENT += MissionSettings["DontFinish"]["Comment"].Value;
                                        }
                                    }
                                }

                            }
                            // A place of int.MinValue replaces whatever comment was built above
                            // with the absence text.
                            if (unit.JYUNI == int.MinValue)
                            {
                                info.COMMENT = MissionSettings["Absence"]["Comment"].Value;
                            }
                            // A positive record with codes keeps its record and collects
                            // successive-record notes into REKIDAI_COMMENT instead of COMMENT, so
                            // the record is still printed.
                            if (unit.KIROKU > 0 && !string.IsNullOrEmpty(unit.RCOMMENT))
                            {
                                string[] strArray = unit.RCOMMENT.Split(',');
                                foreach (string stCOMMENTNO in strArray)
                                {
                                    SQL_SELb712Parameters param4 = new SQL_SELb712Parameters();
                                    param4.COMMENTNO = Convert.ToInt32(stCOMMENTNO);

                                    SQL_SELb712 result4 = Printing.ExecuteSQL_SELb712(param4);
                                    SQL_SELb712Unit unit4 = result4[0];

                                    //連続記録
                                    if (GenericCodeMap.GroupOf("ClassificationComment").GetValue("SuccessiveRecord").Code.ToString().Equals(unit4.BUNRUI))
                                    {
                                        // Only codes whose BUNRUI equals the successive-record
                                        // classification code count; the code text goes through
                                        // MyParse.TO_Char and CommentCov.CovRyaku to get the note.
                                        string strComment = CommentCov.CovRyaku(
                                            MyParse.TO_Char(stCOMMENTNO), true);

                                        // Same joining rule as for comments: the first note sets
                                        // the value, later ones are added after a comma.
                                        if (info.REKIDAI_COMMENT == null)
                                        {
                                            info.REKIDAI_COMMENT = strComment;
                                            continue;
                                        }
                                        else
                                        {
                                            if (0 < info.REKIDAI_COMMENT.Length)
                                            {
                                                info.REKIDAI_COMMENT += ",";
                                            }
                                            info.REKIDAI_COMMENT += strComment;
                                        }
                                    }
                                }
                            }
                        }
                        // Record and place are copied in every case; output decides from COMMENT
                        // whether they are shown.
                        info.KIROKU = unit.KIROKU;
                        info.JYUNI  = unit.JYUNI;

                        // For a KYOGISYAFLG of 1, the member order for this heat and lane is read
                        // from the roll-call query.
                        if (unit.KYOGISYAFLG == 1)
                        {
                            SQL_SEL0402Parameters param2 = new SQL_SEL0402Parameters();
                            param2.TAIKAINO = this.ValueTAIKAINO;
                            param2.KYOGINO = unit.KYOGINO;
                            param2.SUBNO = unit.SUBNO;
                            param2.ROUNDNO = unit.ROUNDNO;
                            param2.KUMINO = unit.KUMINO;
                            param2.LANE = unit.LANE;
        
                            SQL_SEL0402 result2 = RollCall.ExecuteSQL_SEL0402(param2);
        
                            // The list is created even when the query returns no rows; output
                            // checks for a non-empty list before reserving rows for members.
                            info.ORDER_LIST = new List<ORDER_INFO>();
        
                            foreach (SQL_SEL0402Unit unit2 in result2)
                            {
                                ORDER_INFO roder = new ORDER_INFO();
                                roder.KYOGISYA_MEI = unit2.KYOGISYAMEI;
                                roder.GAKUNEN = unit2.GAKUNEN;
                                info.ORDER_LIST.Add(roder);
                            }
                        }
                        // KYOGISYA_FLG 1 drives the relay-specific page breaks and suppresses the
                        // grade after the name in output.
                        info.KYOGISYA_FLG = unit.KYOGISYAFLG;
                        info.RANKING = unit.RANK;
                        // Wind is kept only for the two event types that IsKaze also accepts, so
                        // output never shows wind for other types.
                        if (info.SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code || info.SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                        {
                            info.KAZE = unit.EXTEND1;
                        }
                        // A combined event decides wind by its sub-event type, found through the
                        // matching m_KyougiInf entry.
                        if (info.SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            sortedIndex = m_KyougiInf.FindIndex(
                                delegate(KYOGI_INFO kyogiInfo)
                                {
                                    if (kyogiInfo.KYOGI_NO == unit.KYOGINO && kyogiInfo.SUB_NO == unit.SUBNO && kyogiInfo.ROUND_NO == unit.ROUNDNO)
                                    {
                                        return true;
                                    }
                                    return false;
                                }
                                );

                            // With no matching event entry, KAZE stays null and no wind is
                            // printed.
                            if (0 <= sortedIndex)
                            {
                                if (m_KyougiInf[sortedIndex].SUB_SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code || m_KyougiInf[sortedIndex].SUB_SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                                {
                                    info.KAZE = unit.EXTEND1;
                                }
                            }
                        }
                        // EXTEND3 is kept as text in TOKUTEN.
                        info.TOKUTEN = unit.EXTEND3;


                        // Entries are grouped under the affiliation number returned by the query,
                        // keeping the query's order within each list.
                        if (m_ShozokuchiKyougishaInf.ContainsKey(unit.SYOZOKUTINO))
                        {
                            m_ShozokuchiKyougishaInf[unit.SYOZOKUTINO].Add(info);
                        }
                        else
                        {
                            List<SYOZOKUTI_KYOGIYSA_INFO> list = new List<SYOZOKUTI_KYOGIYSA_INFO>();
                            list.Add(info);
                            m_ShozokuchiKyougishaInf.Add(unit.SYOZOKUTINO, list);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 対象競技会情報出力
        /// </summary>
        private void OutPutTaikaiInfo(ExcelExClass exlParamExcelFile)
        {
            // Builds the meet name, venue and period lines and writes them to column 1 of rows 2,
            // 3 and 4. The query is expected to return the meet's row; names are appended for each
            // returned row, while codes and dates keep the last row's values.
            string strSQLTaikaiMei  = "競技会名：";
            string strKaijouMei     = "競技場名：";
            string strKaijouCD      = string.Empty;
            string strstrKaisaiKaiCD = string.Empty;
            string strKaisaiKikan   = "開催期間：";
            string StartDateWork    = string.Empty;
            string EndDateWork      = string.Empty;


            SQL_SEL0b17Parameters param = new SQL_SEL0b17Parameters();

            param.TAIKAINO = this.ValueTAIKAINO;

            // The result comes from the Finals query keyed by the same meet number as the other
            // queries.
            SQL_SEL0b17 result = Finals.ExecuteSQL_SEL0b17(param);
            foreach (SQL_SEL0b17Unit unit in result)
            {
                strSQLTaikaiMei += unit.TAIKAIMEI;

                // A negative meet code means no code is shown; any other value is turned into text
                // for the bracket.
                if (unit.KYOGIKAICODE < 0)
                {
                    strstrKaisaiKaiCD = string.Empty;
                }
                else
                {
                    strstrKaisaiKaiCD = MyParse.TO_Char(unit.KYOGIKAICODE);
                }

                
                strKaijouMei += unit.KYOGIJOUMEI;

                // The venue code follows the same rule: negative gives no bracket.
                if (unit.KYOGIJOCODE < 0)
                {
                    strKaijouCD = string.Empty;
                }
                else
                {
                    strKaijouCD = MyParse.TO_Char(unit.KYOGIJOCODE);
                }

                // Start and end dates are taken unformatted; slashes are added after the loop.
                StartDateWork = unit.KAISI;
                EndDateWork   = unit.SYURYO;
            }

            //競技会回
            if (string.IsNullOrEmpty(strstrKaisaiKaiCD) == false)
            {
                // With a code of 12 the line becomes "競技会名：" + name + " 【12】".
                strSQLTaikaiMei = strSQLTaikaiMei + " 【" + strstrKaisaiKaiCD + "】";
            }
            exlParamExcelFile.Write(2, 1, strSQLTaikaiMei);


            //競技場
            if (string.IsNullOrEmpty(strKaijouCD) == false)
            {
                // The venue line gets its code bracket in the same way.
                strKaijouMei = strKaijouMei + " 【" + strKaijouCD + "】";
            }
            exlParamExcelFile.Write(3, 1, strKaijouMei);

            

            //開催期間
            StartDateWork = StartDateWork.Insert(4, "/");
            // Slashes go after the fourth and sixth original characters: "abcdefgh" becomes
            // "abcd/efgh" and then "abcd/ef/gh". With no rows returned the strings are empty and
            // Insert throws ArgumentOutOfRangeException.
            StartDateWork = StartDateWork.Insert(7, "/");

            EndDateWork = EndDateWork.Insert(4, "/");
            EndDateWork = EndDateWork.Insert(7, "/");
            // Joined with " ～ " into a single period line for row 4.
            strKaisaiKikan = strKaisaiKikan  + StartDateWork + " ～ " + EndDateWork;
            exlParamExcelFile.Write(4, 1, strKaisaiKikan);
        }

        /// <summary>
        /// 対象競技会結果出力
        /// </summary>
        private int OutPutResultInfo(ExcelExClass exlParamExcelFile)
        {
            // Writes all results from row 6 on and returns the first row after the last page used.
            // Each page is 52 sheet rows, starting at row 6, then 58, 110 and so on; intPageCount
            // is the row's position in its page (1 = page heading row) and reaches 53 exactly at
            // the next page's first row. Each page has a left block and a right block shifted 8
            // columns; the two-row affiliation heading is written only at a page's first row, and
            // the right block starts on its third row.
            bool indentFlg     = false;
            bool blnMixedFirst = true;
            bool blnNormalFirst = true;
            int intLeftMargin  = 0;
            // Row 6 is the first results row on the first page; the value also tells whether
            // anything has been written yet.
            int exlParamRow     = 6;

            int intAllPage     = 0; 
            // Starts at 1, matching row 6 as the first row of the first page.
            int intPageCount   = 1;
            
            //対象レコードの情報
            int shurui_Code     = 0;
            int kiroku_Code     = 0;
            int kiroku_FLG      = 0;
            int shozokuCode     = 0;
            int KyogiCode       = 0;
            int intSUBNO        = 0;
            int intROUNDNO      = 0;
            int intShuraiSUBCode = 0;
            int intKirokuSUBCode = 0;

            decimal decKiroku       = 0;

            
            string sWork            = string.Empty;
            
            string sKyogiMEI        = string.Empty;
            
            string sGakunenWork     = string.Empty;
            
            int intRankWork         = 0;
            
            string sRankCommentWork = string.Empty;

            string KyogisyaMEI      = string.Empty;
            int iKyogisyaFLG       = 0;

            string SUMMARY1_COMMENT     = string.Empty;

            int iMixTotalJyuni      = 0;

            int ListCnt             = 0;

            //順位一覧
            string sRankWork            = string.Empty;
            string sRankMei             = string.Empty;
            // Used only for time-race rounds to fetch the overall place.
            SQL_SELb711 sel_rank = null;
            SQL_SELb711Unit unit_rank = null;

            // Affiliations are printed in the caller's table order, not in the sorted key order of
            // the dictionary; rows with no collected entries print nothing.
            for (int i =0 ;i<ValueDataSet.Tables[0].Rows.Count;i++)
            {
                DataRow dr = ValueDataSet.Tables[0].Rows[i];
                shozokuCode = Convert.ToInt32(dr["SYOZOKUTINO"]);

                if (m_ShozokuchiKyougishaInf.ContainsKey(shozokuCode))
                {
                    //先頭行以外なら改ページする
                    if (6 < exlParamRow)
                    {
                        // Every affiliation after the first starts on a new page in the left
                        // block. On page one (row below 58) the jump is straight to 58; later, the
                        // row moves by 53 minus the counter, e.g. row 70 with counter 13 moves by
                        // 40 to 110, the next page's first row.
                        indentFlg = false;

                        //1ページ目の途中ならば2ページ目の先頭行  58行目～
                        if (exlParamRow < 58)
                        {
                            exlParamRow = 58;
                            
                            intPageCount = 1;
                            
                            intLeftMargin = 0;
                        }
                        else
                        {
                            //ページの残り行数を調べる
                            intAllPage = 53 - intPageCount;
                            
                            //現在の行から次のページの先頭行へ移動する
                            exlParamRow = exlParamRow + intAllPage;
                            
                            //次ページの先頭行を設定
                            intPageCount    = 1;

                            intLeftMargin = 0;
                        }
                    }

                    // The affiliation name goes in column 1 at the page's first row, with the
                    // arguments 16 and true used by every heading of this kind, and takes two
                    // rows.
                    exlParamExcelFile.Write(exlParamRow, 1, 
                        m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 16, true);
                    exlParamRow = exlParamRow + 2;
                    intPageCount = intPageCount + 2;

                    // Events come in the order built by GetAllKyogiInfo; an event is printed for
                    // this affiliation only if all its rows were confirmed.
                    for (int i2 = 0; i2 < m_KyougiInf.Count; i2++)
                    {
                        //全組確定していない競技はパス
                        if (m_KyougiInf[i2].ALL_KUMI_KAKUTEI_FLG == true)
                        {
                            // Reset per event so the event heading is written once, just before
                            // the first matching athlete.
                            blnNormalFirst = true;

                            KyogiCode   = m_KyougiInf[i2].KYOGI_NO;
                            intSUBNO    = m_KyougiInf[i2].SUB_NO;
                            intROUNDNO  = m_KyougiInf[i2].ROUND_NO;

                            // Sub-event type and record kind are kept for athletes whose entry has
                            // a sub number.
                            intShuraiSUBCode    = m_KyougiInf[i2].SUB_SYUMOKU_KUBUN;
                            intKirokuSUBCode    = m_KyougiInf[i2].SUB_KIROKU_KUBUN;

                            //所属に登録されている競技情報
                            for (int i3 = 0; i3 < m_ShozokuchiKyougishaInf[shozokuCode].Count; i3++)
                            {
                                // Matches athletes to the current event by event, sub number and
                                // round.
                                if (KyogiCode   == m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGI_NO &&
                                    intSUBNO    == m_ShozokuchiKyougishaInf[shozokuCode][i3].SUB_NO &&
                                    intROUNDNO  == m_ShozokuchiKyougishaInf[shozokuCode][i3].ROUND_NO)
                                {
                                    //競技（種目）名出力
                                    if (blnNormalFirst == true)
                                    {
                                        // Before the first heading of a combined event, that
                                        // affiliation's unprinted totals for the event are listed
                                        // under their own heading.
                                        if (m_ShozokuchiKyougishaInf[shozokuCode][i3].SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                                        {
                                            // The totals heading is written only once, when the
                                            // first unprinted total is found.
                                            blnMixedFirst = true;
                                            foreach (MIXED_TOTAL_INFO info in m_MixedTotalInf)
                                            {
                                                // Totals are matched by event and affiliation only;
                                                // rounds play no part.
                                                if (KyogiCode == info.KYOGI_NO && shozokuCode == info.SYOZOKUTI_NO &&
                                                    info.OUTPUT_FLG == false)
                                                {
                                                    if (blnMixedFirst)
                                                    {
                                                        // A heading must not land on the page's last row
                                                        // (counter 52), since its first line would move away
                                                        // from it.
                                                        if (intPageCount == 52)
                                                        {
                                                            if (indentFlg == true)
                                                            {
                                                                // From the right block the move is to the next page:
                                                                // row + 1 is its first row, where the affiliation
                                                                // heading is repeated.
                                                                indentFlg = false;
                                                                intPageCount = 1;
                                                                exlParamRow = exlParamRow + 1;

                                                                exlParamExcelFile.Write(exlParamRow, 1, m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 16, true);
                                                                exlParamRow = exlParamRow + 2;
                                                                intPageCount = intPageCount + 2;
                                                                intLeftMargin = 0;
                                                            }
                                                            else
                                                            {
                                                                // From the left block, row - 49 goes back to the
                                                                // page's third row and the offset 8 moves output to
                                                                // the right block; counter 3 matches that row.
                                                                indentFlg = true;
                                                                intPageCount = 3;
                                                                exlParamRow  = exlParamRow - 49;
                                                                intLeftMargin = 8;
                                                            }
                                                        }

                                                        // Counter 53 means the row is already the next
                                                        // page's first row.
                                                        if (intPageCount == 53)
                                                        {
                                                            if (indentFlg == true)
                                                            {
                                                                indentFlg = false;
                                                                intPageCount = 1;

                                                                // In the right block, the page's first row gets the
                                                                // affiliation heading and output continues below it
                                                                // in the left block.
                                                                exlParamExcelFile.Write(exlParamRow, 1, m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 16, true);
                                                                exlParamRow = exlParamRow + 2;
                                                                intPageCount = intPageCount + 2;
                                                                intLeftMargin = 0;
                                                            }
                                                            else
                                                            {
                                                                indentFlg = true;

                                                                intPageCount = 3;
                                                                // In the left block, row - 50 is the same page's
                                                                // third row, the first one of the right block.
                                                                exlParamRow = exlParamRow - 50;
                                                                intLeftMargin = 8;
                                                            }
                                                        }

                                                        //競技（種目）名出力
                                                        exlParamExcelFile.Write(exlParamRow, 1 + intLeftMargin, info.KYOGI_MEI);
                                                        // The totals heading takes one row.
                                                        exlParamRow = exlParamRow + 1;
                                                        intPageCount = intPageCount + 1;

                                                        blnMixedFirst = false;
                                                    }
                                                    
                                                    //ページＭＡＸ
                                                    if (intPageCount == 53)
                                                    {
                                                        // Each total row gets the same full-page check
                                                        // before being written.
                                                        if (indentFlg == true)
                                                        {
                                                            indentFlg = false;
                                                            intPageCount = 1;

                                                            exlParamExcelFile.Write(exlParamRow, 1, m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 16, true);
                                                            exlParamRow = exlParamRow + 2;
                                                            intPageCount = intPageCount + 2;
                                                            intLeftMargin = 0;
                                                        }
                                                        else
                                                        {
                                                            indentFlg = true;

                                                            intPageCount = 3;
                                                            exlParamRow = exlParamRow - 50;
                                                            intLeftMargin = 8;
                                                        }
                                                    }

                                                    
                                                    // The athlete name gets the grade in brackets when a
                                                    // grade is present, e.g. name plus "(2)".
                                                    sKyogiMEI = info.KYOGISYA_MEI;


                                                    sGakunenWork = info.GAKUNEN;
                                                    if (false == string.IsNullOrEmpty(sGakunenWork))
                                                    {
                                                        sKyogiMEI = sKyogiMEI + "(" + sGakunenWork + ")";
                                                    }

                                                    //競技者
                                                    exlParamExcelFile.MergeCellsTextFit(exlParamRow, 2 + intLeftMargin, exlParamRow, 3 + intLeftMargin, sKyogiMEI);

                                                    //得点、特記事項
                                                    if (info.TOKUTEN == 0)
                                                    {
                                                        //特記事項
                                                        if (false == string.IsNullOrEmpty(info.COMMENT))
                                                        {
                                                            // A total with zero points shows only its comment,
                                                            // when there is one, in the record column.
                                                            exlParamExcelFile.Write(exlParamRow, 7 + intLeftMargin, info.COMMENT);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //得点
                                                        exlParamExcelFile.Write(exlParamRow, 5 + intLeftMargin, info.JYUNI.ToString() + "位");
                                                        // Otherwise the place goes in column 5 with "位" and
                                                        // the points in column 7 with "点".
                                                        exlParamExcelFile.Write(exlParamRow, 7 + intLeftMargin, info.TOKUTEN.ToString() + "点");
                                                    }

                                                    // Marked printed so that later rounds of the same
                                                    // event do not list it again.
                                                    info.OUTPUT_FLG = true;

                                                    exlParamRow = exlParamRow + 1;
                                                    intPageCount = intPageCount + 1;
                                                }
                                            }
                                        }

                                        //改ページ判定--リレー用
                                        if (intPageCount == 50 && m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_FLG == 1)
                                        {
                                            // A relay team needs its event heading, its own row
                                            // and member rows together; at counter 50 they no
                                            // longer fit in the current block, so it moves on.
                                            if (indentFlg)
                                            {
                                                indentFlg     = false;

                                                intPageCount  = 1;

                                                // From counter 50, row + 3 reaches the next page's
                                                // first row, where the affiliation heading is
                                                // repeated.
                                                exlParamRow   = exlParamRow + 3;

                                                exlParamExcelFile.Write(exlParamRow, 1, 
                                                    m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI,
                                                    16, true);
                                                
                                                exlParamRow = exlParamRow + 2;
                                                
                                                //2行増やしているので合わせる
                                                intPageCount = intPageCount + 2;
                                                
                                                intLeftMargin = 0;

                                            }
                                            else
                                            {
                                                indentFlg = true;
                                                
                                                intPageCount = 3;
                                                // Row - 47 from counter 50 is the page's third row,
                                                // the first row of the right block.
                                                exlParamRow  = exlParamRow - 47;
                                                intLeftMargin = 8;
                                            }
                                        }

                                        //改ページ判定--リレー用
                                        if (intPageCount == 51 && m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_FLG == 1)
                                        {
                                            if (indentFlg)
                                            {
                                                indentFlg = false;

                                                intPageCount = 1;
                                                // At counter 51 the next page's first row is two
                                                // rows ahead.
                                                exlParamRow  = exlParamRow + 2;

                                                exlParamExcelFile.Write(exlParamRow, 1, 
                                                    m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI,
                                                    16, true);
                                                
                                                exlParamRow = exlParamRow + 2;

                                                //2行増やしているので合わせる
                                                intPageCount = intPageCount + 2;
                                                
                                                intLeftMargin = 0;
                                            }
                                            else
                                            {
                                                indentFlg = true;
                                                
                                                intPageCount = 3;
                                                // Row - 48 from counter 51 also gives the page's
                                                // third row.
                                                exlParamRow  = exlParamRow - 48;
                                                intLeftMargin = 8;
                                            }
                                        }

                                        //改ページ判定--種目名と1行目を同じページに収める
                                        if (intPageCount == 52)
                                        {
                                            // An event heading must not take the last row of a
                                            // block, or its first athlete would move to the next
                                            // block without it.
                                            if (indentFlg == true)
                                            {
                                                indentFlg = false;
                                                intPageCount = 1;
                                                exlParamRow = exlParamRow + 1;

                                                exlParamExcelFile.Write(exlParamRow, 1, m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 16, true);
                                                exlParamRow = exlParamRow + 2;
                                                intPageCount = intPageCount + 2;
                                                intLeftMargin = 0;
                                            }
                                            else
                                            {
                                                indentFlg = true;
                                                intPageCount = 3;
                                                // Row - 49 from counter 52 is the page's third row
                                                // in the right block.
                                                exlParamRow = exlParamRow - 49;
                                                intLeftMargin = 8;
                                            }
                                        }

                                        //ページＭＡＸ
                                        if (intPageCount == 53)
                                        {
                                            // At counter 53 the heading itself would be past the
                                            // block, so the block or page changes first.
                                            if (indentFlg == true)
                                            {
                                                indentFlg     = false;
                                                intPageCount  = 1;

                                                exlParamExcelFile.Write(exlParamRow, 1, 
                                                    m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI,
                                                    16, true);

                                                exlParamRow = exlParamRow + 2;
                                                intPageCount = intPageCount + 2;
                                                intLeftMargin = 0;
                                            }
                                            else
                                            {
                                                indentFlg = true;
                                                intPageCount = 3;
                                                exlParamRow = exlParamRow - 50;
                                                intLeftMargin = 8;
                                            }
                                        }

                                        //競技（種目）名出力
                                        exlParamExcelFile.Write(exlParamRow, 1 + intLeftMargin, m_KyougiInf[i2].DISP_STR);
                                        
                                        // The event heading from DISP_STR takes one row, in column
                                        // 1 of the current block.
                                        exlParamRow = exlParamRow + 1;
                                        intPageCount = intPageCount + 1;

                                        // Later athletes of this event for this affiliation are
                                        // written without another heading.
                                        blnNormalFirst = false;
                                    }

                                    //ページＭＡＸ
                                    if (intPageCount == 53)
                                    {
                                        // Each athlete row checks for a full block, so rows
                                        // continue in the right block or on the next page.
                                        if (indentFlg == true)
                                        {
                                            indentFlg = false;
                                            intPageCount = 1;

                                            exlParamExcelFile.Write(exlParamRow, 1, 
                                                m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI,
                                                16, true);
                                            
                                            exlParamRow = exlParamRow + 2;
                                            intPageCount = intPageCount + 2;
                                            intLeftMargin = 0;
                                        }
                                        else
                                        {
                                            indentFlg = true;
                                            intPageCount = 3;
                                            exlParamRow = exlParamRow - 50;
                                            intLeftMargin = 8;
                                        }
                                    }

                                    //リレーで並び順がある場合
                                    //残り2行の場合と1行の場合
                                    if (m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_FLG == 1
                                        && m_ShozokuchiKyougishaInf[shozokuCode][i3].ORDER_LIST != null 
                                        && 0 < m_ShozokuchiKyougishaInf[shozokuCode][i3].ORDER_LIST.Count)
                                    {
                                        // A relay with members needs its team row plus member rows
                                        // in one block; at counter 51 or 52 there is not enough
                                        // room, so it moves on first.
                                        if (intPageCount == 51)
                                        {
                                            if (indentFlg == true)
                                            {
                                                indentFlg = false;
                                                intPageCount = 1;
                                                exlParamRow = exlParamRow + 2;

                                                exlParamExcelFile.Write(exlParamRow, 1,
                                                    m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 
                                                    16, true);
                                                
                                                exlParamRow = exlParamRow + 2;

                                                //2行増やしているので合わせる
                                                intPageCount = intPageCount + 2;
                                                
                                                intLeftMargin = 0;
                                            }
                                            else
                                            {
                                                indentFlg = true;
                                                intPageCount = 3;
                                                // Row - 48 from counter 51 returns to the page's
                                                // third row.
                                                exlParamRow = exlParamRow - 48;
                                                intLeftMargin = 8;
                                            }
                                        }
                                        else if (intPageCount == 52)
                                        {
                                            if (indentFlg == true)
                                            {
                                                indentFlg = false;
                                                intPageCount = 1;
                                                // At counter 52 the next page's first row is one row
                                                // ahead.
                                                exlParamRow = exlParamRow + 1;

                                                exlParamExcelFile.Write(exlParamRow, 1, 
                                                    m_ShozokuchiKyougishaInf[shozokuCode][0].SYOZOKUTI_MEI, 16, true);
                                                
                                                exlParamRow = exlParamRow + 2;
                                                intPageCount = intPageCount + 2;
                                                intLeftMargin = 0;
                                            }
                                            else
                                            {
                                                indentFlg = true;
                                                intPageCount = 3;
                                                exlParamRow = exlParamRow - 49;
                                                intLeftMargin = 8;
                                            }
                                        }
                                    }

                                    // The entry's own type and record kind decide how the record
                                    // is formatted, unless a sub number is set.
                                    shurui_Code = m_ShozokuchiKyougishaInf[shozokuCode][i3].SYUMOKU_KUBUN;
                                    kiroku_Code = m_ShozokuchiKyougishaInf[shozokuCode][i3].KIROKU_KUBUN;

                                    //補助ありの場合は補助の種目区分・記録区分を使用
                                    if (m_ShozokuchiKyougishaInf[shozokuCode][i3].SUB_NO != 0)
                                    {
                                        // With a sub number, the event entry's sub type and record
                                        // kind are used, so a combined event's parts are formatted
                                        // by their own type.
                                        shurui_Code = intShuraiSUBCode;
                                        kiroku_Code = intKirokuSUBCode;
                                    }


                                    //競技者名
                                    KyogisyaMEI = m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_MEI;
                                    iKyogisyaFLG = m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_FLG;

                                    // The grade is added only for individual entries; relay team
                                    // names are shown as they are.
                                    if (iKyogisyaFLG == 0)
                                    {
                                        sGakunenWork = m_ShozokuchiKyougishaInf[shozokuCode][i3].GAKUNEN;
                                        if (false == string.IsNullOrEmpty(sGakunenWork))
                                        {
                                            KyogisyaMEI = KyogisyaMEI + "(" + sGakunenWork + ")";
                                        }
                                    }

                                    // Name in merged columns 2 and 3 of the current block.
                                    exlParamExcelFile.MergeCellsTextFit(exlParamRow, 2 + intLeftMargin, exlParamRow, 3 + intLeftMargin, 
                                        KyogisyaMEI);

                                    //組名有効
                                    if (m_ShozokuchiKyougishaInf[shozokuCode][i3].REX_EXTEND1 == 1)
                                    {
                                        // The heat name is shown only when REX_EXTEND1 is 1 and a
                                        // name exists, e.g. the name followed by "-".
                                        if (false == string.IsNullOrEmpty(m_ShozokuchiKyougishaInf[shozokuCode][i3].KUMI_MEI))
                                        {
                                            exlParamExcelFile.Write(exlParamRow, 4 + intLeftMargin, 
                                                m_ShozokuchiKyougishaInf[shozokuCode][i3].KUMI_MEI + "-");
                                            exlParamExcelFile.TextFit(exlParamRow, 4 + intLeftMargin);
                                        }
                                        else
                                        {
                                            // Otherwise the heat number is shown, e.g. 3 gives
                                            // "3組-".
                                            exlParamExcelFile.Write(exlParamRow, 4 + intLeftMargin, 
                                                m_ShozokuchiKyougishaInf[shozokuCode][i3].KUMI_NO + "組" + "-");
                                        }
                                    }
                                    else
                                    {
                                        exlParamExcelFile.Write(exlParamRow, 4 + intLeftMargin, 
                                                m_ShozokuchiKyougishaInf[shozokuCode][i3].KUMI_NO + "組" + "-");
                                    }

                                    // A comment takes the record column and hides place, rank and
                                    // record for this athlete.
                                    if (!string.IsNullOrEmpty(m_ShozokuchiKyougishaInf[shozokuCode][i3].COMMENT))
                                    {
                                        exlParamExcelFile.Write(exlParamRow, 7 + intLeftMargin, 
                                            m_ShozokuchiKyougishaInf[shozokuCode][i3].COMMENT);
                                    }
                                    //順位・記録
                                    else
                                    {
                                        // A positive place goes in column 5 with "位".
                                        if (0 < m_ShozokuchiKyougishaInf[shozokuCode][i3].JYUNI)
                                        {
                                            //順位のみ
                                            exlParamExcelFile.Write(exlParamRow, 5 + intLeftMargin, 
                                                m_ShozokuchiKyougishaInf[shozokuCode][i3].JYUNI.ToString() + "位");
                                        }

                                        // An open entry writes "OP" into the same cell after the
                                        // place, so it replaces the place.
                                        if (m_ShozokuchiKyougishaInf[shozokuCode][i3].OPEN_FLG == 1)
                                        {
                                            //OP
                                            exlParamExcelFile.Write(exlParamRow, 5 + intLeftMargin, "OP");
                                        }

                                        // Rounds other than 6 and 7 show a positive RANKING in
                                        // column 6; round 6 shows no rank, round 7 uses the
                                        // overall time-race place.
                                        if (CS_ROUND_NO_KESSHOU  != intROUNDNO &&
                                            CS_ROUND_NO_TAIMERACE != intROUNDNO &&
                                            0 < m_ShozokuchiKyougishaInf[shozokuCode][i3].RANKING)
                                        {
                                            intRankWork = m_ShozokuchiKyougishaInf[shozokuCode][i3].RANKING;
                                            sRankWork   = intRankWork.ToString();
                                            sRankMei    = string.Empty;
                                            // Padding keeps the bracket width fixed: 5 gives "(
                                            // 5)", 12 gives "( 12)", 123 gives "(123)".
                                            if (sRankWork.Length == 1)
                                            {
                                                sRankMei = "(  ";
                                            }
                                            else if (sRankWork.Length == 2)
                                            {
                                                sRankMei = "( ";
                                            }
                                            else
                                            {
                                                sRankMei = "(";
                                            }
                                            exlParamExcelFile.Write(exlParamRow, 6 + intLeftMargin, sRankMei + sRankWork + ")");
                                        }
                                        else if (CS_ROUND_NO_TAIMERACE == intROUNDNO)
                                        { 
                                            //タイムレースの総合順位を取得する
                                            sel_rank = PrintForPrinting.ExecuteSQL_SELb711(
                                                new SQL_SELb711Parameters()
                                                {
                                                    TAIKAINO = ValueTAIKAINO,
                                                    KYOGINO  = m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGI_NO,
                                                    SENSYUNO = m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_NO
                                                });
                                            // The time-race place is read by event and athlete
                                            // number; with no row nothing is written, and only a
                                            // positive place is shown.
                                            if(0<sel_rank.ResultSet.Tables[0].Rows.Count) 
                                            {
                                                unit_rank   = sel_rank[0];
                                                sRankCommentWork  = unit_rank.JYUNI.ToString();
                                                iMixTotalJyuni  = unit_rank.JYUNI;

                                                if (0 < iMixTotalJyuni)
                                                {
                                                    // PadLeft to three characters gives the same widths
                                                    // as above, e.g. 7 becomes "(  7)".
                                                    sRankCommentWork = sRankCommentWork.PadLeft(3, ' ');
                                                    sRankCommentWork = string.Format("({0})", sRankCommentWork);
                                                    exlParamExcelFile.Write(exlParamRow, 6 + intLeftMargin, sRankCommentWork);
                                                }
                                            }
                                        }
                                        
                                        
                                        //記録
                                        //トラック
                                        if (IsTrack(shurui_Code))
                                        {
                                            // Track records are formatted by XmlCov.Write_Kiroku
                                            // from record kind, type, value and the record flag
                                            // from EXTEND2.
                                            decKiroku = m_ShozokuchiKyougishaInf[shozokuCode][i3].KIROKU;

                                            kiroku_FLG = m_ShozokuchiKyougishaInf[shozokuCode][i3].KIROKU_FLG;

                                            //記録文字列
                                            sWork = XmlCov.Write_Kiroku(kiroku_Code, shurui_Code, decKiroku, kiroku_FLG);

                                            // Wind is appended with "m" only for types accepted by
                                            // IsKaze and only when a value was collected.
                                            if (IsKaze(shurui_Code) && !string.IsNullOrEmpty(m_ShozokuchiKyougishaInf[shozokuCode][i3].KAZE))
                                            {
                                                sWork = sWork + " " + m_ShozokuchiKyougishaInf[shozokuCode][i3].KAZE + "m";
                                            }

                                            // Successive-record notes follow the record after a
                                            // space.
                                            SUMMARY1_COMMENT = m_ShozokuchiKyougishaInf[shozokuCode][i3].REKIDAI_COMMENT;
                                            if (SUMMARY1_COMMENT != null && SUMMARY1_COMMENT.Length > 0)
                                            {
                                                sWork = sWork + " " + SUMMARY1_COMMENT;
                                            }

                                            // Merging a single cell with itself is used to write
                                            // and fit the text in column 7.
                                            exlParamExcelFile.MergeCellsTextFit(exlParamRow, 7 + intLeftMargin, exlParamRow, 7 + intLeftMargin, sWork);
                                        }
                                        //フィールド
                                        else
                                        {
                                            // All other types are formatted through
                                            // RecordingUnits, which must have been created in
                                            // EXECUTE.
                                            decKiroku = m_ShozokuchiKyougishaInf[shozokuCode][i3].KIROKU;

                                            //記録文字列
                                            sWork = RecordingUnits.ConvertDisplay(shurui_Code, kiroku_Code, decKiroku);

                                            // Same wind rule as for track.
                                            if (IsKaze(shurui_Code) && !string.IsNullOrEmpty(m_ShozokuchiKyougishaInf[shozokuCode][i3].KAZE))
                                            {
                                                sWork = sWork + " " + m_ShozokuchiKyougishaInf[shozokuCode][i3].KAZE + "m";
                                            }

                                            // Same successive-record note rule as for track.
                                            SUMMARY1_COMMENT = m_ShozokuchiKyougishaInf[shozokuCode][i3].REKIDAI_COMMENT;
                                            if (SUMMARY1_COMMENT != null && SUMMARY1_COMMENT.Length > 0)
                                            {
                                                sWork = sWork + " " + SUMMARY1_COMMENT;

                                            }

                                            exlParamExcelFile.MergeCellsTextFit(exlParamRow, 7 + intLeftMargin, exlParamRow, 7 + intLeftMargin, sWork);
                                        }
                                    }

                                    // Each athlete takes one row; the counter moves with it so
                                    // page checks stay in step.
                                    exlParamRow = exlParamRow + 1;

                                    intPageCount = intPageCount + 1;

                                    //リレーの並び順出力（1行に2名）
                                    if (m_ShozokuchiKyougishaInf[shozokuCode][i3].KYOGISYA_FLG == 1 
                                        && m_ShozokuchiKyougishaInf[shozokuCode][i3].ORDER_LIST != null 
                                        && 0 < m_ShozokuchiKyougishaInf[shozokuCode][i3].ORDER_LIST.Count)
                                    {
                                        // Members are written two per row: indexes 0 and 2 in
                                        // columns 2 to 3, indexes 1 and 3 in columns 4 to 6, with
                                        // the row advancing after each second member.
                                        ListCnt = 0;
                                        foreach (ORDER_INFO info in m_ShozokuchiKyougishaInf[shozokuCode][i3].ORDER_LIST)
                                        {

                                            sWork = info.KYOGISYA_MEI;
                                            if (false == string.IsNullOrEmpty(info.GAKUNEN))
                                            {
                                                sWork = sWork + "(" + info.GAKUNEN + ")";
                                            }

                                            // Left member cell, indented by a full-width space,
                                            // with the arguments 9, false and left alignment.
                                            if (ListCnt == 0 || ListCnt == 2)
                                            {
                                                exlParamExcelFile.MergeCells(exlParamRow, 2 + intLeftMargin, exlParamRow, 3 + intLeftMargin);
                                                exlParamExcelFile.Write(exlParamRow, 2 + intLeftMargin, "　" + sWork, 9, false, Excel.XlHAlign.xlHAlignLeft);
                                                exlParamExcelFile.TextFit(exlParamRow, 2 + intLeftMargin);
                                            }
                                            else if (ListCnt == 1 || ListCnt == 3)
                                            {
                                                // Right member cell, then the next row; four members
                                                // therefore use two rows after the team row.
                                                exlParamExcelFile.MergeCells(exlParamRow, 4 + intLeftMargin, exlParamRow, 6 + intLeftMargin);
                                                exlParamExcelFile.Write(exlParamRow, 4 + intLeftMargin, sWork, 9, false, Excel.XlHAlign.xlHAlignLeft);
                                                exlParamExcelFile.TextFit(exlParamRow, 4 + intLeftMargin);
                                                exlParamRow = exlParamRow + 1;
                                                intPageCount = intPageCount + 1;
                                            }
                                            ListCnt++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }

            //先頭行以外ならば削除開始行をページ区切りに合わせる
            if (6 < exlParamRow)
            {
                // The result is moved to the first row of the next page, so EXECUTE deletes from a
                // page boundary: row 40 gives 58, and row 120 with counter 11 gives 120 + 42 =
                // 162.
                indentFlg = false;
                
                //1ページ目の途中ならば2ページ目の先頭行
                if (exlParamRow < 58)
                {
                    exlParamRow = 58;
                }
                else
                {
                    //ページの残り行数
                    intAllPage = 53 - intPageCount;
                    
                    //現在の行から次のページの先頭行へ移動する
                    exlParamRow = exlParamRow + intAllPage;
                }
            }

            
            // Stays 6 when no affiliation had entries.
            return exlParamRow;
        }

        #region 汎用処理
        /// <summary>
        /// DBNULLの値を空白に置換する
        /// </summary>
        /// <param name="obj">対象となるオブジェクト型</param>
        /// <returns>置換後文字列</returns>
        private string DBToString(object obj)
        {
            // DBNull gives an empty string; any other value is cast to string, which throws for
            // non-string values and returns null for null.
            string convertStr = string.Empty;

            if (!(obj is DBNull))
            {
                convertStr = (string)obj;
            }

            return convertStr;
        }

        /// <summary>
        /// DBNULLかどうかの判定をする
        /// </summary>
        /// <param name="obj">対象となるオブジェクト型</param>
        /// <returns>判定結果</returns>
        private bool DBNullChk(object obj)
        {
            // Only DBNull values count; a plain null gives false.
            if (obj is DBNull)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 種目区分がトラックなら true、違うなら　false を返す
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <returns></returns>
        private bool IsTrack(int intParamShumokuKB)
        {
            // The five track-like types, including relay, take the track record path and the
            // record flag from EXTEND2.
            if (intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code
                || intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code
                || intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackWithLap")).Code
                || intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code
                || intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackLapSeparate")).Code)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 種目区分が風区分なら true、違うなら　false を返す
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <returns></returns>
        private bool IsKaze(int intParamShumokuKB)
        {
            // Only these two types show wind, matching the types for which
            // GetSyozokutiKyogisyaInfo keeps KAZE.
            if (intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code
                || intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
            {
                return true;
            }
            return false;
        }
        #endregion
	}

}
