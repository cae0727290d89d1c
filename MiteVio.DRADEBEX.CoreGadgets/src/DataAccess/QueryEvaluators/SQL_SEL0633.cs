/*
 * Returns the relay-point laps of one group as LAPNO and ID, ordered by ID. It runs exactly the
 * query text of SQL_SEL061e, with its own parameter and row types.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の区間 (中継所のラップ、ID の順)
    /// </summary>
    public class SQL_SEL0633 : QueryEvaluator<SQL_SEL0633Parameters, SQL_SEL0633Unit>
    {
        public SQL_SEL0633()
        {
        }

        public SQL_SEL0633(SQL_SEL0633Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shares SQL_SEL061e.Sql, so a change there changes this query too.
                // SQL_SEL0633Unit must keep the LAPNO and ID columns that text selects.
                return SQL_SEL061e.Sql;
            }
        }
    }

    public class SQL_SEL0633Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL0633Unit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL0633 from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL0633 ExecuteSQL_SEL0633(SQL_SEL0633Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0633(parameters));
        }
    }
}
