/*
 * A dialog that picks the TOP8 from the shared LIST and gives the picked athletes their order for
 * the remaining attempts. On open it reads LIST, MODE, SYUMOKUKUBUN and KIROKUKUBUN from the
 * volatile shared values, builds ranked candidates and fills the grid in that same order. Rows
 * that have a mark and rank 8 or better start out checked. The OK handler relies on grid row i
 * matching candidates[i]. It clears every unit for the current mode, numbers the checked
 * candidates from the lowest ranked upward, and writes LIST back. The attempts field, set on open,
 * decides whether the 3 or the 5 fields are written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;

namespace MiteVio.DRADEBEX.CM02800
{
    /// <summary>
    /// TOP8 選出: 3回目 (MODE 0) または 5回目 (MODE 1。3回目の TOP8 の中から) までの最高記録の順位で、
    /// 上位 8 人 (8 位の同記録を含む) に印を付けて開き、選んだ競技者に残りの試技の試技順を付けるダイアログ。
    /// 試技順は順位の低い人から 1、2 ...。共有データ LIST (List&lt;CM02300DataUnit&gt;) の TOP8SIGIJYUN3/5 と
    /// TOP8KIROKU3/5、TOP8KAZE3/5 を書き換えて、OK で LIST を返す。
    /// </summary>
    [PageDefinition(PageType.Dialog, "CM02800")]
    public class CM02800 : Form, IPage
    {
        /// <summary>
        /// Users cannot add or delete rows, so the row count and order always match the candidates
        /// list.
        /// </summary>
        private readonly DataGridView gridList = new DataGridView
        {
            Location = new Point(12, 12), Size = new Size(560, 360), AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        /// <summary>
        /// Kept in the sorted order used to build the grid rows. OnClickButtonOk reads the checkbox
        /// of row i for candidates[i].
        /// </summary>
        private readonly List<Candidate> candidates = new List<Candidate>();
        /// <summary>
        /// Stored when the dialog opens so the OK handler can read and write LIST. It is null
        /// before the Opened event.
        /// </summary>
        private SharedData sharedData;
        /// <summary>
        /// Either 3 or 5. It sets how many leading attempts each Candidate counts and which TOP8
        /// field set SetSelection writes.
        /// </summary>
        private int attempts;

        public CM02800()
        {
            // Column 0 is the only editable column; the OK handler reads its value through
            // Cells[0].
            this.gridList.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "選出", FillWeight = 40 });
            foreach (string header in new[] { "順位", "ナンバー", "競技者名", "最高記録" })
            {
                this.gridList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = header, ReadOnly = true });
            }
            Button buttonOk = new Button { Text = "OK", Location = new Point(400, 384), Size = new Size(80, 28) };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(492, 384), Size = new Size(80, 28) };
            // The OK button has no DialogResult, so this handler runs and sets DialogResult itself
            // only after LIST has been updated.
            buttonOk.Click += this.OnClickButtonOk;
            this.Controls.AddRange(new Control[] { this.gridList, buttonOk, buttonCancel });
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(584, 424);
            this.Font = new Font("MS UI Gothic", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.PageName;
        }

        public string PageId
        {
            get { return "CM02800"; }
        }

        public string PageName
        {
            get { return "TOP8選出"; }
        }

        public Control Control
        {
            get { return this; }
        }

        public void OnPageChanged(PageChangedEventArgs e)
        {
            // Only the Opened event loads data; any other page event leaves the grid and
            // candidates as they are.
            if (e.OccurredEvent != PageHostEvent.Opened)
            {
                return;
            }
            this.sharedData = e.SharedData;
            SharedValues values = e.SharedData.Volatilly;
            List<CM02300DataUnit> list = (List<CM02300DataUnit>)values["LIST"];
            // MODE 0 gives 3 attempts; any other MODE value gives 5.
            this.attempts = Convert.ToInt32(values["MODE"]) == 0 ? 3 : 5;
            // The wind is appended to the mark only when the event kind equals the JumpOfLength
            // code.
            bool wind = Convert.ToInt32(values["SYUMOKUKUBUN"]) == AthleticEventMap.GetValue("JumpOfLength").Code;
            int kirokukubun = Convert.ToInt32(values["KIROKUKUBUN"]);
            int absence = GenericCodeMap.GroupOf("Attendance")["Absence"].Code;

            // 出場している (5回目のときは 3回目の TOP8 の) 競技者を、最高記録、次の記録 ... の順に並べる
            this.candidates.Clear();
            foreach (CM02300DataUnit unit in list)
            {
                // Absent athletes are skipped. In 5 mode only units that already have a nonzero
                // TOP8SIGIJYUN3 take part. Athletes with no valid mark are still added, with Best
                // null.
                if (unit.SYUKKETU != absence && (this.attempts == 3 || unit.TOP8SIGIJYUN3 != 0))
                {
                    this.candidates.Add(new Candidate(unit, this.attempts));
                }
            }
            // Better candidates come first; full ties are ordered by ascending LANE.
            this.candidates.Sort((x, y) => x.CompareTo(y) != 0 ? x.CompareTo(y) : x.Unit.LANE - y.Unit.LANE);
            for (int i = 0; i < this.candidates.Count; i++)
            {
                // Equal candidates share the earlier rank, so marks 7.50, 7.50 and 7.20 give ranks
                // 1, 1 and 3. A tie needs every counted mark to be equal, not just the best one.
                this.candidates[i].Rank = i > 0 && this.candidates[i].CompareTo(this.candidates[i - 1]) == 0 ? this.candidates[i - 1].Rank : i + 1;
            }

            this.gridList.Rows.Clear();
            foreach (Candidate candidate in this.candidates)
            {
                // Without a valid mark the cell is empty. Otherwise the best KIROKU is formatted
                // with KIROKUKUBUN and, for the jump, followed by a space and the wind.
                string mark = candidate.Best == null ? string.Empty
                    : RecordConverter.ConvertToString(kirokukubun, 0, candidate.Best.KIROKU) + (wind ? " " + candidate.Best.KAZE : string.Empty);
                // The row starts checked when a mark exists and rank ≤ 8, so ties at 8th are all
                // checked. Ranks 7, 7, 7 check all three, which can make more than eight rows
                // checked.
                this.gridList.Rows.Add(candidate.Best != null && candidate.Rank <= 8, candidate.Best == null ? string.Empty : candidate.Rank.ToString(),
                    candidate.Unit.NUMBER1 + candidate.Unit.NUMBER2, candidate.Unit.KYOGISYAMEI, mark);
            }
        }

        private void OnClickButtonOk(object sender, EventArgs e)
        {
            // Commits an in-progress checkbox edit so that Cells[0].Value reflects the last click.
            this.gridList.EndEdit();
            List<CM02300DataUnit> list = (List<CM02300DataUnit>)this.sharedData.Volatilly["LIST"];
            foreach (CM02300DataUnit unit in list)
            {
                // Every unit is first reset to order 0, mark 0 and empty wind, so unchecked
                // athletes lose any earlier selection.
                this.SetSelection(unit, 0, null);
            }
            // 順位の低い人から試技順 1、2 ... (同じ順位はレーン順)
            List<Candidate> selected = this.candidates.Where((c, i) => Convert.ToBoolean(this.gridList.Rows[i].Cells[0].Value)).ToList();
            // The list was best-first, so reversing it gives the lowest ranked the first order.
            // Checked ranks 1, 2, 3 get orders 3, 2, 1. Among full ties the higher LANE now comes
            // first.
            selected.Reverse();
            for (int i = 0; i < selected.Count; i++)
            {
                // If a row without a mark was checked, Best is null, so the stored mark is 0 and
                // the wind is empty.
                this.SetSelection(selected[i].Unit, i + 1, selected[i].Best);
            }
            this.sharedData.Volatilly.SetValue("LIST", list);
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void SetSelection(CM02300DataUnit unit, int order, CM02300DataUnitSub best)
        {
            // Writes to the TOP8*3 fields when attempts is 3, otherwise to the TOP8*5 fields.
            if (this.attempts == 3)
            {
                unit.TOP8SIGIJYUN3 = order;
                unit.TOP8KIROKU3 = best == null ? 0 : best.KIROKU;
                unit.TOP8KAZE3 = best == null ? string.Empty : best.KAZE;
            }
            else
            {
                unit.TOP8SIGIJYUN5 = order;
                unit.TOP8KIROKU5 = best == null ? 0 : best.KIROKU;
                unit.TOP8KAZE5 = best == null ? string.Empty : best.KAZE;
            }
        }

        /// <summary>
        /// 選出の候補: 競技者と、最初の n 本の記録 (よい順)
        /// </summary>
        private class Candidate
        {
            /// <summary>
            /// Positive KIROKU values from the counted attempts, highest first; zero and negative
            /// entries are dropped.
            /// </summary>
            private readonly List<CM02300DataUnitSub> marks;

            public Candidate(CM02300DataUnit unit, int attempts)
            {
                this.Unit = unit;
                // Take comes before Where, so only the first n entries of SIGILIST count. With n =
                // 3 and marks 7.10, fail, 7.30, 7.40, the kept list is 7.30, 7.10.
                this.marks = unit.SIGILIST.Take(attempts).Where(s => s.KIROKU > 0).OrderByDescending(s => s.KIROKU).ToList();
            }

            public CM02300DataUnit Unit { get; private set; }

            public int Rank { get; set; }

            public CM02300DataUnitSub Best
            {
                // Null when none of the counted attempts has a positive mark.
                get { return this.marks.Count > 0 ? this.marks[0] : null; }
            }

            /// <summary>
            /// よい方が先 (最高記録、次の記録 ... の順に比べる)
            /// </summary>
            public int CompareTo(Candidate other)
            {
                // Compares the best marks, then the second best, and so on, treating a missing
                // mark as 0. For [7.50, 7.20] against [7.50], 7.20 beats 0, so the first candidate
                // sorts ahead.
                for (int i = 0; i < Math.Max(this.marks.Count, other.marks.Count); i++)
                {
                    decimal x = i < this.marks.Count ? this.marks[i].KIROKU : 0;
                    decimal y = i < other.marks.Count ? other.marks[i].KIROKU : 0;
                    if (x != y)
                    {
                        // Returns a negative value when this candidate's mark is larger, so an
                        // ascending sort puts the better candidate first.
                        return y.CompareTo(x);
                    }
                }
                // Zero means a full tie, which includes two candidates that both have no marks.
                return 0;
            }
        }
    }
}
