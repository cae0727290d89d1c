/*
 * Reads KYOGINO, KYOGIMEI and KYOGIMEI_E from TBL_KYOGI for one TAIKAINO and KYOGINO pair. The
 * evaluator holds inline SQL, with a two-value parameter class and a three-field unit class.
 * PrintForMixedTotal.ExecuteSQL_SELa801 builds the evaluator and returns the result of
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の競技名 (日本語、英語)
    /// </summary>
    public class SQL_SELa801 : QueryEvaluator<SQL_SELa801Parameters, SQL_SELa801Unit>
    {
        public SQL_SELa801()
        {
        }

        public SQL_SELa801(SQL_SELa801Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both keys are equality filters, so a pair with no TBL_KYOGI row yields no row at
                // all rather than a row of nulls.
                return "select K.KYOGINO, K.KYOGIMEI, K.KYOGIMEI_E from TBL_KYOGI K where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// Unset properties keep the int default 0.
    /// </summary>
    public class SQL_SELa801Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa801Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMixedTotal
    {
        public static SQL_SELa801 ExecuteSQL_SELa801(SQL_SELa801Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa801(parameters));
        }
    }
}
