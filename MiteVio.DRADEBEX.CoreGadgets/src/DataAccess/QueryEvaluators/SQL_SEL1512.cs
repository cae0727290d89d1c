/*
 * Computes the next free KYOGINO for a TAIKAINO from TBL_KYOGI and exposes it through
 * CombineEvents.ExecuteSQL_SEL1512.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の次の競技番号
    /// </summary>
    public class SQL_SEL1512 : QueryEvaluator<SQL_SEL1512Parameters, SQL_SEL1512Unit>
    {
        public SQL_SEL1512()
        {
        }

        public SQL_SEL1512(SQL_SEL1512Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // An aggregate with no group by always yields exactly one row. Max over no rows is
                // null, so coalesce turns it into 0 and the result is 1. A highest existing
                // KYOGINO of 7 gives 8.
                return "select coalesce(max(KYOGINO), 0) + 1 as KYOGINO from TBL_KYOGI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SEL1512Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL1512Unit
    {
        public int KYOGINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1512 ExecuteSQL_SEL1512(SQL_SEL1512Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1512(parameters));
        }
    }
}
