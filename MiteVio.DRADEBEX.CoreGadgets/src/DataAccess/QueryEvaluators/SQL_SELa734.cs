/*
 * Fetches one lane's result in a given round and heat together with all of its attempts. Each row
 * holds the lane's mark, its EXTEND2 read as TOP8, and one attempt number with that attempt's
 * mark, in attempt order. The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果と試技 (ノーマーク判定)
    /// </summary>
    public class SQL_SELa734 : QueryEvaluator<SQL_SELa734Parameters, SQL_SELa734Unit>
    {
        public SQL_SELa734()
        {
        }

        public SQL_SELa734(SQL_SELa734Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left join repeats KIROKU and TOP8 on every attempt row. A lane with a result
                // but no attempts still yields one row, with SIGINO and SIGIKIROKU NULL, while a
                // lane with no result yields no rows. For example, attempts numbered 1, 2 and 3
                // give three rows in that order.
                return "select R.KIROKU, R.EXTEND2 as TOP8, S.SIGINO, S.KIROKU as SIGIKIROKU "
                    + "from TBL_RESULT R left join TBL_RESSIGI S on S.TAIKAINO = R.TAIKAINO and S.KYOGINO = R.KYOGINO and S.SUBNO = R.SUBNO "
                    + "and S.ROUNDNO = R.ROUNDNO and S.KUMINO = R.KUMINO and S.LANE = R.LANE "
                    + "where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SUBNO = @SUBNO and R.ROUNDNO = @ROUNDNO "
                    + "and R.KUMINO = @KUMINO and R.LANE = @LANE order by S.SIGINO";
            }
        }
    }

    /// <summary>
    /// All six keys together fix one lane, and each property has the same name as a placeholder in
    /// the query.
    /// </summary>
    public class SQL_SELa734Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa734Unit
    {
        public decimal KIROKU { get; set; }
        public string TOP8 { get; set; }
        public int SIGINO { get; set; }
        public decimal SIGIKIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa734 ExecuteSQL_SELa734(SQL_SELa734Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa734(parameters));
        }
    }
}
