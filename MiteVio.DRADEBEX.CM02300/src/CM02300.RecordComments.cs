/*
 * Provides sort comparisons for result rows and combined-event sub-records, combined-event score
 * assignment, and helpers that keep a record comment as two parallel comma-separated strings: one
 * of comment numbers and one of their abbreviations. The comment helpers share one pattern. They
 * split the numbers, look each one up in m_DataSEL060a for its abbreviation and PRINTNO, sort by
 * PRINTNO, and join both lists again with the leading comma stripped. MakeRekidaiComment and its
 * combined-event variant add numbers by checking a record against historical records in
 * m_RekidaiList or m_RekidaiListEx. The Remove methods strip numbers listed in
 * m_RekidaiKirokuCommentMasterList. These lists, m_Data and cr are class fields that are
 * dereferenced directly, so they must be loaded before these methods run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02300
{
    public partial class CM02300 : UserControl, IPage, MiteVio.DRADEBEX.CoreGadgets.PageBuilder.IHostFunctionClient
    {
        #region 比較メソッド

        /// <summary>
        /// 順位昇順比較メソッド
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareJyuniAsc(CM02300DataUnit x, CM02300DataUnit y)
        {
            // Keys are applied in this order, and the first non-zero key decides: attendance code
            // ascending with absentees mapped to int.MaxValue, then CompareJyuni, then rows
            // without a record after rows with one, then OPENFLG ascending, then
            // CompareKirokuDesc, then LANE ascending. Example: x absent and y with attendance code
            // 1 gives int.MaxValue - 1, which is positive, so x sorts after y.
            int rtnValue = 0;

            // 欠場は後に持っていく
            int intXWork = (x.SYUKKETU == (GenericCodeMap.GroupOf("Attendance")["Absence"]).Code) ? int.MaxValue : x.SYUKKETU;
            int intYWork = (y.SYUKKETU == (GenericCodeMap.GroupOf("Attendance")["Absence"]).Code) ? int.MaxValue : y.SYUKKETU;
            rtnValue = intXWork - intYWork;
            if (rtnValue != 0)
            {
                return rtnValue;
            }

            // 順位
            rtnValue = this.CompareJyuni(x, y);
            // Only rows whose attendance keys are equal reach this comparison; two absentees both
            // map to int.MaxValue and tie above.
            if (rtnValue != 0)
            {
                return rtnValue;
            }

            // 記録の未登録は後にもっていく
            intXWork = (x.KIROKU <= 0) ? int.MaxValue : 0;
            intYWork = (y.KIROKU <= 0) ? int.MaxValue : 0;
            rtnValue = intXWork - intYWork;
            if (rtnValue != 0)
            {
                return rtnValue;
            }

            // 種目公開フラグ
            rtnValue = x.OPENFLG - y.OPENFLG;
            if (rtnValue != 0)
            {
                return rtnValue;
            }

            // 記録 
            rtnValue = this.CompareKirokuDesc(x, y);
            if (rtnValue != 0)
            {
                return rtnValue;
            }

            // レーン
            return x.LANE - y.LANE;
        }

        /// <summary>
        /// 引継数値(NUMBER1,NUMBER2)昇順比較メソッド
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareNumberAsc(CM02300DataUnit x, CM02300DataUnit y)
        {
            // NUMBER1 is compared with String.Compare, which is culture-sensitive and places null
            // before any string; only equal NUMBER1 values are then ordered by NUMBER2 as
            // integers.
            int rtnValue = 0;

            // 引継数値1の比較
            rtnValue = String.Compare(x.NUMBER1, y.NUMBER1);

            if (rtnValue != 0)
            {
                return rtnValue;
            }

            // 引継数値2の比較
            return x.NUMBER2 - y.NUMBER2;
        }

        /// <summary>
        /// 複合種目の各競技記録の比較メソッド
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareSigiList(List<CM02300DataUnitSub> x, List<CM02300DataUnitSub> y)
        {
            // Walks both lists position by position and decides at the first position where they
            // differ: a larger KIROKU in x returns -1 so x comes first, and a smaller one returns
            // 1. The loop runs over x.Count and indexes y with the same i, so y needs at least as
            // many entries as x. Example: x [7.20, 6.10] and y [7.20, 6.40] tie at index 0 and
            // return 1 at index 1.
            int rtnValue = 0;

            for (int i = 0; i < x.Count; i++)
            {
                // 記録の未登録は後にもっていく
                if ((x[i].KIROKU <= 0) && (y[i].KIROKU <= 0))
                {
                    // When both records at this position are missing, the comparison stops with 0
                    // because rtnValue was reset to 0 at the end of each earlier pass; later
                    // positions are not examined.
                    return rtnValue;
                }

                rtnValue = -1;
                // 記録 はxより大きい.
                if (x[i].KIROKU > y[i].KIROKU)
                {
                    return rtnValue;
                }

                rtnValue = 1;
                // 記録 は小さい.
                if (x[i].KIROKU < y[i].KIROKU)
                {
                    return rtnValue;
                }

                rtnValue = 0;
            }

            // Reached when every position is equal or x is empty, and returns 0.
            return rtnValue;
        }

        /// <summary>
        /// 競技記録の比較メソッド
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareSigi(CM02300DataUnitSub x, CM02300DataUnitSub y)
        {
            // Decimal比較
            int x1 = x.KIROKU == -1 ? 0 : Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
            // Both records are scaled to thousandths and truncated, with -1 treated as 0, so
            // differences below 0.001 vanish: 12.3456 and 12.3459 both become 12345 and compare
            // equal. Subtracting x1 from y1 gives descending order, with the larger record first.
            int y1 = y.KIROKU == -1 ? 0 : Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));
            int rtnValue = y1 - x1;
            if (rtnValue != 0)
            {
                return rtnValue;
            }
            else
            {
                return rtnValue;
            }
        }

        /// <summary>
        /// 競技記号No比較メソッド
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int CompareSigino(CM02300DataUnitSub x, CM02300DataUnitSub y)
        {
            // Ascending by SIGINO; the result is the raw difference, so only its sign carries
            // meaning to the sort.
            return x.SIGINO - y.SIGINO;
        }

        #endregion

        #region その他メソッド

        /// <summary>
        /// 得点セット
        /// </summary>
        /// <param name="n"></param>
        private void SetKonsei(CM02300DataUnit n)
        {
            // Only exactly zero counts as no record here: the score and the manual-input flag are
            // both cleared and no score is computed. Other values, including negative ones, go on
            // to the score lookup.
            if (n.KIROKU == 0)
            {
                n.TOKUTEN = 0;
                n.IsManualInputTOKUTEN = 0;
                return;
            }

            int iScore = 0;

            // Points come from MixedEventScore using the current event's SUBNO and SEIBETUNO from
            // m_Data, with the third argument fixed at 0.
            iScore = MixedEventScore.GetScore(m_Data.SUBNO, m_Data.SEIBETUNO, 0, n.KIROKU);

            // A manually entered score survives only while it is at least the computed one.
            // Example: manual 700 with computed 650 keeps 700 and leaves the flag set; computed
            // 720 replaces it and clears the flag. With the flag at 0 the computed value is always
            // written.
            if (iScore > n.TOKUTEN || n.IsManualInputTOKUTEN == 0)
            {
                n.TOKUTEN = iScore;
                n.IsManualInputTOKUTEN = 0;
            }
        }

        /// <summary>
        /// 得点セット
        /// </summary>
        /// <param name="n"></param>
        private void SetKonsei2(CM02300DataUnit n)
        {
            // Same zero handling as SetKonsei, but any non-zero record overwrites TOKUTEN with the
            // computed score and clears the manual flag, whatever was entered by hand.
            if (n.KIROKU == 0)
            {
                n.TOKUTEN = 0;
                n.IsManualInputTOKUTEN = 0;
                return;
            }

            int iScore = 0;

            iScore = MixedEventScore.GetScore(m_Data.SUBNO, m_Data.SEIBETUNO, 0, n.KIROKU);
            n.TOKUTEN = iScore;
            n.IsManualInputTOKUTEN = 0;
        }

        /// <summary>
        /// 記録会コメントNOより記録会コメントを作成する
        /// </summary>
        /// <param name="commentNoStr"></param>
        /// <returns></returns>
        string GetCommentString(string commentNoStr)
        {
            // Turns a comma-separated list of comment numbers into the matching abbreviations from
            // m_DataSEL060a, joined by commas in input order, without sorting or removing
            // duplicates. Null or empty input returns an empty string.
            if (null != commentNoStr && 0 < commentNoStr.Length)
            {
                string[] wkCommentNOAllay = commentNoStr.Split(',');
                StringBuilder wkRetSB = new StringBuilder();

                for (int i = 0; i < wkCommentNOAllay.Length; i++)
                {
                    // Empty tokens from doubled or trailing commas are skipped, a number absent
                    // from m_DataSEL060a adds nothing, and a token that is not an integer makes
                    // Convert.ToInt32 throw. Example: "3,,5" where only 3 exists yields just the
                    // abbreviation of 3.
                    if (false == string.IsNullOrEmpty(wkCommentNOAllay[i]))
                    {
                        foreach (SQL_SEL060aUnit sql_SEL060aUnit in m_DataSEL060a)
                        {
                            if (sql_SEL060aUnit.COMMENTNO == Convert.ToInt32(wkCommentNOAllay[i]))
                            {
                                // Each hit is prefixed with a comma, and the first character is
                                // removed after the loop, so no check for the first item is
                                // needed.
                                wkRetSB.Append(",");
                                wkRetSB.Append(sql_SEL060aUnit.COMMENTRYAKU);
                                break;
                            }
                        }
                    }
                }

                string wkText = wkRetSB.ToString();

                if (wkText.Length > 0)
                {
                    wkText = wkText.Remove(0, 1);
                }

                return wkText;
            }

            return "";
        }

        /// <summary>
        /// 文字列配列を1文字列にっする
        /// </summary>
        /// <param name="str"></param>
        /// <param name="isAddBr"></param>
        /// <returns></returns>
        private string MakeString(string[] str, bool isAddBr = false)
        {
            // Concatenates the array in order. With isAddBr, each element except the last is
            // followed by a line break from StringBuilder.AppendLine, so {"a","b","c"} gives a, b
            // and c on three lines with no break at the end. Null or empty arrays give an empty
            // string.
            if (null == str)
            {
                return string.Empty;
            }

            if (str.Length == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < str.Length; i++)
            {
                if (isAddBr && (i != str.Length - 1))
                {
                    sb.AppendLine(str[i]);
                }
                else
                {
                    sb.Append(str[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 記録会コメント作成（混成種目用）
        /// </summary>
        /// <param name="kyogisyano"></param>
        /// <param name="kiroku"></param>
        /// <param name="commentno"></param>
        /// <param name="commentryaku"></param>
        /// <param name="dataunit"></param>
        /// <returns></returns>
        private bool MakeRekidaiCommentForCombine(int kyogisyano, decimal kiroku, ref string commentno, ref string commentryaku, CM02300DataUnit dataunit)
        {
            // Combined-event variant of MakeRekidaiComment: the historical-record list comes from
            // m_RekidaiListEx, using the entry whose KYOGINO matches the competitor's SEL0640 row,
            // instead of from m_RekidaiList. It returns true when at least one comment was added,
            // and only then rewrites commentno and commentryaku; on false both are left as passed
            // in.
            SQL_SEL0640Parameters pram = new SQL_SEL0640Parameters();

            // 大会No
            pram.TAIKAINO = this.m_Taikaino;
            // 競技者No
            pram.KYOGISYANO = kyogisyano;
            // 学校別種目別申込
            pram.GATTAINO = this.m_Data.KYOGINO;

            // The query is keyed by tournament number, competitor number and the current event's
            // KYOGINO, sent as GATTAINO. Only the first returned row is used, and no row means no
            // comment.
            SQL_SEL0640 sql = ResultRegistration.ExecuteSQL_SEL0640(pram);
            if (0 == sql.Items.Length)
            {
                return false;
            }

            SQL_SEL0640Unit dataUnit = sql.Items[0];
            // The row's own KYOGINO selects the record set; a missing set, or a set without LIST,
            // also returns false.
            SetRekidaiKirokuData wkSetRekidaiKirokuData = m_RekidaiListEx.Find(n => n.KYOGINO == dataUnit.KYOGINO);
            if (null == wkSetRekidaiKirokuData || null == wkSetRekidaiKirokuData.LIST)
            {
                return false;
            }
            List<CM02600DataUnit> workList = wkSetRekidaiKirokuData.LIST;

            bool isUp = false;
            string nmcommentno2 = string.Empty;

            for (int i = 0; i < workList.Count; i++)
            {
                // Only entries that cr.RekidaiCheck accepts for this competitor's team name and
                // SEINEN are considered.
                if (cr.RekidaiCheck(workList[i].COMMENTRYAKU, dataunit.KOJINSYOZOKUTIMEI, dataunit.SEINEN))
                {
                    // A kiroku strictly greater than the stored historical record adds that
                    // entry's comment number. Example: stored 7.50 with kiroku 7.52 appends it;
                    // kiroku 7.50 does not append it but goes to the tie branch below.
                    if (workList[i].REKIDAIKIROKU < kiroku)
                    {
                        commentno = commentno + "," + workList[i].COMMENTNO;
                        isUp = true;
                    }

                    // 記録会コメントの名称が、選手の大会記録会成績の記録と一致する場合
                    if (workList[i].REKIDAIKIROKU == kiroku && null != this.m_RekidaiKirokuCommentMasterList && 0 != this.m_RekidaiKirokuCommentMasterList.Count)
                    {
                        // 一致する 名称のインデックスを取得
                        int wkIndex = this.m_RekidaiKirokuCommentMasterList.FindIndex(n => n.COMMENTRYAKU == workList[i].COMMENTRYAKU);
                        // 取得したインデックスが 0以上且つ、取得したインデックスが記録会コメントマスタのリストの最後の要素でない場合
                        if (0 <= wkIndex && this.m_RekidaiKirokuCommentMasterList.Count != wkIndex + 1
                            && string.IsNullOrEmpty(nmcommentno2))
                        {
                            // 名称の記録会コメントNOに値を設定
                            nmcommentno2 = m_RekidaiKirokuCommentMasterList[wkIndex + 1].COMMENTNO.ToString();
                            // On a tie, the comment that follows the matching abbreviation in
                            // m_RekidaiKirokuCommentMasterList is used instead, so the order of
                            // that master defines the next step for each record. A match on its
                            // last entry adds nothing, and only the first tie in the loop is kept
                            // because nmcommentno2 must still be empty.
                            isUp = true;
                        }
                    }
                }
            }

            // 記録会コメントの名称が、選手の大会記録会成績の記録と一致する場合
            if (!string.IsNullOrEmpty(nmcommentno2))
            {
                // The tie comment is appended after the loop, so it is added once even if several
                // entries tied.
                commentno = commentno + "," + nmcommentno2;
            }

            if (isUp == true)
            {
                // The gathered list starts with whatever commentno held and may have an empty
                // leading token. It is resolved against m_DataSEL060a: empty tokens are skipped
                // and each number is kept once.
                string[] sc = commentno.Split(',');

                List<CM02600DataUnit> work2 = new List<CM02600DataUnit>();
                for (int i = 0; i < sc.Length; i++)
                {
                    if (false == string.IsNullOrEmpty(sc[i]))
                    {
                        foreach (SQL_SEL060aUnit item in m_DataSEL060a)
                        {
                            if (item.COMMENTNO == Convert.ToInt32(sc[i]))
                            {
                                CM02600DataUnit work = new CM02600DataUnit();
                                work.COMMENTNO = item.COMMENTNO;
                                work.COMMENTRYAKU = item.COMMENTRYAKU;
                                work.PRINTNO = item.PRINTNO;
                                // This duplicate check keeps a number that was already in
                                // commentno from appearing twice when a qualifying entry adds it
                                // again.
                                if (work2.Exists(n => n.COMMENTNO == work.COMMENTNO))
                                {
                                    break;
                                }

                                work2.Add(work);
                                break;
                            }
                        }
                    }
                }
                // Sorting by PRINTNO puts the comments in print order, so the output does not
                // depend on the order in which the numbers were gathered.
                work2.Sort
                    (
                        (x, y) =>
                        {
                            return x.PRINTNO - y.PRINTNO;
                        }
                    );

                StringBuilder strB = new StringBuilder();
                StringBuilder strB2 = new StringBuilder();
                for (int i = 0; i < work2.Count; i++)
                {
                    strB.Append(",");
                    strB2.Append(",");
                    strB.Append(work2[i].COMMENTNO);
                    strB2.Append(work2[i].COMMENTRYAKU);
                }

                string wkCommentNo = strB.ToString();
                string wkCommentNryaku = strB2.ToString();
                // Both strings get a leading comma per item and then have their first character
                // stripped; the ref parameters are overwritten only when at least one number
                // matched.
                if (wkCommentNo.Length > 0)
                {
                    wkCommentNo = wkCommentNo.Remove(0, 1);
                    wkCommentNryaku = wkCommentNryaku.Remove(0, 1);
                    commentno = wkCommentNo;
                    commentryaku = wkCommentNryaku;
                }
            }
            return isUp;
        }

        /// <summary>
        /// 記録会コメント作成時のメッセージを抑止（混成種目用）
        /// </summary>
        /// <param name="intParamKyogishaNo"></param>
        /// <param name="strParamCommentNo"></param>
        /// <param name="strParamCommentRyaku"></param>
        private void RemoveRekidaiCommentForCombine(int intParamKyogishaNo, ref string strParamCommentNo, ref string strParamCommentRyaku)
        {
            // Strips every number that belongs to m_RekidaiKirokuCommentMasterList from
            // strParamCommentNo, then rebuilds both the number list and the abbreviation list from
            // m_DataSEL060a in PRINTNO order. The incoming abbreviation string is not read; it is
            // regenerated entirely from the remaining numbers.
            bool moji = false;
            string strw = string.Empty;
            string strw2 = string.Empty;
            string[] sc;
            List<CM02600DataUnit> work2;
            SQL_SEL0640 sql0640 = null;
            SQL_SEL0640Parameters paramsql0640 = null;

            try
            {
                SQL_SEL0640Unit unt0640Data = null;
                paramsql0640 = new SQL_SEL0640Parameters();
                work2 = new List<CM02600DataUnit>();

                paramsql0640.TAIKAINO = m_Taikaino;
                paramsql0640.KYOGISYANO = intParamKyogishaNo;
                paramsql0640.GATTAINO = m_Data.KYOGINO;

                // The same SEL0640 lookup as in MakeRekidaiCommentForCombine acts as a gate:
                // without a row, or without a matching record set in m_RekidaiListEx, both ref
                // parameters come back unchanged.
                sql0640 = ResultRegistration.ExecuteSQL_SEL0640(paramsql0640);

                if (0 < sql0640.Items.Length)
                {
                    // 件数有り
                    unt0640Data = sql0640.Items[0];

                    SetRekidaiKirokuData wkSetRekidaiKirokuData = m_RekidaiListEx.Find(n => n.KYOGINO == unt0640Data.KYOGINO);

                    if (null != wkSetRekidaiKirokuData && null != wkSetRekidaiKirokuData.LIST)
                    {
                        sc = strParamCommentNo.Split(',');

                        foreach (string sctext in sc)
                        {
                            moji = false;

                            // 名称の削除
                            foreach (SQL_SEL0643Unit SEL0643 in m_RekidaiKirokuCommentMasterList)
                            {
                                // Tokens are matched as text against COMMENTNO.ToString(), so no
                                // integer parsing happens and a token such as " 12" does not match
                                // 12. Example: "3,12,5" with 12 in the master leaves "3,5".
                                if (sctext.Equals(SEL0643.COMMENTNO.ToString()))
                                {
                                    moji = true;
                                    break;
                                }
                            }

                            if (moji == false)
                            {
                                if (strw.Length > 0)
                                {
                                    strw += ",";
                                }
                                strw += sctext;
                            }
                        }

                        sc = strw.Split(',');

                        foreach (string sctext in sc)
                        {
                            // This lookup has no break and no duplicate check, so a number listed
                            // twice in the input appears twice in the output; numbers not found in
                            // m_DataSEL060a are dropped.
                            foreach (SQL_SEL060aUnit item in m_DataSEL060a)
                            {
                                // 取得した文字列が競技番号コメントのマスターに存在した場合
                                if (sctext.Equals(item.COMMENTNO.ToString()))
                                {
                                    CM02600DataUnit work = new CM02600DataUnit();
                                    work.COMMENTNO = item.COMMENTNO;
                                    work.COMMENTMEI = item.COMMENTMEI;
                                    work.COMMENTRYAKU = item.COMMENTRYAKU;
                                    work.PRINTNO = item.PRINTNO;
                                    work2.Add(work);
                                }
                            }
                        }

                        work2.Sort
                            (
                                (x, y) =>
                                {
                                    return x.PRINTNO - y.PRINTNO;
                                }
                            );

                        strw = string.Empty;
                        strw2 = string.Empty;

                        for (int i = 0; i < work2.Count; i++)
                        {
                            if (0 < strw.Length)
                            {
                                strw += ",";
                            }

                            if (0 < strw2.Length)
                            {
                                strw2 += ",";
                            }

                            strw += work2[i].COMMENTNO;
                            strw2 += work2[i].COMMENTRYAKU;

                        }

                        strParamCommentNo = strw;
                        strParamCommentRyaku = strw2;
                    }
                }
            }
            finally
            {
                // The finally block only clears local references; an exception from the query
                // still propagates to the caller.
                sql0640 = null;
                paramsql0640 = null;
            }
        }

        /// <summary>
        /// Returns the abbreviation of the first m_RekidaiList entry, in list order, that passes
        /// cr.RekidaiCheck and whose historical record kiroku meets or exceeds. Unlike
        /// MakeRekidaiComment, ties count here. Without such an entry the result is an empty
        /// string.
        /// </summary>
        private string GetRekidaiCommentVGA(CM02300DataUnit unit, decimal kiroku)
        {
            string rekidaicomment = string.Empty;

            for (int i = 0; i < m_RekidaiList.Count; i++)
            {
                if (cr.RekidaiCheck(m_RekidaiList[i].COMMENTRYAKU, unit.KOJINSYOZOKUTIMEI, unit.SEINEN))
                {
                    if (kiroku >= m_RekidaiList[i].REKIDAIKIROKU)
                    {
                        rekidaicomment = m_RekidaiList[i].COMMENTRYAKU;
                        break;
                    }
                }
            }

            return rekidaicomment;
        }

        /// <summary>
        /// 記録会コメント作成
        /// </summary>
        /// <param name="kiroku"></param>
        /// <param name="commentno"></param>
        /// <param name="commentryaku"></param>
        /// <param name="dataunit"></param>
        /// <returns></returns>
        private bool MakeRekidaiComment(decimal kiroku, ref string commentno, ref string commentryaku, CM02300DataUnit dataunit)
        {
            // Same rules as MakeRekidaiCommentForCombine, applied to m_RekidaiList with no
            // database lookup. A strictly greater kiroku adds each qualifying comment number, and
            // a tie adds the next comment from m_RekidaiKirokuCommentMasterList once. When
            // anything was added, both ref strings are rebuilt in PRINTNO order without
            // duplicates. Example: commentno "4" with additions 9 and 4 resolves to 4 and 9 once
            // each, ordered by their PRINTNO.
            bool isUp = false;
            string nmcommentno2 = string.Empty;

            for (int i = 0; i < m_RekidaiList.Count; i++)
            {
                if (cr.RekidaiCheck(m_RekidaiList[i].COMMENTRYAKU, dataunit.KOJINSYOZOKUTIMEI, dataunit.SEINEN))
                {
                    if (m_RekidaiList[i].REKIDAIKIROKU < kiroku)
                    {
                        commentno = commentno + "," + m_RekidaiList[i].COMMENTNO;
                        isUp = true;
                    }


                    // 記録会コメントの名称が、選手の大会記録会成績の記録と一致する場合
                    if (m_RekidaiList[i].REKIDAIKIROKU == kiroku && null != this.m_RekidaiKirokuCommentMasterList && 0 != this.m_RekidaiKirokuCommentMasterList.Count)
                    {
                        // 一致する 名称のインデックスを取得
                        int wkIndex = this.m_RekidaiKirokuCommentMasterList.FindIndex(n => n.COMMENTRYAKU == m_RekidaiList[i].COMMENTRYAKU);
                        // 取得したインデックスが 0以上且つ、取得したインデックスが記録会コメントマスタのリストの最後の要素でない場合
                        if (0 <= wkIndex && this.m_RekidaiKirokuCommentMasterList.Count != wkIndex + 1
                            && string.IsNullOrEmpty(nmcommentno2))
                        {
                            // 名称の記録会コメントNOに値を設定
                            nmcommentno2 = m_RekidaiKirokuCommentMasterList[wkIndex + 1].COMMENTNO.ToString();
                            isUp = true;
                        }
                    }
                }
            }

            // 記録会コメントの名称が、選手の大会記録会成績の記録と一致する場合
            if (!string.IsNullOrEmpty(nmcommentno2))
            {
                commentno = commentno + "," + nmcommentno2;
            }

            // When no entry qualified, nothing is rewritten, so the caller's strings stay exactly
            // as passed.
            if (isUp == true)
            {
                string[] sc = commentno.Split(',');

                List<CM02600DataUnit> work2 = new List<CM02600DataUnit>();
                for (int i = 0; i < sc.Length; i++)
                {
                    if (false == string.IsNullOrEmpty(sc[i]))
                    {
                        foreach (SQL_SEL060aUnit item in m_DataSEL060a)
                        {
                            if (item.COMMENTNO == Convert.ToInt32(sc[i]))
                            {
                                CM02600DataUnit work = new CM02600DataUnit();
                                work.COMMENTNO = item.COMMENTNO;
                                work.COMMENTRYAKU = item.COMMENTRYAKU;
                                work.PRINTNO = item.PRINTNO;
                                if (work2.Exists(n => work.COMMENTNO == n.COMMENTNO))
                                {
                                    break;
                                }

                                work2.Add(work);
                                break;
                            }
                        }
                    }
                }
                work2.Sort
                    (
                        (x, y) =>
                        {
                            return x.PRINTNO - y.PRINTNO;
                        }
                    );

                StringBuilder strB = new StringBuilder();
                StringBuilder strB2 = new StringBuilder();
                for (int i = 0; i < work2.Count; i++)
                {
                    strB.Append(",");
                    strB2.Append(",");
                    strB.Append(work2[i].COMMENTNO);
                    strB2.Append(work2[i].COMMENTRYAKU);
                }

                string wkCommentNo = strB.ToString();
                string wkCommentNryaku = strB2.ToString();
                if (wkCommentNo.Length > 0)
                {
                    wkCommentNo = wkCommentNo.Remove(0, 1);
                    wkCommentNryaku = wkCommentNryaku.Remove(0, 1);
                    commentno = wkCommentNo;
                    commentryaku = wkCommentNryaku;
                }
            }
            return isUp;
        }

        /// <summary>
        /// 記録会コメント作成時のメッセージを抑止
        /// </summary>
        /// <param name="strParamCommentNo"></param>
        /// <param name="strParamCommentRyaku"></param>
        private void RemoveRekidaiComment(ref string strParamCommentNo, ref string strParamCommentRyaku)
        {
            // Same filtering and rebuilding as RemoveRekidaiCommentForCombine but without the
            // SEL0640 gate, so it always rewrites both ref parameters. An input holding only
            // master numbers ends as two empty strings, since splitting the empty remainder yields
            // a single empty token that matches nothing.
            bool moji = false;
            string[] sc = null;
            string strw = string.Empty;
            string strw2 = string.Empty;
            List<CM02600DataUnit> work2 = new List<CM02600DataUnit>();

            try
            {
                // strParamCommentNo is split directly, so it must be non-null when this method is
                // called.
                sc = strParamCommentNo.Split(',');

                foreach (string sctext in sc)
                {
                    moji = false;

                    foreach (SQL_SEL0643Unit SEL0643 in m_RekidaiKirokuCommentMasterList)
                    {
                        if (sctext.Equals(SEL0643.COMMENTNO.ToString()))
                        {
                            moji = true;
                            break;
                        }
                    }

                    if (moji == false)
                    {
                        if (strw.Length > 0)
                        {
                            strw += ",";
                        }

                        strw += sctext;
                    }
                }

                sc = strw.Split(',');

                foreach (string sctext in sc)
                {
                    foreach (SQL_SEL060aUnit item in m_DataSEL060a)
                    {
                        // 取得した文字列が競技番号コメントのマスターに存在した場合
                        if (sctext.Equals(item.COMMENTNO.ToString()))
                        {
                            CM02600DataUnit work = new CM02600DataUnit();
                            work.COMMENTNO = item.COMMENTNO;
                            work.COMMENTMEI = item.COMMENTMEI;
                            work.COMMENTRYAKU = item.COMMENTRYAKU;
                            work.PRINTNO = item.PRINTNO;
                            work2.Add(work);
                        }
                    }
                }

                work2.Sort
                    (
                        (x, y) =>
                        {
                            return x.PRINTNO - y.PRINTNO;
                        }
                    );

                strw = string.Empty;
                strw2 = string.Empty;

                for (int i = 0; i < work2.Count; i++)
                {
                    if (strw.Length > 0)
                    {
                        strw += ",";
                    }

                    if (strw2.Length > 0)
                    {
                        strw2 += ",";
                    }

                    strw += work2[i].COMMENTNO;
                    strw2 += work2[i].COMMENTRYAKU;

                }

                strParamCommentNo = strw;
                strParamCommentRyaku = strw2;
            }
            finally
            {
                work2 = null;
            }
        }

        /// <summary>
        /// 名称コメント追加
        /// </summary>
        /// <param name="commentno"></param>
        /// <param name="commentryaku"></param>
        /// <param name="Nmcomment"></param>
        private void AppendNmComment(ref string commentno, ref string commentryaku, string[] Nmcomment)
        {
            // Prepends Nmcomment[0] to the number list, then rebuilds both strings from
            // m_DataSEL060a in PRINTNO order, so the prepended comment lands wherever its print
            // order places it. Nmcomment[1] is joined to commentryaku first, but the rebuild
            // replaces that text, so the final abbreviations all come from m_DataSEL060a.
            commentno = MakeString(new string[] { Nmcomment[0], ",", commentno }, false);
            commentryaku = MakeString(new string[] { Nmcomment[1], ",", commentryaku }, false);

            // MakeString with a "," element yields "5,12" for Nmcomment[0] "5" and commentno "12",
            // and "5," when commentno is empty; the trailing empty token is skipped below. No
            // duplicate check is made here, so a number already present is listed twice.
            string[] sc = commentno.Split(',');

            List<SQL_SEL060aUnit> work2 = new List<SQL_SEL060aUnit>();
            for (int i = 0; i < sc.Length; i++)
            {
                if (false == string.IsNullOrEmpty(sc[i]))
                {
                    foreach (SQL_SEL060aUnit item in m_DataSEL060a)
                    {
                        if (item.COMMENTNO == Convert.ToInt32(sc[i]))
                        {
                            SQL_SEL060aUnit work = new SQL_SEL060aUnit();
                            work.COMMENTNO = item.COMMENTNO;
                            work.COMMENTRYAKU = item.COMMENTRYAKU;
                            work.PRINTNO = item.PRINTNO;
                            work2.Add(work);
                            break;
                        }
                    }
                }
            }
            work2.Sort
                (
                    (x, y) =>
                    {
                        return x.PRINTNO - y.PRINTNO;
                    }
                );

            StringBuilder strB = new StringBuilder();
            StringBuilder strB2 = new StringBuilder();
            for (int i = 0; i < work2.Count; i++)
            {
                strB.Append(",");
                strB2.Append(",");
                strB.Append(work2[i].COMMENTNO);
                strB2.Append(work2[i].COMMENTRYAKU);
            }

            commentno = strB.ToString();
            commentryaku = strB2.ToString();

            // When no number matched, both outputs are empty strings.
            if (commentno.Length > 0)
            {
                commentno = commentno.Remove(0, 1);
                commentryaku = commentryaku.Remove(0, 1);
            }
        }

        /// <summary>
        /// 名称コメント削除
        /// </summary>
        /// <param name="commentno"></param>
        /// <param name="commentryaku"></param>
        /// <param name="Nmcomment"></param>
        private void RemoveNmComment(ref string commentno, ref string commentryaku, string[] Nmcomment)
        {
            // Drops every token equal to Nmcomment[0] and rebuilds both strings from m_DataSEL060a
            // in PRINTNO order. Nmcomment[1] is not read, and the abbreviation list is regenerated
            // rather than edited. Example: "5,12" with Nmcomment[0] "5" becomes "12" with its
            // abbreviation.
            string[] sc = commentno.Split(',');

            List<SQL_SEL060aUnit> work2 = new List<SQL_SEL060aUnit>();
            for (int i = 0; i < sc.Length; i++)
            {
                // CompareTo is a culture-sensitive string comparison, so a token is removed only
                // when it matches Nmcomment[0] as text. A token not found in m_DataSEL060a is
                // dropped as well, and a non-numeric one makes Convert.ToInt32 throw.
                if (false == string.IsNullOrEmpty(sc[i])
                    && sc[i].CompareTo(Nmcomment[0]) != 0)
                {
                    foreach (SQL_SEL060aUnit item in m_DataSEL060a)
                    {
                        if (item.COMMENTNO == Convert.ToInt32(sc[i]))
                        {
                            SQL_SEL060aUnit work = new SQL_SEL060aUnit();
                            work.COMMENTNO = item.COMMENTNO;
                            work.COMMENTRYAKU = item.COMMENTRYAKU;
                            work.PRINTNO = item.PRINTNO;
                            work2.Add(work);
                            break;
                        }
                    }
                }
            }
            work2.Sort
                (
                    (x, y) =>
                    {
                        return x.PRINTNO - y.PRINTNO;
                    }
                );

            StringBuilder strB = new StringBuilder();
            StringBuilder strB2 = new StringBuilder();
            for (int i = 0; i < work2.Count; i++)
            {
                strB.Append(",");
                strB2.Append(",");
                strB.Append(work2[i].COMMENTNO);
                strB2.Append(work2[i].COMMENTRYAKU);
            }

            commentno = strB.ToString();
            commentryaku = strB2.ToString();

            if (commentno.Length > 0)
            {
                commentno = commentno.Remove(0, 1);
                commentryaku = commentryaku.Remove(0, 1);
            }
        }
        #endregion
    }
}
