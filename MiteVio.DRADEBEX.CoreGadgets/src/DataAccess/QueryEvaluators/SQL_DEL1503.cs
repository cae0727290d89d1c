/*
 * Delete query that removes the TBL_ORDER rows of one LANE, picked out by TAIKAINO, KYOGINO,
 * SUBNO, ROUNDNO, KUMINO and LANE together. A CombineEvents helper returns the deleted row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンのオーダー
    /// </summary>
    public class SQL_DEL1503 : QueryEvaluator<SQL_DEL1503Parameters, SQL_DEL1503Unit>
    {
        public SQL_DEL1503()
        {
        }

        public SQL_DEL1503(SQL_DEL1503Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_ORDER where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_DEL1503Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// LANE narrows the delete to one lane, so clearing a whole KUMINO with this query takes
        /// one call per lane. Inside a transaction, each call gets its own savepoint.
        /// </summary>
        public int LANE { get; set; }
    }

    public class SQL_DEL1503Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL1503(SQL_DEL1503Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1503(parameters)).AffectedRows;
        }
    }
}
