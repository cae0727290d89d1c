/*
 * Deletes every TBL_PRINT row for one TAIKAINO and KYOGINO pair, with
 * CombineEvents.ExecuteSQL_DEL1510 evaluating SQL_DEL1510 through DataAccessClient and returning
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の印刷監視の帳票をすべて削除する
    /// </summary>
    public class SQL_DEL1510 : QueryEvaluator<SQL_DEL1510Parameters, SQL_DEL1510Unit>
    {
        public SQL_DEL1510()
        {
        }

        public SQL_DEL1510(SQL_DEL1510Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both conditions are required, so only that one KYOGINO's rows are removed.
                return "delete from TBL_PRINT where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// Same two int keys as the other per-KYOGINO deletes; an unset key is 0.
    /// </summary>
    public class SQL_DEL1510Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Empty row type; nothing comes back.
    /// </summary>
    public class SQL_DEL1510Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL1510(SQL_DEL1510Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1510(parameters)).AffectedRows;
        }
    }
}
