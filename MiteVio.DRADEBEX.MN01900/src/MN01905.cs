/*
 * Shows the mixed-total tab: a list of events on the left and, for the selected event, its
 * athletes' ranks and points and its all-time records. The constructor builds the three grids and
 * refreshes the right-hand panes whenever the event list's current cell changes. It also forwards
 * KeyDown from every grid to FunctionKeyDownEvent. ReloadDisp refills the event list for the
 * current competition, and the filling flag stops ShowEvent from running on a half-built list.
 * ShowEvent reads the hidden KYOGINO and KIROKUKUBUN cells of the selected row to query both
 * panes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 電光掲示盤表示の「混成集計」タブ: 総合 (TBL_KONSEI_SYUKEI) のある混成競技、選んだ競技の競技者の順位と得点、
    /// その競技の歴代記録。送信・プレビューは種別 13 (見出しの項目 401～ が競技の一覧の列、明細が競技者)。
    /// </summary>
    public class MN01905 : UserControl
    {
        public DataGridView KyogiDGV;
        public DataGridView KyogisyaDGV;
        public DataGridView RekidaiDGV;
        /// <summary>
        /// True only while ReloadDisp rewrites the event list. Rows.Clear and Rows.Add can change
        /// the current cell, and ShowEvent ignores those changes until the list is complete.
        /// </summary>
        private bool filling;

        public event MN01905FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        public MN01905()
        {
            this.KyogiDGV = TabGrids.Create("KyogiDGV", new Rectangle(8, 28, 300, 560), "KYOGIMEI", "競技", "KYOGINO", null, "KIROKUKUBUN", null);
            this.KyogisyaDGV = TabGrids.Create("KyogisyaDGV", new Rectangle(316, 28, 650, 360),
                "KYOGISYANO", null, "JYUNI", "順位", "NUMBER", "ﾅﾝﾊﾞｰ", "NAME", "ｶﾅ\n競技者名", "SYOZOKU", "所属\n所属地", "TOKUTEN", "得点", "COMMENT", "ｺﾒﾝﾄ");
            this.RekidaiDGV = TabGrids.Create("RekidaiDGV", new Rectangle(316, 418, 650, 170),
                "SYUBETU", "種別", "SENSYUMEI", "選手名", "R_KIROKU", "記録", "HIDUKE", "日付", "SYUBETUNO", null);
            this.KyogiDGV.CurrentCellChanged += (sender, e) => this.ShowEvent();
            foreach (DataGridView grid in new[] { this.KyogiDGV, this.KyogisyaDGV, this.RekidaiDGV })
            {
                grid.KeyDown += (sender, e) =>
                {
                    if (this.FunctionKeyDownEvent != null)
                    {
                        this.FunctionKeyDownEvent(sender, e);
                    }
                };
            }
            this.Controls.Add(TabGrids.Caption("混成競技", 8, 8));
            this.Controls.Add(TabGrids.Caption("総合成績", 316, 8));
            this.Controls.Add(TabGrids.Caption("歴代記録", 316, 398));
            this.Controls.AddRange(new Control[] { this.KyogiDGV, this.KyogisyaDGV, this.RekidaiDGV });
        }

        public void InitializeData()
        {
            this.ReloadDisp();
        }

        /// <summary>
        /// 混成競技の一覧を読み直し、選んでいた競技 (なければ最初) の成績を出す
        /// </summary>
        public void ReloadDisp()
        {
            try
            {
                // Remembers the row position rather than the event, so after a reload the same
                // index is reselected even if the list order changed.
                int selected = this.KyogiDGV.CurrentRow == null ? 0 : this.KyogiDGV.CurrentRow.Index;
                this.filling = true;
                this.KyogiDGV.Rows.Clear();
                foreach (SQL_SEL1118Unit unit in Display.ExecuteSQL_SEL1118(new SQL_SEL1118Parameters { TAIKAINO = CompetitionBundler.Current.Number }))
                {
                    this.KyogiDGV.Rows.Add(unit.KYOGIMEI, unit.KYOGINO, unit.KIROKUKUBUN);
                }
                this.filling = false;
                if (this.KyogiDGV.Rows.Count > 0)
                {
                    // Clamps the old index to the new list: with row 5 selected and 3 events
                    // returned, Math.Min(5, 2) picks the last row.
                    this.KyogiDGV.CurrentCell = this.KyogiDGV[0, Math.Min(selected, this.KyogiDGV.Rows.Count - 1)];
                }
                // Called explicitly because no cell change may fire, for example when the list
                // comes back empty. ShowEvent then clears both panes and stops at the null
                // CurrentRow.
                this.ShowEvent();
            }
            catch (Exception ex)
            {
                // Resets the flag so that a failed load does not leave ShowEvent silenced for
                // later selections.
                this.filling = false;
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 選んでいる混成競技の競技者と歴代記録
        /// </summary>
        private void ShowEvent()
        {
            if (this.filling)
            {
                return;
            }
            this.KyogisyaDGV.Rows.Clear();
            this.RekidaiDGV.Rows.Clear();
            if (this.KyogiDGV.CurrentRow == null)
            {
                return;
            }
            int taikaino = CompetitionBundler.Current.Number;
            int kyogino = Convert.ToInt32(this.KyogiDGV.CurrentRow.Cells["KYOGINO"].Value);
            int kirokukubun = Convert.ToInt32(this.KyogiDGV.CurrentRow.Cells["KIROKUKUBUN"].Value);
            // Maps comment numbers to their short text; a repeated COMMENTNO keeps the last row's
            // text.
            Dictionary<int, string> comments = new Dictionary<int, string>();
            foreach (SQL_SEL1121Unit comment in Display.ExecuteSQL_SEL1121())
            {
                comments[comment.COMMENTNO] = comment.COMMENTRYAKU;
            }
            foreach (SQL_SEL1205Unit unit in MixedTotal.ExecuteSQL_SEL1205(new SQL_SEL1205Parameters { TAIKAINO = taikaino, KYOGINO = kyogino }))
            {
                List<string> ryaku = new List<string>();
                // RCOMMENT holds comma-separated comment numbers. Empty pieces, non-numbers and
                // unknown numbers are dropped, so "3,,x,7" with only 3 known shows just that one
                // abbreviation.
                foreach (string no in (unit.RCOMMENT ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int commentNo;
                    if (int.TryParse(no, out commentNo) && comments.ContainsKey(commentNo))
                    {
                        ryaku.Add(comments[commentNo]);
                    }
                }
                // A JYUNI of 0 or less, and int.MinValue for NUMBER2 or TOKUTEN, mean no value and
                // show as empty. Names and affiliations are joined with a newline so the wrapping
                // grid shows them on two lines.
                this.KyogisyaDGV.Rows.Add(unit.KYOGISYANO, unit.JYUNI > 0 ? unit.JYUNI.ToString() : string.Empty,
                    (unit.NUMBER1 ?? string.Empty) + (unit.NUMBER2 == int.MinValue ? string.Empty : unit.NUMBER2.ToString()),
                    unit.KYOGISYAKANA + "\n" + unit.KYOGISYAMEI, unit.SYOZOKUMEI + "\n" + unit.KOJINSYOZOKUTIMEI,
                    unit.TOKUTEN == int.MinValue ? string.Empty : unit.TOKUTEN.ToString(), string.Join(",", ryaku));
            }
            // Passes SABUNO 0 for every event. Each record is formatted with the selected event's
            // KIROKUKUBUN and the record's own SOKUTEI.
            foreach (SQL_SEL1117Unit record in Display.ExecuteSQL_SEL1117(new SQL_SEL1117Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SABUNO = 0 }))
            {
                this.RekidaiDGV.Rows.Add(record.COMMENTRYAKU, record.SENSYUMEI, new EventRecord(record.KIROKU).ToString(kirokukubun, record.SOKUTEI), record.HIDUKE);
            }
        }
    }
}
