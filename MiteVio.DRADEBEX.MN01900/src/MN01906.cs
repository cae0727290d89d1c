/*
 * Shows the team-contest tab: the competition's contests on the left and the per-affiliation
 * totals for the selected contest on the right. It follows the same pattern as the mixed-total
 * tab. The filling flag silences ShowTotals while ReloadDisp rewrites the contest list, and the
 * old row index is reselected within range. ShowTotals then queries by the hidden TAIKOSENNO cell
 * of the current row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 電光掲示盤表示の「対抗戦集計」タブ: 大会の対抗戦 (TBL_TAIKOU) と、選んだ対抗戦の所属ごとの順位と得点
    /// (TBL_TAIKOU_SYUKEI)。送信・プレビューは種別 14 (見出しの項目 701～ が対抗戦の一覧の列、明細が所属)。
    /// </summary>
    public class MN01906 : UserControl
    {
        public DataGridView KyogiDGV;
        public DataGridView TaikoDGV;
        /// <summary>
        /// Set only during ReloadDisp's rewrite of KyogiDGV, so that cell changes raised by
        /// Rows.Clear and Rows.Add do not query totals for a partial list.
        /// </summary>
        private bool filling;

        public event MN01906FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        public MN01906()
        {
            this.KyogiDGV = TabGrids.Create("KyogiDGV", new Rectangle(8, 28, 300, 560), "SYUKEIMEI", "対抗戦", "TAIKOSENNO", null);
            this.TaikoDGV = TabGrids.Create("TaikoDGV", new Rectangle(316, 28, 650, 560),
                "JYUNI", "順位", "TOKUTEN", "得点\n参加得点", "SYOZOKUMEI", "チーム", "SYOZOKUTIMEI", "所属地", "BONUS", "ボーナス",
                "SYOZOKUNO", null, "SYOZOKUTINO", null);
            this.KyogiDGV.CurrentCellChanged += (sender, e) => this.ShowTotals();
            foreach (DataGridView grid in new[] { this.KyogiDGV, this.TaikoDGV })
            {
                grid.KeyDown += (sender, e) =>
                {
                    if (this.FunctionKeyDownEvent != null)
                    {
                        this.FunctionKeyDownEvent(sender, e);
                    }
                };
            }
            this.Controls.Add(TabGrids.Caption("対抗戦", 8, 8));
            this.Controls.Add(TabGrids.Caption("集計", 316, 8));
            this.Controls.AddRange(new Control[] { this.KyogiDGV, this.TaikoDGV });
        }

        public void InitializeData()
        {
            this.ReloadDisp();
        }

        /// <summary>
        /// 対抗戦の一覧を読み直し、選んでいた対抗戦 (なければ最初) の集計を出す
        /// </summary>
        public void ReloadDisp()
        {
            try
            {
                // Reuses the earlier row index after the reload, clamped to the last row when
                // fewer contests come back.
                int selected = this.KyogiDGV.CurrentRow == null ? 0 : this.KyogiDGV.CurrentRow.Index;
                this.filling = true;
                this.KyogiDGV.Rows.Clear();
                foreach (SQL_SEL1119Unit unit in Display.ExecuteSQL_SEL1119(new SQL_SEL1119Parameters { TAIKAINO = CompetitionBundler.Current.Number }))
                {
                    this.KyogiDGV.Rows.Add(unit.SYUKEIMEI, unit.TAIKOSENNO);
                }
                this.filling = false;
                if (this.KyogiDGV.Rows.Count > 0)
                {
                    this.KyogiDGV.CurrentCell = this.KyogiDGV[0, Math.Min(selected, this.KyogiDGV.Rows.Count - 1)];
                }
                // The explicit refresh covers an empty list, where no cell is set and ShowTotals
                // only clears the totals grid.
                this.ShowTotals();
            }
            catch (Exception ex)
            {
                // Clears the flag on failure; otherwise every later selection change would be
                // ignored.
                this.filling = false;
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }

        /// <summary>
        /// 選んでいる対抗戦の所属ごとの集計 (所属地のない所属の所属地番号は int.MinValue)
        /// </summary>
        private void ShowTotals()
        {
            if (this.filling)
            {
                return;
            }
            this.TaikoDGV.Rows.Clear();
            if (this.KyogiDGV.CurrentRow == null)
            {
                return;
            }
            SQL_SEL111aParameters parameters = new SQL_SEL111aParameters
            {
                TAIKAINO = CompetitionBundler.Current.Number,
                TAIKOSENNO = Convert.ToInt32(this.KyogiDGV.CurrentRow.Cells["TAIKOSENNO"].Value)
            };
            foreach (SQL_SEL111aUnit unit in Display.ExecuteSQL_SEL111a(parameters))
            {
                // Points and participation points share one cell on two lines. TabGrids.Number
                // blanks any value equal to decimal.MinValue, and a JYUNI of 0 or less is shown
                // blank. SYOZOKUNO and SYOZOKUTINO go to hidden columns.
                this.TaikoDGV.Rows.Add(unit.JYUNI > 0 ? unit.JYUNI.ToString() : string.Empty,
                    TabGrids.Number(unit.TOKUTEN) + "\n" + TabGrids.Number(unit.SANKATOKUTEN), unit.SYOZOKUMEI, unit.SYOZOKUTIMEI,
                    TabGrids.Number(unit.BONUS), unit.SYOZOKUNO, unit.SYOZOKUTINO);
            }
        }
    }
}
