/*
 * Delete query that clears the TBL_KYOGISYA_EX rows of one TAIKAINO. It is paired with a
 * CompetitionRegistration helper that returns the number of rows deleted.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技者拡張をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL0707 : QueryEvaluator<SQL_DEL0707Parameters, SQL_DEL0707Unit>
    {
        public SQL_DEL0707()
        {
        }

        public SQL_DEL0707(SQL_DEL0707Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_KYOGISYA_EX where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL0707Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL0707Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL0707(SQL_DEL0707Parameters parameters = null)
        {
            // The helper uses the current transaction scope when there is one.
            return DataAccessClient.Evaluate(new SQL_DEL0707(parameters)).AffectedRows;
        }
    }
}
