/*
 * Lists every TBL_SYOGAI_NENREI_MASTER row with PRINTNO, KUBUNNO, KUBUNMEI and BIKO, ordered by
 * KUBUNNO, the same shape as SQL_SEL011f. MasterMaintenance.ExecuteSQL_SEL0120 runs it through
 * DataAccessClient.Evaluate with no query values needed.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 障がい年齢区分マスタの一覧 (帳票 C020701)
    /// </summary>
    public class SQL_SEL0120 : QueryEvaluator<SQL_SEL0120Parameters, SQL_SEL0120Unit>
    {
        public SQL_SEL0120()
        {
        }

        public SQL_SEL0120(SQL_SEL0120Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The order is by KUBUNNO only; PRINTNO is returned but does not affect row order.
                return "select PRINTNO, KUBUNNO, KUBUNMEI, BIKO from TBL_SYOGAI_NENREI_MASTER order by KUBUNNO";
            }
        }
    }

    public class SQL_SEL0120Parameters
    {
    }

    public class SQL_SEL0120Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MasterMaintenance
    {
        public static SQL_SEL0120 ExecuteSQL_SEL0120(SQL_SEL0120Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0120(parameters));
        }
    }
}
