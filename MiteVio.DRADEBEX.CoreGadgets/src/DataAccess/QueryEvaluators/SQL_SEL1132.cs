/*
 * Lists every TBL_FREELAYOUT row for one DENKONO, ordered by LAYOUTNO, with its name, background
 * colour and BODY_ text.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 電光掲示盤 (DENKONO) のフリーレイアウト (レイアウト番号の順)
    /// </summary>
    public class SQL_SEL1132 : QueryEvaluator<SQL_SEL1132Parameters, SQL_SEL1132Unit>
    {
        public SQL_SEL1132()
        {
        }

        public SQL_SEL1132(SQL_SEL1132Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_SEL1130 there is no SYUBETUNO here, so free layouts are told apart
                // within a DENKONO by LAYOUTNO alone.
                return "select LAYOUTNO, LAYOUTMEI, BGCOLOR, BODY_ from TBL_FREELAYOUT where DENKONO = @DENKONO order by LAYOUTNO";
            }
        }
    }

    public class SQL_SEL1132Parameters
    {
        public int DENKONO { get; set; }
    }

    public class SQL_SEL1132Unit
    {
        public int LAYOUTNO { get; set; }
        public string LAYOUTMEI { get; set; }
        public int BGCOLOR { get; set; }
        /// <summary>
        /// Holds the whole BODY_ column as one string; nothing here parses it.
        /// </summary>
        public string BODY_ { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1132 ExecuteSQL_SEL1132(SQL_SEL1132Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1132(parameters));
        }
    }
}
