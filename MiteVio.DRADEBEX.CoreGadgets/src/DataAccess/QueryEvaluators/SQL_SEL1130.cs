/*
 * Lists every TBL_LAYOUTNAME row for one DENKONO, with its name, colours, ULFLG, HEADCNT, RECCNT
 * and MULTILINE values. Rows are sorted by SYUBETUNO and then LAYOUTNO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 電光掲示盤 (DENKONO) のレイアウト名 (種別・レイアウト番号の順)
    /// </summary>
    public class SQL_SEL1130 : QueryEvaluator<SQL_SEL1130Parameters, SQL_SEL1130Unit>
    {
        public SQL_SEL1130()
        {
        }

        public SQL_SEL1130(SQL_SEL1130Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The sort groups layouts by SYUBETUNO. Each SYUBETUNO and LAYOUTNO pair read
                // here, together with the same DENKONO, is the key that SQL_SEL1131 takes to read
                // that layout's items.
                return "select SYUBETUNO, LAYOUTNO, LAYOUTMEI, BGCOLOR, FGCOLOR, ULFLG, ULCOLOR, HEADCNT, RECCNT, MULTILINE"
                    + " from TBL_LAYOUTNAME where DENKONO = @DENKONO"
                    + " order by SYUBETUNO, LAYOUTNO";
            }
        }
    }

    public class SQL_SEL1130Parameters
    {
        public int DENKONO { get; set; }
    }

    public class SQL_SEL1130Unit
    {
        public int SYUBETUNO { get; set; }
        public int LAYOUTNO { get; set; }
        public string LAYOUTMEI { get; set; }
        /// <summary>
        /// Colours are carried as the int values the columns hold; this class does no conversion.
        /// </summary>
        public int BGCOLOR { get; set; }
        public int FGCOLOR { get; set; }
        public int ULFLG { get; set; }
        public int ULCOLOR { get; set; }
        public int HEADCNT { get; set; }
        public int RECCNT { get; set; }
        public int MULTILINE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1130 ExecuteSQL_SEL1130(SQL_SEL1130Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1130(parameters));
        }
    }
}
