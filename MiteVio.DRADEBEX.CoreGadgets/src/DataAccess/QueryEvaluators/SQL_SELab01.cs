/*
 * Counts the distinct KYOGINO values in TBL_GATTAI for one TAIKAINO and GATTAINO, returning a
 * single COUNT column. PrintCommon.ExecuteSQL_SELab01 builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 合体競技の元競技の数 (1 なら元競技の記録を見出しに使う)
    /// </summary>
    public class SQL_SELab01 : QueryEvaluator<SQL_SELab01Parameters, SQL_SELab01Unit>
    {
        public SQL_SELab01()
        {
        }

        public SQL_SELab01(SQL_SELab01Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Because count is an aggregate without group by, exactly one row comes back even
                // when nothing matches, with COUNT 0. Repeated KYOGINO values count once and null
                // ones not at all, so rows with KYOGINO 5, 5 and 7 give 2.
                return "select count(distinct KYOGINO) as COUNT from TBL_GATTAI where TAIKAINO = @TAIKAINO and GATTAINO = @GATTAINO";
            }
        }
    }

    /// <summary>
    /// Both values are ints; left unset they filter on 0.
    /// </summary>
    public class SQL_SELab01Parameters
    {
        public int TAIKAINO { get; set; }
        public int GATTAINO { get; set; }
    }

    public class SQL_SELab01Unit
    {
        public int COUNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintCommon
    {
        public static SQL_SELab01 ExecuteSQL_SELab01(SQL_SELab01Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELab01(parameters));
        }
    }
}
