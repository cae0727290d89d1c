/*
 * This is the condition tab. InitializeData reloads the competition's condition records into one
 * grid and puts the current cell on the last row. Key presses in the grid go up to the owning form
 * through FunctionKeyDownEvent.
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
    /// 電光掲示盤表示の「コンディション情報」タブ: 大会のコンディション (TBL_CONDITION) の一覧。
    /// 選んだ行 (初めは最新) を送信・プレビューする (種別 16: 見出しの項目 901～ が列 0～)。
    /// (プレビューのダイアログ MiteVio.DRADEBEX.MN01902.MN01902 とは別のクラス)
    /// </summary>
    public class MN01902 : UserControl
    {
        public DataGridView ConditionDGV;

        public event MN01902FunctionKeyDownEventHandleer FunctionKeyDownEvent;

        public MN01902()
        {
            // Arguments come in name and header pairs, ten in all. Their order sets the column
            // indexes, so it must match the value order in Rows.Add below.
            this.ConditionDGV = TabGrids.Create("ConditionDGV", new Rectangle(8, 8, 960, 585),
                "HIDUKE", "日付", "JIKOKU", "時刻", "TENKI", "天気", "KION", "気温", "SITUDO", "湿度",
                "FUKO", "風向", "FUSOKU", "風速", "KIATU", "気圧", "WBGT", "WBGT", "BASYO", "場所");
            // The handler is checked on each key press, so a key pressed before any subscriber is
            // attached is simply dropped.
            this.ConditionDGV.KeyDown += (sender, e) =>
            {
                if (this.FunctionKeyDownEvent != null)
                {
                    this.FunctionKeyDownEvent(sender, e);
                }
            };
            this.Controls.Add(this.ConditionDGV);
        }

        /// <summary>
        /// 大会のコンディションを読み直し、最新の行を選ぶ
        /// </summary>
        public void InitializeData()
        {
            try
            {
                this.ConditionDGV.Rows.Clear();
                SQL_SELa401 conditions = PrintForCondition.ExecuteSQL_SELa401(new SQL_SELa401Parameters { TAIKAINO = CompetitionBundler.Current.Number });
                foreach (SQL_SELa401Unit unit in conditions)
                {
                    // Numeric values go through TabGrids.Number, and text values are added
                    // unchanged.
                    this.ConditionDGV.Rows.Add(unit.HIDUKE, unit.JIKOKU, unit.TENKI, TabGrids.Number(unit.KION), TabGrids.Number(unit.SITUDO),
                        unit.FUKO, TabGrids.Number(unit.FUSOKU), TabGrids.Number(unit.KIATU), TabGrids.Number(unit.WBGT), unit.BASYO);
                }
                if (this.ConditionDGV.Rows.Count > 0)
                {
                    // The last added row gets the current cell, on column 0. When there are no
                    // rows, no cell is made current.
                    this.ConditionDGV.CurrentCell = this.ConditionDGV[0, this.ConditionDGV.Rows.Count - 1];
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only. The grid may then be empty or only partly filled.
                LogSender.SendTraceLog(TraceType.Error, ex);
            }
        }
    }
}
