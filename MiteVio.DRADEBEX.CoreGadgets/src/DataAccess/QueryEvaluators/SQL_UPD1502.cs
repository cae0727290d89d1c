/*
 * Sets SYUKKETU on one TBL_LANE row, matched by the six columns TAIKAINO, KYOGINO, SUBNO, ROUNDNO,
 * KUMINO and LANE, the same key the TBL_RESULT updates use. CombineEvents.ExecuteSQL_UPD1502
 * evaluates it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの出欠
    /// </summary>
    public class SQL_UPD1502 : QueryEvaluator<SQL_UPD1502Parameters, SQL_UPD1502Unit>
    {
        public SQL_UPD1502()
        {
        }

        public SQL_UPD1502(SQL_UPD1502Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_LANE set SYUKKETU = @SYUKKETU where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD1502Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// The only column changed; it is an int written as given, with no range check here.
        /// </summary>
        public int SYUKKETU { get; set; }
    }

    public class SQL_UPD1502Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_UPD1502(SQL_UPD1502Parameters parameters = null)
        {
            // 0 means no TBL_LANE row matched all six keys.
            return DataAccessClient.Evaluate(new SQL_UPD1502(parameters)).AffectedRows;
        }
    }
}
