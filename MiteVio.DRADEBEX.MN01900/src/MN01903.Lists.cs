/*
 * Refreshes the grids on this control from database queries: the results list with its advancement
 * column, the historical-records list and the lap list. It also loads checkpoint and section data
 * for the selected round. Each grid reload reads keys from SelectedRound and fetches rows through
 * Display, ResultRegistration or DataAccessClient. It then reuses existing grid rows: surplus rows
 * are removed from the end, the rest are overwritten by index, and new ones are appended. Lap
 * check boxes survive reloads through checkStatesForLap, and eventNoOld, roundNoOld and groupNoOld
 * record which round the lap grid last showed. The reload methods catch exceptions and hand them
 * to LogSender instead of letting them propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.MN01900.Util;

namespace MiteVio.DRADEBEX.MN01900
{
	public partial class MN01903 : UserControl
	{
        /// <summary>
        /// Rebuilds PlusDGV from the round-unit or group-unit result list, chosen by radioButton3.
        /// Rows that SetResultList rejects are dropped, the rest are sorted by the SortCMB choice,
        /// and each one becomes an 11-value row. The values are round name, lane, bib, name,
        /// affiliation, record, group number, rank, comment, advancing type and competitor number,
        /// in that order, which must match the grid's column order.
        /// </summary>
        private void PlusDGV_Reload()
        {
            try
            {
                if (this.SelectedRound == null)
                {
                    return;
                }
                // For a mixed event the sub-event kind and sub record kind decide formatting, not
                // the parent event's codes.
                int roundType = (this.SelectedRound.IsMixedEvent) ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;
                int kirokukubun = (this.SelectedRound.IsMixedEvent) ? this.SelectedRound.SUBKIROKUKUBUN : this.SelectedRound.KIROKUKUBUN;

                bool isPlusRoundUnit = this.radioButton3.Checked;
                // 上位一覧で「ラウンド単位」が選択された場合は、ラップのボタンを無効にする。
                ChangeStatePreAndNextButton(!isPlusRoundUnit);

                // ラウンド単位または組単位の結果リストを取得する。
                SQL_SEL1120 sender = this.UpdateResultList(isPlusRoundUnit);
                if (sender == null)
                {
                    return;
                }
                // Copies the query items into a new list so entries can be removed and sorted
                // without touching sender; null Items become an empty list.
                this.resultList = new List<SQL_SEL1120Unit>((sender.Items ?? new SQL_SEL1120Unit[0]));

                // Walks backwards so RemoveAt does not shift entries that are still to be visited;
                // units for which SetResultList returns false are left out of the grid.
                for (int i = this.resultList.Count - 1; i >= 0; i--)
                {
                    if (!this.SetResultList(this.resultList[i]))
                    {
                        this.resultList.RemoveAt(i);
                    }
                }
                bool kaitenRank = false;
                bool seitei = false;
                
                // 使用していない行を消す。
                if (this.resultList.Count < this.PlusDGV.Rows.Count)
                {
                    for (int i = this.PlusDGV.Rows.Count - 1; i >= this.resultList.Count; i--)
                    {
                        this.PlusDGV.Rows.RemoveAt(i);
                    }
                }

                // The sort comparison is picked by the combo box's displayed text, so only an
                // exact match of that string selects the group-plus-rank order; any other text
                // uses CompareOrder_PlusArfa.
                string arfacmb = SortCMB.Text;
                if (arfacmb == "組＋順位順")
                {
                    this.resultList.Sort(new Comparison<SQL_SEL1120Unit>(CompareOrder_PlusArfa_jyuni));
                }
                else
                {
                    this.resultList.Sort(new Comparison<SQL_SEL1120Unit>(CompareOrder_PlusArfa));
                }
                
                
                // 行データの配列、再利用する。
                List<Object> items = new List<Object>();
                int index = 0;
                foreach (SQL_SEL1120Unit unit in this.resultList)
                {
                    items.Clear();
                    items.Add(unit.ROUNDMEI);
                    // With kaitenRank and seitei as set above, this yields the lane number. In the
                    // other branches EXTEND5 or EXTEND2 is parsed as an integer, and the cell is
                    // left blank when that value is empty, zero or negative.
                    items.Add((!kaitenRank ? !seitei ? System.Convert.ToString(unit.LANE) : !string.IsNullOrEmpty(unit.EXTEND2) ? (System.Convert.ToInt32(unit.EXTEND2) <= 0 ? string.Empty : System.Convert.ToString(System.Convert.ToInt32(unit.EXTEND2))) : string.Empty : !string.IsNullOrEmpty(unit.EXTEND5) ? (System.Convert.ToInt32(unit.EXTEND5) <= 0 ? string.Empty : System.Convert.ToString(System.Convert.ToInt32(unit.EXTEND5))) : string.Empty));
                    // The bib column depends on the parent event kind: long relay races show the
                    // competitor number, relays show nothing, and all others build a bib from
                    // NUMBER1 and NUMBER2.
                    if (this.SelectedRound.SYUMOKUKUBUN == AthleticEventMap.GetValue("LongRelayRace").Code)
                    {
                        items.Add(unit.KYOGISYANO);
                    }
                    else
                    {
                        if (this.SelectedRound.SYUMOKUKUBUN == AthleticEventMap.GetValue("Relay").Code)
                        {
                            items.Add(string.Empty);
                        }
                        else
                        {
                            items.Add(Utility.ConvertToZekkenNumber(unit.NUMBER1, unit.NUMBER2));
                        }
                    }
                    items.Add(Utility.MakeString(true, new string[] { unit.KYOGISYAKANA, unit.KYOGISYARYAKU }));
                    items.Add(Utility.MakeString(true, new string[] { unit.SYOZOKURYAKU, this.SelectedRound.IsTeamEvent ? unit.SYOZOKUTIMEI : unit.KOJINSYOZOKUTIMEI }));

                    // Age defaults to 0. Only track events read it from EXTEND2, and a value that
                    // does not parse also leaves 0. RecordConverter receives it along with the
                    // record kind.
                    int nenrei = 0;
                    if (this.SelectedRound.IsTrackEvent)
                    {
                        if (!int.TryParse(unit.EXTEND2, out nenrei))
                        {
                            nenrei = 0;
                        }
                    }

                    // For these two event kinds the formatted record is joined with EXTEND1 into
                    // one cell. A KIROKU of decimal.MaxValue is passed as 0 in both branches.
                    if (roundType == AthleticEventMap.GetValue("TrackInWindy").Code || roundType == AthleticEventMap.GetValue("JumpOfLength").Code)
                    {
                        string record = RecordConverter.ConvertToString(kirokukubun, nenrei, unit.KIROKU == decimal.MaxValue ? 0 : unit.KIROKU);
                        items.Add(Utility.MakeString(true, new string[] { record, unit.EXTEND1 }));
                    }
                    else
                    {
                        items.Add(RecordConverter.ConvertToString(kirokukubun, nenrei, unit.KIROKU == decimal.MaxValue ? 0 : unit.KIROKU));
                    }
                    items.Add(unit.KUMINO);
                    // Open entrants show "OP" whatever their rank; a rank of 0 or int.MinValue is
                    // shown blank.
                    items.Add((unit.OPENFLG == 1) ? "OP" : (unit.JYUNI == 0 || unit.JYUNI == int.MinValue) ? string.Empty : System.Convert.ToString(unit.JYUNI));
                    
                    // The comment cell is chosen in priority order. Absence comes first, with the
                    // absence text plus any comment. Next, for a field event that is completed
                    // with no positive record, the no-record text plus any comment. Otherwise the
                    // converted comment alone.
                    string comment = GetCommentString(unit.RCOMMENT);
                    if (unit.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                    {
                        if (!string.IsNullOrEmpty(comment))
                            items.Add(Utility.MakeString(false, new string[] { this._addsenceCommentString, ",", comment }));
                        else
                            items.Add(Utility.MakeString(false, new string[] { this._addsenceCommentString }));
                    }
                    else if (this.SelectedRound.IsFieldEvent)
                    {
                        if (unit.KYOGIFLG == GenericCodeMap.GroupOf("EventState")["Completed"].Code && unit.KIROKU <= 0)
                        {
                            if (!string.IsNullOrEmpty(comment))
                                items.Add(Utility.MakeString(false, new string[] { this._noRecordCommentString, ",", comment }));
                            else
                                items.Add(this._noRecordCommentString);
                        }
                        else
                        {
                            items.Add((comment));
                        }
                    }
                    else
                    {
                        items.Add((comment));
                    }
                    // Shows the title of the advancing type only when PLUS is a defined code in
                    // that group; otherwise the cell is blank.
                    items.Add(GenericCodeMap.GroupOf("AdvancingType").IsDefined(unit.PLUS) ? GenericCodeMap.GroupOf("AdvancingType")[unit.PLUS].Title : string.Empty);
                    items.Add(unit.KYOGISYANO);
                    
                    // 既存行書き換え
                    if (index < this.PlusDGV.Rows.Count)
                    {
                        this.PlusDGV.Rows[index].SetValues(items.ToArray());
                    }
                    // 新規行追加
                    else
                    {
                        this.PlusDGV.Rows.Add(items.ToArray());
                    }
                    // Absent competitors are drawn in gray text. The colour is set on every pass
                    // because a reused row may still carry the previous occupant's colour.
                    if (unit.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                    {
                        this.PlusDGV.Rows[index].DefaultCellStyle.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        this.PlusDGV.Rows[index].DefaultCellStyle.ForeColor = SystemColors.ControlText;
                    }
                    //高さ自動調整
                    this.PlusDGV.Rows[index].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    // Wrapping plus a minimum height of 41 lets AutoResizeRows below grow rows to
                    // fit multi-line name or comment text while never shrinking them below 41.
                    this.PlusDGV.Rows[index].MinimumHeight = 41;
                    index++;
                }
                this.PlusDGV.AutoResizeRows();
            }
            catch (Exception exception)
            {
                // Any failure is only logged, so the grid can be left partly updated: rows before
                // the failing one hold new data and later rows hold old data.
                LogSender.SendTraceLog(TraceType.Error, exception);
            }
        }

        /// <summary>
        /// 歴代記録データ一覧を再取得し、歴代記録一覧ＤＧＶコントロールを再表示する。
        /// </summary>
        private void RekidaiDGV_Reload()
        {
            // Refreshes RekidaiDGV with the same trim, overwrite and append pattern as the results
            // grid. Each object[] from GetRekidaiKirokuDataList becomes one row as it stands.
            try
            {
                if (this.SelectedRound == null)
                {
                    return;
                }

                // 歴代記録データを取得する。
                List<object[]> RekidaiKirokuDataList = GetRekidaiKirokuDataList();
                if (RekidaiKirokuDataList == null)
                {
                    return;
                }

                // 使用していない行を消す。
                if (RekidaiKirokuDataList.Count < this.RekidaiDGV.Rows.Count)
                {
                    // Removes rows from the end until the grid has no more rows than records, so
                    // the loop below only overwrites or appends at the end.
                    for (int i = this.RekidaiDGV.Rows.Count - 1; i >= RekidaiKirokuDataList.Count; i--)
                    {
                        this.RekidaiDGV.Rows.RemoveAt(i);
                    }
                }

                int index = 0;
                foreach (object[] data in RekidaiKirokuDataList)
                {
                    // 既存行書き換え
                    if (index < this.RekidaiDGV.Rows.Count)
                    {
                        this.RekidaiDGV.Rows[index].SetValues(data);
                    }
                    // 新規行追加
                    else
                    {
                        this.RekidaiDGV.Rows.Add(data);
                    }

                    index++;
                }
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception);
            }
        }

        /// <summary>
        /// ラップ一覧とラップ一覧DGVコントロールを再表示する。
        /// </summary>
        public void ReloadLap()
        {
            // Public entry point for refreshing the lap grid; ResultLapDGV_Reload logs its own
            // errors, and this catch also logs anything that escapes it.
            try
            {
                this.ResultLapDGV_Reload();
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception);
            }
        }

        /// <summary>
        /// Rebuilds ResultLapDGV from the lap query. It first saves each existing row's check box
        /// if the grid still shows the current round, then fills rows with the restored check
        /// state, lap name, number, formatted record, the unit itself and the lap number.
        /// Afterwards it records which round the grid now shows.
        /// </summary>
        private void ResultLapDGV_Reload()
        {
            try
            {
                if (this.SelectedRound == null)
                {
                    return;
                }

                //ラップ一覧
                SQL_SEL1122 sender = this.UpdateLapList();
                if (sender == null)
                {
                    return;
                }

                // 使用していない行を消す。
                if (sender.Items.Length < this.ResultLapDGV.Rows.Count)
                {
                    for (int i = this.ResultLapDGV.Rows.Count - 1; i >= sender.Items.Length; i--)
                    {
                        this.ResultLapDGV.Rows.RemoveAt(i);
                    }
                }

                List<object> items = new List<object>();
                int index = 0;
                foreach (SQL_SEL1122Unit unit in sender.Items)
                {
                    //直前のラウンドのデータが今のラウンドのチェック情報として残っている場合は違うラウンドのためチェクをはずす
                    if (this.ResultLapDGV.Rows.Count > index &&
                        this.SelectedRound.KYOGINO == eventNoOld && this.SelectedRound.ROUNDNO == roundNoOld && this.SelectedRound.KUMINO == groupNoOld)
                    {
                        var row = this.ResultLapDGV.Rows[index];
                        this.StoreLapCheckState(row.Cells["lapName"].Value.ToString(), System.Convert.ToBoolean(row.Cells["displayCheck"].Value));
                    }

                    items.Clear();
                    // Restores the check state saved for this lap name in the current round, or
                    // false if none was stored.
                    items.Add(this.GetLapCheckState(unit.LAPMEI));
                    items.Add(unit.LAPMEI);
                    items.Add(unit.NUMBER);
                    if (this.SelectedRound.SYUMOKUKUBUN == AthleticEventMap.GetValue("Mixed").Code)
                    {
                        // Under the mixed event kind the record is formatted with the sub record
                        // kind; KYOGIFLG2 is passed as the measurement flag in both branches.
                        items.Add(new EventRecord(unit.KIROKU).ToString(this.SelectedRound.SUBKIROKUKUBUN, System.Convert.ToInt32(unit.KYOGIFLG2)));
                    }
                    else
                    {
                        items.Add(new EventRecord(unit.KIROKU).ToString(SelectedRound.KIROKUKUBUN, System.Convert.ToInt32(unit.KYOGIFLG2)));
                    }
                    // The whole unit is kept in a cell so later handlers can read the lap
                    // information back from the row.
                    items.Add(unit); // 行に保持（ラップ情報）
                    items.Add(unit.LAPNO);
                    // 既存行書き換え
                    if (index < this.ResultLapDGV.Rows.Count)
                    {
                        this.ResultLapDGV.Rows[index].SetValues(items.ToArray());
                    }
                    // 新規行追加
                    else
                    {
                        this.ResultLapDGV.Rows.Add(items.ToArray());
                    }
                    index++;
                }
                // Recorded only after a successful fill; the comparison in the next reload uses
                // these values to decide whether existing rows may be saved.
                this.eventNoOld = this.SelectedRound.KYOGINO;
                this.roundNoOld = this.SelectedRound.ROUNDNO;
                this.groupNoOld = this.SelectedRound.KUMINO;
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception);
            }
        }

        /// <summary>
        /// Saves a lap's check state under a key built from event, round, group and lap name. For
        /// example event 12, round 1, group 3 and lap "1000m" give "12_1_3_1000m", so the same lap
        /// name in another round keeps a separate state.
        /// </summary>
        private void StoreLapCheckState(string lapName, bool @checked)
        {
            string key = string.Format("{0}_{1}_{2}_{3}",
                this.SelectedRound.KYOGINO,
                this.SelectedRound.ROUNDNO,
                this.SelectedRound.KUMINO,
                lapName);
            this.checkStatesForLap[key] = @checked;
        }

        /// <summary>
        /// Looks up the state with the same key format as StoreLapCheckState; a lap never stored
        /// counts as unchecked.
        /// </summary>
        private bool GetLapCheckState(string lapName)
        {
            string key = string.Format("{0}_{1}_{2}_{3}",
                this.SelectedRound.KYOGINO,
                this.SelectedRound.ROUNDNO,
                this.SelectedRound.KUMINO,
                lapName);

            bool checkState;
            if (!this.checkStatesForLap.TryGetValue(key, out checkState))
            {
                return false;
            }
            return checkState;
        }

        /// <summary>
        /// ラウンド単位または組単位の結果一覧を取得する。
        /// </summary>
        private SQL_SEL1120 UpdateResultList(bool isRoundUnit)
        {
            // Returns null when there is no selected round or the page number is below 1.
            // PlusDGV_Reload treats null as nothing to show and leaves the grid unchanged.
            if (this._PageNo < 1 || this.SelectedRound == null)
            {
                return null;
            }
            // The group number comes from _PageNo rather than from SelectedRound.KUMINO, and the
            // round-unit switch is sent as the string "TRUE" or "FALSE".
            return Display.ExecuteSQL_SEL1120(new SQL_SEL1120Parameters()
            {
                TAIKAINO = this._taikaino,
                KYOGINO = this.SelectedRound.KYOGINO,
                SUBNO = this.SelectedRound.SUBNO,
                ROUNDNO = this.SelectedRound.ROUNDNO,
                KUMINO = this._PageNo,
                ISPURALROUND = isRoundUnit ? "TRUE" : "FALSE"
            });
        }

        /// <summary>
        /// 関門情報と関門データ一覧を再取得する。
        /// </summary>
        private void UpdateKanmonList()
        {
            // Loads checkpoint info for the selected round into _KanmonInfoList, replacing its
            // contents. It then loads the checkpoint data for the selected lap and the one before
            // it into _KanmonDataList.
            SQL_SEL061eParameters infoParameters = new SQL_SEL061eParameters();
            infoParameters.TAIKAINO = this._taikaino;
            infoParameters.KYOGINO = this.SelectedRound.KYOGINO;
            infoParameters.SUBNO = this.SelectedRound.SUBNO;
            infoParameters.ROUNDNO = this.SelectedRound.ROUNDNO;
            infoParameters.KUMINO = this.SelectedRound.KUMINO;
            SQL_SEL061e infoResult = ResultRegistration.ExecuteSQL_SEL061e(infoParameters);
            this._KanmonInfoList.Clear();
            this._KanmonInfoList.AddRange(infoResult.Items);

            // 直前の関門のラップ番号を探す。
            int preLapNo = -1;
            // Finds the checkpoint just before the one whose LAPNO equals the selected round's
            // LAPNO. For example with LAPNO values 1, 3, 5 and selected 5, preLapNo is 3. If the
            // selected lap is the first entry or is not in the list, preLapNo stays -1.
            for (int i = 0; i < this._KanmonInfoList.Count; i++)
            {
                SQL_SEL061eUnit info = this._KanmonInfoList[i];
                if (0 < i && info.LAPNO == this.SelectedRound.LAPNO)
                {
                    preLapNo = this._KanmonInfoList[i - 1].LAPNO;
                    break;
                }
            }

            SQL_SEL061fParameters dataParameters = new SQL_SEL061fParameters();
            dataParameters.TAIKAINO = this._taikaino;
            dataParameters.KYOGINO = this.SelectedRound.KYOGINO;
            dataParameters.SUBNO = this.SelectedRound.SUBNO;
            dataParameters.ROUNDNO = this.SelectedRound.ROUNDNO;
            dataParameters.KUMINO = this.SelectedRound.KUMINO;
            dataParameters.SIGINO = this.SelectedRound.LAPNO;
            dataParameters.SIGINO_PRE = preLapNo;
            SQL_SEL061f dataResult = ResultRegistration.ExecuteSQL_SEL061f(dataParameters);
            this._KanmonDataList.Clear();
            foreach (SQL_SEL061fUnit unit in dataResult)
            {
                MN01903KanmonDataUnit data = new MN01903KanmonDataUnit(unit);
                // Each data unit's short comment is filled from EXTEND1 through GetCommentString.
                data.COMMENTRYAKU = GetCommentString(unit.EXTEND1);
                this._KanmonDataList.Add(data);
            }
        }

        /// <summary>
        /// 区間情報と区間データ一覧を再取得する。
        /// </summary>
        private void UpdateKukanList()
        {
            // Replaces _KukanInfoList with the section info for the round, then rebuilds
            // _KukanDataList. Each unit gets its comment, its roadrace record values and finally a
            // gap to the leader.
            SQL_SEL0633Parameters infoParameters = new SQL_SEL0633Parameters();
            infoParameters.TAIKAINO = this._taikaino;
            infoParameters.KYOGINO = this.SelectedRound.KYOGINO;
            infoParameters.SUBNO = this.SelectedRound.SUBNO;
            infoParameters.ROUNDNO = this.SelectedRound.ROUNDNO;
            infoParameters.KUMINO = this.SelectedRound.KUMINO;
            SQL_SEL0633 infoResult = ResultRegistration.ExecuteSQL_SEL0633(infoParameters);
            this._KukanInfoList.Clear();
            this._KukanInfoList.AddRange(infoResult.Items);

            SQL_SEL0630Parameters dataParameters = new SQL_SEL0630Parameters();
            dataParameters.TAIKAINO = this._taikaino;
            dataParameters.KYOGINO = this.SelectedRound.KYOGINO;
            dataParameters.SUBNO = this.SelectedRound.SUBNO;
            dataParameters.ROUNDNO = this.SelectedRound.ROUNDNO;
            dataParameters.KUMINO = this.SelectedRound.KUMINO;
            dataParameters.LAPID = this.SelectedRound.LAPID.ToString();
            SQL_SEL0630 dataResult = ResultRegistration.ExecuteSQL_SEL0630(dataParameters);
            this._KukanDataList.Clear();
            foreach (SQL_SEL0630Unit unit in dataResult)
            {
                MN01903KukanDataUnit data = new MN01903KukanDataUnit(unit);
                data.CommentRyaku = GetCommentString(unit.NOWCOMMENT);
                // Fills real record, section record and advancing state for this unit from its
                // lane's checkpoint times, up to the unit's SectionID.
                this.CalculationRoadraceRecord(data.SectionID, data);
                this._KukanDataList.Add(data);
            }
            // Sorting by real order ascending puts the leader (RealOrder 1) before the other units
            // with positive real orders, so the loop below can take the top record before
            // computing gaps against it.
            this._KukanDataList.Sort(new ComparerKukan(SortKey.RealOrder, System.Windows.Forms.SortOrder.Ascending));

            // トップとの差を求める。
            decimal topRecord = 0;
            foreach (MN01903KukanDataUnit data in this._KukanDataList)
            {
                // The first unit with real order 1 sets the top record and a zero gap. Later units
                // with a positive section record get RealRecord minus that top; e.g. top 3600 and
                // 3650 give 50. Units whose section record is not positive keep whatever
                // Difference they already had.
                if (data.RealOrder == 1 && topRecord == 0)
                {
                    topRecord = data.RealRecord;
                    data.Difference = 0;
                }
                else if (data.SectionRecord > 0)
                {
                    data.Difference = data.RealRecord - topRecord;
                }
            }
        }

        /// <summary>
        /// 区間記録を計算する。
        /// </summary>
        private void CalculationRoadraceRecord(int nowLapId, MN01903KukanDataUnit kukanDataUnit)
        {
            // Rebuilds the section timing for one lane. Each passed checkpoint is registered with
            // its pass time and the next checkpoint's restart time, then the section for nowLapId
            // is read back into kukanDataUnit. Errors are logged and leave the unit with whatever
            // was already set.
            try
            {
                SQL_SEL063fUnit[] sigiList = this.GetResultSigiList(kukanDataUnit.LaneNo, nowLapId);
                if (sigiList == null)
                {
                    return;
                }

                RoadraceRecord roadraceRecord = new RoadraceRecord(this.SelectedRound.STARTTIME);
                // Only checkpoints below nowLapId are registered. A checkpoint with no pass time
                // (0 or decimal.MinValue) is skipped, and so is one whose following entry has no
                // start time.
                for (int i = 0; i < nowLapId && i < sigiList.Length; i++)
                {
                    if (sigiList[i].TUKATIME == 0 || sigiList[i].TUKATIME == decimal.MinValue)
                    {
                        continue;
                    }
                    if (i < sigiList.Length - 1 && (sigiList[i + 1].STARTTIME == 0 || sigiList[i + 1].STARTTIME == decimal.MinValue))
                    {
                        continue;
                    }
                    // The last entry, matched by ID, is registered without a restart time; every
                    // other entry takes its successor's start time as the restart.
                    if (sigiList[i].ID != sigiList[sigiList.Length - 1].ID && i < sigiList.Length - 1)
                    {
                        roadraceRecord.RegisterCheckPoint(sigiList[i].ID, sigiList[i].TUKATIME, sigiList[i + 1].STARTTIME);
                    }
                    else
                    {
                        roadraceRecord.RegisterCheckPoint(sigiList[i].ID, sigiList[i].TUKATIME, null);
                    }
                }

                // After the first section, a start time that differs from round start plus
                // previous record marks the unit as advancing. For example round start 36000 and
                // previous record 1800 expect 37800, so 37500 would set IsAdvancing; a start time
                // of 0 or less is ignored.
                if (nowLapId > 1 && this.SelectedRound.STARTTIME + kukanDataUnit.PreviousRecord != kukanDataUnit.StartTime && kukanDataUnit.StartTime > 0)
                {
                    kukanDataUnit.IsAdvancing = true;
                }
                if (roadraceRecord.SectionCount == 0)
                {
                    return;
                }

                RoadraceSection section = null;
                // A section is looked up only when nowLapId is below SectionCount; otherwise the
                // method returns before setting any record.
                if (nowLapId < roadraceRecord.SectionCount)
                {
                    section = roadraceRecord.GetSection(nowLapId);
                }
                // The section's own advancing flag is used only when the start-time check above
                // has not already set it.
                if (nowLapId > 1 && section != null && !kukanDataUnit.IsAdvancing)
                {
                    kukanDataUnit.IsAdvancing = section.IsAdvancing;
                }
                if (section == null)
                {
                    return;
                }

                // The real record is 0 when the section's record time is decimal.MinValue. The
                // section record is copied only for a valid section, so an invalid one leaves
                // SectionRecord as it was, which excludes the unit from the gap calculation when
                // that value is not positive.
                kukanDataUnit.RealRecord = section.RecordTime == decimal.MinValue ? 0 : section.RealRecordTime;
                if (section.IsValid)
                {
                    kukanDataUnit.SectionRecord = section.SectionRecord;
                }
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception);
            }
        }

        /// <summary>
        /// 指定レーンの試技一覧を取得する。
        /// </summary>
        private SQL_SEL063fUnit[] GetResultSigiList(int lane, int id)
        {
            // The id argument is sent as LAPNO, so the query returns the lane's checkpoints for
            // that lap; a null result becomes null for the caller.
            SQL_SEL063f result = ResultRegistration.ExecuteSQL_SEL063f(new SQL_SEL063fParameters()
            {
                TAIKAINO = this._taikaino,
                KYOGINO = this.SelectedRound.KYOGINO,
                SUBNO = this.SelectedRound.SUBNO,
                ROUNDNO = this.SelectedRound.ROUNDNO,
                KUMINO = this.SelectedRound.KUMINO,
                LANE = lane,
                LAPNO = id
            });
            if (result == null)
            {
                return null;
            }
            return result.Items;
        }

        /// <summary>
        /// 歴代記録一覧を取得する。
        /// </summary>
        private SQL_SEL1117 UpdateRekidaiList()
        {
            // Queries the historical records for the selected event, using the round's SUBNO as
            // the sub number.
            return Display.ExecuteSQL_SEL1117(new SQL_SEL1117Parameters()
            {
                TAIKAINO = this._taikaino,
                KYOGINO = this.SelectedRound.KYOGINO,
                SABUNO = this.SelectedRound.SUBNO
            });
        }

        /// <summary>
        /// 歴代記録一覧の表示用データを取得する。
        /// </summary>
        private List<object[]> GetRekidaiKirokuDataList()
        {
            // Builds historical-record rows of comment, athlete name, formatted record and date;
            // the order must match RekidaiDGV's columns. It returns an empty list, never null,
            // when the event is not found or the data does not qualify.
            SQL_SEL112f eventQuery = new SQL_SEL112f(new SQL_SEL112fParameters());
            eventQuery.Parameters.TAIKAINO = this.SelectedRound.TAIKAINO;
            eventQuery.Parameters.KYOGINO = this.SelectedRound.KYOGINO;
            DataAccessClient.Evaluate(eventQuery);
            if (eventQuery.Items == null || eventQuery.Items.Length == 0)
            {
                return new List<object[]>();
            }

            List<object[]> rows = new List<object[]>();
            // A GATTAIFLG of 2 marks a combined event whose records are collected from its
            // component events, looked up with the selected event number as GATTAINO.
            if (eventQuery[0].GATTAIFLG == 2)
            {
                // 合体競技の場合
                List<RekidaiKirokuData> rekidaiList = new List<RekidaiKirokuData>();
                SQL_SEL0641Parameters gattaiParameters = new SQL_SEL0641Parameters();
                gattaiParameters.TAIKAINO = this.SelectedRound.TAIKAINO;
                gattaiParameters.GATTAINO = this.SelectedRound.KYOGINO;
                SQL_SEL0641 gattaiResult = ResultRegistration.ExecuteSQL_SEL0641(gattaiParameters);

                bool isSameEvent = true;
                // Every component must carry the same event number; mixed event numbers or no
                // components at all give an empty list.
                for (int i = 0; i + 1 < gattaiResult.Items.Length; i++)
                {
                    if (gattaiResult[i].KYOGINO != gattaiResult[i + 1].KYOGINO)
                    {
                        isSameEvent = false;
                        break;
                    }
                }
                if (!isSameEvent || gattaiResult.Items.Length == 0)
                {
                    return new List<object[]>();
                }

                // Each component's records are fetched by its own event and sub number. All of
                // them are then formatted with the selected round's record kind.
                foreach (SQL_SEL0641Unit gattai in gattaiResult)
                {
                    SQL_SEL0607Parameters recordParameters = new SQL_SEL0607Parameters();
                    recordParameters.TAIKAINO = this.SelectedRound.TAIKAINO;
                    recordParameters.KYOGINO = gattai.KYOGINO;
                    recordParameters.SABUNO = gattai.SUBNO;
                    SQL_SEL0607 recordResult = ResultRegistration.ExecuteSQL_SEL0607(recordParameters);
                    List<CM02600DataUnit> records = new List<CM02600DataUnit>();
                    foreach (SQL_SEL0607Unit record in recordResult)
                    {
                        records.Add(new CM02600DataUnit(record));
                    }
                    rekidaiList.Add(new RekidaiKirokuData(gattai.KYOGINO, gattai.KYOGIMEI, records));
                }

                foreach (RekidaiKirokuData rekidai in rekidaiList)
                {
                    foreach (CM02600DataUnit record in rekidai.LIST)
                    {
                        rows.Add(new object[] { record.COMMENTRYAKU, record.KYOGISYAMEI, new EventRecord(record.REKIDAIKIROKU).ToString(this.SelectedRound.KIROKUKUBUN, record.SOKUTEI), record.DATE });
                    }
                }
            }
            else
            {
                int eventType = this.SelectedRound.IsMixedEvent ? this.SelectedRound.SUBSYUMOKUKUBUN : this.SelectedRound.SYUMOKUKUBUN;
                int subNo = this.SelectedRound.SUBNO;
                // For a long relay race with a selected section, the lap number replaces the sub
                // number in the query.
                if (eventType == AthleticEventMap.GetValue("LongRelayRace").Code && this.SelectedRound.IsSelectedLocale)
                {
                    subNo = this.SelectedRound.LAPNO;
                }
                SQL_SEL1117Parameters rekidaiParameters = new SQL_SEL1117Parameters();
                rekidaiParameters.TAIKAINO = this._taikaino;
                rekidaiParameters.KYOGINO = this.SelectedRound.KYOGINO;
                rekidaiParameters.SABUNO = subNo;
                SQL_SEL1117 rekidaiResult = Display.ExecuteSQL_SEL1117(rekidaiParameters);
                if (rekidaiResult == null || rekidaiResult.Items == null)
                {
                    return new List<object[]>();
                }
                foreach (SQL_SEL1117Unit record in rekidaiResult)
                {
                    // Records are formatted with the sub record kind for mixed events, matching
                    // how the results grid formats them.
                    rows.Add(new object[] { record.COMMENTRYAKU, record.SENSYUMEI, new EventRecord(record.KIROKU).ToString(this.SelectedRound.IsMixedEvent ? this.SelectedRound.SUBKIROKUKUBUN : this.SelectedRound.KIROKUKUBUN, record.SOKUTEI), record.HIDUKE });
                }
            }
            return rows;
        }
    }
}
