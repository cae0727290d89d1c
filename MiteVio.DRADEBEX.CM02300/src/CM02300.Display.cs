/*
 * Event handlers and rendering for the main competitor grid of the competition progress screen,
 * which lists each entry in m_List with its attempts, overall record, rank, points and comment.
 * Key presses and double-clicks are routed to the edit-button handlers according to the column of
 * the current cell, so the grid's column layout and these index checks must stay in step. DispMain
 * rebuilds the rows from m_List using the shared state m_Data, m_Best8, m_Sigisu and the selected
 * view mode, reusing existing rows where it can. The sort handlers and the private Compare methods
 * decide row order, and the selection and sort handlers keep the highlighted row and the
 * alternating row colours consistent through m_LastSelectRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.CustomControl;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;


namespace MiteVio.DRADEBEX.CM02300
{
    /// <summary>
    /// 競技進行画面
    /// </summary>
    public partial class CM02300 : UserControl , IPage, IHostFunctionClient
    {
        #region イベント処理

        /// <summary>
        /// Pressing Enter on a cell acts like pressing the edit button that matches the cell's
        /// column. The column ranges are the same ones used by the double-click handler.
        /// </summary>
        private void OnKeyDownDataGridMain(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter is handled here; any other key falls through, and the grid keeps its
                // default handling for it.
                if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))
                {
                    // With no current cell there is no column to route on, so the key is ignored.
                    if (dataGridMain.SelectedCells.Count == 0)
                    {
                        return;
                    }
                    int iIndex = dataGridMain.SelectedCells[0].ColumnIndex;
                    // Columns 5 to 12, except 8 and 11, hold attempt records. DispMain inserts an
                    // extra column before the fourth and the sixth attempt, so with six attempts
                    // the records land in 5, 6, 7, 9, 10 and 12.
                    if ((5 <= iIndex) && (iIndex <= 12) && (iIndex != 8) && (iIndex != 11))
                    {
                        OnClickButtonEditKiroku(buttonEditKiroku, new EventArgs());
                    }
                    else if (iIndex == 14)
                    {
                        OnClickButtonEditJyuni(buttonEditJyuni, new EventArgs());
                    }
                    else if (iIndex == 15)
                    {
                        OnClickButtonEditPoint(buttonEditPoint, new EventArgs());
                    }
                    else if (iIndex == 16)
                    {
                        OnClickButtonInputComment(buttonInputComment, new EventArgs());
                    }
                    // This is reached for every Enter press, even on a column with no editor, so
                    // the grid never runs its own Enter handling (moving to the next row).
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }
        /// <summary>
        /// Moves the LightCyan highlight to the row of the current cell and enables or disables
        /// panelDenko depending on whether that cell is an attempt record.
        /// </summary>
        private void OnSelectionChangedDataGridMain(object sender, EventArgs e)
        {
            try
            {

                if (dataGridMain.SelectedCells.Count > 0)
                {
                    // 行色設定
                    if (m_LastSelectRow != null)
                    {
                        // Restores the previous row to its alternating background (even index
                        // White, odd Gainsboro), the same rule OnSortedDataGridMain applies.
                        m_LastSelectRow.DefaultCellStyle.BackColor = ((m_LastSelectRow.Index % 2) == 0) ? Color.White : Color.Gainsboro;
                    }
                    // The reference is kept so the next selection change can un-highlight this
                    // row.
                    m_LastSelectRow = dataGridMain.Rows[dataGridMain.SelectedCells[0].RowIndex];
                    m_LastSelectRow.DefaultCellStyle.BackColor = Color.LightCyan;

                    // 電光盤Enabled設定
                    int iIndex = 1;
                    if (dataGridMain.SelectedCells.Count > 0)
                    {
                        iIndex = dataGridMain.SelectedCells[0].ColumnIndex;
                    }
                    // Same attempt-column test as the key and double-click handlers. If a record
                    // cell is chosen but m_deviceDenko is null or not open, panelDenko keeps
                    // whatever state it already had.
                    if ((5 <= iIndex) && (iIndex <= 12) && (iIndex != 8) && (iIndex != 11))
                    {
                        // 記録選択
                        if (m_deviceDenko != null && m_deviceDenko.IsOpend)
                        {
                            panelDenko.Enabled = true;
                        }
                    }
                    else
                    {
                        panelDenko.Enabled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }
        /// <summary>
        /// Double-clicking a cell opens the same editor as pressing Enter on it, using the clicked
        /// column rather than the selected cell.
        /// </summary>
        private void OnCellDoubleClickDataGridMain(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A row index of -1 is the column header, so header double-clicks are ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }
                int iIndex = e.ColumnIndex;
                if ((5 <= iIndex) && (iIndex <= 12) && (iIndex != 8) && (iIndex != 11))
                {
                    OnClickButtonEditKiroku(buttonEditKiroku, new EventArgs());
                }
                else if (iIndex == 14)
                {
                    OnClickButtonEditJyuni(buttonEditJyuni, new EventArgs());
                }
                else if (iIndex == 15)
                {
                    OnClickButtonEditPoint(buttonEditPoint, new EventArgs());
                }
                else if (iIndex == 16)
                {
                    OnClickButtonInputComment(buttonInputComment, new EventArgs());
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }

        /// <summary>
        /// Custom comparer for the grid's own sort. It looks up the two rows' data units in m_List
        /// by the competitor number in column 0 and compares their fields instead of the displayed
        /// text.
        /// </summary>
        private void OnSortCompareDataGridMain(object sender, DataGridViewSortCompareEventArgs e)
        {
            int iSort = 0;
            // The lookup uses the number shown in cell 0, so every displayed row needs a matching
            // KYOGISYANO in m_List.
            CM02300DataUnit oValx = m_List.Find(n => (n.KYOGISYANO == Convert.ToInt32(dataGridMain.Rows[e.RowIndex1].Cells[0].Value)));
            CM02300DataUnit oValy = m_List.Find(n => (n.KYOGISYANO == Convert.ToInt32(dataGridMain.Rows[e.RowIndex2].Cells[0].Value)));
            // For the lane column, the order depends on the view mode: mode 0 uses LANE, and mode
            // 1 uses the top-8 order for three or five attempts, depending on m_Best8.
            if (e.Column.Equals((sender as DataGridView).Columns["colLane"]))
            {
                if (comboBoxViewMode.SelectedIndex == 0)
                {
                    // Plain subtraction gives ascending order. For example, lanes 3 and 5 give -2,
                    // so lane 3 comes first.
                    iSort = oValx.LANE - oValy.LANE;
                }
                else if (comboBoxViewMode.SelectedIndex == 1)
                {
                    if (m_Best8 == 1)
                    {
                        iSort = oValx.TOP8SIGIJYUN3 - oValy.TOP8SIGIJYUN3;
                    }
                    else if (m_Best8 == 2)
                    {
                        iSort = oValx.TOP8SIGIJYUN5 - oValy.TOP8SIGIJYUN5;
                    }
                }
            }
            else if (e.Column.Equals((sender as DataGridView).Columns["colJyuni"]))
            {
                iSort = CompareJyuniAsc(oValx, oValy);
            }
            // The result is always marked as handled. Columns other than lane and rank compare as
            // 0, so those rows are treated as equal.
            e.Handled = true;
            e.SortResult = iSort;
        }

        /// <summary>
        /// Sorting moves rows to new indexes, so the alternating background is reapplied to every
        /// row except the selected one, which keeps its highlight.
        /// </summary>
        private void OnSortedDataGridMain(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow grow in dataGridMain.Rows)
                {
                    if (dataGridMain.SelectedCells.Count == 0)
                    {
                        grow.DefaultCellStyle.BackColor = ((grow.Index % 2) == 0) ? Color.White : Color.Gainsboro;
                    }
                    else if (grow.Index != dataGridMain.SelectedCells[0].RowIndex)
                    {
                        grow.DefaultCellStyle.BackColor = ((grow.Index % 2) == 0) ? Color.White : Color.Gainsboro;
                    }
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }

        /// <summary>
        /// Resets every row to a height of 41 when a column divider is double-clicked.
        /// </summary>
        private void OnColumnDividerDoubleClickDataGridView(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in (sender as DataGridView).Rows)
                {
                    row.Height = 41;
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }

        /// <summary>
        /// A width change can make cell text wrap differently, so row heights are recalculated.
        /// </summary>
        private void OnColumnWidthChangedDataGridView(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                (sender as DataGridView).AutoResizeRows();
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }

        /// <summary>
        /// Function keys F1 to F6 on the page are forwarded to OnClickButtonFunction, with the
        /// matching on-screen button as the sender.
        /// </summary>
        private void CM02300_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F1)
                {
                    OnClickButtonFunction(buttonF1, new EventArgs());
                }
                else if (e.KeyCode == Keys.F2)
                {
                    OnClickButtonFunction(buttonF2, new EventArgs());
                }
                else if (e.KeyCode == Keys.F3)
                {
                    OnClickButtonFunction(buttonF3, new EventArgs());
                }
                else if (e.KeyCode == Keys.F4)
                {
                    OnClickButtonFunction(buttonF4, new EventArgs());
                }
                else if (e.KeyCode == Keys.F5)
                {
                    OnClickButtonFunction(buttonF5, new EventArgs());
                }
                else if (e.KeyCode == Keys.F6)
                {
                    OnClickButtonFunction(buttonF6, new EventArgs());
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }

        /// <summary>
        /// Switching view mode shows or hides the top-8 order columns and redraws the grid through
        /// DispMain.
        /// </summary>
        private void OnSelectedIndexChangedComboBoxViewMode(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxViewMode.SelectedIndex == 0)
                {
                    dataGridMain.Columns["colTop8_3"].Visible = false;
                    dataGridMain.Columns["colTop8_5"].Visible = false;
                    DispMain();
                }
                else if (comboBoxViewMode.SelectedIndex == 1)
                {
                    // With m_Best8 at 0 there is no top-8 data, so mode 1 shows an empty grid
                    // instead of calling DispMain.
                    if (m_Best8 == 0)
                    {
                        dataGridMain.Columns["colTop8_3"].Visible = false;
                        dataGridMain.Columns["colTop8_5"].Visible = false;
                        dataGridMain.Rows.Clear();
                    }
                    else if (m_Best8 == 1)
                    {
                        // Value 1 shows only the three-attempt column, and value 2 shows both
                        // colTop8_3 and colTop8_5.
                        dataGridMain.Columns["colTop8_3"].Visible = true;
                        dataGridMain.Columns["colTop8_5"].Visible = false;
                        DispMain();
                    }
                    else if (m_Best8 == 2)
                    {
                        dataGridMain.Columns["colTop8_3"].Visible = true;
                        dataGridMain.Columns["colTop8_5"].Visible = true;
                        DispMain();
                    }
                }
            }
            catch (Exception exc)
            {
                LogSender.SendTraceLog(TraceType.Error, exc);
            }
        }
        #endregion

        #region プライベート関数

        /// <summary>
        /// Writes m_List into dataGridMain. It sorts the list to match the grid's sorted column,
        /// trims surplus rows, then fills one row per visible entry and sets the row colours.
        /// </summary>
        private void DispMain()
        {
            // A null list leaves the grid untouched, while an empty list clears it.
            if (m_List == null)
            {
                return;
            }
            if (m_List.Count == 0)
            {
                dataGridMain.Rows.Clear();
                return;
            }

            // カラム順に並べ替え
            if (dataGridMain.SortedColumn.Name.Equals("colLane"))
            {
                m_List.Sort((x, y) =>
                {
                    if (comboBoxViewMode.SelectedIndex == 0)
                    {
                        return x.LANE - y.LANE;
                    }
                    else if (comboBoxViewMode.SelectedIndex == 1)
                    {
                        if (m_Best8 == 1)
                        {
                            return x.TOP8SIGIJYUN3 - y.TOP8SIGIJYUN3;
                        }
                        else if (m_Best8 == 2)
                        {
                            return x.TOP8SIGIJYUN5 - y.TOP8SIGIJYUN5;
                        }
                    }
                    // Fallback for view-mode or m_Best8 values not covered above: sort by lane.
                    return x.LANE - y.LANE;
                });
            }
            else if (dataGridMain.SortedColumn.Name.Equals("colJyuni"))
            {
                m_List.Sort((x, y) => CompareJyuniAsc(x, y));
            }

            // 行数が多ければ削除する
            int index = m_List.Count;
            if (comboBoxViewMode.SelectedIndex == 1)
            {
                if (m_Best8 == 1)
                {
                    index = 0;
                    for (int i = 0; i < m_List.Count; i++)
                    {
                        if (m_List[i].TOP8SIGIJYUN3 != 0)
                        {
                            index++;
                        }
                    }
                }
                else if (m_Best8 == 2)
                {
                    index = 0;
                    for (int i = 0; i < m_List.Count; i++)
                    {
                        if (m_List[i].TOP8SIGIJYUN5 != 0)
                        {
                            index++;
                        }
                    }
                }
            }
            if (index < dataGridMain.Rows.Count)
            {
                // Extra rows are removed from the bottom up, so the indexes still to be removed
                // stay valid.
                for (int i = dataGridMain.Rows.Count - 1; i >= index; i--)
                {
                    dataGridMain.Rows.RemoveAt(i);
                }
            }

            // 共通記録区分設定
            int iKiroku1 = m_Data.KIROKUKUBUN;
            // For mixed events the record format comes from SUBKIROKUKUBUN instead of KIROKUKUBUN.
            if (m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("Mixed").Code)
            {
                iKiroku1 = m_Data.SUBKIROKUKUBUN;
            }

            // データ表示
            int cnt = 0;
            for (int idx = 0; idx < m_List.Count; idx++)
            {
                // In view mode 1, entries with a top-8 order of 0 are left out, which matches the
                // row count worked out above.
                if (comboBoxViewMode.SelectedIndex == 1)
                {
                    if ((m_Best8 == 1) && (m_List[idx].TOP8SIGIJYUN3 == 0))
                    {
                        continue;
                    }
                    else if ((m_Best8 == 2) && (m_List[idx].TOP8SIGIJYUN5 == 0))
                    {
                        continue;
                    }
                }
                // Values are appended in column order: number, lane or top-8 order, number pair,
                // name, affiliation, attempt and best columns, overall record, rank, points,
                // comment, and the rank note.
                List<object> objArray = new List<object>();
                objArray.Add(m_List[idx].KYOGISYANO);
                int lane = m_List[idx].LANE;
                if (comboBoxViewMode.SelectedIndex == 1)
                {
                    if (m_Best8 == 1)
                    {
                        lane = m_List[idx].TOP8SIGIJYUN3;
                    }
                    else if (m_Best8 == 2)
                    {
                        lane = m_List[idx].TOP8SIGIJYUN5;
                    }
                }
                objArray.Add(lane.ToString());
                string number12 = MakeString(new string[2] { m_List[idx].NUMBER1, m_List[idx].NUMBER2.ToString() }, false);
                objArray.Add(number12);
                objArray.Add(MakeString(new string[2] { m_List[idx].KYOGISYAKANA, m_List[idx].KYOGISYAMEI }, true));
                objArray.Add(MakeString(new string[2] { m_List[idx].SYOZOKUMEI, m_List[idx].KOJINSYOZOKUTIMEI }, true));
                // Plain display: every attempt gets a column, and a blank column is inserted
                // before the fourth and sixth attempts, so the attempt columns stay at fixed
                // positions.
                if (m_Best8 == 0)
                {
                    for (int sigi = 0; sigi < m_List[idx].SIGILIST.Count; sigi++)
                    {
                        if ((sigi == 3) || (sigi == 5))
                        {
                            objArray.Add(string.Empty);
                        }
                        // An attempt is shown only when its SIGINO equals its position plus one.
                        // Otherwise the cell is left empty.
                        if (m_List[idx].SIGILIST[sigi].SIGINO == (sigi + 1))
                        {
                            string kiroku = MakeKirokuString(m_List[idx].SIGILIST[sigi].KIROKU, iKiroku1);
                            string kaze = string.Empty;
                            // For JumpOfLength events, as the main or the sub event, the record is
                            // combined with its wind value through MakeString.
                            if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                            {
                                kaze = m_List[idx].SIGILIST[sigi].KAZE;
                                objArray.Add(MakeString(new string[2] { kiroku, kaze }, true));
                            }
                            else
                            {
                                objArray.Add(kiroku);
                            }
                        }
                        else
                        {
                            objArray.Add(string.Empty);
                        }
                    }
                }
                else if (m_Best8 == 1)
                {
                    // pt is the index of the best attempt seen so far, or -1 if none has been
                    // counted yet. The column before the fourth attempt shows the best of the
                    // first three, and the column before the sixth stays blank.
                    int pt = -1;
                    for (int sigi = 0; sigi < m_List[idx].SIGILIST.Count; sigi++)
                    {
                        if (sigi == 3)
                        {
                            // 3本目の選出記録
                            if (pt != -1)
                            {
                                string kiroku = MakeKirokuString(m_List[idx].SIGILIST[pt].KIROKU, iKiroku1);
                                string kaze = string.Empty;
                                if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                                {
                                    kaze = m_List[idx].SIGILIST[pt].KAZE;
                                    objArray.Add(MakeString(new string[2] { kiroku, kaze }, true));
                                }
                                else
                                {
                                    objArray.Add(kiroku);
                                }
                            }
                            else
                            {
                                objArray.Add(string.Empty);
                            }
                        }
                        else if (sigi == 5)
                        {
                            objArray.Add(string.Empty);
                        }
                        // The best-attempt check below runs only for attempts whose SIGINO
                        // matches, so empty slots are never chosen as best.
                        if (m_List[idx].SIGILIST[sigi].SIGINO == (sigi + 1))
                        {
                            string kiroku = MakeKirokuString(m_List[idx].SIGILIST[sigi].KIROKU, iKiroku1);
                            string kaze = string.Empty;
                            if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                            {
                                kaze = m_List[idx].SIGILIST[sigi].KAZE;
                                objArray.Add(MakeString(new string[2] { kiroku, kaze }, true));
                            }
                            else
                            {
                                objArray.Add(kiroku);
                            }
                            if (pt != -1)
                            {
                                // A higher KIROKU replaces the current best. For JumpOfLength, an
                                // equal record is settled by wind below.
                                if (m_List[idx].SIGILIST[pt].KIROKU < m_List[idx].SIGILIST[sigi].KIROKU)
                                {
                                    pt = sigi;
                                }
                                else if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                                {
                                    if (m_List[idx].SIGILIST[pt].KIROKU == m_List[idx].SIGILIST[sigi].KIROKU)
                                    {
                                        string strKaze1 = m_List[idx].SIGILIST[sigi].KAZE;
                                        string strKaze2 = m_List[idx].SIGILIST[pt].KAZE;
                                        // Wind is scaled by 1000 to an integer. A null wind counts
                                        // as int.MaxValue and an empty one as 0. For example,
                                        // "1.5" becomes 1500 and "0.8" becomes 800.
                                        int intKaze1 = (strKaze1 == null) ? int.MaxValue : (strKaze1 == string.Empty) ? 0 :
                                                        Convert.ToInt32(Convert.ToDecimal(strKaze1) * 1000);
                                        int intKaze2 = (strKaze2 == null) ? int.MaxValue : (strKaze2 == string.Empty) ? 0 :
                                                        Convert.ToInt32(Convert.ToDecimal(strKaze2) * 1000);
                                        // The new attempt wins a tie when its wind value is
                                        // smaller. Best at 1500 against a new 800 gives 1500 >
                                        // 800, so pt moves to the new attempt.
                                        if (intKaze2 > intKaze1)
                                        {
                                            pt = sigi;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                pt = sigi;
                            }
                        }
                        else
                        {
                            objArray.Add(string.Empty);
                        }
                    }
                }
                else if (m_Best8 == 2)
                {
                    // Same best-attempt tracking as the three-attempt case, but the best so far is
                    // written in both extra columns: the best of the first three before the fourth
                    // attempt, and the best of the first five before the sixth.
                    int pt = -1;
                    for (int sigi = 0; sigi < m_List[idx].SIGILIST.Count; sigi++)
                    {
                        if ((sigi == 3) || (sigi == 5))
                        {
                            if (pt != -1)
                            {
                                string kiroku = MakeKirokuString(m_List[idx].SIGILIST[pt].KIROKU, iKiroku1);
                                string kaze = string.Empty;
                                if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                                {
                                    kaze = m_List[idx].SIGILIST[pt].KAZE;
                                    objArray.Add(MakeString(new string[2] { kiroku, kaze }, true));
                                }
                                else
                                {
                                    objArray.Add(kiroku);
                                }
                            }
                            else
                            {
                                objArray.Add(string.Empty);
                            }
                        }
                        if (m_List[idx].SIGILIST[sigi].SIGINO == (sigi + 1))
                        {
                            string kiroku = MakeKirokuString(m_List[idx].SIGILIST[sigi].KIROKU, iKiroku1);
                            string kaze = string.Empty;
                            if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                            {
                                kaze = m_List[idx].SIGILIST[sigi].KAZE;
                                objArray.Add(MakeString(new string[2] { kiroku, kaze }, true));
                            }
                            else
                            {
                                objArray.Add(kiroku);
                            }
                            if (pt != -1)
                            {
                                if (m_List[idx].SIGILIST[pt].KIROKU < m_List[idx].SIGILIST[sigi].KIROKU)
                                {
                                    pt = sigi;
                                }
                                else if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                                {
                                    if (m_List[idx].SIGILIST[pt].KIROKU == m_List[idx].SIGILIST[sigi].KIROKU)
                                    {
                                        string strKaze1 = m_List[idx].SIGILIST[sigi].KAZE;
                                        string strKaze2 = m_List[idx].SIGILIST[pt].KAZE;
                                        int intKaze1 = (strKaze1 == null) ? int.MaxValue : (strKaze1 == string.Empty) ? 0 :
                                            Convert.ToInt32(Convert.ToDecimal(strKaze1) * 1000);
                                        int intKaze2 = (strKaze2 == null) ? int.MaxValue : (strKaze2 == string.Empty) ? 0 :
                                            Convert.ToInt32(Convert.ToDecimal(strKaze2) * 1000);
                                        if (intKaze2 > intKaze1)
                                        {
                                            pt = sigi;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                pt = sigi;
                            }
                        }
                        else
                        {
                            objArray.Add(string.Empty);
                        }
                    }
                }

                // For JumpOfLength, the overall record cell adds the entry's wind unless it is
                // "0", in which case only the record is shown.
                string kaze1 = string.Empty;
                if ((m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code) || (m_Data.SUBSYUMOKUKUBUN == AthleticEventMap.GetValue("JumpOfLength").Code))
                {
                    if (!(m_List[idx].KAZE.Equals("0")))
                    {
                        kaze1 = m_List[idx].KAZE;
                    }
                    objArray.Add(MakeString(new string[2] { RecordConverter.ConvertToString(iKiroku1, 0, m_List[idx].KIROKU), kaze1 }, true));
                }
                else
                {
                    objArray.Add(RecordConverter.ConvertToString(iKiroku1, 0, m_List[idx].KIROKU));
                }
                // The rank cell shows "OP" for open entries, the number for a non-zero JYUNI, and
                // stays blank when no rank is set.
                if (m_List[idx].OPENFLG == 1)
                {
                    objArray.Add("OP");
                }
                else if (m_List[idx].JYUNI != 0)
                {
                    objArray.Add(m_List[idx].JYUNI.ToString());
                }
                else
                {
                    objArray.Add(string.Empty);
                }

                string tokuten;
                // Points appear only for mixed events, and only when there is a positive record or
                // positive points. A comment containing m_CommentStr2, m_CommentStr3 or
                // m_CommentStr4 forces them to be shown.
                if (m_Data.SYUMOKUKUBUN == AthleticEventMap.GetValue("Mixed").Code)
                {
                    if ((m_List[idx].KIROKU > 0) || (m_List[idx].TOKUTEN > 0))
                    {
                        tokuten = m_List[idx].TOKUTEN.ToString();
                    }
                    else
                    {
                        tokuten = string.Empty;
                    }
                    // コメント
                    string sComment = MakeCommentString(m_List[idx], false);
                    if (sComment.Contains(m_CommentStr2) || sComment.Contains(m_CommentStr3) || sComment.Contains(m_CommentStr4))
                    {
                        tokuten = m_List[idx].TOKUTEN.ToString();
                    }
                }
                else
                {
                    tokuten = string.Empty;
                }
                objArray.Add(tokuten);
                // Absent entries show m_CommentStr, followed by a comma and COMMENTRYAKU when that
                // is non-empty. Other entries use MakeCommentString.
                if (m_List[idx].SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    if (m_List[idx].COMMENTRYAKU.Length > 0)
                    {
                        objArray.Add(MakeString(new string[3] { m_CommentStr, ",", m_List[idx].COMMENTRYAKU }, false));
                    }
                    else
                    {
                        objArray.Add(m_CommentStr);
                    }
                }
                else
                {
                    objArray.Add(MakeCommentString(m_List[idx], true));
                }
                // 欠場、順位が同じ場合に印字
                string strJyuni = string.Empty;
                if (m_List[idx].SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    strJyuni = "欠";
                }
                else if (m_List[idx].JYUNI != 0)
                {
                    // Counts the entries in the whole of m_List with the same JYUNI, including
                    // this one and any rows hidden by view mode 1, so a count above 1 means a
                    // shared rank.
                    int count = 0;
                    for (int i = 0; i < m_List.Count; i++)
                    {
                        if (m_List[idx].JYUNI == m_List[i].JYUNI)
                        {
                            count++;
                        }
                    }
                    if (count > 1)
                    {
                        strJyuni = "同順位";
                    }
                }
                objArray.Add(strJyuni);

                // Existing rows are overwritten in place and new rows are added only past the
                // current end, which avoids clearing the grid on each redraw.
                if (cnt < dataGridMain.Rows.Count)
                {
                    dataGridMain.Rows[cnt].SetValues(objArray.ToArray());
                }
                else
                {
                    dataGridMain.Rows.Add(objArray.ToArray());
                }

                // The text colour is reset for each row because reused rows keep their previous
                // style. Absent entries, and entries whose PLUS is RankedByOrder, are greyed.
                if (m_List[idx].SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    dataGridMain.Rows[cnt].DefaultCellStyle.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    dataGridMain.Rows[cnt].DefaultCellStyle.ForeColor = SystemColors.ControlText;
                }
                if (m_List[idx].PLUS == GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code)
                {
                    dataGridMain.Rows[cnt].DefaultCellStyle.ForeColor = SystemColors.GrayText;
                }
                // 記録が全部ないか、無効となっている場合グレーアウト
                bool chk = false;
                int sigiNo = 0;
                // The scan stops without greying at the first attempt whose KIROKU is 0. It greys
                // the row when it meets a KIROKU of -3 first, or when all m_Sigisu attempts are
                // non-zero.
                for (; sigiNo < m_Sigisu; sigiNo++)
                {
                    // ベスト8方式の場合、TOP8以外の人は３本目まで集計している
                    if ((m_Best8 != 0) && (m_List[idx].TOP8SIGIJYUN3 == 0) && (sigiNo > 2))
                    {
                        chk = true;
                        break;
                    }
                    if (m_List[idx].SIGILIST[sigiNo].KIROKU != 0)
                    {
                        if (m_List[idx].SIGILIST[sigiNo].KIROKU != -3)
                        {
                            continue;
                        }
                        else
                        {
                            chk = true;
                            break;
                        }
                    }
                    else if (m_List[idx].SIGILIST[sigiNo].KIROKU == 0)
                    {
                        break;
                    }
                }
                // Reaching m_Sigisu means no zero attempt was found. With m_Sigisu at 0 this holds
                // at once, so the row is greyed.
                if (sigiNo == m_Sigisu)
                {
                    chk = true;
                }
                if (chk)
                {
                    dataGridMain.Rows[cnt].DefaultCellStyle.ForeColor = SystemColors.GrayText;
                }
                // 自動計算の点数と手入力した点数で色分け
                if (m_List[idx].IsManualInputTOKUTEN == 1)
                {
                    dataGridMain.Rows[cnt].Cells["colTokuten"].Style.ForeColor = Color.Blue;
                }
                else
                {
                    dataGridMain.Rows[cnt].Cells["colTokuten"].Style.ForeColor = Color.Black;
                }
                cnt++;
                // This sets the minimum height on the grid's last row, which is the row just added
                // only when rows are being appended.
                dataGridMain.Rows[dataGridMain.Rows.Count - 1].MinimumHeight = 41;
            }
            dataGridMain.AutoResizeRows();
        }
        /// <summary>
        /// Orders entries by attendance (absent last), then non-open before open, then higher
        /// record first, then by attempt list through CompareSigiList. The first non-zero step
        /// decides.
        /// </summary>
        private int CompareHantei(CM02300DataUnit x, CM02300DataUnit y)
        {
            int iSort = 0;
            // Mapping absence to int.MaxValue puts absent entries after every other attendance
            // code in ascending order.
            int xAttendance = (x.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code) ? int.MaxValue : x.SYUKKETU;
            int yAttendance = (y.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code) ? int.MaxValue : y.SYUKKETU;
            iSort = xAttendance - yAttendance;
            if (iSort != 0)
            {
                return iSort;
            }
            iSort = x.OPENFLG - y.OPENFLG;
            if (iSort != 0)
            {
                return iSort;
            }
            iSort = CompareKirokuDesc(x, y);
            if (iSort != 0)
            {
                return iSort;
            }
            iSort = CompareSigiList(x.SIGILIST, y.SIGILIST);
            return iSort;
        }
        /// <summary>
        /// Compares overall records in descending order at a precision of three decimal places.
        /// decimal.MinValue counts as 0.
        /// </summary>
        private int CompareKirokuDesc(CM02300DataUnit x, CM02300DataUnit y)
        {
            int iSort = 0;
            int iRecordX = (x.KIROKU == decimal.MinValue)
                ? 0 : Convert.ToInt32(decimal.Truncate(x.KIROKU * 1000));
            int iRecordY = (y.KIROKU == decimal.MinValue)
                ? 0 : Convert.ToInt32(decimal.Truncate(y.KIROKU * 1000));
            // The order y minus x makes the larger record sort first. For example, x=7.25 gives
            // 7250 and y=7.10 gives 7100, so the result is -150 and x comes first.
            iSort = iRecordY - iRecordX;
            return iSort;
        }

        /// <summary>
        /// Ascending rank comparison in which a rank of 0 is treated as int.MaxValue, so unranked
        /// entries come after every ranked one and compare equal to each other.
        /// </summary>
        private int CompareJyuni(CM02300DataUnit x, CM02300DataUnit y)
        {
            int jyuniX = x.JYUNI;
            int jyuniY = y.JYUNI;
            if (jyuniX == 0)
            {
                jyuniX = int.MaxValue;
            }
            if (jyuniY == 0)
            {
                jyuniY = int.MaxValue;
            }
            return jyuniX - jyuniY;
        }
        #endregion
    }
}
