/*
 * Looks up the SEIBETU column of one competitor row, selected by meet, competitor number and
 * KYOGISYAFLG. SQL_SEL1210Parameters supplies all three bind values, and
 * MixedTotal.ExecuteSQL_SEL1210 passes the built evaluator to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の性別 (SEIBETU)
    /// </summary>
    public class SQL_SEL1210 : QueryEvaluator<SQL_SEL1210Parameters, SQL_SEL1210Unit>
    {
        public SQL_SEL1210()
        {
        }

        public SQL_SEL1210(SQL_SEL1210Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All three conditions must match. A competitor number with no row under the given
                // flag yields no rows, even if rows exist under other flag values.
                return "select SEIBETU from TBL_KYOGISYA"
                    + " where TAIKAINO = @TAIKAINO and KYOGISYANO = @KYOGISYANO and KYOGISYAFLG = @KYOGISYAFLG";
            }
        }
    }

    /// <summary>
    /// Each property name matches one placeholder in CommandText.
    /// </summary>
    public class SQL_SEL1210Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        public int KYOGISYAFLG { get; set; }
    }

    public class SQL_SEL1210Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        /// <summary>
        /// Wraps the optional parameters in a new SQL_SEL1210 and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL1210 ExecuteSQL_SEL1210(SQL_SEL1210Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1210(parameters));
        }
    }
}
