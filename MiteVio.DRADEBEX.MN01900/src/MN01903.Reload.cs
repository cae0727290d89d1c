/*
 * Refreshes the result display of the MN01903 page for the selected round. SetRound stores the
 * round, fills the header labels, page counters and ResultDGV column headers, then calls Reload.
 * Reload picks one grid: KukanResultDGV for a long relay in locale mode, KanmonResultDGV for any
 * other locale-mode round, and ResultDGV otherwise. It then always reloads the plus, rekidai and
 * lap views and the status text. Every grid reload reuses its existing rows through SetValues,
 * adds rows when it runs short and removes surplus rows from the end. The methods share
 * SelectedRound, resultList, _KanmonDataList, _KukanDataList, _PageNo, _PageMax and firstDispFlg.
 */
#region ---using---
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.MN01900.Util;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.ClientUtilities;
using System.Xml.Schema;
using System.Xml.Serialization;
#endregion

namespace MiteVio.DRADEBEX.MN01900
{
    #region ---Page MN01903---
    /// <summary>MN01903画面クラス</summary>
    public partial class MN01903 : UserControl
    {
        #region ライブリザルトボタン
        /// <summary>
        /// ライブリザルト画面を表示する
        /// </summary>
        private void buttonLiveResult_Click(object sender, EventArgs e)
        {
            // Any exception from building or showing the dialog is logged through LogSender and
            // swallowed, so the click handler never throws.
            try
            {
                // The control three parents up is passed as the dialog's first argument, with 0
                // and 0 as the other two; the auto-send handler passes 1 and the current tab index
                // instead.
                MN01908 dialog = new MN01908(this.Parent.Parent.Parent, 0, 0);
                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion

        #region 自動送信ボタン
        /// <summary>
        /// 自動送信画面を表示する
        /// </summary>
        private void buttonAutoSend_Click(object sender, EventArgs e)
        {
            try
            {
                // If the control three parents up is not an MN01900, the "as" cast yields null and
                // the resulting NullReferenceException is caught and logged below, so no dialog
                // opens.
                int tabIndex = (this.Parent.Parent.Parent as MN01900).tabControl1.SelectedIndex;
                MN01908 dialog = new MN01908(this.Parent.Parent.Parent, 1, tabIndex);
                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
        #endregion

        #region SetRound
        /// <summary>
        /// ラウンド情報の変更
        /// </summary>
        public void SetRound(ViewRoundData round)
        {
            // A null argument keeps the previous SelectedRound, so SetRound(null) re-renders the
            // current round rather than clearing it.
            if (round != null)
            {
                SelectedRound = round;
            }
            // This is reached only when no round has ever been set. Every header shows "－", both
            // page counters become -1, the navigation buttons and the tab control are disabled,
            // and the method returns before Reload, so the grids are not refreshed.
            if (SelectedRound == null)
            {
                this.ViewEventName.Text = "－";
                this.ViewRoundName.Text = "－";
                this.ViewClassNo.Text = "－";
                this.ViewTyakudori.Text = "－";
                this.ViewStatus.Text = "－";
                ResultDGV.ColumnHeadersVisible = false;
                _PageNo = -1;
                _PageMax = -1;
                viewNowPageNo.Text = "－";
                viewMaxPageNo.Text = "－";
                buttonPreviousClass.Enabled = false;
                buttonNextClass.Enabled = false;

                Setting_tabControl(false);
                return;
            }
            int SYUMOKUKUBUN;
            int KIROKUKUBUN;
            // For mixed events the sub-event's event class and record class are used; both values
            // drive the label and record formatting below.
            if (!SelectedRound.IsMixedEvent)
            {
                SYUMOKUKUBUN = SelectedRound.SYUMOKUKUBUN;
                KIROKUKUBUN = SelectedRound.KIROKUKUBUN;
            }
            else
            {
                SYUMOKUKUBUN = SelectedRound.SUBSYUMOKUKUBUN;
                KIROKUKUBUN = SelectedRound.SUBKIROKUKUBUN;
            }
            // For a mixed event the name is KYOGIMEI, a space, then SUBMEI; otherwise it is
            // KYOGIMEI alone.
            this.ViewEventName.Text = SelectedRound.KYOGIMEI + (SelectedRound.IsMixedEvent ? " " + SelectedRound.SUBMEI : string.Empty);
            this.ViewRoundName.Text = "－";
            if (!SelectedRound.IsMixedEvent)
            {
                this.ViewRoundName.Text = SelectedRound.ROUNDMEI;
            }
            this.ViewClassNo.Text = "－";
            // The group number is shown only for rounds that are not mixed and whose ROUNDNO
            // matches neither the "TimeRace" nor the "TimeRace2" code of the RoundCode group.
            if (!SelectedRound.IsMixedEvent && SelectedRound.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["TimeRace"].Code && SelectedRound.ROUNDNO != GenericCodeMap.GroupOf("RoundCode")["TimeRace2"].Code)
            {
                this.ViewClassNo.Text = SelectedRound.KUMINO.ToString();
            }
            // ViewTyakudori and label23 are reset on every call, so a value from the previous
            // round cannot stay on screen when the new round sets nothing.
            this.ViewTyakudori.Text = "－";
            this.ViewTyakudori.Visible = false;
            label23.Text = "着取+α：";
            // In locale mode label23 shows the lap. For a long relay it reads LAPID + "区(" +
            // LAPMEI + ")", for example LAPID 3 gives "3区(...)"; for other events it shows LAPMEI
            // alone. The field branch below overwrites this text.
            if (SelectedRound.IsSelectedLocale)
            {
                if (SYUMOKUKUBUN == AthleticEventMap.GetValue("LongRelayRace").Code)
                {
                    label23.Text = SelectedRound.LAPID.ToString() + "区(" + SelectedRound.LAPMEI + ")";
                }
                else
                {
                    label23.Text = SelectedRound.LAPMEI;
                }
            }
            //フィールド
            if (SelectedRound.IsFieldEvent)
            {
                this.ViewTyakudori.Visible = true;
                label23.Text = "通過記録";

                // A non-final field round shows the qualifying mark TUKAKIROKU, formatted with the
                // record class and a wind value of 0. A final round makes the label visible but
                // leaves its text as "－".
                if (!this.SelectedRound.IsFinalRound)
                {
                    this.ViewTyakudori.Text = RecordConverter.ConvertToString(KIROKUKUBUN, 0, SelectedRound.TUKAKIROKU);
                }
            }
            //トラック･ロードレース種目
            else if (
                SelectedRound.IsTrackEvent
                || SelectedRound.IsRoadRaceEvent
                )
            {
                // Only non-final track or road rounds show the qualifying rule, built from
                // KUMISUU, TYAKUDORI and PLUS; in final rounds the label stays hidden.
                if (!(this.SelectedRound.IsFinalRound))
                {
                    this.ViewTyakudori.Visible = true;
                    this.ViewTyakudori.Text = Utility.ConvertToTyakudoriPlusString(SelectedRound.KUMISUU, SelectedRound.TYAKUDORI, SelectedRound.PLUS);
                }
            }

            this.ViewStatus.Text = GetStatus(SelectedRound);
            ResultDGV.ColumnHeadersVisible = true;


            // Column 0 is hidden for every round that reaches this point.
            ResultDGV.Columns[0].Visible = false;

            if (SelectedRound.IsTeamEvent)
            {
                ///種目がチーム種目であった場合、ｶﾅとﾁｰﾑ名を表示する
                ResultDGV.Columns[3].HeaderText = Utility.MakeString(true, new string[] { "ｶﾅ", "ﾁｰﾑ名" });
            }
            else
            {
                ///種目がチーム種目ではなかった場合、ｶﾅと競技者名を表示する
                ResultDGV.Columns[3].HeaderText = Utility.MakeString(true, new string[] { "ｶﾅ", "競技者名" });
            }
            // The page counter is the round's group number over its group count; for example
            // KUMINO 2 and KUMISUU 4 display "2" and "4".
            _PageNo = SelectedRound.KUMINO;
            _PageMax = SelectedRound.KUMISUU;
            viewNowPageNo.Text = _PageNo.ToString();
            viewMaxPageNo.Text = _PageMax.ToString();
            viewNowPageNo.ForeColor = SystemColors.ControlText;
            viewMaxPageNo.ForeColor = SystemColors.ControlText;
            // The buttons are enabled here and then checked by CheckPreAndNextButton below.
            // ResultDGV_Reload calls ChangeStatePreAndNextButton again with the negation of
            // radioButton3.
            ChangeStatePreAndNextButton(true);

            //混成種目の判定
            if (!SelectedRound.IsMixedEvent)
            {
                //通常種目
                ResultDGV.Columns[7].Visible = false;
            }
            else
            {
                //混成種目
                ResultDGV.Columns[7].Visible = true;
            }
            // Runs after the page counters are set, since those values were assigned just above.
            CheckPreAndNextButton();
            Setting_tabControl(true);

            // Reload comes last, after the labels, column visibility and column headers are
            // configured for this round.
            Reload();
        }
        #endregion

        #region リロード
        public void Reload()
        {
            try
            {
                // kukanRoute records whether a section or checkpoint grid was filled; when it
                // stays false, the general ResultDGV path is used instead.
                bool kukanRoute = false;
                if (null != SelectedRound && SelectedRound.IsSelectedLocale)
                {
                    // In locale mode ResultDGV is hidden and every row of OrderDGV is cleared
                    // before the section or checkpoint grid is shown.
                    ResultDGV.Visible = false;

                    OrderDGV.Rows.Clear();

                    kukanRoute = true;
                    int syumokukubun;
                    if (!SelectedRound.IsMixedEvent)
                    {
                        syumokukubun = SelectedRound.SYUMOKUKUBUN;
                    }
                    else
                    {
                        syumokukubun = SelectedRound.SUBSYUMOKUKUBUN;
                    }

                    // The event class, taken from the sub-event for mixed events, selects the
                    // grid. Each list update runs before its grid reload, which reads the matching
                    // _KukanInfoList/_KukanDataList or _KanmonInfoList/_KanmonDataList by LAPID.
                    if (syumokukubun == AthleticEventMap.GetValue("LongRelayRace").Code)
                    {
                        KanmonResultDGV.Visible = false;
                        UpdateKukanList();
                        KukanResultDGV.Visible = true;
                        KukanResultDGV_Reload();
                    }
                    else
                    {
                        KukanResultDGV.Visible = false;
                        UpdateKanmonList();
                        KanmonResultDGV.Visible = true;
                        KanmonResultDGV_Reload();
                    }
                }
                if (!kukanRoute)
                {
                    KukanResultDGV.Visible = false;
                    KanmonResultDGV.Visible = false;
                    // ResultDGV becomes visible only when neither PlusDGV nor ResultLapDGV is
                    // showing, but it is reloaded in either case so its rows are current whenever
                    // it is shown.
                    if (!PlusDGV.Visible && !ResultLapDGV.Visible)
                    {
                        ResultDGV.Visible = true;
                    }
                    ResultDGV_Reload();
                }
                // These reloads run on both paths, whether or not a section or checkpoint grid was
                // filled.
                PlusDGV_Reload();
                RekidaiDGV_Reload();
                ReloadLap();
                this.ViewStatus.Text = GetStatus(SelectedRound);
                // Focus is set only on the first Reload after firstDispFlg is raised; clearing the
                // flag stops later reloads from moving focus.
                if (firstDispFlg)
                {
                    DgvFocus();
                    firstDispFlg = false;
                }
            }
            catch (Exception e)
            {
                LogSender.SendTraceLog(TraceType.Error, e);
            }
        }
        #endregion

        #region dgvのフォーカスを当てる
        //************************************************************
        //メソッド名    ：dgvのフォーカスを当てる
        //************************************************************
        private void DgvFocus()
        {
            try
            {
                // Every visible grid is focused in turn, so the last visible one in the order
                // Kukan, Kanmon, Result, ResultLap, Plus keeps the focus.
                if (KukanResultDGV.Visible)
                {
                    KukanResultDGV.Focus();
                }
                if (KanmonResultDGV.Visible)
                {
                    KanmonResultDGV.Focus();
                }
                if (ResultDGV.Visible)
                {
                    ResultDGV.Focus();
                }
                if (ResultLapDGV.Visible)
                {
                    ResultLapDGV.Focus();
                }
                if (PlusDGV.Visible)
                {
                    PlusDGV.Focus();
                }
            }
            catch (Exception e)
            {
                LogSender.SendTraceLog(TraceType.Error, e);
            }
        }
        #endregion

        #region 8位入りが決まっているかどうかチェク(3回終了状態のチェックのみを)
        /// <summary>
        /// 第6試技競技者のEXTEND2プロパティで、8位入りが決まっているかどうかチェクする
        /// </summary>
        /// <param name="target">リザルト情報のリスト</param>
        /// <returns>8位入りが決まっているときtrue決まっていないときfalse</returns>
        private bool IsSettledTop8OfAttempt3Times(List<SQL_SEL1120Unit> target)
        {
            // Returns true as soon as any unit's EXTEND2 parses to a positive integer. Empty or
            // non-numeric text counts as -1, so it never matches; an empty list returns false. For
            // example, EXTEND2 values "", "0" and "3" give true because of "3".
            return -1 != target.FindIndex((unit) =>
            {
                int flag = 0;
                if (false == int.TryParse(unit.EXTEND2, out flag))
                {
                    flag = -1;
                }
                return 0 < flag;
            });
        }
        #endregion

        #region 8位入りが決まっているかどうかチェク(5回終了状態のチェックのみを)
        /// <summary>
        /// 第6試技競技者のEXTEND5プロパティで、8位入りが決まっているかどうかチェクする
        /// </summary>
        /// <param name="target">リザルト情報のリスト</param>
        /// <returns>8位入りが決まっているときtrue決まっていないときfalse</returns>
        private bool IsSettledTop8OfAttempt5Times(List<SQL_SEL1120Unit> target)
        {
            // Same test as the three-attempt check but on EXTEND5; the result is true when any
            // unit holds a positive integer there.
            return -1 != target.FindIndex((unit) =>
            {
                int flag = 0;
                if (false == int.TryParse(unit.EXTEND5, out flag))
                {
                    flag = -1;
                }
                return 0 < flag;
            });
        }
        #endregion

        #region DataGridViewの更新
        //************************************************************
        //メソッド名    ：DataGridViewの更新
        //************************************************************
        private void ResultDGV_Reload()
        {
            try
            {
                // With no round selected the grid keeps whatever rows it already has.
                if (null == SelectedRound)
                {
                    return;
                }

                int SYUMOKUKUBUN;
                int KIROKUKUBUN;
                if (!SelectedRound.IsMixedEvent)
                {
                    SYUMOKUKUBUN = SelectedRound.SYUMOKUKUBUN;
                    KIROKUKUBUN = SelectedRound.KIROKUKUBUN;
                }
                else
                {
                    SYUMOKUKUBUN = SelectedRound.SUBSYUMOKUKUBUN;
                    KIROKUKUBUN = SelectedRound.SUBKIROKUKUBUN;
                }
                // When radioButton3 is checked, the list is requested in reverse and page
                // navigation is disabled.
                bool reverse = this.radioButton3.Checked;
                ChangeStatePreAndNextButton(!reverse);

                //通過着順とタイムの場合
                resultList = new List<SQL_SEL1120Unit>(UpdateResultList(reverse).Items ?? new SQL_SEL1120Unit[0]);

                // The loop runs backwards so RemoveAt never shifts an index the loop has not
                // visited yet; units for which SetResultList returns false are dropped.
                for (int i = resultList.Count - 1; 0 <= i; i--)
                {
                    if (!SetResultList(resultList[i]))
                    {
                        resultList.RemoveAt(i);
                    }
                }

                // Rows beyond the new list length are removed from the end; the remaining rows are
                // overwritten in place below.
                if (resultList.Count < ResultDGV.Rows.Count)
                {
                    for (int i = ResultDGV.Rows.Count - 1; resultList.Count <= i; i--)
                    {
                        ResultDGV.Rows.RemoveAt(i);
                    }
                }

                // Both flags are computed only when radioButton2 is checked; otherwise both stay
                // false and the lane column shows LANE.
                bool settled5times = false;     //第5試技終了時の8位入りが決まっているかどうか
                bool settled3times = false;     //第3試技終了時の8位入りが決まっているかどうか
                if (radioButton2.Checked)
                {
                    ///跳躍で終了３回回した場合、８位以内が決まっているかどうかチェク
                    settled5times = IsSettledTop8OfAttempt5Times(resultList);
                    settled3times = IsSettledTop8OfAttempt3Times(resultList);
                }

                // Sorting happens after the filtering step, so only the units that will be shown
                // are ordered.
                resultList.Sort(CompareInnerListSwitcher);

                List<object> param = new List<object>();
                int index = 0;
                foreach (SQL_SEL1120Unit value in resultList)
                {
                    param.Clear();

                    param.Add(value.ROUNDMEI);  //ラウンド名
                    // Lane cell: if the five-attempt state is settled, it shows EXTEND5 as a
                    // number when positive, otherwise blank; else if the three-attempt state is
                    // settled, EXTEND2 is shown the same way; otherwise LANE. For example,
                    // settled3 with EXTEND2 "07" shows "7", and "0" shows blank. Non-numeric text
                    // makes Convert.ToInt32 throw, which the method's catch logs, leaving the rest
                    // of the rows unwritten.
                    param.Add(!settled5times ? (!settled3times ? value.LANE.ToString() : (string.IsNullOrEmpty(value.EXTEND2) ? string.Empty : 0 < Convert.ToInt32(value.EXTEND2) ? Convert.ToInt32(value.EXTEND2).ToString() : string.Empty))
                                             : (string.IsNullOrEmpty(value.EXTEND5) ? string.Empty : 0 < Convert.ToInt32(value.EXTEND5) ? Convert.ToInt32(value.EXTEND5).ToString() : string.Empty)
                             );  //レーン
                    //競技者番号
                    if (SelectedRound.SYUMOKUKUBUN == AthleticEventMap.GetValue("LongRelayRace").Code)
                    {
                        // This test reads SelectedRound.SYUMOKUKUBUN directly, not the mixed-event
                        // substitute. A long relay shows KYOGISYANO, a relay shows a blank, and
                        // every other event shows the bib built from NUMBER1 and NUMBER2.
                        param.Add(value.KYOGISYANO);
                    }
                    else if (SelectedRound.SYUMOKUKUBUN == AthleticEventMap.GetValue("Relay").Code)
                    {
                        ///リレー４０００、４００では競技者情報は不要なので、空白とする
                        param.Add(string.Empty);
                    }
                    else
                    {
                        param.Add(Utility.ConvertToZekkenNumber(value.NUMBER1, value.NUMBER2));
                    }
                    param.Add(Utility.MakeString(true, new string[] { value.KYOGISYAKANA, value.KYOGISYARYAKU }));  //競技者名
                    //チーム名
                    param.Add(Utility.MakeString(true, new string[] { value.SYOZOKURYAKU,
                        SelectedRound.IsTeamEvent ? value.SYOZOKUTIMEI : value.KOJINSYOZOKUTIMEI }));
                    // Track events take the wind value from EXTEND2, using 0 when it does not
                    // parse; other events pass 0 to RecordConverter.
                    int WindC = 0;
                    if (SelectedRound.IsTrackEvent)
                    {
                        if (!int.TryParse(value.EXTEND2, out WindC))
                        {
                            WindC = 0;
                        }
                    }
                    string FissionRecord;
                    // For the TrackInWindy and JumpOfLength event classes the formatted record is
                    // joined with EXTEND1; other classes show the record alone. A KIROKU of
                    // decimal.MaxValue is formatted as 0.
                    if (AthleticEventMap.GetValue("TrackInWindy").Code == SYUMOKUKUBUN || AthleticEventMap.GetValue("JumpOfLength").Code == SYUMOKUKUBUN)
                    {
                        FissionRecord = RecordConverter.ConvertToString(KIROKUKUBUN, WindC, (value.KIROKU == decimal.MaxValue) ? 0 : value.KIROKU);
                        param.Add(Utility.MakeString(true, new string[] { FissionRecord, value.EXTEND1 }));     //追加記録
                    }
                    else
                    {
                        param.Add(RecordConverter.ConvertToString(KIROKUKUBUN, WindC, (value.KIROKU == decimal.MaxValue) ? 0 : value.KIROKU));  //記録
                    }
                    // OPENFLG 1 shows "OP"; a rank of 0 or int.MinValue is blank.
                    param.Add(value.OPENFLG == 1 ? "OP" : (value.JYUNI == 0 || value.JYUNI == int.MinValue) ? string.Empty : value.JYUNI.ToString());   //順位
                    if (!SelectedRound.IsMixedEvent)
                    {
                        //通常種目
                        param.Add(string.Empty);   //獲得点
                    }
                    else
                    {
                        //混成種目
                        int intFargo = 0;
                        // Mixed-event points come from EXTEND3 and show when KIROKU or the points
                        // are positive. For example, KIROKU 0 with EXTEND3 "0" shows blank, while
                        // KIROKU 0 with "812" shows "812".
                        if (!string.IsNullOrEmpty(value.EXTEND3))
                        {
                            intFargo = Convert.ToInt32(value.EXTEND3);
                        }

                        if (value.KIROKU > 0 || intFargo > 0)
                        {
                            param.Add(intFargo.ToString());   //獲得点
                        }
                        else
                        {
                            param.Add(string.Empty);   //獲得点
                        }
                    }
                    // For absent athletes the comment cell starts with _addsenceCommentString,
                    // followed by "," and the comment text when a comment exists.
                    bool absence = GenericCodeMap.GroupOf("Attendance")["Absence"].Code == value.SYUKKETU;
                    string commentString = GetCommentString(value.RCOMMENT);
                    if (absence)
                    {
                        if (!string.IsNullOrEmpty(commentString))
                        {
                            param.Add(Utility.MakeString(false, new string[] { _addsenceCommentString, ",", commentString }));   //ｺﾒﾝﾄ欄
                        }
                        else
                        {
                            param.Add(Utility.MakeString(false, new string[] { _addsenceCommentString }));   //ｺﾒﾝﾄ欄
                        }
                    }
                    else
                    {
                        param.Add(commentString);   //ｺﾒﾝﾄ欄
                    }
                    // PLUS is shown as its AdvancingType title only when the code is defined in
                    // that group; otherwise the cell is blank.
                    param.Add((GenericCodeMap.GroupOf("AdvancingType").IsDefined(value.PLUS) ? GenericCodeMap.GroupOf("AdvancingType")[value.PLUS].Title : string.Empty));     //入賞
                    // KYOGISYANO and KUMINO are appended as the last two cells of the row.
                    param.Add(value.KYOGISYANO);
                    param.Add(value.KUMINO);

                    // An existing row is overwritten with SetValues; a new row is added only when
                    // the grid runs out of rows.
                    if (index < ResultDGV.Rows.Count)
                    {
                        ResultDGV.Rows[index].SetValues(param.ToArray());
                    }
                    else
                    {
                        ResultDGV.Rows.Add(param.ToArray());
                    }

                    // The fore colour is set on every row because a reused row may still carry the
                    // gray of an absent athlete from the previous data.
                    if (absence)
                    {
                        ResultDGV.Rows[index].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
                    }
                    else
                    {
                        ResultDGV.Rows[index].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
                    }
                    ResultDGV.Rows[index].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                    // The minimum height of 41 is applied to every row, whether reused or newly
                    // added.
                    ResultDGV.Rows[index].MinimumHeight = 41;    ///レーン状態追加に伴い、高さ統一する

                    index++;
                }
                
                ///の１行の表示テキストが長い場合、DataGridViewの自動調整機能を働かせる
                ResultDGV.AutoResizeRows();
            }
            catch (Exception e)
            {
                LogSender.SendTraceLog(TraceType.Error, e);
            }
        }
        #endregion

        #region KanmonResultDGVを更新する
        //************************************************************
        //メソッド名    ：KanmonResultDGVを更新する
        //************************************************************
        private void KanmonResultDGV_Reload()
        {
            // LAPID is treated as a 1-based index into _KanmonInfoList. There is no try block
            // here, so an out-of-range index reaches Reload's catch. A null entry returns without
            // touching the grid.
            SQL_SEL061eUnit unit = _KanmonInfoList[SelectedRound.LAPID - 1];
            if (null == unit)
            {
                return;
            }

            // When the user has not sorted a column, the sort key comes from the Tag of the
            // checked radio button in _radioButtonList: tag 1 sorts by default order, tags 4 and 5
            // by rank, and any other tag keeps the current order. At least one button in
            // _radioButtonList must be checked.
            SortOrder order = KanmonResultDGV.SortOrder;
            DataGridViewColumn column = KanmonResultDGV.SortedColumn;
            if (null == column)
            {
                RadioButton checkedRadio = _radioButtonList.Find((r) => r.Checked);
                switch (Convert.ToInt32(checkedRadio.Tag))
                {
                    case 1: //予選
                        _KanmonDataList.Sort(new ComparerKanmon(SortKey.Default, order));
                        break;
                    case 4: //集計
                    case 5: //最終
                        _KanmonDataList.Sort(new ComparerKanmon(SortKey.Order, order));
                        break;
                }
            }
            else
            {
                // When the user has sorted a column, column 1 sorts by default order and column 3
                // by rank; sorting by any other column leaves the list order unchanged.
                if (1 == column.Index)
                {
                    ///連番のとき、デフォルトをあてる
                    _KanmonDataList.Sort(new ComparerKanmon(SortKey.Default, order));
                }
                else if (3 == column.Index)
                {
                    ///順位のとき、順位順をあてる
                    _KanmonDataList.Sort(new ComparerKanmon(SortKey.Order, order));
                }
            }

            // Unlike ResultDGV_Reload, the sort here runs before filtering. The loop still runs
            // backwards so RemoveAt is safe for indexes not yet visited.
            for (int i = _KanmonDataList.Count - 1; 0 <= i; i--)
            {
                if (!SetResultList(_KanmonDataList[i]))
                {
                    _KanmonDataList.RemoveAt(i);
                }
            }

            // Rows beyond the filtered list count are removed from the end of the grid.
            if (_KanmonDataList.Count < KanmonResultDGV.Rows.Count)
            {
                ///リザルト情報の総数が、DataGridViewの行数よりも小さかったとき、余分な行を削除する
                for (int i = KanmonResultDGV.Rows.Count - 1; _KanmonDataList.Count <= i; i--)
                {
                    KanmonResultDGV.Rows.RemoveAt(i);
                }
            }

            int index = 0;
            foreach (MN01903KanmonDataUnit value in _KanmonDataList)
            {
                List<object> param = new List<object>();

                param.Add(value.KYOGISYANO);
                // The bib is joined with MakeString's second argument set to false, while the name
                // joins kana and full name with it set to true.
                param.Add(Utility.MakeString(new string[] { value.NUMBER1, value.NUMBER2.ToString() }, false));
                param.Add(Utility.MakeString(new string[] { value.KYOGISYAKANA, value.KYOGISYAMEI }, true));
                // OPENFLG 1 shows "OP"; a pass rank of 0 is blank.
                param.Add(value.OPENFLG == 1 ? "OP" : value.TUKAJYUNI == 0 ? string.Empty : value.TUKAJYUNI.ToString());   //順位
                // The checkpoint time is formatted with SelectedRound.KIROKUKUBUN itself, not the
                // sub-event record class.
                param.Add(RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, value.TUKAKIROKU));


                bool IsDuration = false; // 走時間がDouration記録かどうか
                decimal drtKiroku = decimal.MinValue;
                // The split is computed only when both PREKIROKU and TUKAKIROKU are non-zero. For
                // example, 1200 and 1850 give 650. A negative split sets IsDuration, which later
                // colours cell 5 red; otherwise the decimal.MinValue marker leaves the cell blank.
                if (value.PREKIROKU != 0 && value.TUKAKIROKU != 0)
                {
                    drtKiroku = value.TUKAKIROKU - value.PREKIROKU;
                    if (drtKiroku < 0)
                    {
                        IsDuration = true;
                    }

                }
                param.Add(drtKiroku != decimal.MinValue ? RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, drtKiroku) : "");     //走時間
                param.Add(MakeDisplayComment(value.SYUKKETU, value.COMMENTRYAKU));    //ｺﾒﾝﾄ
                // Absent athletes show "欠". Otherwise the pass rank is counted across the whole
                // list, including the athlete's own entry, and "同着" is shown when the count
                // exceeds 1; for example, two runners with rank 3 both show "同着". A rank of 0 is
                // not checked.
                string doutyaku = "";
                if (value.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    doutyaku = "欠";
                }
                else if (value.TUKAJYUNI != 0)
                {
                    int cnt = 0;
                    for (int i = 0; i < _KanmonDataList.Count; i++)
                    {
                        if (value.TUKAJYUNI == _KanmonDataList[i].TUKAJYUNI)
                        {
                            cnt++;
                        }
                    }
                    if (cnt > 1)
                    {
                        doutyaku = "同着";
                    }

                }
                param.Add(doutyaku);
                param.Add(value.LANE);
                param.Add(value.SYOZOKUMEI);    //所属名
                param.Add(value.SYOZOKUTIMEI);  //ﾁｰﾑ

                // Only newly added rows get the minimum height of 41; reused rows keep the height
                // they already had.
                if (index < KanmonResultDGV.Rows.Count)
                {
                    KanmonResultDGV.Rows[index].SetValues(param.ToArray());
                }
                else
                {
                    KanmonResultDGV.Rows.Add(param.ToArray());
                    KanmonResultDGV.Rows[KanmonResultDGV.Rows.Count - 1].MinimumHeight = 41;    ///レーン状態追加に伴い、高さを統一する
                }
                // Color.Empty makes the row inherit the grid's default colour before the absence
                // check below may turn it gray.
                KanmonResultDGV.Rows[index].DefaultCellStyle.ForeColor = Color.Empty;

                if (IsDuration)
                {
                    KanmonResultDGV.Rows[index].Cells[5].Style.ForeColor = Color.Red;
                }

                if (value.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    KanmonResultDGV.Rows[index].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
                }
                index++;

            }
            KanmonResultDGV.AutoResizeRows();
        }
        #endregion

        #region KukanResultDGVを更新する
        /// <summary>
        /// KukanResultDGVを更新する
        /// </summary>
        private void KukanResultDGV_Reload()
        {
            // Same 1-based LAPID lookup as the checkpoint grid, here into _KukanInfoList; a null
            // entry returns without updating the grid.
            SQL_SEL0633Unit unit = _KukanInfoList[SelectedRound.LAPID - 1];
            if (null == unit)
            {
                return;
            }

            // Without a user-sorted column, radio tag 1 sorts by default order and tag 4 by
            // section rank; there is no tag 5 case here, so any other tag keeps the current order.
            SortOrder order = KukanResultDGV.SortOrder;
            DataGridViewColumn column = KukanResultDGV.SortedColumn;
            if (null == column)
            {
                RadioButton checkedRadio = _radioButtonList.Find((r) => r.Checked);
                switch (Convert.ToInt32(checkedRadio.Tag))
                {
                    case 1: //予選
                        _KukanDataList.Sort(new ComparerKukan(SortKey.Default, order));
                        break;
                    case 4: //集計
                        _KukanDataList.Sort(new ComparerKukan(SortKey.SectionOrder, order));
                        break;
                }
            }
            else
            {
                // A user sort on column 3 orders by section rank, column 5 by overall rank and
                // column 0 by default order; any other column keeps the current order.
                if (3 == column.Index)
                {
                    ///区間順のとき
                    _KukanDataList.Sort(new ComparerKukan(SortKey.SectionOrder, order));
                }
                else if (5 == column.Index)
                {
                    ///総合の時
                    _KukanDataList.Sort(new ComparerKukan(SortKey.RealOrder, order));
                }
                else if (0 == column.Index)
                {
                    ///着順のとき、デフォルトをあてる
                    _KukanDataList.Sort(new ComparerKukan(SortKey.Default, order));
                }
            }

            // No SetResultList filtering is applied on this path, so every entry in _KukanDataList
            // gets a row; surplus grid rows are trimmed from the end.
            if (_KukanDataList.Count < KukanResultDGV.Rows.Count)
            {
                ///リザルト情報の総数が、DataGridViewの行数よりも小さかったとき、余分な行を削除する
                for (int i = KukanResultDGV.Rows.Count - 1; _KukanDataList.Count <= i; i--)
                {
                    KukanResultDGV.Rows.RemoveAt(i);
                }
            }

            int index = 0;
            foreach (MN01903KukanDataUnit value in _KukanDataList)
            {
                string doutyaku = string.Empty;
                // Absent athletes show the Absence title from the code map; others show "同着" when
                // another entry shares a non-zero section rank.
                if (value.Attendance == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    doutyaku = GenericCodeMap.GroupOf("Attendance")["Absence"].Title;
                }
                else if (value.SectionOrder != 0)
                {
                    int cnt = 0;
                    for (int i = 0; i < _KukanDataList.Count; i++)
                    {
                        if (value.SectionOrder == _KukanDataList[i].SectionOrder)
                        {
                            cnt++;
                        }
                    }
                    if (cnt > 1)
                    {
                        doutyaku = "同着";
                    }
                }

                List<object> param = new List<object>();
                param.Add(value.TeamNo);
                param.Add(Utility.MakeString(new string[] { value.TeamKana, value.TeamName }, true));
                param.Add(Utility.MakeString(new string[] { value.AthleteKana, value.AthleteName }, true));
                // Section rank and overall rank each show "OP" for open entrants and blank when
                // the rank is 0.
                param.Add(value.OpenFlg == 1 ? "OP" : value.SectionOrder == 0 ? string.Empty : value.SectionOrder.ToString());
                param.Add(RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, value.SectionRecord));
                param.Add(value.OpenFlg == 1 ? "OP" : value.RealOrder == 0 ? string.Empty : value.RealOrder.ToString());
                param.Add(RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, value.RealRecord));
                // A one- or two-character formatted difference is padded to minute form: "5"
                // becomes "0:05" and "45" becomes "0:45". The cell is blank for 0, gets a "+"
                // prefix when the difference is positive, and keeps the formatted value when it is
                // negative.
                string sabTodoke = RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, value.Difference);
                if (sabTodoke.Length == 1)
                {
                    sabTodoke = "0:0" + sabTodoke;
                }
                else if (sabTodoke.Length == 2)
                {
                    sabTodoke = "0:" + sabTodoke;
                }
                param.Add(value.Difference == 0 ? string.Empty : value.Difference > 0 ? "+" + sabTodoke : sabTodoke);
                // Advancing entrants are marked with "○"; others are left blank.
                param.Add(value.IsAdvancing ? "○" : string.Empty); //入賞
                param.Add(MakeDisplayComment(value.Attendance, value.CommentRyaku));
                param.Add(doutyaku);
                param.Add(value.LaneNo);
                param.Add(value.BelongName);
                param.Add(value.BelongingGroundName);
                
                if (index < KukanResultDGV.Rows.Count)
                {
                    KukanResultDGV.Rows[index].SetValues(param.ToArray());
                }
                else
                {
                    KukanResultDGV.Rows.Add(param.ToArray());
                }
                // Unlike the checkpoint grid, the minimum height is reapplied to every row, reused
                // or new.
                KukanResultDGV.Rows[index].MinimumHeight = 41;

                // The colour is reset to ControlText for each row before the absence branch sets
                // the final colour.
                KukanResultDGV.Rows[index].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;

                if (GenericCodeMap.GroupOf("Attendance")["Absence"].Code == value.Attendance)
                {
                    KukanResultDGV.Rows[index].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
                }
                else
                {
                    KukanResultDGV.Rows[index].DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
                }
                index++;
            }
            KukanResultDGV.AutoResizeRows();
        }
        #endregion
    }
    #endregion ---Page MN01903---
}
