/*
 * Updates KIROKU and EXTEND1 of a TBL_RESSIGI row, which is keyed one level deeper than
 * TBL_RESULT: besides the six lane keys it also matches SIGINO. The wrapper in ResultRegistration
 * runs the evaluator and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの試技の記録と風 (EXTEND1)
    /// </summary>
    public class SQL_UPD0616 : QueryEvaluator<SQL_UPD0616Parameters, SQL_UPD0616Unit>
    {
        public SQL_UPD0616()
        {
        }

        public SQL_UPD0616(SQL_UPD0616Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All seven conditions are joined by and, so leaving SIGINO at its default of 0
                // matches only rows whose SIGINO is 0, not every SIGINO of the lane.
                return "update TBL_RESSIGI set KIROKU = @KIROKU, EXTEND1 = @EXTEND1"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE and SIGINO = @SIGINO";
            }
        }
    }

    public class SQL_UPD0616Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
    }

    public class SQL_UPD0616Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD0616(SQL_UPD0616Parameters parameters = null)
        {
            // 0 means no row matched all seven keys.
            return DataAccessClient.Evaluate(new SQL_UPD0616(parameters)).AffectedRows;
        }
    }
}
