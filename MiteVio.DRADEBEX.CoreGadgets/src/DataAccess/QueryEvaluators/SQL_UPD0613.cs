/*
 * Updates one TBL_RESULT row, picked by the six key columns TAIKAINO, KYOGINO, SUBNO, ROUNDNO,
 * KUMINO and LANE, and writes JYUNI, KIROKU, EXTEND1, EXTEND3 and EXTEND4 from a parameter object
 * whose property names match the placeholders. The static wrapper builds the evaluator, runs it
 * through DataAccessClient.Evaluate and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の順位、記録、風 (EXTEND1)、得点 (EXTEND3)、得点の手入力 (EXTEND4)
    /// </summary>
    public class SQL_UPD0613 : QueryEvaluator<SQL_UPD0613Parameters, SQL_UPD0613Unit>
    {
        public SQL_UPD0613()
        {
        }

        public SQL_UPD0613(SQL_UPD0613Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Kept as an internal constant because SQL_UPD0619 returns this same text, so editing it
        /// changes both evaluators.
        /// </summary>
        internal const string Sql = "update TBL_RESULT set JYUNI = @JYUNI, KIROKU = @KIROKU, EXTEND1 = @EXTEND1, EXTEND3 = @EXTEND3, EXTEND4 = @EXTEND4"
            + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_UPD0613Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int JYUNI { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
    }

    public class SQL_UPD0613Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD0613(SQL_UPD0613Parameters parameters = null)
        {
            // Returns 0 when no row has all six key values, so callers can tell a missed key from
            // a success.
            return DataAccessClient.Evaluate(new SQL_UPD0613(parameters)).AffectedRows;
        }
    }
}
