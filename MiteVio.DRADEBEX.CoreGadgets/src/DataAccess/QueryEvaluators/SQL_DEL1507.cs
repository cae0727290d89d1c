/*
 * Deletes every TBL_RESULT row that matches both a TAIKAINO and a KYOGINO value. SQL_DEL1507
 * carries the command text, and SQL_DEL1507Parameters holds the two values.
 * CombineEvents.ExecuteSQL_DEL1507 runs it through DataAccessClient.Evaluate and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の結果をすべて削除する
    /// </summary>
    public class SQL_DEL1507 : QueryEvaluator<SQL_DEL1507Parameters, SQL_DEL1507Unit>
    {
        public SQL_DEL1507()
        {
        }

        public SQL_DEL1507(SQL_DEL1507Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_RESULT where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL1507Parameters
    {
        /// <summary>
        /// Left unset, TAIKAINO and KYOGINO stay 0, and the delete then targets rows whose keys are
        /// 0 rather than failing.
        /// </summary>
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL1507Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL1507(SQL_DEL1507Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1507(parameters)).AffectedRows;
        }
    }
}
