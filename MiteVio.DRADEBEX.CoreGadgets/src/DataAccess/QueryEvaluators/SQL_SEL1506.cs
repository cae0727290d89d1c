/*
 * Reads the TBL_ORDER rows of one lane, identified by meet, event, sub-event, round, heat and
 * lane, in SOUJUN order. The SQL is kept in the internal constant Sql, which CommandText returns,
 * so other code in the assembly can refer to the same text. CombineEvents.ExecuteSQL_SEL1506 runs
 * the query via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンのオーダー (走順)
    /// </summary>
    public class SQL_SEL1506 : QueryEvaluator<SQL_SEL1506Parameters, SQL_SEL1506Unit>
    {
        public SQL_SEL1506()
        {
        }

        public SQL_SEL1506(SQL_SEL1506Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Because Sql is const, any edit changes every reference to it as well as this evaluator.
        /// With no distinct or limit, a lane can return several rows; SOUJUN order gives, for
        /// example, positions 1, 2, 3, 4, each with its own competitor.
        /// </summary>
        internal const string Sql = "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO from TBL_ORDER"
            + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE"
            + " order by SOUJUN";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SEL1506Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    /// <summary>
    /// Each row repeats the lane key and adds the order position SOUJUN and the competitor at that
    /// position.
    /// </summary>
    public class SQL_SEL1506Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1506 ExecuteSQL_SEL1506(SQL_SEL1506Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1506(parameters));
        }
    }
}
