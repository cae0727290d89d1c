/*
 * Defines an evaluator taking a meet number, an event number and a sub number that returns the SQL
 * text of SQL_SELa72b unchanged. It also adds a PrintForPrinting entry that builds the evaluator
 * and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 招集用紙のリレーチーム (組・レーン順)
    /// </summary>
    public class SQL_SELb780 : QueryEvaluator<SQL_SELb780Parameters, SQL_SELb780Unit>
    {
        public SQL_SELb780()
        {
        }

        public SQL_SELb780(SQL_SELb780Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shares SQL_SELa72b.Sql, so any edit to that constant changes this query as well.
                return SQL_SELa72b.Sql;
            }
        }
    }

    public class SQL_SELb780Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb780Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb780 ExecuteSQL_SELb780(SQL_SELb780Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb780(parameters));
        }
    }
}
