/*
 * Lists the TBL_RESULT_LAP rows of one round across all KUMINO values, sorted by KUMINO and then
 * LAPNO. The query is exposed as Debug.ExecuteSQL_SELff06 through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドのラップ (デバッグ用)
    /// </summary>
    public class SQL_SELff06 : QueryEvaluator<SQL_SELff06Parameters, SQL_SELff06Unit>
    {
        public SQL_SELff06()
        {
        }

        public SQL_SELff06(SQL_SELff06Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KUMINO and LAPNO are returned rather than filtered, so one call yields every lap
                // row of every KUMINO in the round, e.g. KUMINO 1 LAPNO 1 to 4 and then KUMINO 2
                // LAPNO 1. HOST and HOST2, and KYOGIFLG and KYOGIFLG2, come back as separate
                // columns.
                return "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LAPNO, NUMBER, KIROKU, HOST, HOST2, KYOGIFLG, KYOGIFLG2"
                    + " from TBL_RESULT_LAP where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO, LAPNO";
            }
        }
    }

    public class SQL_SELff06Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELff06Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LAPNO { get; set; }
        public string NUMBER { get; set; }
        public decimal KIROKU { get; set; }
        public string RCOMMENT { get; set; }
        public string HOST { get; set; }
        public string HOST2 { get; set; }
        public int KYOGIFLG { get; set; }
        public int KYOGIFLG2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Debug
    {
        /// <summary>
        /// Builds the evaluator from the given parameters, null when omitted, and returns what
        /// Evaluate hands back.
        /// </summary>
        public static SQL_SELff06 ExecuteSQL_SELff06(SQL_SELff06Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff06(parameters));
        }
    }
}
