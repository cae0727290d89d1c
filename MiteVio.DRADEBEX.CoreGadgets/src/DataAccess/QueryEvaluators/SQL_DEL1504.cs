/*
 * Delete query for the TBL_RESULT_LAP rows of one ROUNDNO, matched on TAIKAINO, KYOGINO, SUBNO and
 * ROUNDNO. A CombineEvents helper returns the count of deleted rows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドのラップ
    /// </summary>
    public class SQL_DEL1504 : QueryEvaluator<SQL_DEL1504Parameters, SQL_DEL1504Unit>
    {
        public SQL_DEL1504()
        {
        }

        public SQL_DEL1504(SQL_DEL1504Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_RESULT_LAP where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_DEL1504Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        /// <summary>
        /// Unlike SQL_DEL1501 and SQL_DEL1502, this filter stops at ROUNDNO, so every matching row
        /// of that round is deleted in one call.
        /// </summary>
        public int ROUNDNO { get; set; }
    }

    public class SQL_DEL1504Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL1504(SQL_DEL1504Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1504(parameters)).AffectedRows;
        }
    }
}
