/*
 * Lists the TBL_ORDER rows of one round across all KUMINO values, sorted by KUMINO, LANE and
 * SOUJUN. The query is exposed as Debug.ExecuteSQL_SELff04 via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドのオーダー (デバッグ用)
    /// </summary>
    public class SQL_SELff04 : QueryEvaluator<SQL_SELff04Parameters, SQL_SELff04Unit>
    {
        public SQL_SELff04()
        {
        }

        public SQL_SELff04(SQL_SELff04Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The three-level sort keeps rows with the same KUMINO and LANE together in SOUJUN
                // order, so several rows that share a lane come out one after another, e.g. KUMINO
                // 1 LANE 2 SOUJUN 1, 2, 3 before KUMINO 1 LANE 3.
                return "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO from TBL_ORDER"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO, LANE, SOUJUN";
            }
        }
    }

    public class SQL_SELff04Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELff04Unit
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
    public static partial class Debug
    {
        /// <summary>
        /// Creates the evaluator from the given parameters, null when omitted, and returns the
        /// object Evaluate gives back.
        /// </summary>
        public static SQL_SELff04 ExecuteSQL_SELff04(SQL_SELff04Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff04(parameters));
        }
    }
}
