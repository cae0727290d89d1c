/*
 * Defines a query evaluator that takes a meet number, an event number and a sub number, and that
 * returns the SQL text of SQL_SELb729 unchanged. It also adds a PrintForPrinting entry that builds
 * the evaluator and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 走高跳の競技者一覧 (英語)
    /// </summary>
    public class SQL_SELb746 : QueryEvaluator<SQL_SELb746Parameters, SQL_SELb746Unit>
    {
        public SQL_SELb746()
        {
        }

        public SQL_SELb746(SQL_SELb746Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shares the command text with SQL_SELb729, so any edit to that query changes this
                // one too.
                return SQL_SELb729.Sql;
            }
        }
    }

    public class SQL_SELb746Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb746Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb746 ExecuteSQL_SELb746(SQL_SELb746Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb746(parameters));
        }
    }
}
