/*
 * Checks the lane assignments and the combined-event entries read from an Excel entry sheet, and
 * reads that sheet's athlete rows into SQL unit objects. The two check methods read the lists held
 * in the class's fields (lanes, groups, entries, combined-event entries and the men's and women's
 * event tables). They throw nothing and return nothing. Instead they append a formatted line to
 * ERROR_MESSAGE on the matching Excel_EntryInf and set its ERROR_KYOUGISHA_VAILDITY to true, so
 * the caller reads the results from those shared entry objects. Each check sorts its own copy of a
 * list, so the field lists keep their order. GetMaxRowCount finds the last filled sheet row, and
 * GetEntryInf takes a row bound like that to read every entry row below the header block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CoreGadgets = MiteVio.DRADEBEX.CoreGadgets;
using DataAccess = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using Common     = MiteVio.DRADEBEX.UtilityEfml.Common;
using Comp       = MiteVio.DRADEBEX.UtilityEfml.Competition;
using ClUt       = MiteVio.DRADEBEX.ClientUtilities;

using Xls        = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    partial class DataGenerator
    {
        #region 信頼性チェック
        /// <summary>
        /// 信頼性チェック用のモジュールが格納されたメソッドです。
        /// </summary>
        private void ConfirmVaildityBanhenSettingLane()
        {
            // These keys hold the event, round and sub number of the group handled last. Because
            // they start at zero, the first row always opens a new group unless all its key fields
            // are zero too.
            int intKyougiNo = 0;
            int intRoundNo = 0;
            int intSubNo = 0;

            int intKumiNo = 0;
            int intShumokuKB = 0;

            int intStartLane = 0;
            int intEndLane = 0;

            // lstLaneInfData holds all lane rows of the current group, and lstLaneInfCopyBySort is
            // its lane-ordered copy. lstKumiInfData and lstEntryInfData are used only by the
            // group-size check in the first pass.
            List<Excel_LaneInf> lstLaneInfData = null;
            List<Excel_LaneInf> lstLaneInfCopyBySort = null;
            List<Excel_KumiInf> lstKumiInfData = null;
            List<Excel_EntryInf> lstEntryInfData = null;
            #region レーン番割を降順でチェック
            {
                // Excel_LaneInfをコピーしてソートする。
                var lstLaneInfCopy = new List<Excel_LaneInf>(this.m_LaneInfInExcel);

                if (lstLaneInfCopy == null) { return; }

                // Each comparison subtracts one key and returns on the first non-zero difference,
                // so rows end up ordered by event, round, sub, group, lane and then athlete
                // number. For example, rows (event 3, lane 5) and (event 3, lane 2) compare as 5 -
                // 2 = 3 and swap, while event 2 sorts before event 3 whatever the lanes. Both
                // passes below rely on the rows of each group being next to each other.
                lstLaneInfCopy.Sort(
                    delegate(Excel_LaneInf cmp1, Excel_LaneInf cmp2)
                    {
                        int result = 0;

                        result = cmp1.KYOGINO - cmp2.KYOGINO;
                        if (result != 0) { return result; }
                        result = cmp1.ROUNDNO - cmp2.ROUNDNO;
                        if (result != 0) { return result; }
                        result = cmp1.SUBNO - cmp2.SUBNO;
                        if (result != 0) { return result; }
                        result = cmp1.KUMINO - cmp2.KUMINO;
                        if (result != 0) { return result; }
                        result = cmp1.LANE - cmp2.LANE;
                        if (result != 0) { return result; }
                        result = cmp1.KYOGISYANO - cmp2.KYOGISYANO;

                        return result;
                    }
                );

                // ソート後の競技情報をチェックする。
                intKyougiNo = 0;
                intRoundNo = 0;
                intSubNo = 0;

                intKumiNo = 0;
                intShumokuKB = 0;

                intStartLane = 0;
                intEndLane = 0;

                // First pass: the key here is event, round and sub only, without the group number.
                // Since the rows are sorted, the key changes only at a boundary, so each
                // event/round/sub is handled once, on its first row.
                foreach (Excel_LaneInf eliLaneInf in lstLaneInfCopy)
                {
                    if (!intKyougiNo.Equals(eliLaneInf.KYOGINO) ||
                        !intRoundNo.Equals(eliLaneInf.ROUNDNO) ||
                        !intSubNo.Equals(eliLaneInf.SUBNO))
                    {
                        intKyougiNo = eliLaneInf.KYOGINO;
                        intRoundNo = eliLaneInf.ROUNDNO;
                        intSubNo = eliLaneInf.SUBNO;
                        intShumokuKB = eliLaneInf.SHUMOKUKB;

                        // 組内人数取得
                        #region 組内人数のチェック（組内レーン数＞組内人数かチェック）
                        if (IsShhumokuKB_Track_Short(intShumokuKB, intSubNo) || IsShhumokuKB_Track_Relay(intShumokuKB))
                        {
                            // GetKuminaiNizu_Max gives a per-group figure for this event, sub and
                            // round. That figure is both the threshold tested below and the
                            // minimum group size that counts as too large.
                            int intKuminaiLaneMax = this.GetKuminaiNizu_Max(
                                eliLaneInf.KYOGINO,
                                eliLaneInf.SUBNO,
                                eliLaneInf.ROUNDNO);

                            // Only a figure of 10 or more triggers the check. For example, if the
                            // figure is 8, nothing is looked up or flagged for this
                            // event/round/sub.
                            if (intKuminaiLaneMax >= 10)
                            {
                                // The matching groups are those of the same event, round and sub
                                // whose head count KUMINAININZUU is at least the figure. With a
                                // figure of 10, groups of 10 and 12 match and a group of 9 does
                                // not.
                                lstKumiInfData = this.m_KumiInfInExcel.FindAll(
                                    delegate(Excel_KumiInf n)
                                    {
                                        return
                                            n.KYOGINO.Equals(intKyougiNo) &&
                                            n.ROUNDNO.Equals(intRoundNo) &&
                                            n.SUBNO.Equals(intSubNo) &&
                                            (n.KUMINAININZUU >= intKuminaiLaneMax);
                                    }
                                );

                                // FindAll returns an empty list when nothing matches, so the Count
                                // test decides whether any group is flagged.
                                if (lstKumiInfData != null && lstKumiInfData.Count > 0)
                                {
                                    // 10人以上の組数が取得できた場合
                                    foreach (Excel_KumiInf ekiKumiInf_LaneMax in lstKumiInfData)
                                    {
                                        // The entry filter uses only event, round and sub, not the
                                        // group number. So every entry of that event/round/sub is
                                        // collected for each matching group. If two groups match,
                                        // each entry gets the message twice.
                                        lstEntryInfData = this.m_EntryInfInExcel.FindAll(
                                            delegate(Excel_EntryInf n)
                                            {
                                                return
                                                n.SANKA_KYOUGINO.Equals(ekiKumiInf_LaneMax.KYOGINO) &&
                                                n.SANKAKYOUGI_ROUNDNO.Equals(ekiKumiInf_LaneMax.ROUNDNO) &&
                                                n.SANKAKYOUGI_SUBNO.Equals(ekiKumiInf_LaneMax.SUBNO);
                                            }
                                        );

                                        if (lstEntryInfData != null && lstEntryInfData.Count > 0)
                                        {
                                            foreach (Excel_EntryInf eeiEntryInf in lstEntryInfData)
                                            {
                                                // The fixed 10 fills the first placeholder of the
                                                // message. The group and lane numbers are padded to
                                                // widths 3 and 4 so the message lines align in a
                                                // fixed-width listing.
                                                eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                                    string.Format(
                                                        CS_MSG_ERROR_SHORT_TRACK_LANE_MAX,
                                                        10,
                                                        eeiEntryInf.SEQ.ToString(),
                                                        eeiEntryInf.NUMBER,
                                                        eeiEntryInf.KYOUGISHAMEI,
                                                        eeiEntryInf.SANKA_KYOUGIMEI,
                                                        eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                                        eeiEntryInf.SANKAKYOUGI_SUBNO.ToString(),
                                                        eeiEntryInf.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' '),
                                                        eeiEntryInf.SANKAKYOUGI_LANENO.ToString().PadLeft(4, ' ')
                                                    )
                                                );

                                                // Setting the flag together with the message is the
                                                // pattern every check in this file follows. The flag
                                                // marks the entry as failed, and the message says
                                                // why.
                                                eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }

                // ソート後の競技情報をチェックする。
                intKyougiNo = 0;
                // The keys are reset so that the second pass starts fresh, independent of where
                // the first pass stopped.
                intRoundNo = 0;
                intSubNo = 0;

                intKumiNo = 0;
                intShumokuKB = 0;

                intStartLane = 0;
                intEndLane = 0;

                #region レーン番割の重複チェック
                // Second pass: the group number is now part of the key, so each group (event,
                // round, sub, group) is checked once, on its first row in sorted order.
                foreach (Excel_LaneInf eliLaneInf in lstLaneInfCopy)
                {
                    if (!intKyougiNo.Equals(eliLaneInf.KYOGINO) ||
                        !intRoundNo.Equals(eliLaneInf.ROUNDNO) ||
                        !intSubNo.Equals(eliLaneInf.SUBNO) ||
                        !intKumiNo.Equals(eliLaneInf.KUMINO))
                    {
                        // The event kind is taken from the group's first row. The rest of the
                        // group is assumed to share it, since only this value picks the track or
                        // field branch below.
                        intKyougiNo = eliLaneInf.KYOGINO;
                        intRoundNo = eliLaneInf.ROUNDNO;
                        intSubNo = eliLaneInf.SUBNO;
                        intKumiNo = eliLaneInf.KUMINO;
                        intShumokuKB = eliLaneInf.SHUMOKUKB;

                        // FindAll searches the whole sorted copy for the current group's rows. The
                        // current row always matches itself, so the list holds at least one
                        // element.
                        lstLaneInfData = lstLaneInfCopy.FindAll(
                            delegate(Excel_LaneInf n)
                            {
                                return
                                    n.KYOGINO.Equals(eliLaneInf.KYOGINO) &&
                                    n.ROUNDNO.Equals(eliLaneInf.ROUNDNO) &&
                                    n.SUBNO.Equals(eliLaneInf.SUBNO) &&
                                    n.KUMINO.Equals(eliLaneInf.KUMINO);
                            }
                        );

                        if (lstLaneInfData == null || lstLaneInfData.Count <= 0) { break; }

                        // Excel_LaneInfをコピーしてソートする。
                        lstLaneInfCopyBySort = new List<Excel_LaneInf>(lstLaneInfData);

                        // All rows here share the first four keys, so this sort orders them by
                        // lane and then by athlete number. Index 0 then has the lowest lane and
                        // the last index the highest.
                        lstLaneInfCopyBySort.Sort(
                            delegate(Excel_LaneInf cmp1, Excel_LaneInf cmp2)
                            {
                                int result = 0;

                                result = cmp1.KYOGINO - cmp2.KYOGINO;
                                if (result != 0) { return result; }
                                result = cmp1.ROUNDNO - cmp2.ROUNDNO;
                                if (result != 0) { return result; }
                                result = cmp1.SUBNO - cmp2.SUBNO;
                                if (result != 0) { return result; }
                                result = cmp1.KUMINO - cmp2.KUMINO;
                                if (result != 0) { return result; }
                                result = cmp1.LANE - cmp2.LANE;
                                if (result != 0) { return result; }
                                result = cmp1.KYOGISYANO - cmp2.KYOGISYANO;

                                return result;
                            }
                        );

                        // This scan walks the lanes in ascending order and expects each one to be
                        // exactly one more than the previous. A value of -1 means no lane has been
                        // seen yet, so the first row only seeds intLane.
                        int intLane = -1;
                        foreach (Excel_LaneInf eliLaneInf_Hanuke in lstLaneInfCopyBySort)
                        {
                            if (intLane < 0)
                            {
                                intLane = eliLaneInf_Hanuke.LANE;
                            }
                            else
                            {
                                // A step of +1 is the only accepted case. Any other step is a gap
                                // or a duplicate, and it is reported on the entry whose SEQ
                                // matches the current lane row.
                                if ((intLane + 1).Equals(eliLaneInf_Hanuke.LANE))
                                {
                                    intLane = eliLaneInf_Hanuke.LANE;
                                }
                                else
                                {
                                    Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                        delegate(Excel_EntryInf n) { return n.SEQ.Equals(eliLaneInf_Hanuke.SEQ); }
                                    );
                                    // The gap message is built first and replaced below when the
                                    // lane equals the previous one. Only one of the two messages
                                    // is appended per offending row.
                                    string strErrMsg = string.Format(
                                            CS_MSG_ERROR_LANE_HANUKE,
                                            eeiEntryInf.SEQ.ToString(),
                                            eeiEntryInf.NUMBER,
                                            eeiEntryInf.KYOUGISHAMEI,
                                            eeiEntryInf.SANKA_KYOUGIMEI,
                                            eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                            eliLaneInf_Hanuke.SUBNO.ToString(),
                                            eliLaneInf_Hanuke.KUMINO.ToString().PadLeft(3, ' '),
                                            eliLaneInf_Hanuke.LANE.ToString().PadLeft(4, ' ')
                                        );

                                    // Equal lanes mean two rows share a lane. For example, lanes
                                    // 3,3 give 3+1≠3 and 3==3, which is a duplicate. Lanes 2,4
                                    // give 3≠4 and 2≠4, which is a gap.
                                    if (intLane.Equals(eliLaneInf_Hanuke.LANE))
                                    {
                                        strErrMsg = string.Format(
                                            CS_MSG_ERROR_LANE_DUPLICATED,
                                            eeiEntryInf.SEQ.ToString(),
                                            eeiEntryInf.NUMBER,
                                            eeiEntryInf.KYOUGISHAMEI,
                                            eeiEntryInf.SANKA_KYOUGIMEI,
                                            eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                            eliLaneInf_Hanuke.SUBNO.ToString(),
                                            eliLaneInf_Hanuke.KUMINO.ToString().PadLeft(3, ' '),
                                            eliLaneInf_Hanuke.LANE.ToString().PadLeft(4, ' ')
                                        );
                                    }

                                    eeiEntryInf.ERROR_MESSAGE.AppendLine(strErrMsg);

                                    eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;

                                    // intLane moves on to the offending lane, so later lanes are
                                    // compared with it. For lanes 1,2,4,5 only lane 4 is reported,
                                    // and 5 then passes as 4+1.
                                    intLane = eliLaneInf_Hanuke.LANE;
                                }
                            }
                        }

                        // トラック競技の場合
                        if (IsShhumokuKB_Track(intShumokuKB, intSubNo))
                        {
                            // Taking the first and last elements of the lane-sorted group gives
                            // the smallest and largest lane in use.
                            intStartLane = lstLaneInfCopyBySort[0].LANE;
                            intEndLane = lstLaneInfCopyBySort[lstLaneInfCopyBySort.Count - 1].LANE;

                            // 最小レーン番チェック
                            if (intStartLane <= 0 || intStartLane > 10)
                            {
                                Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                    delegate(Excel_EntryInf n) { return n.SEQ.Equals(lstLaneInfCopyBySort[0].SEQ); }
                                );

                                // continue moves the outer loop to the next row. That row has the
                                // same key that is already stored, so no further checks run for
                                // this group.
                                if (eeiEntryInf == null) { continue; }

                                eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_ERROR_LANE_INPUT_RANGE,
                                        eeiEntryInf.SEQ.ToString(),
                                        eeiEntryInf.NUMBER,
                                        eeiEntryInf.KYOUGISHAMEI,
                                        eeiEntryInf.SANKA_KYOUGIMEI,
                                        eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                        eeiEntryInf.SANKAKYOUGI_SUBNO.ToString(),
                                        eeiEntryInf.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' '),
                                        eeiEntryInf.SANKAKYOUGI_LANENO.ToString().PadLeft(4, ' ')
                                    )
                                );

                                eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                            }

                            // intStartLane now holds the fixed start lane for this event kind, not
                            // the group's lowest lane. For example, a fixed start of 2 and a
                            // highest lane of 1 give 2 > 1, and the group is flagged.
                            intStartLane = this.GetStartLane_Fixed(intShumokuKB, intSubNo);

                            // 開始レーン番 > 終了レーン番チェック
                            if (intStartLane > intEndLane)
                            {
                                Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                    delegate(Excel_EntryInf n) { return n.SEQ.Equals(lstLaneInfCopyBySort[0].SEQ); }
                                );

                                if (eeiEntryInf == null) { continue; }

                                eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_ERROR_LANE_STRAT_GT_END,
                                        intStartLane.ToString(),
                                        intEndLane.ToString(),
                                        eeiEntryInf.SEQ.ToString(),
                                        eeiEntryInf.NUMBER,
                                        eeiEntryInf.KYOUGISHAMEI,
                                        eeiEntryInf.SANKA_KYOUGIMEI,
                                        eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                        eeiEntryInf.SANKAKYOUGI_SUBNO.ToString(),
                                        eeiEntryInf.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' '),
                                        eeiEntryInf.SANKAKYOUGI_LANENO.ToString().PadLeft(4, ' ')
                                    )
                                );

                                eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                            }

                            if (IsShhumokuKB_Track_Short(intShumokuKB, intSubNo) || IsShhumokuKB_Track_Relay(intShumokuKB))
                            {
                                intStartLane = this.GetStartLane_Fixed(intShumokuKB, intSubNo);
                                // The allowed lanes run from the fixed start through start + lane
                                // count - 1. For example, start 1 with 8 lanes allows 1 through 8.
                                // A group whose lowest lane is 0 is flagged on its first row, and
                                // one whose highest lane is 9 is flagged on its last row.
                                intEndLane = intStartLane + this.GetLaneSu_Fixed(intShumokuKB, intSubNo) - 1;

                                // 最小レーン番チェック
                                if (lstLaneInfCopyBySort[0].LANE < intStartLane)
                                {
                                    Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                        delegate(Excel_EntryInf n) { return n.SEQ.Equals(lstLaneInfCopyBySort[0].SEQ); }
                                    );

                                    // As above, a missing entry ends the checks for this group,
                                    // including the upper-bound check below.
                                    if (eeiEntryInf == null) { continue; }

                                    eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                        string.Format(
                                            CS_MSG_ERROR_LANE_START,
                                            intStartLane.ToString(),
                                            eeiEntryInf.SEQ.ToString(),
                                            eeiEntryInf.NUMBER,
                                            eeiEntryInf.KYOUGISHAMEI,
                                            eeiEntryInf.SANKA_KYOUGIMEI,
                                            eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                            lstLaneInfCopyBySort[0].SUBNO.ToString(),
                                            lstLaneInfCopyBySort[0].KUMINO.ToString().PadLeft(3, ' '),
                                            lstLaneInfCopyBySort[0].LANE.ToString().PadLeft(4, ' ')
                                        )
                                    );

                                    eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                                }

                                // 最大レーン番チェック
                                if (lstLaneInfCopyBySort[lstLaneInfCopyBySort.Count - 1].LANE > intEndLane)
                                {
                                    // The entry is looked up by the SEQ of the highest-lane row,
                                    // so this message lands on that athlete rather than on the
                                    // first one.
                                    Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                        delegate(Excel_EntryInf n) { return n.SEQ.Equals(lstLaneInfCopyBySort[lstLaneInfCopyBySort.Count - 1].SEQ); }
                                    );

                                    // Here a missing entry skips only this message, and the loop
                                    // carries on normally.
                                    if (eeiEntryInf != null)
                                    {
                                        eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                            string.Format(
                                                CS_MSG_ERROR_LANE_END,
                                                intEndLane.ToString(),
                                                eeiEntryInf.SEQ.ToString(),
                                                eeiEntryInf.NUMBER,
                                                eeiEntryInf.KYOUGISHAMEI,
                                                eeiEntryInf.SANKA_KYOUGIMEI,
                                                eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                                lstLaneInfCopyBySort[lstLaneInfCopyBySort.Count - 1].SUBNO.ToString(),
                                                lstLaneInfCopyBySort[lstLaneInfCopyBySort.Count - 1].KUMINO.ToString().PadLeft(3, ' '),
                                                lstLaneInfCopyBySort[lstLaneInfCopyBySort.Count - 1].LANE.ToString().PadLeft(4, ' ')
                                            )
                                        );

                                        eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                                    }
                                }
                            }
                            else if (IsShhumokuKB_Track_MiddleLong(intShumokuKB, intSubNo))
                            {
                                // Middle and long distance groups are checked only against the
                                // fixed start lane. They have no upper lane limit, so any number
                                // of athletes above the start is accepted.
                                intStartLane = this.GetStartLane_Fixed(intShumokuKB, intSubNo);
                                if (lstLaneInfCopyBySort[0].LANE < intStartLane)
                                {
                                    Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                        delegate(Excel_EntryInf n) { return n.SEQ.Equals(lstLaneInfCopyBySort[0].SEQ); }
                                    );

                                    if (eeiEntryInf != null)
                                    {
                                        eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                            string.Format(
                                                CS_MSG_ERROR_LANE_START,
                                                intStartLane.ToString(),
                                                eeiEntryInf.SEQ.ToString(),
                                                eeiEntryInf.NUMBER,
                                                eeiEntryInf.KYOUGISHAMEI,
                                                eeiEntryInf.SANKA_KYOUGIMEI,
                                                eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                                lstLaneInfCopyBySort[0].SUBNO.ToString(),
                                                lstLaneInfCopyBySort[0].KUMINO.ToString().PadLeft(3, ' '),
                                                lstLaneInfCopyBySort[0].LANE.ToString().PadLeft(4, ' ')
                                            )
                                        );

                                        eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                                    }
                                }
                            }
                        }
                        // フィールド競技の場合
                        else if (IsShhumokuKB_Field(intShumokuKB, intSubNo))
                        {
                            // Field groups only need a positive lowest lane. They have no upper
                            // limit and no fixed start lane.
                            intStartLane = lstLaneInfCopyBySort[0].LANE;
                            if (intStartLane <= 0)
                            {
                                Excel_EntryInf eeiEntryInf = this.m_EntryInfInExcel.Find(
                                    delegate(Excel_EntryInf n) { return n.SEQ.Equals(lstLaneInfCopyBySort[0].SEQ); }
                                );

                                // As in the track checks, a row with no matching entry is skipped.
                                if (eeiEntryInf == null) { continue; }

                                eeiEntryInf.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_ERROR_LANE_INPUT_START_LANENO,
                                        eeiEntryInf.SEQ.ToString(),
                                        eeiEntryInf.NUMBER,
                                        eeiEntryInf.KYOUGISHAMEI,
                                        eeiEntryInf.SANKA_KYOUGIMEI,
                                        eeiEntryInf.SANKAKYOUGI_ROUNDMEI_BASE,
                                        eeiEntryInf.SANKAKYOUGI_SUBNO.ToString(),
                                        eeiEntryInf.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' '),
                                        eeiEntryInf.SANKAKYOUGI_LANENO.ToString().PadLeft(4, ' ')
                                    )
                                );

                                eeiEntryInf.ERROR_KYOUGISHA_VAILDITY = true;
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 信頼性チェック用のモジュールが格納されたメソッドです。
        /// </summary>
        private void ConfirmVaildityKonseiKyougisha()
        {
            // The sort below works on this copy, so the field list keeps its order. Error flags
            // set through the copy still reach the same entry objects.
            List<Excel_EntryInf> lstEntryInfCopyBySort = new List<Excel_EntryInf>(this.m_EntryInfInExcel_KonseiKyougishaInf);
            List<Excel_EntryInf> lstEntryInf = null;
            List<DataAccess.QueryEvaluators.SQL_SELb759Unit> lstSELb759UnitInf = null;
            Excel_EntryInf eeiEntryInf_Oya = null;
            Excel_EntryInf eeiEntryInf_Error = null;

            #region 団体競技出場棄権エントリー情報を団体戦エントリーのシーケンス番割の昇順でソート
            // Rows are ordered by athlete number, then event number, then parent before child,
            // then sub number. This keeps each athlete's rows for one combined event together,
            // with the parent row first.
            lstEntryInfCopyBySort.Sort(
                delegate(Excel_EntryInf cmp1, Excel_EntryInf cmp2)
                {
                    Int32 iResult = 0;

                    iResult = cmp1.KYOUGISHANO - cmp2.KYOUGISHANO;
                    if (iResult != 0) { return iResult; }

                    iResult = cmp1.SANKA_KYOUGINO - cmp2.SANKA_KYOUGINO;
                    if (iResult != 0) { return iResult; }

                    // Convert.ToInt32 turns true into 1 and false into 0. Subtracting cmp1 from
                    // cmp2 places the parent row first: for parent cmp1 and child cmp2 the result
                    // is 0 - 1 = -1.
                    iResult = Convert.ToInt32(cmp2.IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA) - Convert.ToInt32(cmp1.IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA);
                    if (iResult != 0) { return iResult; }

                    iResult = cmp1.SANKAKYOUGI_SUBNO - cmp2.SANKAKYOUGI_SUBNO;
                    if (iResult != 0) { return iResult; }

                    return iResult;
                }
            );
            #endregion

            // ソート後の競技情報をチェックする。
            int intKyougishaNo = 0;
            int intKyougiNo = 0;

            foreach (Excel_EntryInf eeiKonseiInf in lstEntryInfCopyBySort)
            {
                // A new athlete/event pair opens a group. Later rows of the same pair skip all
                // checks because the key no longer changes.
                if (!intKyougishaNo.Equals(eeiKonseiInf.KYOUGISHANO) ||
                    !intKyougiNo.Equals(eeiKonseiInf.SANKA_KYOUGINO))
                {
                    intKyougishaNo = eeiKonseiInf.KYOUGISHANO;
                    intKyougiNo = eeiKonseiInf.SANKA_KYOUGINO;

                    // The parent row is searched in the whole sorted list. It is null when none of
                    // the pair's rows is marked as the parent.
                    eeiEntryInf_Oya = lstEntryInfCopyBySort.Find(
                            delegate(Excel_EntryInf n)
                            {
                                return
                                    n.KYOUGISHANO.Equals(intKyougishaNo) &&
                                    n.SANKA_KYOUGINO.Equals(intKyougiNo) &&
                                    n.IS_SANKA_KYOUGI_KONSEIKYOUGI_OYA;
                            }
                        );

                    if (eeiEntryInf_Oya == null)
                    {
                        // The SEQ lookup runs in the same list and returns its first row with that
                        // SEQ. When SEQ values are unique, that is the group's first row itself.
                        eeiEntryInf_Error = lstEntryInfCopyBySort.Find(
                            delegate(Excel_EntryInf n) { return n.SEQ.Equals(eeiKonseiInf.SEQ); }
                        );

                        // Without a matching row, continue skips the child-count check as well for
                        // this group.
                        if (eeiEntryInf_Error == null) { continue; }

                        eeiEntryInf_Error.ERROR_MESSAGE.AppendLine(
                            string.Format(
                                CS_MSG_ERROR_KONSEI_NOTHING_OYAINF,
                                eeiEntryInf_Error.SEQ.ToString(),
                                eeiEntryInf_Error.NUMBER,
                                eeiEntryInf_Error.KYOUGISHAMEI,
                                eeiEntryInf_Error.SANKA_KYOUGIMEI,
                                eeiEntryInf_Error.SANKAKYOUGI_ROUNDMEI_BASE,
                                eeiEntryInf_Error.SANKAKYOUGI_SUBNO.ToString(),
                                eeiEntryInf_Error.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' '),
                                eeiEntryInf_Error.SANKAKYOUGI_LANENO.ToString().PadLeft(4, ' ')
                            )
                        );

                        eeiEntryInf_Error.ERROR_KYOUGISHA_VAILDITY = true;
                    }

                    // These are the pair's child rows. Their count is compared with the number of
                    // child events defined for the event.
                    lstEntryInf = lstEntryInfCopyBySort.FindAll(
                            delegate(Excel_EntryInf n)
                            {
                                return
                                    n.KYOUGISHANO.Equals(intKyougishaNo) &&
                                    n.SANKA_KYOUGINO.Equals(intKyougiNo) &&
                                    n.IS_SANKA_KYOUGI_KONSEIKYOUGI_KO;
                            }
                        );

                    // FindAll returns an empty list rather than null, so this block runs for every
                    // group, even one with no child rows.
                    if (lstEntryInf != null)
                    {
                        lstSELb759UnitInf = null;

                        // 女子の混成子競技を検索し、無ければ男子から検索する。
                        lstSELb759UnitInf = this.m_KyougiInf_WoMens_BaseDB.FindAll(
                            delegate(DataAccess.QueryEvaluators.SQL_SELb759Unit n)
                            {
                                // In the event tables, a child event of a combined event has
                                // KONSEI_OYA_FLAG at 0 or below and KONSEI_KO_FLAG above 0.
                                return
                                    n.KYOGINO.Equals(intKyougiNo) &&
                                    n.KONSEI_OYA_FLAG <= 0 &&
                                    n.KONSEI_KO_FLAG > 0;
                            }
                        );

                        if (lstSELb759UnitInf == null || lstSELb759UnitInf.Count <= 0)
                        {
                            lstSELb759UnitInf = this.m_KyougiInf_Mens_BaseDB.FindAll(
                                delegate(DataAccess.QueryEvaluators.SQL_SELb759Unit n)
                                {
                                    return
                                        n.KYOGINO.Equals(intKyougiNo) &&
                                        n.KONSEI_OYA_FLAG <= 0 &&
                                        n.KONSEI_KO_FLAG > 0;
                                }
                            );
                        }

                        // Any difference in count fails, whether rows are missing or extra. For
                        // example, 7 child events defined and 6 child rows entered flags the
                        // group's first row. If neither table defines children, the count is 0,
                        // and any child row fails.
                        if ((lstSELb759UnitInf != null) && (lstEntryInf.Count != lstSELb759UnitInf.Count))
                        {
                            eeiEntryInf_Error = lstEntryInfCopyBySort.Find(
                                delegate(Excel_EntryInf n) { return n.SEQ.Equals(eeiKonseiInf.SEQ); }
                            );

                            if (eeiEntryInf_Error != null)
                            {
                                eeiEntryInf_Error.ERROR_MESSAGE.AppendLine(
                                    string.Format(
                                        CS_MSG_ERROR_KONSEI_NOTHING_KOINF,
                                        eeiEntryInf_Error.SEQ.ToString(),
                                        eeiEntryInf_Error.NUMBER,
                                        eeiEntryInf_Error.KYOUGISHAMEI,
                                        eeiEntryInf_Error.SANKA_KYOUGIMEI,
                                        eeiEntryInf_Error.SANKAKYOUGI_ROUNDMEI_BASE,
                                        eeiEntryInf_Error.SANKAKYOUGI_SUBNO.ToString(),
                                        eeiEntryInf_Error.SANKAKYOUGI_KUMINO.ToString().PadLeft(3, ' '),
                                        eeiEntryInf_Error.SANKAKYOUGI_LANENO.ToString().PadLeft(4, ' ')
                                    )
                                );

                                eeiEntryInf_Error.ERROR_KYOUGISHA_VAILDITY = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        //-------------------------------------
        // 入力ファイルの競技者
        //-------------------------------------
        #region 入力ファイルの競技者関連
        /// <summary>
        /// Excel行数の終端値を返します。
        /// </summary>
        /// <param name="exlParamExcelFile">選手入力シートの集約クラスオブジェクト</param>
        /// <returns>Excel行数の終端値</returns>
        private Int32 GetMaxRowCount(Common.Xls.ExcelExClass exlParamExcelFile)
        {
            Int32 iResult = 0;

            // The entries follow the last sample row (B5) without a gap, so Ctrl+Down from it
            // (column 2, the athlete name) lands on the last entry row.
            iResult = exlParamExcelFile.GetEndRowCount(
                DataGenerator.CS_ENTRYINF_POSIOSN_SAMPLE_END,
                 2);

            return iResult;
        }

        /// <summary>
        /// 入力ファイルから競技情報を取得します。
        /// </summary>
        /// <param name="intParamRowIndexMax">Excelの行数終端値</param>
        /// <param name="exlParamExcelFile">選手入力シートの集約クラスオブジェクト</param>
        /// <param name="lstParamSELb758PData">SELb571単位SQL－競技者の一覧プロパティ</param>
        private void GetEntryInf(
            Int32 intParamRowIndexMax,
            Common.Xls.ExcelExClass exlParamExcelFile,
            ref List<DataAccess.QueryEvaluators.SQL_SELb758Unit> lstParamSELb758PData)
        {
            // The block starts at sheet row 6, below the header and sample rows, and ends at the
            // given last row, running from column A to CS_POSITION_COLUMN_END. The loop indexes
            // the returned array from 1 in both dimensions.
            object[,] objArraySourceData = exlParamExcelFile.GetTargetItems(
                6,
                intParamRowIndexMax,
                "A",
                CS_POSITION_COLUMN_END
                );

            string strWk = string.Empty;

            // Array row i is sheet row i + 5. For example, a last row of 10 gives i = 1..5,
            // covering sheet rows 6 through 10. A last row below 6 reads no entries.
            for (Int32 i = 1; i <= (intParamRowIndexMax - 5); i++)
            {
                // Each cell goes through ToStr before it is stored. The fixed column numbers below
                // follow the sheet's column order, from number (1) to record (28).
                strWk = this.ToStr(objArraySourceData[i, 2]);

                DataAccess.QueryEvaluators.SQL_SELb758Unit SQL_SELb758PUnit = new DataAccess.QueryEvaluators.SQL_SELb758Unit();

                SQL_SELb758PUnit.NUMBER = this.ToStr(objArraySourceData[i, 1]);
                SQL_SELb758PUnit.KYOGISYAMEI = strWk;
                SQL_SELb758PUnit.KYOGISYAKANA = this.ToStr(objArraySourceData[i, 3]);
                SQL_SELb758PUnit.KYOGISYAMEI_E = this.ToStr(objArraySourceData[i, 4]);
                SQL_SELb758PUnit.SEIBETU = this.ToStr(objArraySourceData[i, 5]);
                SQL_SELb758PUnit.GAKUNEN = this.ToStr(objArraySourceData[i, 6]);
                SQL_SELb758PUnit.SEINEN = this.ToStr(objArraySourceData[i, 7]);
                SQL_SELb758PUnit.GAPPI = this.ToStr(objArraySourceData[i, 8]);
                SQL_SELb758PUnit.RIKUREN = this.ToStr(objArraySourceData[i, 9]);
                SQL_SELb758PUnit.KOJINSYOZOKUTIMEI = this.ToStr(objArraySourceData[i, 10]); // 個人戦用所属地名
                SQL_SELb758PUnit.COUNTRY = this.ToStr(objArraySourceData[i, 11]); // 国籍
                // An empty affiliation-number cell is stored as -1. Otherwise the cell's text is
                // converted with ToInt32, and the same column index is used for the empty test and
                // the conversion.
                SQL_SELb758PUnit.SYOZOKUNO1 = (this.ToStr(objArraySourceData[i, CS_ENTRYINF_TITLE_COLUMN_INDEX_SHOZOKUNO]) == string.Empty) ? -1 : this.ToInt32(objArraySourceData[i, CS_ENTRYINF_TITLE_COLUMN_INDEX_SHOZOKUNO].ToString());
                SQL_SELb758PUnit.SYOZOKUMEI = this.ToStr(objArraySourceData[i, 13]);
                SQL_SELb758PUnit.SYOZOKURYAKU = this.ToStr(objArraySourceData[i, 14]);
                SQL_SELb758PUnit.SYOZOKUKANA = this.ToStr(objArraySourceData[i, 15]);
                SQL_SELb758PUnit.SYOZOKUMEI_E = this.ToStr(objArraySourceData[i, 16]);
                SQL_SELb758PUnit.SYOZOKUTIMEI = this.ToStr(objArraySourceData[i, 17]);
                SQL_SELb758PUnit.TEAMMEI = this.ToStr(objArraySourceData[i, 18]);
                SQL_SELb758PUnit.TEAMRYAKU = this.ToStr(objArraySourceData[i, 19]);
                SQL_SELb758PUnit.TEAMKANA = this.ToStr(objArraySourceData[i, 20]);
                SQL_SELb758PUnit.TEAMMEI_E = this.ToStr(objArraySourceData[i, 21]);
                SQL_SELb758PUnit.TEAMCOUNTRY = this.ToStr(objArraySourceData[i, 22]);
                SQL_SELb758PUnit.KYOGIMEI = this.ToStr(objArraySourceData[i, 23]);
                SQL_SELb758PUnit.ROUNDMEI = this.ToStr(objArraySourceData[i, 24]); // ラウンド名
                SQL_SELb758PUnit.KUMINO = this.ToStr(objArraySourceData[i, 25]);
                SQL_SELb758PUnit.LANE = this.ToStr(objArraySourceData[i, 26]);
                SQL_SELb758PUnit.OPENFLG = this.ToStr(objArraySourceData[i, 27]);
                SQL_SELb758PUnit.KIROKU = this.ToStr(objArraySourceData[i, 28]);

                // Rows are appended in sheet order to the caller's list, which must already exist.
                // The list is filled here, never replaced or cleared.
                lstParamSELb758PData.Add(SQL_SELb758PUnit);
            }
        }

        #endregion

    }
}
