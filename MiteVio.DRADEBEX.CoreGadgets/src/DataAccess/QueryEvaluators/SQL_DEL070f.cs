/*
 * Delete query that removes every TBL_TEAM row of one TAIKAINO across all teams, unlike
 * SQL_DEL0205, which also filters by TEAMNO. A CompetitionRegistration helper runs it and returns
 * the row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のチームメンバーをすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL070f : QueryEvaluator<SQL_DEL070fParameters, SQL_DEL070fUnit>
    {
        public SQL_DEL070f()
        {
        }

        public SQL_DEL070f(SQL_DEL070fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_TEAM where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL070fParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL070fUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL070f(SQL_DEL070fParameters parameters = null)
        {
            // The helper returns AffectedRows, which is 0 when that TAIKAINO has no rows. If
            // parameters is left out, TAIKAINO is 0.
            return DataAccessClient.Evaluate(new SQL_DEL070f(parameters)).AffectedRows;
        }
    }
}
