/*
 * Holds the layout names of one board. Set DENKONO, then call GetLayoutName: it clears the list
 * and refills it with one TLayoutName per row that Display.ExecuteSQL_SEL1130 returns for that
 * number, copying each column by name. Items and Get both read that one list, so they see nothing
 * before the first reload and only the latest reload afterwards.
 */
using System.Collections.Generic;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UM00100
{
    /// <summary>
    /// 電光掲示盤 (DENKONO) のレイアウト名の一覧 (TBL_LAYOUTNAME)
    /// </summary>
    public class TtblLayoutName
    {
        /// <summary>
        /// Readonly and handed out as is by Items, so a caller holding the list sees each reload in
        /// place rather than getting a new list.
        /// </summary>
        private readonly List<TLayoutName> items = new List<TLayoutName>();

        public int DENKONO { get; set; }

        public List<TLayoutName> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Indexes the list directly, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException; before the first reload every index does.
        /// </summary>
        public TLayoutName Get(int index)
        {
            return this.items[index];
        }

        /// <summary>
        /// DENKONO のレイアウト名を読み直す
        /// </summary>
        public void GetLayoutName()
        {
            // Clearing first makes a reload replace the rows rather than add to them. If the query
            // throws, the list is left empty or partly filled.
            this.items.Clear();
            foreach (SQL_SEL1130Unit unit in Display.ExecuteSQL_SEL1130(new SQL_SEL1130Parameters { DENKONO = this.DENKONO }))
            {
                this.items.Add(new TLayoutName
                {
                    SYUBETUNO = unit.SYUBETUNO,
                    LAYOUTNO = unit.LAYOUTNO,
                    LAYOUTMEI = unit.LAYOUTMEI,
                    BGCOLOR = unit.BGCOLOR,
                    FGCOLOR = unit.FGCOLOR,
                    ULFLG = unit.ULFLG,
                    ULCOLOR = unit.ULCOLOR,
                    HEADCNT = unit.HEADCNT,
                    RECCNT = unit.RECCNT,
                    MULTILINE = unit.MULTILINE
                });
            }
        }
    }

    /// <summary>
    /// レイアウト名: 種別、番号、見出しの行数 (HEADCNT)、明細の行数 (RECCNT)、明細の段組み (MULTILINE)、下線と色
    /// </summary>
    public class TLayoutName
    {
        public int SYUBETUNO { get; set; }

        public int LAYOUTNO { get; set; }

        public string LAYOUTMEI { get; set; }

        public int BGCOLOR { get; set; }

        public int FGCOLOR { get; set; }

        public int ULFLG { get; set; }

        public int ULCOLOR { get; set; }

        public int HEADCNT { get; set; }

        public int RECCNT { get; set; }

        public int MULTILINE { get; set; }
    }
}
