/*
 * Reads the SYUBETUMEI of every TBL_SYUBETU_MASTER row in print order.
 * MasterMaintenance.ExecuteSQL_SEL0106 builds the evaluator and passes it to
 * DataAccessClient.Evaluate. The query takes no values, so the parameters class is empty.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種別マスタの種別名 (印刷順)
    /// </summary>
    public class SQL_SEL0106 : QueryEvaluator<SQL_SEL0106Parameters, SQL_SEL0106Unit>
    {
        public SQL_SEL0106()
        {
        }

        public SQL_SEL0106(SQL_SEL0106Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SYUBETUNO breaks ties between equal PRINTNO values: rows (PRINTNO 1, SYUBETUNO
                // 5) and (1, 3) come out as 3 then 5, though only the name is returned.
                return "select SYUBETUMEI from TBL_SYUBETU_MASTER order by PRINTNO, SYUBETUNO";
            }
        }
    }

    public class SQL_SEL0106Parameters
    {
    }

    public class SQL_SEL0106Unit
    {
        public string SYUBETUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MasterMaintenance
    {
        public static SQL_SEL0106 ExecuteSQL_SEL0106(SQL_SEL0106Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0106(parameters));
        }
    }
}
