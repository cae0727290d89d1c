/*
 * Lists the TBL_LANE rows of one round across all its KUMINO values. The query is exposed through
 * Debug.ExecuteSQL_SELff02, which creates the evaluator and runs it via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドのレーン (デバッグ用)
    /// </summary>
    public class SQL_SELff02 : QueryEvaluator<SQL_SELff02Parameters, SQL_SELff02Unit>
    {
        public SQL_SELff02()
        {
        }

        public SQL_SELff02(SQL_SELff02Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KUMINO is selected rather than filtered, so the where clause takes four keys and
                // the result spans every KUMINO. Ordering by KUMINO and then LANE keeps each
                // KUMINO's lanes together, e.g. (1,1), (1,2), (2,1).
                return "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU from TBL_LANE"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO, LANE";
            }
        }
    }

    public class SQL_SELff02Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELff02Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public int SYUKKETU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Debug
    {
        /// <summary>
        /// Returns the evaluator from Evaluate; with no argument, null is what reaches the
        /// constructor.
        /// </summary>
        public static SQL_SELff02 ExecuteSQL_SELff02(SQL_SELff02Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff02(parameters));
        }
    }
}
