/*
 * Delete query that clears all TBL_START_BUKI rows of one TAIKAINO. A CompetitionRegistration
 * helper runs it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のスタート武器をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL0710 : QueryEvaluator<SQL_DEL0710Parameters, SQL_DEL0710Unit>
    {
        public SQL_DEL0710()
        {
        }

        public SQL_DEL0710(SQL_DEL0710Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_START_BUKI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL0710Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL0710Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL0710(SQL_DEL0710Parameters parameters = null)
        {
            // Inside a transaction scope the delete waits for DataAccessClient.Commit; outside
            // one, Npgsql applies it at once. A TAIKAINO of int.MinValue is sent as NULL and
            // deletes nothing.
            return DataAccessClient.Evaluate(new SQL_DEL0710(parameters)).AffectedRows;
        }
    }
}
