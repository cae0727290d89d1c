/*
 * Reads GATTAIFLG for one KYOGINO of one TAIKAINO from TBL_KYOGI, run through
 * Display.ExecuteSQL_SEL112f.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の合体フラグ (2 は合体した競技)
    /// </summary>
    public class SQL_SEL112f : QueryEvaluator<SQL_SEL112fParameters, SQL_SEL112fUnit>
    {
        public SQL_SEL112f()
        {
        }

        public SQL_SEL112f(SQL_SEL112fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only GATTAIFLG is selected. An unmatched TAIKAINO and KYOGINO pair returns no
                // rows rather than a 0 flag, so a caller sees an empty result.
                return "select GATTAIFLG from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL112fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL112fUnit
    {
        public int GATTAIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL112f ExecuteSQL_SEL112f(SQL_SEL112fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL112f(parameters));
        }
    }
}
