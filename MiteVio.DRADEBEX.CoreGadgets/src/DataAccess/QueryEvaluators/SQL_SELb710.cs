/*
 * Shares SQL_SELb709's lap query text verbatim, with the same three parameters and an empty unit
 * class. PrintForPrinting.ExecuteSQL_SELb710 builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラップの記録 (組・ラップ順。LAPID = 種目のラップの順)
    /// </summary>
    public class SQL_SELb710 : QueryEvaluator<SQL_SELb710Parameters, SQL_SELb710Unit>
    {
        public SQL_SELb710()
        {
        }

        public SQL_SELb710(SQL_SELb710Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returning SQL_SELb709.Sql ties the two evaluators together: any edit to that
                // constant changes the SQL for both.
                return SQL_SELb709.Sql;
            }
        }
    }

    /// <summary>
    /// Has the same property names as SQL_SELb709Parameters; each is an int and is 0 when left
    /// unset.
    /// </summary>
    public class SQL_SELb710Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb710Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb710 ExecuteSQL_SELb710(SQL_SELb710Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb710(parameters));
        }
    }
}
