/*
 * Finds the result from the latest earlier round of the same event and sub number for the
 * competitor in one lane of a round. The Sql constant is internal so that SQL_SELa701 can return
 * the same text. ExecuteSQL_SELa501 builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーン (組 KUMINO、LANE) の競技者の前のラウンドの結果 (KIROKU、測定区分 EXTEND2)
    /// </summary>
    public class SQL_SELa501 : QueryEvaluator<SQL_SELa501Parameters, SQL_SELa501Unit>
    {
        public SQL_SELa501()
        {
        }

        public SQL_SELa501(SQL_SELa501Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// L is the given lane, P is every lane of the same competitor in a lower round, and R is
        /// the result of that P lane. The descending order with limit 1 keeps the nearest one.
        /// Example: in round 3, with results for rounds 1 and 2, round 2 is returned. If round 2
        /// has a lane but no result row, round 1 comes back instead. No earlier result gives no
        /// row.
        /// </summary>
        internal const string Sql = "select R.KIROKU, R.EXTEND2, P.ROUNDNO"
            + " from TBL_LANE L join TBL_LANE P on P.TAIKAINO = L.TAIKAINO and P.KYOGINO = L.KYOGINO and P.SUBNO = L.SUBNO"
            + " and P.ROUNDNO < L.ROUNDNO and P.KYOGISYANO = L.KYOGISYANO"
            + " join TBL_RESULT R on R.TAIKAINO = P.TAIKAINO and R.KYOGINO = P.KYOGINO and R.SUBNO = P.SUBNO"
            + " and R.ROUNDNO = P.ROUNDNO and R.KUMINO = P.KUMINO and R.LANE = P.LANE"
            + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO"
            + " and L.KUMINO = @KUMINO and L.LANE = @LANE"
            + " order by P.ROUNDNO desc limit 1";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa501Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa501Unit
    {
        public decimal KIROKU { get; set; }
        public string EXTEND2 { get; set; }
        public int ROUNDNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForRollCall
    {
        public static SQL_SELa501 ExecuteSQL_SELa501(SQL_SELa501Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa501(parameters));
        }
    }
}
