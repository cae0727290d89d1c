/*
 * Delete query that removes all TBL_KYOGISYA rows for one TAIKAINO. A CompetitionRegistration
 * helper runs it through DataAccessClient and hands back the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技者をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL0706 : QueryEvaluator<SQL_DEL0706Parameters, SQL_DEL0706Unit>
    {
        public SQL_DEL0706()
        {
        }

        public SQL_DEL0706(SQL_DEL0706Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_KYOGISYA where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL0706Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL0706Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        /// <summary>
        /// A result of 0 means no row had that TAIKAINO, not a failure; a server-side error
        /// surfaces as a PostgresException instead.
        /// </summary>
        public static int ExecuteSQL_DEL0706(SQL_DEL0706Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL0706(parameters)).AffectedRows;
        }
    }
}
