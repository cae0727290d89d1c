/*
 * Lists every TBL_SYOGAI_KUBUN_MASTER row with PRINTNO, KUBUNNO, KUBUNMEI and BIKO, ordered by
 * KUBUNNO. MasterMaintenance.ExecuteSQL_SEL011f runs it through DataAccessClient.Evaluate. There
 * is no filter, so the parameters class is empty.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 障がい区分マスタの一覧 (帳票 C020601)
    /// </summary>
    public class SQL_SEL011f : QueryEvaluator<SQL_SEL011fParameters, SQL_SEL011fUnit>
    {
        public SQL_SEL011f()
        {
        }

        public SQL_SEL011f(SQL_SEL011fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sorted by KUBUNNO alone, not by the PRINTNO it also selects, so rows follow
                // number order.
                return "select PRINTNO, KUBUNNO, KUBUNMEI, BIKO from TBL_SYOGAI_KUBUN_MASTER order by KUBUNNO";
            }
        }
    }

    public class SQL_SEL011fParameters
    {
    }

    public class SQL_SEL011fUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MasterMaintenance
    {
        public static SQL_SEL011f ExecuteSQL_SEL011f(SQL_SEL011fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL011f(parameters));
        }
    }
}
