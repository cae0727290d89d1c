/*
 * Loads one display board layout from the database, chosen by the DENKONO, SYUBETUNO and LAYOUTNO
 * properties. GetLayout first fills the item list from SEL1131, replacing null texts and missing
 * sizes. It then scans every layout of the board from SEL1130 and copies the name and display
 * settings of the matching one. Items are read back by index through Get and Count.
 */
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UM00100
{
    /// <summary>
    /// 電光掲示盤のレイアウト (DENKONO、SYUBETUNO、LAYOUTNO) の項目 (TBL_LAYOUT) とレイアウト名の設定
    /// </summary>
    public class TtblLayout
    {
        /// <summary>
        /// Filled only by GetLayout, in the order SEL1131 returns its rows.
        /// </summary>
        private readonly List<TLayout> items = new List<TLayout>();

        public int DENKONO { get; set; }

        public int SYUBETUNO { get; set; }

        public int LAYOUTNO { get; set; }

        public string LAYOUTMEI { get; set; }

        public int BGCOLOR { get; set; }

        public int FGCOLOR { get; set; }

        public int HEADCNT { get; set; }

        public int RECCNT { get; set; }

        public int MULTILINE { get; set; }

        public int ULFLG { get; set; }

        public int ULCOLOR { get; set; }

        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// 項目 (行・桁の順)
        /// </summary>
        public TLayout Get(int index)
        {
            // The index runs from 0 to Count - 1; outside that range List throws
            // ArgumentOutOfRangeException.
            return this.items[index];
        }

        public void Clear()
        {
            // Only the items are removed; the key and layout setting properties keep their values.
            this.items.Clear();
        }

        /// <summary>
        /// DENKONO、SYUBETUNO、LAYOUTNO のレイアウトの項目とレイアウト名の設定を読む
        /// </summary>
        public void GetLayout()
        {
            // Cleared first, so repeated calls replace the items rather than add to them.
            this.items.Clear();
            // The three key properties must be set before calling; any left unset are queried as
            // 0.
            SQL_SEL1131Parameters parameters = new SQL_SEL1131Parameters { DENKONO = this.DENKONO, SYUBETUNO = this.SYUBETUNO, LAYOUTNO = this.LAYOUTNO };
            foreach (SQL_SEL1131Unit unit in Display.ExecuteSQL_SEL1131(parameters))
            {
                // Null texts become empty strings. A font size of decimal.MinValue becomes 0, and
                // other sizes are cast to float.
                this.items.Add(new TLayout
                {
                    KOMOKUNO = unit.KOMOKUNO,
                    KOMOKUMEI = unit.KOMOKUMEI ?? string.Empty,
                    KOMOKU_ROW = unit.KOMOKU_ROW,
                    KOMOKU_COL = unit.KOMOKU_COL,
                    KOMOKU_WIDTH = unit.KOMOKU_WIDTH,
                    KOMOKU_ALIGN = unit.KOMOKU_ALIGN,
                    KOMOKU_FMT = unit.KOMOKU_FMT ?? string.Empty,
                    KOMOKU_FLG = unit.KOMOKU_FLG,
                    KOMOKU_COLOR = unit.KOMOKU_COLOR,
                    KOMOKU_FONT = unit.KOMOKU_FONT ?? string.Empty,
                    KOMOKU_FONTSIZE = unit.KOMOKU_FONTSIZE == decimal.MinValue ? 0 : (float)unit.KOMOKU_FONTSIZE,
                    KOMOKU_FONTSTYLE = unit.KOMOKU_FONTSTYLE
                });
            }
            foreach (SQL_SEL1130Unit name in Display.ExecuteSQL_SEL1130(new SQL_SEL1130Parameters { DENKONO = this.DENKONO }))
            {
                // Filtered here because the query is keyed only by board. If several rows match,
                // the last one's settings stay. If none match, the properties keep their earlier
                // values, even those from a previous layout.
                if (name.SYUBETUNO == this.SYUBETUNO && name.LAYOUTNO == this.LAYOUTNO)
                {
                    this.LAYOUTMEI = name.LAYOUTMEI;
                    this.BGCOLOR = name.BGCOLOR;
                    this.FGCOLOR = name.FGCOLOR;
                    this.HEADCNT = name.HEADCNT;
                    this.RECCNT = name.RECCNT;
                    this.MULTILINE = name.MULTILINE;
                    this.ULFLG = name.ULFLG;
                    this.ULCOLOR = name.ULCOLOR;
                }
            }
        }
    }

    /// <summary>
    /// レイアウトの項目: 項目番号 (KOMOKUNO の百の位で見出し・見出しの列・明細を分ける)、名前 (見出しは表示する文字)、
    /// 行と桁 (1 から)、幅、寄せ (0 左)、書式 (%% に値)、表示するか、色 (パレットの番号)、フォント
    /// </summary>
    public class TLayout
    {
        public int KOMOKUNO { get; set; }

        public string KOMOKUMEI { get; set; }

        public int KOMOKU_ROW { get; set; }

        public int KOMOKU_COL { get; set; }

        public int KOMOKU_WIDTH { get; set; }

        public int KOMOKU_ALIGN { get; set; }

        public string KOMOKU_FMT { get; set; }

        public int KOMOKU_FLG { get; set; }

        public int KOMOKU_COLOR { get; set; }

        public string KOMOKU_FONT { get; set; }

        public float KOMOKU_FONTSIZE { get; set; }

        public int KOMOKU_FONTSTYLE { get; set; }
    }
}
