/*
 * Reads the items of one layout, chosen by DENKONO, SYUBETUNO and LAYOUTNO, from TBL_LAYOUT. Each
 * item comes with its position, width, alignment, format, flag, colour and font settings, and
 * Display.ExecuteSQL_SEL1131 runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 電光掲示盤のレイアウト (DENKONO、SYUBETUNO、LAYOUTNO) の項目 (行・桁の順)
    /// </summary>
    public class SQL_SEL1131 : QueryEvaluator<SQL_SEL1131Parameters, SQL_SEL1131Unit>
    {
        public SQL_SEL1131()
        {
        }

        public SQL_SEL1131(SQL_SEL1131Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Items come row by row and, within a row, by ascending KOMOKU_COL. KOMOKUNO only
                // decides the order of items that share both row and column. Example: items at
                // (row 1, col 5), (row 1, col 2) and (row 0, col 9) return as (0,9), (1,2), (1,5).
                return "select KOMOKUNO, KOMOKUMEI, KOMOKU_ROW, KOMOKU_COL, KOMOKU_WIDTH, KOMOKU_ALIGN, KOMOKU_FMT, KOMOKU_FLG,"
                    + " KOMOKU_COLOR, KOMOKU_FONT, KOMOKU_FONTSIZE, KOMOKU_FONTSTYLE"
                    + " from TBL_LAYOUT where DENKONO = @DENKONO and SYUBETUNO = @SYUBETUNO and LAYOUTNO = @LAYOUTNO"
                    + " order by KOMOKU_ROW, KOMOKU_COL, KOMOKUNO";
            }
        }
    }

    public class SQL_SEL1131Parameters
    {
        public int DENKONO { get; set; }
        public int SYUBETUNO { get; set; }
        public int LAYOUTNO { get; set; }
    }

    public class SQL_SEL1131Unit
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
        /// <summary>
        /// Declared decimal, unlike the other numeric item fields, so a fractional size such as
        /// 10.5 can be held.
        /// </summary>
        public decimal KOMOKU_FONTSIZE { get; set; }
        public int KOMOKU_FONTSTYLE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1131 ExecuteSQL_SEL1131(SQL_SEL1131Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1131(parameters));
        }
    }
}
