/*
 * Builds a results list grouped by affiliation for one competition and writes it into a copy of an
 * Excel template. EXECUTE fills three in-memory collections and then writes the output.
 * m_KyougiInf holds the events, m_MixedTotalInf the team totals, and m_ShozokuKyougishaInf each
 * affiliation's entries. The loaders run in a fixed order because the entry loader looks up
 * sub-event divisions in m_KyougiInf, which the event loader fills. OutPutResultInfo walks the
 * affiliations of the base class's ValueDataSet, and for each one walks the events in m_KyougiInf
 * order, laying results out in blocks of 52 rows with a left column and a right column shifted
 * eight columns over. The row index it returns decides which template rows are deleted and where
 * the print area ends.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using XLS = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using RollCall = MiteVio.DRADEBEX.CoreGadgets.DataAccess.RollCall;

    /// <summary>
    /// 所属別記録一覧表
    /// </summary>
    class C062401EXECUTE : BaseExecute
    {

        #region メンバ変数、定数
        /// <summary>
        /// Round number treated as the final. Entries of this round and of CS_ROUND_NO_TAIMERACE
        /// get no bracketed ranking from RANKING in OutPutResultInfo.
        /// </summary>
        private const int CS_ROUND_NO_KESSHOU = 6; //決勝
        /// <summary>
        /// Round number of the timed final. Entries of this round take their bracketed rank from a
        /// per-competitor SQL_SEL0c11-independent SQL_SELb711 lookup instead of from RANKING.
        /// </summary>
        private const int CS_ROUND_NO_TAIMERACE = 7; //Ａ決勝(タイムレース決勝)

        /// <summary>
        /// Holds one entry per distinct event, sub-event and round combination, in the order the
        /// SQL_SEL0c11 query returns them. OutPutResultInfo prints events in this order for every
        /// affiliation, so the query's ordering becomes the report's ordering.
        /// </summary>
        private List<KYOGI_INFO> m_KyougiInf = new List<KYOGI_INFO>();
        /// <summary>
        /// Holds entries keyed by affiliation number. The sorted key order is not what drives
        /// output: OutPutResultInfo follows the rows of ValueDataSet and uses this dictionary only
        /// for lookup and to skip affiliations with no kept entries.
        /// </summary>
        private SortedDictionary<int, List<SYOZOKU_KYOGIYSA_INFO>> m_ShozokuKyougishaInf = new SortedDictionary<int, List<SYOZOKU_KYOGIYSA_INFO>>();
        /// <summary>
        /// Holds team totals. Each item's OUTPUT_FLG turns true once it is printed, so the same
        /// total is not printed again when several sub-event rows of the same event match.
        /// </summary>
        public List<MIXED_TOTAL_INFO> m_MixedTotalInf = new List<MIXED_TOTAL_INFO>();
        /// <summary>
        /// Created at the start of EXECUTE and used by OutPutResultInfo to format non-track
        /// records. It must be assigned before OutPutResultInfo runs.
        /// </summary>
        protected UtilityEfml.Common.Xml.RecordingUnits RecordingUnits;//記録単位表示クラス
        #endregion

        #region 帳票メイン
        /// <summary>
        /// 実行
        /// </summary>
        internal void EXECUTE()
        {
            // exlEdit is set to null after EndJob, so the catch block disposes the wrapper only
            // when a step before that point throws. After a successful EndJob, Dispose is not
            // called here.
            ExcelExClass exlEdit = null;
            // Receives the first sheet row after the printed results. Template rows are deleted
            // from this row down, and the print area ends one row above it.
            int intIdx = 0;             //行位置
            try
            {
                #region ＜xml初期化＞
                // Created before any output so that OutPutResultInfo can format non-track records
                // through it.
                RecordingUnits = new UtilityEfml.Common.Xml.RecordingUnits();
                #endregion

                // Keep this order: GetSyozokuKyogisyaInfo reads m_KyougiInf to find the division
                // and wind eligibility of Mixed sub-events. Loading entries first would leave
                // Mixed rows with their own division and no wind value.
                GetAllKyogiInfo();
                GetMixTotalInfo();
                GetSyozokuKyogisyaInfo();
                #region 編集帳票オープン
                // The same relative file name is passed to GetTempletePath and GetOutPath, so the
                // output copy keeps the template's file name under the output location.
                // ValueOutputFlg is handed through unchanged.
                exlEdit = new ExcelExClass(
                                    this.ValueOutputFlg,
                                    this.GetTempletePath("\\Printing\\062400所属_個人所属地別記録一覧.xls"),
                                    this.GetOutPath("\\Printing\\062400所属_個人所属地別記録一覧.xls"));

                exlEdit.Open();

                #endregion

                #region タイトル出力
                // The title goes into row 1, column 15. The three header lines then fill rows 2 to
                // 4 of column 1, and results start at row 6.
                exlEdit.Write(1, 15, "所属別 記録一覧");
                #endregion

                #region 【大会情報】の取得と出力
                this.OutPutTaikaiInfo(exlEdit);
                #endregion

                #region 【成績情報】の取得と出力
                // The returned row is always at a block boundary, or 6 when no affiliation had any
                // kept entries.
                intIdx = this.OutPutResultInfo(exlEdit);
                #endregion
                if (intIdx == 6)
                {
                    // Unused template rows are removed starting at the first row after the
                    // results. When nothing was printed, intIdx is 6 and deletion starts right
                    // under the header rows.
                    exlEdit.RowsDelete(intIdx, 53253);
                }
                else
                {
                    exlEdit.RowsDelete(intIdx, 53253);
                }

                // The print area's last row is intIdx - 1, the final row that belongs to the last
                // block. Its last column is 15, the column that holds the title cell.
                exlEdit.SetPrintArea(1, 5, 6, 1, intIdx - 1, 15);
                exlEdit.SetSheetMei("6-24-1所属別記録一覧");
                exlEdit.AllSheetPrintOn();
                // EndJob receives the report ID and competition number from the base class.
                // exlEdit is cleared right after, so a later failure cannot lead the catch block
                // to dispose it.
                exlEdit.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO);
                exlEdit = null;

            }
            catch (Exception ex)
            {
                // On any failure before EndJob, the workbook wrapper is disposed before the
                // exception goes back to the caller.
                if (exlEdit != null)
                {
                    exlEdit.Dispose();
                }
                exlEdit = null;

                throw ex;
            }
        }
        #endregion

        #region 種目情報取得
        /// <summary>
        /// Collapses the SQL_SEL0c11 rows for the competition into one KYOGI_INFO per event number,
        /// sub number and round number. Each further row with the same three keys adds 1 to KUMISUU
        /// and can only clear ALL_KUMI_KAKUTEI_FLG, never set it. An event therefore counts as
        /// settled only when every one of its rows has KYOGIFLG equal to 1. Example: three rows for
        /// event 5, sub 0, round 2 with flags 1, 0, 1 give one entry with KUMISUU 3 and the flag
        /// false, and OutPutResultInfo then skips that event for every affiliation.
        /// </summary>
        private void GetAllKyogiInfo()
        {
            string strKyogiMei = string.Empty;
            int intStartPoint;
            string strSubKyogiMei = string.Empty;

            // 初期化
            m_KyougiInf.Clear();

            SQL_SEL0c11Parameters SQL_SEL0c11_PARAMETERS = new SQL_SEL0c11Parameters();
            SQL_SEL0c11_PARAMETERS.TAIKAINO = ValueTAIKAINO;  
            SQL_SEL0c11 ds_all_kyogi_info = CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c11(SQL_SEL0c11_PARAMETERS); 

            foreach (SQL_SEL0c11Unit ds_all_kyogi_info_unit in (SQL_SEL0c11) ds_all_kyogi_info)
            {
                // 配列位置検索
                int RowIndex;
                // FindIndex on an empty list already returns -1, so this guard only shortcuts the
                // first row.
                if (0 < this.m_KyougiInf.Count)
                {
                    RowIndex = this.m_KyougiInf.FindIndex(
                        info => ( info.KYOGI_NO == ds_all_kyogi_info_unit.KYOGINO && info.SUB_NO == ds_all_kyogi_info_unit.SUBNO && info.ROUND_NO == ds_all_kyogi_info_unit.ROUNDNO)
                        );
                }
                else
                {
                    RowIndex = -1;
                }
                //見つからなかった場合
                if (RowIndex < 0)
                {
                    //競技名に【×××】があったら削除する。
                    strKyogiMei = ds_all_kyogi_info_unit.KYOGIMEI.ToString();
                    // Only a parenthesis after position 0 truncates the name. A name starting with
                    // '(' has index 0 and is kept whole, and a name without one gets -1 and is
                    // kept too. Example: 'abc(x)' becomes 'abc'.
                    intStartPoint = strKyogiMei.IndexOf("(", 0);
                    if (0 < intStartPoint)
                    {
                        strKyogiMei = strKyogiMei.Remove(intStartPoint);
                    }

                    //副競技名に【×××】があったら削除する。
                    strSubKyogiMei = ds_all_kyogi_info_unit.SUBMEI.ToString();
                    // Sub names are trimmed by the same rule, so the label built below never shows
                    // a bracketed tail after position 0.
                    intStartPoint = strSubKyogiMei.IndexOf("(", 0);
                    if (0 < intStartPoint)
                    {
                        strSubKyogiMei = strSubKyogiMei.Remove(intStartPoint);
                    }

                    KYOGI_INFO objKyogiInfo = new KYOGI_INFO();
                    objKyogiInfo.KYOGI_NO = ds_all_kyogi_info_unit.KYOGINO;
                    objKyogiInfo.KYOGI_MEI = strKyogiMei;
                    objKyogiInfo.SUB_NO = ds_all_kyogi_info_unit.SUBNO;
                    objKyogiInfo.SUB_MEI = strSubKyogiMei;
                    objKyogiInfo.SUB_SYUMOKU_KUBUN = ds_all_kyogi_info_unit.SUBSYUMOKUKUBUN;
                    objKyogiInfo.SUB_KIROKU_KUBUN = ds_all_kyogi_info_unit.SUBKIROKUKUBUN;
                    objKyogiInfo.ROUND_NO = ds_all_kyogi_info_unit.ROUNDNO;
                    objKyogiInfo.ROUND_MEI = ds_all_kyogi_info_unit.ROUNDMEI;
                    objKyogiInfo.KUMISUU = 1;
                    // Takes the four characters starting at index 4, so the date text must be at
                    // least 8 characters long or Substring throws. Example: 'abcdefgh' stores
                    // 'efgh', which the label below shows as 'ef/gh'.
                    objKyogiInfo.HIDUKE = ds_all_kyogi_info_unit.HIDUKE.Substring(4, 4);
                    // Starts true. It is cleared here or by any later row with the same key whose
                    // KYOGIFLG is not 1.
                    objKyogiInfo.ALL_KUMI_KAKUTEI_FLG = true;
                    if (ds_all_kyogi_info_unit.KYOGIFLG != 1)
                    {
                        objKyogiInfo.ALL_KUMI_KAKUTEI_FLG = false;
                    }

                    // With sub number 0 the label uses the round name. Any other sub number uses
                    // the sub name, so the round name does not appear for sub-events. Parts are
                    // joined by full-width spaces, and the date gets a slash after its second
                    // character.
                    if (objKyogiInfo.SUB_NO == 0)
                    {
                        objKyogiInfo.DISP_STR = objKyogiInfo.KYOGI_MEI + "　" + objKyogiInfo.ROUND_MEI + "　" + objKyogiInfo.HIDUKE.Insert(2, "/");
                    }
                    else
                    {
                        objKyogiInfo.DISP_STR = objKyogiInfo.KYOGI_MEI + "　" + objKyogiInfo.SUB_MEI + "　" + objKyogiInfo.HIDUKE.Insert(2, "/");
                    }

                    this.m_KyougiInf.Add(objKyogiInfo);
                }
                else
                {
                    // A repeated key never changes the names, date or label taken from the first
                    // row. Only the settled flag and the row count change.
                    if (ds_all_kyogi_info_unit.KYOGIFLG != 1)
                    {
                        this.m_KyougiInf[RowIndex].ALL_KUMI_KAKUTEI_FLG = false;
                    }
                    this.m_KyougiInf[RowIndex].KUMISUU += 1;
                }
            }
        }
        #endregion

        #region 混成成績情報取得
        /// <summary>
        /// Loads team totals from SQL_SEL0c16 into m_MixedTotalInf, one item per returned row with
        /// no merging. For each row it runs SQL_SEL0c15 for the same event number and appends every
        /// returned period to the event name. It also turns the row's comma-separated comment
        /// numbers into text through SQL_SELb712. Only the disqualification and did-not-finish
        /// abbreviations configured in MissionSettings produce text; other comment numbers resolve
        /// but add nothing.
        /// </summary>
        private void GetMixTotalInfo()
        {
            string strKyogiMei;

            // 初期化
            m_MixedTotalInf.Clear();

                SQL_SEL0c16Parameters SQL_SEL0C16_PARAMETERS = new SQL_SEL0c16Parameters();
                SQL_SEL0C16_PARAMETERS.TAIKAINO = ValueTAIKAINO;  
                SQL_SEL0c16 ds_mixed_total_info = CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c16(SQL_SEL0C16_PARAMETERS); 

                foreach (SQL_SEL0c16Unit ds_mixed_total_info_unit in (SQL_SEL0c16) ds_mixed_total_info)
                {

                    strKyogiMei = ds_mixed_total_info_unit.KYOGIMEI.ToString();

                    // This query runs once for each total row, even when several rows share an
                    // event number, so N total rows cost N extra queries.
                    var SQL_SEL0C15_PARAMETERS = new SQL_SEL0c15Parameters();
                    SQL_SEL0C15_PARAMETERS.TAIKAINO = ValueTAIKAINO;
                    SQL_SEL0C15_PARAMETERS.KYOGINO = ds_mixed_total_info_unit.KYOGINO;
                    SQL_SEL0c15 dsSankasyaTaikaiKyougisyaKlassInfo_new = CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c15(SQL_SEL0C15_PARAMETERS);

                        // 日付を、表示用に編集
                    foreach (SQL_SEL0c15Unit unit in (SQL_SEL0c15) dsSankasyaTaikaiKyougisyaKlassInfo_new)
                    {
                            unit.KAISI = unit.KAISI.Substring(4, 4);
                            unit.SYURYO = unit.SYURYO.Substring(4, 4);
                            strKyogiMei += "　" + unit.KAISI.Insert(2, "/") + " ～ " + unit.SYURYO.Insert(2, "/");
                   
                    }

                    MIXED_TOTAL_INFO objMixedTotalInfo = new MIXED_TOTAL_INFO();
                    objMixedTotalInfo.SYOZOKU_NO = ds_mixed_total_info_unit.SYOZOKUNO;
                    objMixedTotalInfo.SYOZOKU_MEI = ds_mixed_total_info_unit.SYOZOKUMEI;
                    objMixedTotalInfo.KYOGI_NO = ds_mixed_total_info_unit.KYOGINO;
                    objMixedTotalInfo.KYOGI_MEI = strKyogiMei;
                    objMixedTotalInfo.KYOGISYA_NO = ds_mixed_total_info_unit.KYOGISYANO;
                    objMixedTotalInfo.KYOGISYA_MEI = ds_mixed_total_info_unit.KYOGISYAMEI;
                    objMixedTotalInfo.GAKUNEN = ds_mixed_total_info_unit.GAKUNEN;
                    objMixedTotalInfo.JYUNI = ds_mixed_total_info_unit.JYUNI;
                    objMixedTotalInfo.TOKUTEN = ds_mixed_total_info_unit.TOKUTEN;
                    objMixedTotalInfo.TOKUTEN_FLG = ds_mixed_total_info_unit.TOKUTENFLG;

                    // RCOMMENT holds comment numbers separated by commas. Each piece goes through
                    // Convert.ToInt32, so a blank or non-numeric piece throws FormatException.
                    // That exception propagates out of EXECUTE and ends the report.
                    if (!String.IsNullOrEmpty(ds_mixed_total_info_unit.RCOMMENT))
                    {
                        //記録コメントから、本文取り出し
                        var record_comment = ds_mixed_total_info_unit.RCOMMENT.Split(',');

                        foreach (var recode_comment_no in record_comment)
                        {
                            var SQL_SELb712_PARAMETERS = new SQL_SELb712Parameters();
                            SQL_SELb712_PARAMETERS.COMMENTNO = Convert.ToInt32(recode_comment_no);
                            SQL_SELb712 ds_comment_info = CoreGadgets.DataAccess.Printing.ExecuteSQL_SELb712(SQL_SELb712_PARAMETERS);

                            foreach (SQL_SELb712Unit ds_comment_info_unit in (SQL_SELb712) ds_comment_info)
                            {
                                // Disqualification prints as the fixed text 失格, not the configured
                                // abbreviation. When this starts COMMENT from null, continue skips
                                // the did-not-finish test for the same comment row. Later matches
                                // are appended after a comma.
                                if (PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value.ToString().Equals(ds_comment_info_unit.COMMENTRYAKU))
                                {
                                    if (objMixedTotalInfo.COMMENT == null)
                                    {
                                        objMixedTotalInfo.COMMENT = "失格";
                                        continue;
                                    }
                                    else
                                    {
                                        // The length test avoids a leading comma when COMMENT
                                        // already exists but is empty.
                                        if (objMixedTotalInfo.COMMENT.Length > 0)
                                        {
                                            objMixedTotalInfo.COMMENT += ",";
                                        }
                                        objMixedTotalInfo.COMMENT += "失格";
                                    }
                                }

                                // Did-not-finish prints the configured comment value itself.
                                // Example: comment numbers resolving first to disqualification and
                                // then to did-not-finish give 失格, a comma, then the configured
                                // text.
                                if (PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value.ToString().Equals(ds_comment_info_unit.COMMENTRYAKU))
                                {
                                    if (objMixedTotalInfo.COMMENT == null)
                                    {
                                        objMixedTotalInfo.COMMENT = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
                                    }
                                    else
                                    {
                                        if (objMixedTotalInfo.COMMENT.Length > 0)
                                        {
                                            objMixedTotalInfo.COMMENT += ",";
                                        }
                                        objMixedTotalInfo.COMMENT += PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
                                    }
                                }
                            }
                        }
                    }

                    // Every item starts unprinted; OutPutResultInfo sets the flag right after
                    // writing the item.
                    objMixedTotalInfo.OUTPUT_FLG = false;

                    this.m_MixedTotalInf.Add(objMixedTotalInfo);
                }
        }
        #endregion

        #region 所属競技者情報取得
        /// <summary>
        /// Builds m_ShozokuKyougishaInf by running SQL_SEL0c12 for each affiliation number in the
        /// first table of ValueDataSet and converting each kept row into a SYOZOKU_KYOGIYSA_INFO.
        /// For every row it works out the printed comment (absence, disqualification, no record,
        /// did not finish), the successive-record annotations, the wind value and, for rows with
        /// KYOGISYAFLG 1, the member order list. It reads m_KyougiInf, so GetAllKyogiInfo must have
        /// run first. Rows are stored under the affiliation number of the returned row, in query
        /// order.
        /// </summary>
        private void GetSyozokuKyogisyaInfo()
        {
            int intRowIndex = 0;
            int intSyozokuNo = 0;

            // 初期化
            m_ShozokuKyougishaInf.Clear();

            // Convert.ToInt32 throws if SYOZOKUNO is DBNull, so every affiliation row needs a
            // number. An affiliation listed twice is queried twice, and its entries are added
            // twice to the same list.
            foreach (DataRow dstmp in base.ValueDataSet.Tables[0].Rows)
            {
                intSyozokuNo = Convert.ToInt32(dstmp["SYOZOKUNO"]);

                SQL_SEL0c12Parameters SQL_SEL0c12_PARAMETERS = new SQL_SEL0c12Parameters();
                SQL_SEL0c12_PARAMETERS.TAIKAINO = ValueTAIKAINO;
                SQL_SEL0c12_PARAMETERS.SYOZOKUNO = intSyozokuNo;
                SQL_SEL0c12 ds_syozoku_kyogisya_info = CoreGadgets.DataAccess.Printing.ExecuteSQL_SEL0c12(SQL_SEL0c12_PARAMETERS);

                foreach (SQL_SEL0c12Unit ds_syozoku_kyogisya_info_unit in (SQL_SEL0c12) ds_syozoku_kyogisya_info)
                {
                    // Rows of the Relay or LongRelayRace divisions are dropped when KYOGISYAFLG is
                    // 0; rows of every other division are kept whatever the flag. Example: a relay
                    // row with flag 1 is kept and later gets an order list, while a relay row with
                    // flag 0 is skipped.
                    if ((!(ds_syozoku_kyogisya_info_unit.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code ||
                        ds_syozoku_kyogisya_info_unit.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code)) ||
                        ds_syozoku_kyogisya_info_unit.KYOGISYAFLG != 0)
                    {

                        SYOZOKU_KYOGIYSA_INFO objShozokuKyougishaInfo = new SYOZOKU_KYOGIYSA_INFO();
                        objShozokuKyougishaInfo.SYOZOKU_NO = ds_syozoku_kyogisya_info_unit.SYOZOKUNO;
                        objShozokuKyougishaInfo.SYOZOKU_MEI = ds_syozoku_kyogisya_info_unit.SYOZOKUMEI;
                        objShozokuKyougishaInfo.KYOGI_NO = ds_syozoku_kyogisya_info_unit.KYOGINO;
                        objShozokuKyougishaInfo.SUB_NO = ds_syozoku_kyogisya_info_unit.SUBNO;
                        objShozokuKyougishaInfo.ROUND_NO = ds_syozoku_kyogisya_info_unit.ROUNDNO;
                        objShozokuKyougishaInfo.KUMI_NO = ds_syozoku_kyogisya_info_unit.KUMINO;
                        objShozokuKyougishaInfo.LANE_NO = ds_syozoku_kyogisya_info_unit.LANE;
                        objShozokuKyougishaInfo.SYUMOKU_KUBUN = ds_syozoku_kyogisya_info_unit.SYUMOKUKUBUN;
                        objShozokuKyougishaInfo.KIROKU_KUBUN = ds_syozoku_kyogisya_info_unit.KIROKUKUBUN;
                        objShozokuKyougishaInfo.KYOGISYA_NO = ds_syozoku_kyogisya_info_unit.KYOGISYANO;
                        objShozokuKyougishaInfo.KYOGISYA_MEI = ds_syozoku_kyogisya_info_unit.KYOGISYAMEI;
                        objShozokuKyougishaInfo.GAKUNEN = ds_syozoku_kyogisya_info_unit.GAKUNEN;
                        objShozokuKyougishaInfo.OPEN_FLG = ds_syozoku_kyogisya_info_unit.OPENFLG;
                        objShozokuKyougishaInfo.REX_EXTEND1 = ds_syozoku_kyogisya_info_unit.REX_EXTEND1;
                        objShozokuKyougishaInfo.KUMI_MEI = ds_syozoku_kyogisya_info_unit.KUMIMEI;

                        // kind only decides whether EXTEND2 becomes KIROKU_FLG. SYUMOKU_KUBUN, set
                        // above, keeps the row's own division.
                        int kind = ds_syozoku_kyogisya_info_unit.SYUMOKUKUBUN;

                        //記録区分 
                        if (ds_syozoku_kyogisya_info_unit.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            //副競技の種目を得る
                            int intSubRowNum = this.m_KyougiInf.FindIndex(
                                info => (info.KYOGI_NO == ds_syozoku_kyogisya_info_unit.KYOGINO && info.SUB_NO == ds_syozoku_kyogisya_info_unit.SUBNO)
                                );

                            // For Mixed rows, the division comes from the first m_KyougiInf entry
                            // with the same event and sub number, whatever its round. With no
                            // match, kind stays Mixed, which IsTrack rejects, so KIROKU_FLG stays
                            // 0.
                            if (0 <= intSubRowNum)
                            {
                                kind = this.m_KyougiInf[intSubRowNum].SUB_SYUMOKU_KUBUN;
                            }
                        }

                        // Only track divisions take a record flag from EXTEND2, and
                        // Convert.ToInt32 throws on non-numeric text. Entries of other divisions
                        // keep KIROKU_FLG at 0.
                        if (IsTrack(kind))
                        {
                            if (!string.IsNullOrEmpty(ds_syozoku_kyogisya_info_unit.EXTEND2))
                            {
                                objShozokuKyougishaInfo.KIROKU_FLG = Convert.ToInt32(ds_syozoku_kyogisya_info_unit.EXTEND2);
                            }
                        }

                        // SYUKKETU 0 sets the configured absence comment. The record, rank and
                        // successive-record checks in the else branch run only for other values.
                        if (ds_syozoku_kyogisya_info_unit.SYUKKETU == 0)
                        {
                            objShozokuKyougishaInfo.COMMENT = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
                        }
                        else
                        {
                            if (DBNullChk(ds_syozoku_kyogisya_info_unit.KIROKU))
                            {
                                objShozokuKyougishaInfo.COMMENT = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
                            }
                            else if (ds_syozoku_kyogisya_info_unit.KIROKU == 0 && String.IsNullOrEmpty(ds_syozoku_kyogisya_info_unit.RCOMMENT))
                            {
                                // A zero record with no comment numbers is also shown with the
                                // absence comment.
                                objShozokuKyougishaInfo.COMMENT = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;

                            }
                            else if (ds_syozoku_kyogisya_info_unit.KIROKU == 0 && !string.IsNullOrEmpty(ds_syozoku_kyogisya_info_unit.RCOMMENT))
                            {
                                // A zero record with comment numbers is resolved through
                                // SQL_SELb712 as in GetMixTotalInfo, plus a third abbreviation:
                                // the configured Field comment prints as 記録無し. When 失格 or 記録無し
                                // starts COMMENT from null, continue skips the remaining tests for
                                // that comment row. Did-not-finish is appended after a comma
                                // whenever COMMENT already holds text.
                                var record_comment = ds_syozoku_kyogisya_info_unit.RCOMMENT.Split(',');

                                foreach (var recode_comment_no in record_comment)
                                {
                                    var SQL_SELb712_PARAMETERS = new SQL_SELb712Parameters();
                                    SQL_SELb712_PARAMETERS.COMMENTNO = Convert.ToInt32(recode_comment_no);
                                    SQL_SELb712 ds_comment_info = CoreGadgets.DataAccess.Printing.ExecuteSQL_SELb712(SQL_SELb712_PARAMETERS);

                                    foreach (SQL_SELb712Unit ds_comment_info_unit in (SQL_SELb712) ds_comment_info)
                                    {
                                        if (PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value.ToString().Equals(ds_comment_info_unit.COMMENTRYAKU))
                                        {
                                            if (objShozokuKyougishaInfo.COMMENT == null)
                                            {
                                                objShozokuKyougishaInfo.COMMENT = "失格";
                                                continue;
                                            }
                                            else
                                            {
                                                if (objShozokuKyougishaInfo.COMMENT.Length > 0)
                                                {
                                                    objShozokuKyougishaInfo.COMMENT += ",";
                                                }
                                                objShozokuKyougishaInfo.COMMENT += "失格";
                                            }
                                        }

                                        // A Field match prints the fixed text 記録無し, and is
                                        // appended after a comma when COMMENT already has text.
                                        if (PrimaryGears.MissionSettings["Field"]["Comment"].Value.ToString().Equals(ds_comment_info_unit.COMMENTRYAKU))
                                        {
                                            if (objShozokuKyougishaInfo.COMMENT == null)
                                            {
                                                objShozokuKyougishaInfo.COMMENT = "記録無し";
                                                continue;
                                            }
                                            else
                                            {
                                                if (objShozokuKyougishaInfo.COMMENT.Length > 0)
                                                {
                                                    objShozokuKyougishaInfo.COMMENT += ",";
                                                }
                                                objShozokuKyougishaInfo.COMMENT += "記録無し";
                                            }
                                        }

                                        if (PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value.ToString().Equals(ds_comment_info_unit.COMMENTRYAKU))
                                        {
                                            if (objShozokuKyougishaInfo.COMMENT == null)
                                            {
                                                objShozokuKyougishaInfo.COMMENT = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
                                            }
                                            else
                                            {
                                                if (objShozokuKyougishaInfo.COMMENT.Length > 0)
                                                {
                                                    objShozokuKyougishaInfo.COMMENT += ",";
                                                }
                                                objShozokuKyougishaInfo.COMMENT += PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
                                            }
                                        }
                                    }
                                }
                            }

                            // This check runs after the comment checks and overwrites any comment
                            // built above. int.MinValue in JYUNI forces the absence comment.
                            // Example: a disqualified row whose JYUNI arrives as int.MinValue
                            // prints the absence comment, not 失格.
                            if (ds_syozoku_kyogisya_info_unit.JYUNI == int.MinValue)
                            {
                                objShozokuKyougishaInfo.COMMENT = PrimaryGears.MissionSettings["Absence"]["Comment"].Value;
                            }

                            // For positive records, comment numbers never become COMMENT. Instead,
                            // each one whose SQL_SELb712 classification equals the
                            // SuccessiveRecord code is converted by CommentCov.CovRyaku and
                            // collected, comma-separated, in REKIDAI_COMMENT. OutPutResultInfo
                            // appends that text after the record.
                            if (ds_syozoku_kyogisya_info_unit.KIROKU > 0 && !string.IsNullOrEmpty(ds_syozoku_kyogisya_info_unit.RCOMMENT))
                            {
                                var record_comment = ds_syozoku_kyogisya_info_unit.RCOMMENT.Split(',');

                                foreach (var recode_comment_no in record_comment)
                                {
                                    var SQL_SELb712_PARAMETERS = new SQL_SELb712Parameters();
                                    SQL_SELb712_PARAMETERS.COMMENTNO = Convert.ToInt32(recode_comment_no);
                                    SQL_SELb712 ds_comment_info = CoreGadgets.DataAccess.Printing.ExecuteSQL_SELb712(SQL_SELb712_PARAMETERS);

                                    foreach (SQL_SELb712Unit ds_comment_info_unit in (SQL_SELb712) ds_comment_info)
                                    {
                                        if (GenericCodeMap.GroupOf("ClassificationComment").GetValue("SuccessiveRecord").Code.ToString().Equals(ds_comment_info_unit.BUNRUI))
                                        {
                                            // The piece of RCOMMENT itself, passed through
                                            // MyParse.TO_Char, goes to CovRyaku, not any field of
                                            // the looked-up row.
                                            string strComment_Work = CommentCov.CovRyaku(MyParse.TO_Char(recode_comment_no), true);

                                            if (objShozokuKyougishaInfo.REKIDAI_COMMENT == null)
                                            {
                                                objShozokuKyougishaInfo.REKIDAI_COMMENT = strComment_Work;
                                            }
                                            else
                                            {
                                                if (objShozokuKyougishaInfo.REKIDAI_COMMENT.Length > 0)
                                                {
                                                    objShozokuKyougishaInfo.REKIDAI_COMMENT += ",";
                                                }
                                                objShozokuKyougishaInfo.REKIDAI_COMMENT += strComment_Work;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // KIROKU and JYUNI are copied for every kept row, absent ones included.
                        // OutPutResultInfo prints them only when COMMENT is empty.
                        objShozokuKyougishaInfo.KIROKU = ds_syozoku_kyogisya_info_unit.KIROKU;
                        objShozokuKyougishaInfo.JYUNI = ds_syozoku_kyogisya_info_unit.JYUNI;

                        if (ds_syozoku_kyogisya_info_unit.KYOGISYAFLG == 1)
                        {
                            //屋書円陣図情報取得
                            var SQL_SEL0402_PARAMETERS = new SQL_SEL0402Parameters();
                            // The order list is looked up by competition, event, sub, round, heat
                            // and lane of this row, so each entry with KYOGISYAFLG 1 gets only its
                            // own members.
                            SQL_SEL0402_PARAMETERS.TAIKAINO = ValueTAIKAINO;
                            SQL_SEL0402_PARAMETERS.KYOGINO = ds_syozoku_kyogisya_info_unit.KYOGINO;
                            SQL_SEL0402_PARAMETERS.SUBNO = ds_syozoku_kyogisya_info_unit.SUBNO;
                            SQL_SEL0402_PARAMETERS.ROUNDNO = ds_syozoku_kyogisya_info_unit.ROUNDNO;
                            SQL_SEL0402_PARAMETERS.KUMINO = ds_syozoku_kyogisya_info_unit.KUMINO;
                            SQL_SEL0402_PARAMETERS.LANE = ds_syozoku_kyogisya_info_unit.LANE;
                            SQL_SEL0402 ds_my_order_info = RollCall.ExecuteSQL_SEL0402(SQL_SEL0402_PARAMETERS);

                    
                            // Rows with KYOGISYAFLG other than 1 leave ORDER_LIST null. Here the
                            // list is created even when the query returns nothing, so both null
                            // and empty mean no member rows are printed.
                            objShozokuKyougishaInfo.ORDER_LIST = new List<ORDER_INFO>();

                            foreach (SQL_SEL0402Unit ds_my_order_info_unit in (SQL_SEL0402) ds_my_order_info)
                            {
                                ORDER_INFO objOrderInfo = new ORDER_INFO();
                                objOrderInfo.KYOGISYA_MEI = ds_my_order_info_unit.KYOGISYAMEI;
                                objOrderInfo.GAKUNEN = ds_my_order_info_unit.GAKUNEN;
                                objShozokuKyougishaInfo.ORDER_LIST.Add(objOrderInfo);
                            }
                        }
                           
                        //競技者印(団体種目は「0」固定)
                        objShozokuKyougishaInfo.KYOGISYA_FLG = ds_syozoku_kyogisya_info_unit.KYOGISYAFLG;

                        //ランク
                        objShozokuKyougishaInfo.RANKING = ds_syozoku_kyogisya_info_unit.RANK;

                        //追い風
                        //トラック(風あり)・走り幅跳び
                        if(objShozokuKyougishaInfo.SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
                            objShozokuKyougishaInfo.SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                        {
                            // Wind comes from EXTEND1 for the TrackInWindy and JumpOfLength
                            // divisions, the same two that IsKaze accepts when printing.
                            objShozokuKyougishaInfo.KAZE = ds_syozoku_kyogisya_info_unit.EXTEND1;
                        }

                        //風(団体種目のトラック・走り幅)取得
                        if (objShozokuKyougishaInfo.SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            // For Mixed rows, the wind test matches m_KyougiInf on round as well
                            // as event and sub number, unlike the division lookup above. The value
                            // again comes from EXTEND1, and only a windy-track or long-jump
                            // sub-event takes it.
                            intRowIndex = this.m_KyougiInf.FindIndex(
                                info => (info.KYOGI_NO == ds_syozoku_kyogisya_info_unit.KYOGINO && info.SUB_NO == ds_syozoku_kyogisya_info_unit.SUBNO && info.ROUND_NO == ds_syozoku_kyogisya_info_unit.ROUNDNO)
                                );

                            if (0 <= intRowIndex)
                            {
                                if (this.m_KyougiInf[intRowIndex].SUB_SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
                                    this.m_KyougiInf[intRowIndex].SUB_SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                                {
                                    objShozokuKyougishaInfo.KAZE = ds_syozoku_kyogisya_info_unit.EXTEND1;
                                }
                            }
                        }

                        // EXTEND3 is kept as text in TOKUTEN.
                        objShozokuKyougishaInfo.TOKUTEN = ds_syozoku_kyogisya_info_unit.EXTEND3;

                        // 配列へのセット
                        if (this.m_ShozokuKyougishaInf.ContainsKey(ds_syozoku_kyogisya_info_unit.SYOZOKUNO))
                        {
                            // Entries are grouped by the SYOZOKUNO of the returned row. The first
                            // entry for a number creates its list, and later ones append in query
                            // order.
                            this.m_ShozokuKyougishaInf[ds_syozoku_kyogisya_info_unit.SYOZOKUNO].Add(objShozokuKyougishaInfo);
                        }
                        else
                        {
                            List<SYOZOKU_KYOGIYSA_INFO> listShozokuKyougishaInfo = new List<SYOZOKU_KYOGIYSA_INFO>();

                            listShozokuKyougishaInfo.Add(objShozokuKyougishaInfo);
                            this.m_ShozokuKyougishaInf.Add(ds_syozoku_kyogisya_info_unit.SYOZOKUNO, listShozokuKyougishaInfo);
                        }
                    }
                }
            }
        }
        #endregion

        #region 大会情報出力
        /// <summary>
        /// 大会情報出力
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        private void OutPutTaikaiInfo(ExcelExClass exlParamExcelFile)
        {
            // Reads the competition row from SQL_SEL0b17 and writes three header lines to column 1
            // of rows 2, 3 and 4: name with code, venue with code, and the period. Names are
            // appended for each returned row, while the codes and dates keep the last row's
            // values.
            string strTaikaiMei = "競技会名：";
            string strKyogikaiCD = string.Empty;
            string strKyogijouMei = "競技場名：";
            string strKyogijouCD = string.Empty;
            string strKaishi = "開催期間：";
            string strKaishiDate = string.Empty;
            string strSyuryoDate = string.Empty;

            SQL_SEL0b17Parameters SQL_SEL0b17_PARAMETERS = new SQL_SEL0b17Parameters();
            SQL_SEL0b17_PARAMETERS.TAIKAINO = ValueTAIKAINO;

            SQL_SEL0b17 ds_taikai_info = Finals.ExecuteSQL_SEL0b17(SQL_SEL0b17_PARAMETERS); 



            foreach (SQL_SEL0b17Unit ds_taikai_info_unit in ds_taikai_info)
            {
                strTaikaiMei += ds_taikai_info_unit.TAIKAIMEI;
                // A negative code counts as no code, so no bracketed code is printed after the
                // name.
                if (ds_taikai_info_unit.KYOGIKAICODE < 0)
                {
                    strKyogikaiCD = string.Empty;
                }
                else
                {
                    // The code is turned into text by MyParse.TO_Char and later shown in brackets.
                    // Example: name X with code 12 prints '競技会名：X 【12】'.
                    strKyogikaiCD = MyParse.TO_Char(ds_taikai_info_unit.KYOGIKAICODE);
                }
                strKyogijouMei += ds_taikai_info_unit.KYOGIJOUMEI;
                // The venue code follows the same rule: negative means empty and nothing is
                // bracketed after the venue name.
                if (ds_taikai_info_unit.KYOGIJOCODE < 0)
                {
                    strKyogijouCD = string.Empty;
                }
                else
                {
                    strKyogijouCD = MyParse.TO_Char(ds_taikai_info_unit.KYOGIJOCODE);
                }
                strKaishiDate = ds_taikai_info_unit.KAISI;
                strSyuryoDate = ds_taikai_info_unit.SYURYO;
            }

            //表示用に編集する
            if (!string.IsNullOrEmpty(strKyogikaiCD))
            {
                strTaikaiMei = strTaikaiMei + " 【" + strKyogikaiCD + "】";
            }
            exlParamExcelFile.Write(2, 1, strTaikaiMei);

            if (!string.IsNullOrEmpty(strKyogijouCD))
            {
                strKyogijouMei = strKyogijouMei + " 【" + strKyogijouCD + "】";
            }
            exlParamExcelFile.Write(3, 1, strKyogijouMei);

            // Slashes go in after the fourth and sixth original characters, because the first
            // insert shifts the rest right by one. Example: 'abcdefgh' becomes 'abcd/efgh', then
            // 'abcd/ef/gh'. If no row was returned the text is empty, and Insert throws
            // ArgumentOutOfRangeException.
            strKaishiDate = strKaishiDate.Insert(4, "/");
            strKaishiDate = strKaishiDate.Insert(7, "/");

            strSyuryoDate = strSyuryoDate.Insert(4, "/");
            strSyuryoDate = strSyuryoDate.Insert(7, "/");

            // Start and end dates are joined with ' ～ ' behind the period label and written to row
            // 4.
            strKaishi = strKaishi + strKaishiDate + " ～ " + strSyuryoDate;
            exlParamExcelFile.Write(4, 1, strKaishi);
        }
        #endregion

        #region 成績情報出力
        /// <summary>
        /// Writes every affiliation's results starting at row 6 and returns the first row after the
        /// output. Affiliations follow ValueDataSet order, and events follow m_KyougiInf order,
        /// skipping any event not fully settled. Under each event label, every entry of the
        /// affiliation with the same event, sub and round is printed. Each affiliation starts a new
        /// 52-row block headed by its name. Inside a block, results fill a left column, then a
        /// right column eight columns over; when the right column fills, output continues in a new
        /// block headed by the same name.
        /// </summary>
        private int OutPutResultInfo(ExcelExClass exlParamExcelFile)
        {
            // True while the team-total heading of the current Mixed event is still to be written.
            bool blnSyozokuFlg = true;        /* 1行目だけtrue */
            // True until the current event's label has been written, so the label appears once per
            // event and affiliation, above the first matching entry.
            bool blnKiroKuFlg = true;
            // False while writing the left column of a block and true in the right column. When
            // intRowNo reaches a limit, it decides between moving to the right column and starting
            // a new block.
            bool blnChRowFlg = false;
            int intRetZyosu = 0;
            // Sheet row of the next write.
            int intResultRowIdx = 6;           /* データが出力される行番号 */
            int intResultColIdx = 1;           /* データが出力される列番号 */
            int intSyozokuNo = 0;
            int intKyogiNo = 0;
            int intSubKyogiNo = 0;
            int intKyogiRoundNo = 0;
            int intShumokuKubun = 0;
            int intKiokuKubun = 0;
            int intSubShumokuKubun = 0;
            int intSubKiokuKubun = 0;
            int intKiroku_flg = 0;
            decimal decKiroku = 0;
            int intRankNum = 0;
            string strMixedNm = string.Empty;
            string strKyogiNm = string.Empty;
            string strGakunen = string.Empty;
            string strKiroku = string.Empty;
            string strRenkInfo = string.Empty;
            string strRank = string.Empty;
            string strSpaceDisp = string.Empty;
            // Row within the current block, 1 at the block's first row. All limit checks compare
            // against this, not the sheet row. In a block starting at sheet row R, intResultRowIdx
            // equals R + intRowNo - 1 in both columns.
            int intRowNo = 1;
            // Column offset added to every result column: 0 in the left column and 8 in the right.
            // The affiliation name is always written at column 1 without it.
            int intMaxKumisu = 0;

            foreach (System.Data.DataRow dstmp in base.ValueDataSet.Tables[0].Rows)
            {
                intSyozokuNo = Convert.ToInt32(dstmp["SYOZOKUNO"]);

                // An affiliation with no kept entries prints nothing at all, not even its name.
                if (m_ShozokuKyougishaInf.ContainsKey(intSyozokuNo))
                {
                    #region ＜ブレイク時処理＞
                    // Every affiliation after the first starts a new block. If the sheet row is
                    // still below 58, the next block starts at 58. Otherwise the code adds 53 -
                    // intRowNo, which lands on the row 52 below the current block's first row.
                    // Example: block from 58, intRowNo 20 at row 77; 77 + 33 = 110 = 58 + 52.
                    if ( intResultRowIdx > 6)
                    {
                        //改ページ（印刷イメージ調整のため）
                        blnChRowFlg = false;

                        if (intResultRowIdx < 58)
                        {
                            intResultRowIdx = 58;
                            intRowNo = 1;
                            intMaxKumisu = 0;
                        }
                        else
                        {
                            intRetZyosu = 53 - intRowNo;

                            intResultRowIdx = intResultRowIdx + intRetZyosu;
                            intRowNo = 1;
                            intMaxKumisu = 0;
                        }
                    }
                    #endregion

                    //部課名出力
                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI, 16, true);

                    //行位置移動
                    intResultRowIdx = intResultRowIdx + 2;
                    // The name takes a row plus a blank one, so results start at intRowNo 3. The
                    // right column also starts at intRowNo 3, leaving its first two rows empty
                    // beside the name.
                    intRowNo = intRowNo + 2;

                    // The affiliation's entries are rescanned for each event, so output is grouped
                    // by event in m_KyougiInf order and, within an event, follows query order.
                    for (int i = 0; i < this.m_KyougiInf.Count; i++)
                    {
                        // Events with any unsettled row are skipped for every affiliation.
                        if (this.m_KyougiInf[i].ALL_KUMI_KAKUTEI_FLG)
                        {
                            blnKiroKuFlg = true;

                            intKyogiNo = this.m_KyougiInf[i].KYOGI_NO;
                            intSubKyogiNo = this.m_KyougiInf[i].SUB_NO;
                            intKyogiRoundNo = this.m_KyougiInf[i].ROUND_NO;

                            intSubShumokuKubun = this.m_KyougiInf[i].SUB_SYUMOKU_KUBUN;
                            intSubKiokuKubun = this.m_KyougiInf[i].SUB_KIROKU_KUBUN;

                            for (int j = 0; j < this.m_ShozokuKyougishaInf[intSyozokuNo].Count; j++)
                            {
                                if (intKyogiNo == this.m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGI_NO)
                                {
                                    if (intSubKyogiNo == this.m_ShozokuKyougishaInf[intSyozokuNo][j].SUB_NO)
                                    {
                                        if (intKyogiRoundNo == this.m_ShozokuKyougishaInf[intSyozokuNo][j].ROUND_NO)
                                        {
                                            if (blnKiroKuFlg)
                                            {
                                                #region ＜団体＞
                                                // A Mixed entry prints the team totals for its event
                                                // number and this affiliation before the event
                                                // label. Because OUTPUT_FLG is set once printed,
                                                // later sub-events of the same event print none.
                                                // Example: event 9 with sub-events 1 and 2 prints
                                                // its totals only above sub-event 1's label.
                                                if (this.m_ShozokuKyougishaInf[intSyozokuNo][j].SYUMOKU_KUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                                                {
                                                    blnSyozokuFlg = true;

                                                    foreach (MIXED_TOTAL_INFO objMixedInfo in this.m_MixedTotalInf)
                                                    {

                                                        if (intKyogiNo == objMixedInfo.KYOGI_NO && intSyozokuNo == objMixedInfo.SYOZOKU_NO && !objMixedInfo.OUTPUT_FLG)
                                                        {
                                                            #region ＜競技者名出力＞
                                                            // The event name, with its period suffix, is written
                                                            // once, above the first total printed for this
                                                            // event.
                                                            if (blnSyozokuFlg)
                                                            {
                                                                #region ＜改ぺージ制御＞
                                                                // At 52 the switch comes one row early so that the
                                                                // heading and its first total stay together. In the
                                                                // left column the row goes back 49 to the right
                                                                // column's intRowNo 3. In the right column it moves
                                                                // one row down, to row R + 52, where the next block
                                                                // starts.
                                                                if (intRowNo == 52)
                                                                {
                                                                    if (blnChRowFlg)
                                                                    {
                                                                        blnChRowFlg = false;
                                                                        intRowNo = 1;
                                                                        intResultRowIdx = intResultRowIdx + 1;

                                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                                        //行位置移動
                                                                        intResultRowIdx = intResultRowIdx + 2;
                                                                        intRowNo = intRowNo + 2;

                                                                        intMaxKumisu = 0;
                                                                    }
                                                                    else
                                                                    {
                                                                        blnChRowFlg = true;
                                                                        intRowNo = 3;
                                                                        intResultRowIdx = intResultRowIdx - 49;
                                                                        intMaxKumisu = 8;
                                                                    }
                                                                }
                                                                // At 53 the left column jumps back 50 rows to the
                                                                // right column's first result row. The right column
                                                                // starts a new block at the current row, repeating
                                                                // the affiliation name without the extra format
                                                                // arguments used at block start.
                                                                if (intRowNo == 53)
                                                                {
                                                                    if (blnChRowFlg)
                                                                    {
                                                                        blnChRowFlg = false;
                                                                        intRowNo = 1;

                                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                                        //行位置移動
                                                                        intResultRowIdx = intResultRowIdx + 2;
                                                                        intRowNo = intRowNo + 2;

                                                                        intMaxKumisu = 0;
                                                                    }
                                                                    else
                                                                    {
                                                                        blnChRowFlg = true;
                                                                        intRowNo = 3;

                                                                        intResultRowIdx = intResultRowIdx - 50;
                                                                        intMaxKumisu = 8;
                                                                    }
                                                                }
                                                                #endregion

                                                                #region ＜競技名出力＞
                                                                // The team event name sits in the label column,
                                                                // offset only by intMaxKumisu.
                                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + intMaxKumisu, objMixedInfo.KYOGI_MEI);
                                                                //行位置移動
                                                                intResultRowIdx = intResultRowIdx + 1;
                                                                intRowNo = intRowNo + 1;

                                                                blnSyozokuFlg = false;
                                                                #endregion
                                                            }
                                                            #endregion

                                                            #region ＜改ぺージ制御＞
                                                            // The same 53 limit is checked before each total
                                                            // row, since the heading or the previous total may
                                                            // have reached it.
                                                            if (intRowNo == 53)
                                                            {
                                                                if (blnChRowFlg)
                                                                {
                                                                    blnChRowFlg = false;
                                                                    intRowNo = 1;

                                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                                    //行位置移動
                                                                    intResultRowIdx = intResultRowIdx + 2;
                                                                    intRowNo = intRowNo + 2;

                                                                    intMaxKumisu = 0;
                                                                }
                                                                else
                                                                {
                                                                    blnChRowFlg = true;
                                                                    intRowNo = 3;

                                                                    intResultRowIdx = intResultRowIdx - 50;
                                                                    intMaxKumisu = 8;
                                                                }
                                                            }
                                                            #endregion

                                                            #region ＜競技者名編集＞
                                                            strKyogiNm = objMixedInfo.KYOGISYA_MEI;

                                                            strGakunen = objMixedInfo.GAKUNEN;

                                                            if (!String.IsNullOrEmpty(strGakunen))
                                                            {
                                                                strKyogiNm = strKyogiNm + "(" + strGakunen + ")";
                                                            }
                                                            #endregion

                                                            #region ＜競技者名出力＞
                                                            // Name and grade share a cell merged over offsets 1
                                                            // and 2, with the text fitted to it.
                                                            exlParamExcelFile.MergeCellsTextFit(intResultRowIdx, intResultColIdx + 1 + intMaxKumisu, intResultRowIdx, intResultColIdx + 2 + intMaxKumisu, strKyogiNm);
                                                            #endregion

                                                            #region ＜団体成績編集＞
                                                            // TOKUTEN 0 prints only the comment, if any, in the
                                                            // record column. Otherwise the rank goes to offset 4
                                                            // without 位, and the points with 点 go to offset 6.
                                                            if (objMixedInfo.TOKUTEN == 0)
                                                            {
                                                                if (!String.IsNullOrEmpty(objMixedInfo.COMMENT))
                                                                {
                                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, objMixedInfo.COMMENT);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 4 + intMaxKumisu, objMixedInfo.JYUNI.ToString());
                                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, objMixedInfo.TOKUTEN.ToString() + "点");
                                                            }
                                                            #endregion
                                                            objMixedInfo.OUTPUT_FLG = true;

                                                            //行位置移動
                                                            intResultRowIdx = intResultRowIdx + 1;
                                                            intRowNo = intRowNo + 1;
                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region ＜改ページチェック＞
                                                // For an entry with KYOGISYAFLG 1, the label, the
                                                // result row and the order rows follow, so the
                                                // switch already happens at 50 and 51. The left
                                                // column goes back 47 or 48 rows to intRowNo 3; the
                                                // right column moves down 3 or 2 rows to the next
                                                // block start. Example: right column at intRowNo 50
                                                // is row R + 49, and adding 3 gives R + 52.
                                                if (intRowNo == 50 && this.m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_FLG == 1)
                                                {
                                                    //改ページ（印刷イメージ調整のため）
                                                    if (blnChRowFlg)
                                                    {
                                                        blnChRowFlg = false;
                                                        intRowNo = 1;

                                                        intResultRowIdx = intResultRowIdx + 3;

                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                        //行位置移動
                                                        intResultRowIdx = intResultRowIdx + 2;
                                                        intRowNo = intRowNo + 2;

                                                        intMaxKumisu = 0;
                                                    }
                                                    else
                                                    {
                                                        blnChRowFlg = true;
                                                        intRowNo = 3;

                                                        intResultRowIdx = intResultRowIdx - 47;
                                                        intMaxKumisu = 8;
                                                    }
                                                }
                                                if (intRowNo == 51 && this.m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_FLG == 1)
                                                {
                                                    //改ページ（印刷イメージ調整のため）
                                                    if (blnChRowFlg)
                                                    {
                                                        blnChRowFlg = false;
                                                        intRowNo = 1;

                                                        intResultRowIdx = intResultRowIdx + 2;

                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                        //行位置移動
                                                        intResultRowIdx = intResultRowIdx + 2;
                                                        intRowNo = intRowNo + 2;

                                                        intMaxKumisu = 0;
                                                    }
                                                    else
                                                    {
                                                        blnChRowFlg = true;
                                                        intRowNo = 3;

                                                        intResultRowIdx = intResultRowIdx - 48;
                                                        intMaxKumisu = 8;
                                                    }
                                                }
                                                // At 52 the switch applies to any entry: back 49
                                                // rows in the left column, or down 1 row to the next
                                                // block in the right column.
                                                if (intRowNo == 52)
                                                {
                                                    #region ＜改ページ制御＞
                                                    //改ページ（印刷イメージ調整のため）
                                                    if (blnChRowFlg)
                                                    {
                                                        blnChRowFlg = false;
                                                        intRowNo = 1;
                                                        intResultRowIdx = intResultRowIdx + 1;

                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                        //行位置移動
                                                        intResultRowIdx = intResultRowIdx + 2;
                                                        intRowNo = intRowNo + 2;

                                                        intMaxKumisu = 0;
                                                    }
                                                    else
                                                    {
                                                        blnChRowFlg = true;
                                                        intRowNo = 3;
                                                        intResultRowIdx = intResultRowIdx - 49;
                                                        intMaxKumisu = 8;
                                                    }
                                                    #endregion
                                                }
                                                // At 53 the left column goes back 50 rows. In the
                                                // right column the new block begins at the current
                                                // row, which is already R + 52, so no extra move is
                                                // needed.
                                                if (intRowNo == 53)
                                                {
                                                    #region ＜改ページ制御＞
                                                    if (blnChRowFlg)
                                                    {
                                                        blnChRowFlg = false;
                                                        intRowNo = 1;

                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                        //行位置移動
                                                        intResultRowIdx = intResultRowIdx + 2;
                                                        intRowNo = intRowNo + 2;

                                                        intMaxKumisu = 0;
                                                    }
                                                    else
                                                    {
                                                        blnChRowFlg = true;
                                                        intRowNo = 3;

                                                        intResultRowIdx = intResultRowIdx - 50;
                                                        intMaxKumisu = 8;
                                                    }
                                                    #endregion
                                                }
                                                #endregion

                                                #region ＜名称出力＞
                                                //書式がデフォルト
                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + intMaxKumisu, this.m_KyougiInf[i].DISP_STR);

                                                //行位置移動
                                                intResultRowIdx = intResultRowIdx + 1;
                                                // Once the label is written, blnKiroKuFlg turns off
                                                // so that later entries of this event under the same
                                                // affiliation do not repeat it.
                                                intRowNo = intRowNo + 1;

                                                blnKiroKuFlg = false;
                                                #endregion
                                            }

                                            #region ＜改ぺージ制御＞
                                            // The 53 limit is checked again before each entry row,
                                            // because the label written above may have reached it.
                                            if (intRowNo == 53)
                                            {
                                                if (blnChRowFlg)
                                                {
                                                    blnChRowFlg = false;
                                                    intRowNo = 1;

                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                    //行位置移動
                                                    intResultRowIdx = intResultRowIdx + 2;
                                                    intRowNo = intRowNo + 2;

                                                    intMaxKumisu = 0;
                                                }
                                                else
                                                {
                                                    blnChRowFlg = true;
                                                    intRowNo = 3;

                                                    intResultRowIdx = intResultRowIdx - 50;
                                                    intMaxKumisu = 8;
                                                }
                                            }
                                            #endregion

                                            #region ＜屋側円陣図小見出し書式＞
                                            //屋書円陣図
                                            if (this.m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_FLG == 1 &&
                                                this.m_ShozokuKyougishaInf[intSyozokuNo][j].ORDER_LIST != null &&
                                                0 < this.m_ShozokuKyougishaInf[intSyozokuNo][j].ORDER_LIST.Count)
                                            {
                                                // An entry with order rows at 51 or 52 switches
                                                // before its result row, using the same row moves as
                                                // the checks above the label. The result row and its
                                                // member rows then stay in one column.
                                                if (intRowNo == 51)
                                                {
                                                    #region ＜改ページ制御＞
                                                    //改ページ（印刷イメージ調整のため）
                                                    if (blnChRowFlg)
                                                    {
                                                        blnChRowFlg = false;
                                                        intRowNo = 1;

                                                        intResultRowIdx = intResultRowIdx + 2;

                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                        //行位置移動
                                                        intResultRowIdx = intResultRowIdx + 2;
                                                        intRowNo = intRowNo + 2;

                                                        intMaxKumisu = 0;
                                                    }
                                                    else
                                                    {
                                                        blnChRowFlg = true;
                                                        intRowNo = 3;

                                                        intResultRowIdx = intResultRowIdx - 48;
                                                        intMaxKumisu = 8;
                                                    }
                                                    #endregion
                                                }
                                                else if (intRowNo == 52)
                                                {
                                                    #region ＜改ページ制御＞
                                                    //改ページ（印刷イメージ調整のため）
                                                    if (blnChRowFlg)
                                                    {
                                                        blnChRowFlg = false;
                                                        intRowNo = 1;
                                                        intResultRowIdx = intResultRowIdx + 1;

                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx, m_ShozokuKyougishaInf[intSyozokuNo][0].SYOZOKU_MEI);

                                                        //行位置移動
                                                        intResultRowIdx = intResultRowIdx + 2;
                                                        intRowNo = intRowNo + 2;

                                                        intMaxKumisu = 0;
                                                    }
                                                    else
                                                    {
                                                        blnChRowFlg = true;
                                                        intRowNo = 3;
                                                        intResultRowIdx = intResultRowIdx - 49;
                                                        intMaxKumisu = 8;
                                                    }
                                                    #endregion
                                                }
                                            }
                                            #endregion

                                            #region ＜小見出し出力＞
                                            //種別毎に小見出し出力
                                            //副競技の場合、副種目区分、副記録区分を元に出力
                                            intShumokuKubun = this.m_ShozokuKyougishaInf[intSyozokuNo][j].SYUMOKU_KUBUN;
                                            intKiokuKubun = this.m_ShozokuKyougishaInf[intSyozokuNo][j].KIROKU_KUBUN;

                                            // For sub-events, the division and record division
                                            // come from the m_KyougiInf entry, so formatting
                                            // follows the sub-event's kind rather than the entry's
                                            // own.
                                            if (this.m_ShozokuKyougishaInf[intSyozokuNo][j].SUB_NO != 0)
                                            {
                                                intShumokuKubun = intSubShumokuKubun;
                                                intKiokuKubun = intSubKiokuKubun;
                                            }
                                            //競技者名
                                            strKyogiNm = m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_MEI;

                                            //学年
                                            if (m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_FLG == 0)
                                            {
                                                // Grade is added only for rows with KYOGISYA_FLG 0.
                                                // Rows with flag 1 show the name alone, and their
                                                // members are listed underneath.
                                                strGakunen = m_ShozokuKyougishaInf[intSyozokuNo][j].GAKUNEN;
                                                if (!String.IsNullOrEmpty(strGakunen))
                                                {
                                                    strKyogiNm = strKyogiNm + "(" + strGakunen + ")";
                                                }
                                            }
                                            exlParamExcelFile.MergeCellsTextFit(intResultRowIdx, intResultColIdx + 1 + intMaxKumisu, intResultRowIdx, intResultColIdx + 2 + intMaxKumisu, strKyogiNm);

                                            

                                            //組-レーン行出力
                                            strMixedNm = DBToString(m_ShozokuKyougishaInf[intSyozokuNo][j].KUMI_MEI);
                                            // With REX_EXTEND1 equal to 1 and a non-empty heat
                                            // name, the heat column shows the name followed by
                                            // '-'. Otherwise it shows the heat number with 組-, so
                                            // heat 3 prints '3組-'.
                                            if (m_ShozokuKyougishaInf[intSyozokuNo][j].REX_EXTEND1 == 1)
                                            {
                                                if (!String.IsNullOrEmpty(strMixedNm))
                                                {
                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu, m_ShozokuKyougishaInf[intSyozokuNo][j].KUMI_MEI + "-");
                                                    exlParamExcelFile.TextFit(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu);

                                                }
                                                else
                                                {
                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu, m_ShozokuKyougishaInf[intSyozokuNo][j].KUMI_NO.ToString() + "組-");
                                                }
                                            }
                                            else
                                            {
                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu, m_ShozokuKyougishaInf[intSyozokuNo][j].KUMI_NO.ToString() + "組-");
                                            }


                                            #region ＜成績コメント以外の場合＞
                                            // A non-empty COMMENT replaces rank, ranking and
                                            // record, and goes to the record column at offset 6.
                                            if (!String.IsNullOrEmpty(m_ShozokuKyougishaInf[intSyozokuNo][j].COMMENT))
                                            {
                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, m_ShozokuKyougishaInf[intSyozokuNo][j].COMMENT);
                                            }
                                            else
                                            {
                                                #region ＜成績編集＞
                                                //順位
                                                if (m_ShozokuKyougishaInf[intSyozokuNo][j].JYUNI > 0)
                                                {
                                                    // Only positive JYUNI values print, with 位, so the
                                                    // int.MinValue and zero cases leave the cell empty.
                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 4 + intMaxKumisu, m_ShozokuKyougishaInf[intSyozokuNo][j].JYUNI.ToString() + "位");
                                                }

                                                //OPENフラグ
                                                if (m_ShozokuKyougishaInf[intSyozokuNo][j].OPEN_FLG == 1)
                                                {
                                                    // OPEN_FLG 1 writes OP into the rank cell at offset
                                                    // 4, over any 位 rank written just above.
                                                    exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 4 + intMaxKumisu, "OP");
                                                }

                                                //ランク
                                                    if (intKyogiRoundNo != CS_ROUND_NO_KESSHOU && intKyogiRoundNo != CS_ROUND_NO_TAIMERACE &&
                                                        m_ShozokuKyougishaInf[intSyozokuNo][j].RANKING > 0)
                                                    {
                                                        // RANKING prints only for rounds other than
                                                        // CS_ROUND_NO_KESSHOU and CS_ROUND_NO_TAIMERACE, and
                                                        // only when positive. It is padded inside the
                                                        // brackets to a width of three: 5 gives '(  5)', 12
                                                        // gives '( 12)', and 123 or more gives '(123)' with
                                                        // no padding.
                                                        intRankNum = m_ShozokuKyougishaInf[intSyozokuNo][j].RANKING;
                                                        strRank = intRankNum.ToString();
                                                        strSpaceDisp = string.Empty;

                                                        if (strRank.Length == 1)
                                                        {
                                                            strSpaceDisp = "(  ";
                                                        }
                                                        else if (strRank.Length == 2)
                                                        {
                                                            strSpaceDisp = "( ";
                                                        }
                                                        else
                                                        {
                                                            strSpaceDisp = "(";
                                                        }
                                                        exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 5 + intMaxKumisu, strSpaceDisp + strRank + ")");
                                                    }

                                                if (intKyogiRoundNo == CS_ROUND_NO_TAIMERACE)
                                                {
                                                    // For the timed final, the bracketed rank comes from
                                                    // SQL_SELb711 by event and competitor number, using
                                                    // only the first returned row.
                                                    SQL_SELb711Parameters SQL_SELb711_PARAMETERS = new SQL_SELb711Parameters();
                                                    SQL_SELb711_PARAMETERS.TAIKAINO = ValueTAIKAINO;
                                                    SQL_SELb711_PARAMETERS.KYOGINO = m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGI_NO;
                                                    SQL_SELb711_PARAMETERS.SENSYUNO = m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_NO;
                                                    SQL_SELb711 dsRanking = PrintForPrinting.ExecuteSQL_SELb711(SQL_SELb711_PARAMETERS);

                                                    if (dsRanking.ResultSet.Tables[0].Rows.Count > 0)
                                                    {
                                                        SQL_SELb711Unit dr = dsRanking[0];
                                                        strRank = dr.JYUNI.ToString();
                                                        intRankNum = dr.JYUNI;

                                                        if (intRankNum > 0)
                                                        {
                                                            // PadLeft(3) gives the same widths as the RANKING
                                                            // branch, so 7 becomes '(  7)'. A missing or
                                                            // non-positive rank leaves the cell empty.
                                                            strRank = strRank.PadLeft(3, ' ');

                                                            strRank = String.Format("({0})", strRank);
                                                            exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 5 + intMaxKumisu, strRank);
                                                        }
                                                    }
                                                }
                                                #endregion

                                                #region ＜記録の場合＞
                                                //トラック系種目は小見出しと結果を同一行に編集する
                                                if(IsTrack(intShumokuKubun))
                                                {
                                                    // Track records are formatted by XmlCov.Write_Kiroku
                                                    // from the record division, division, value and
                                                    // KIROKU_FLG.
                                                    decKiroku = m_ShozokuKyougishaInf[intSyozokuNo][j].KIROKU;
                                                    intKiroku_flg = m_ShozokuKyougishaInf[intSyozokuNo][j].KIROKU_FLG;
                                                    strKiroku = XmlCov.Write_Kiroku(intKiokuKubun, intShumokuKubun, decKiroku, intKiroku_flg);
                                                    // Wind is appended, with a space and 'm', only for
                                                    // divisions IsKaze accepts and only when KAZE is
                                                    // non-empty. Example: record text R with KAZE '+1.2'
                                                    // gives 'R +1.2m'.
                                                    if (IsKaze(intShumokuKubun))
                                                    {
                                                        if (!(String.IsNullOrEmpty(m_ShozokuKyougishaInf[intSyozokuNo][j].KAZE)))
                                                        {
                                                            strKiroku = strKiroku + " " + m_ShozokuKyougishaInf[intSyozokuNo][j].KAZE + "m";
                                                        }
                                                    }

                                                    //コメントの連記対応
                                                    strRenkInfo = m_ShozokuKyougishaInf[intSyozokuNo][j].REKIDAI_COMMENT;

                                                    // Successive-record annotations follow the record
                                                    // and wind, after a single space.
                                                    if (strRenkInfo != null && strRenkInfo.Length > 0)
                                                    {
                                                        strKiroku = strKiroku + " " + strRenkInfo;
                                                    }
                                                    // The merge runs from offset 6 to offset 6, so it
                                                    // covers a single cell and only applies text
                                                    // fitting.
                                                    exlParamExcelFile.MergeCellsTextFit(intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, strKiroku);

                                                }
                                                else
                                                {
                                                    decKiroku = m_ShozokuKyougishaInf[intSyozokuNo][j].KIROKU;
                                                    // Non-track records are formatted by
                                                    // RecordingUnits.ConvertDisplay from division,
                                                    // record division and value; KIROKU_FLG plays no
                                                    // part here.
                                                    strKiroku = RecordingUnits.ConvertDisplay(intShumokuKubun, intKiokuKubun, decKiroku);
                                                    if (IsKaze(intShumokuKubun))
                                                    {
                                                        if (!(String.IsNullOrEmpty(m_ShozokuKyougishaInf[intSyozokuNo][j].KAZE)))
                                                        {
                                                            strKiroku = strKiroku + " " + m_ShozokuKyougishaInf[intSyozokuNo][j].KAZE + "m";
                                                        }
                                                    }

                                                    //コメントの連記対応
                                                    strRenkInfo = m_ShozokuKyougishaInf[intSyozokuNo][j].REKIDAI_COMMENT;

                                                    if (strRenkInfo != null && strRenkInfo.Length > 0)
                                                    {
                                                        strKiroku = strKiroku + " " + strRenkInfo;

                                                    }

                                                    // The non-track record is written the same way as
                                                    // the track one, as a single fitted cell at offset
                                                    // 6.
                                                    exlParamExcelFile.MergeCellsTextFit(intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, intResultRowIdx, intResultColIdx + 6 + intMaxKumisu, strKiroku);
                                                }
                                                #endregion
                                            }
                                            #endregion

                                            //行位置移動
                                            intResultRowIdx = intResultRowIdx + 1;
                                            // The entry row is finished. Any member rows for it
                                            // follow directly below.
                                            intRowNo = intRowNo + 1;
                                            #endregion

                                            #region ＜屋書円陣図競技者名書式＞
                                            //『競技者名（学年）』
                                            //競技者印
                                            if (this.m_ShozokuKyougishaInf[intSyozokuNo][j].KYOGISYA_FLG == 1)
                                            {
                                                // Members print two per row. Order positions 0 and 2
                                                // go in the merged cell over offsets 1 and 2, with a
                                                // leading full-width space. Positions 1 and 3 go in
                                                // the merged cell over offsets 3 to 5, after which
                                                // the row advances. Only positions 0 to 3 are
                                                // written.
                                                if (this.m_ShozokuKyougishaInf[intSyozokuNo][j].ORDER_LIST != null)
                                                {
                                                    if (0 < this.m_ShozokuKyougishaInf[intSyozokuNo][j].ORDER_LIST.Count)
                                                    {

                                                        int intMyOrder = 0;

                                                        foreach (ORDER_INFO objOrderInfo in this.m_ShozokuKyougishaInf[intSyozokuNo][j].ORDER_LIST)
                                                        {
                                                            strKyogiNm = objOrderInfo.KYOGISYA_MEI;

                                                            strGakunen = objOrderInfo.GAKUNEN;
                                                            if (!String.IsNullOrEmpty(strGakunen))
                                                            {
                                                                strKyogiNm = strKyogiNm + "(" + strGakunen + ")";
                                                            }
                                                            //偶数の場合
                                                            if (intMyOrder == 0 || intMyOrder == 2)
                                                            {
                                                                exlParamExcelFile.MergeCells(intResultRowIdx, intResultColIdx + 1 + intMaxKumisu, intResultRowIdx, intResultColIdx + 2 + intMaxKumisu);
                                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 1 + intMaxKumisu, "　" + strKyogiNm, 9, false, XLS.XlHAlign.xlHAlignLeft);
                                                                exlParamExcelFile.TextFit(intResultRowIdx, intResultColIdx + 1 + intMaxKumisu);
                                                            }
                                                            //奇数の場合
                                                            else if (intMyOrder == 1 || intMyOrder == 3)
                                                            {
                                                                exlParamExcelFile.MergeCells(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu, intResultRowIdx, intResultColIdx + 5 + intMaxKumisu);

                                                                exlParamExcelFile.Write(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu, strKyogiNm, 9, false, XLS.XlHAlign.xlHAlignLeft);
                                                                exlParamExcelFile.TextFit(intResultRowIdx, intResultColIdx + 3 + intMaxKumisu);

                                                                //行位置移動
                                                                intResultRowIdx = intResultRowIdx + 1;
                                                                intRowNo = intRowNo + 1;
                                                            }

                                                            // The position counts every member in ORDER_LIST
                                                            // order, including those past position 3.
                                                            intMyOrder = intMyOrder + 1;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }                          
                        }
                    }
                }
            }

            // After the last affiliation, the row moves to the next block boundary by the same
            // rule as an affiliation change. When nothing was printed, the row stays 6.
            if (intResultRowIdx > 6)
            {
                //改ページ（印刷イメージ調整のため）
                blnChRowFlg = false;

                if (intResultRowIdx < 58)
                {
                    intResultRowIdx = 58;
                }
                else
                {
                    intRetZyosu = 53 - intRowNo;
                    intResultRowIdx = intResultRowIdx + intRetZyosu;
                }
            }

            // Returns the first row after the last block. EXECUTE deletes from this row and ends
            // the print area one row above it.
            return intResultRowIdx;
        }
        #endregion

        #region DBNull文字変換処理
        /// <summary>
        /// DBNullを空文字に変換する。
        /// </summary>
        /// <param name="obj"></param>
        private string DBToString(Object obj)
        {
            // Returns an empty string for DBNull and casts any other value to string. A
            // non-string, non-DBNull value throws InvalidCastException, and null comes back as
            // null.
            string retstr = string.Empty;

            if (obj is System.DBNull)
            {
                retstr = string.Empty; 
            }
            else
            {
                retstr = (string)obj;
            }

            return retstr;
        }
        #endregion

        #region　DBNullチェック処理
        /// <summary>
        /// DBNullの場合、trueを返す。
        /// </summary>
        /// <param name="obj"></param>
        private bool DBNullChk(Object obj)
        {

            // True only for DBNull.Value; null and every other value give false.
            if (obj is System.DBNull)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region IsTrack
        /// <summary>
        /// IsTrack
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        private bool IsTrack(int intParamShumokuKB)
        {
            // True for TrackInWindy, TrackInWindless, TrackWithLap, Relay and TrackLapSeparate.
            // LongRelayRace and Mixed are not among them, so their records go through
            // RecordingUnits.ConvertDisplay.
            if (intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
                intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code ||
                intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackWithLap")).Code ||
                intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code ||
                intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackLapSeparate")).Code)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region IsKaze
        /// <summary>
        /// IsKaze
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        private bool IsKaze(int intParamShumokuKB)
        {
            // True only for TrackInWindy and JumpOfLength, the same two divisions
            // GetSyozokuKyogisyaInfo fills KAZE for.
            if (intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
                intParamShumokuKB == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 構造体
        /// <summary>
        /// 競技情報
        /// </summary>
        public class KYOGI_INFO
        {
            public int KYOGI_NO
            {
                get;
                set;
            }
            public string KYOGI_MEI
            {
                get;
                set;
            }
            public int SUB_NO
            {
                get;
                set;
            }
            public string SUB_MEI
            {
                get;
                set;
            }
            public int SUB_SYUMOKU_KUBUN
            {
                get;
                set;
            }
            public int SUB_KIROKU_KUBUN
            {
                get;
                set;
            }
            public int ROUND_NO
            {
                get;
                set;
            }
            public string ROUND_MEI
            {
                get;
                set;
            }
            /// <summary>
            /// Number of SQL_SEL0c11 rows merged into this entry, starting at 1.
            /// </summary>
            public int KUMISUU
            {
                get;
                set;
            }
            /// <summary>
            /// The four characters taken from index 4 of the query's date text, shown with a slash
            /// after the second character.
            /// </summary>
            public string HIDUKE
            {
                get;
                set;
            }
            /// <summary>
            /// False if any merged row had KYOGIFLG other than 1; such events are not printed.
            /// </summary>
            public bool ALL_KUMI_KAKUTEI_FLG
            {
                get;
                set;
            }
            /// <summary>
            /// Label printed above an affiliation's entries for this event: name, then the round
            /// name or the sub name, then the date.
            /// </summary>
            public string DISP_STR
            {
                get;
                set;
            }
        }
        /// <summary>
        /// 屋書円陣順位リスト
        /// </summary>
        public class ORDER_INFO
        {
            public string KYOGISYA_MEI
            {
                get;
                set;
            }
            public string GAKUNEN
            {
                get;
                set;
            }
            
        }
        /// <summary>
        /// 所属競技者情報
        /// </summary>
        public class SYOZOKU_KYOGIYSA_INFO
        {
            /// <summary>
            ///　所属NO
            /// </summary>
            public int SYOZOKU_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　所属名
            /// </summary>
            public string SYOZOKU_MEI
            {
                get;
                set;
            }
            /// <summary>
            ///　競技NO
            /// </summary>
            public int KYOGI_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　副競技NO
            /// </summary>
            public int SUB_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　ラウンド-No
            /// </summary>
            public int ROUND_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　組No
            /// </summary>
            public int KUMI_NO
            {
                get;
                set;
            }
            /// <summary>
            /// 組名表示フラグ
            /// </summary>
            public int REX_EXTEND1
            {
                // A value of 1 lets a non-empty KUMI_MEI replace the heat number in the heat
                // column.
                get;
                set;
            }
            /// <summary>
            /// 組名
            /// </summary>
            public string KUMI_MEI
            {
                get;
                set;
            }
            /// <summary>
            ///　レーンNo
            /// </summary>
            public int LANE_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　種目区分
            /// </summary>
            public int SYUMOKU_KUBUN
            {
                get;
                set;
            }
            /// <summary>
            ///　記録区分
            /// </summary>
            public int KIROKU_KUBUN
            {
                get;
                set;
            }
            /// <summary>
            ///　記録フラグ
            /// </summary>
            public int KIROKU_FLG
            {
                // Taken from EXTEND2 for track divisions and 0 otherwise; passed to
                // XmlCov.Write_Kiroku.
                get;
                set;
            }
            /// <summary>
            ///　オープン出力フラグ
            /// </summary>
            public int OPEN_FLG
            {
                // A value of 1 prints OP in the rank column.
                get;
                set;
            }
            /// <summary>
            ///　競技者No
            /// </summary>
            public int KYOGISYA_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　競技者名
            /// </summary>
            public string KYOGISYA_MEI
            {
                get;
                set;
            }
            /// <summary>
            ///　競技者印フラグ
            /// </summary>
            public int KYOGISYA_FLG
            {
                // A value of 1 gives the entry an ORDER_LIST and leaves the grade off its name; 0
                // adds the grade.
                get;
                set;
            }
            /// <summary>
            ///　学年
            /// </summary>
            public string GAKUNEN
            {
                get;
                set;
            }
            /// <summary>
            ///　記録
            /// </summary>
            public decimal KIROKU
            {
                get;
                set;
            }
            /// <summary>
            ///　順位
            /// </summary>
            public int JYUNI
            {
                // int.MinValue forces the absence comment; only positive values are printed.
                get;
                set;
            }
            /// <summary>
            /// 屋書円陣順位リスト
            /// </summary>
            public List<ORDER_INFO> ORDER_LIST
            {
                // Null unless KYOGISYA_FLG is 1. At most the first four members are printed.
                get;
                set;
            }
            /// <summary>
            ///　ランク
            /// </summary>
            public int RANKING
            {
                // Printed in brackets only for rounds other than the final and timed final, and
                // only when positive.
                get;
                set;
            }
            /// <summary>
            ///　コメント
            /// </summary>
            public string COMMENT
            {
                // Non-empty text replaces rank, ranking and record in the output.
                get;
                set;
            }
            /// <summary>
            ///　風
            /// </summary>
            public string KAZE
            {
                // Set only for wind-eligible divisions, and for Mixed entries whose sub-event is
                // wind-eligible.
                get;
                set;
            }
            /// <summary>
            /// 得点
            /// </summary>
            public string TOKUTEN
            {
                get;
                set;
            }
            /// <summary>
            /// Comma-separated successive-record annotations appended after the record. Filled only
            /// for positive records.
            /// </summary>
            public string REKIDAI_COMMENT
            {
                get;
                set;
            }
        }
        /// <summary>
        /// 混成成績情報取得用
        /// </summary>
        public class MIXED_TOTAL_INFO
        {
             /// <summary>
            ///　所属NO
            /// </summary>
            public int SYOZOKU_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　所属名
            /// </summary>
            public string SYOZOKU_MEI
            {
                get;
                set;
            }
            /// <summary>
            ///　競技NO
            /// </summary>
            public int KYOGI_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　競技名
            /// </summary>
            public string KYOGI_MEI
            {
                // Event name with every period from SQL_SEL0c15 appended.
                get;
                set;
            }
            /// <summary>
            ///　競技者No
            /// </summary>
            public int KYOGISYA_NO
            {
                get;
                set;
            }
            /// <summary>
            ///　競技者名
            /// </summary>
            public string KYOGISYA_MEI
            {
                get;
                set;
            }
            /// <summary>
            ///　学年
            /// </summary>
            public string GAKUNEN
            {
                get;
                set;
            }
            /// <summary>
            ///　順位
            /// </summary>
            public int JYUNI
            {
                get;
                set;
            }
            /// <summary>
            ///　得点
            /// </summary>
            public int TOKUTEN
            {
                // A value of 0 means the comment is printed instead of rank and points.
                get;
                set;
            }
            /// <summary>
            ///　コメント
            /// </summary>
            public string COMMENT
            {
                get;
                set;
            }
            /// <summary>
            /// 得点フラグ
            /// </summary>
            public int TOKUTEN_FLG
            {
                get;
                set;
            }
            /// <summary>
            /// 出力フラグ
            /// </summary>
            public bool OUTPUT_FLG
            {
                // Set once the total is printed, so each total appears at most once in the whole
                // report.
                get;
                set;
            }
        }
        #endregion
    }
}
