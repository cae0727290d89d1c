/*
 * Sets the integer PLUS column of one TBL_RESULT row, chosen by TAIKAINO, KYOGINO, SUBNO, ROUNDNO,
 * KUMINO and LANE, and changes nothing else in that row. ResultRegistration.ExecuteSQL_UPD0620
 * runs the evaluator through DataAccessClient.Evaluate and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の通過 (AdvancingType のコード)
    /// </summary>
    public class SQL_UPD0620 : QueryEvaluator<SQL_UPD0620Parameters, SQL_UPD0620Unit>
    {
        public SQL_UPD0620()
        {
        }

        public SQL_UPD0620(SQL_UPD0620Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike the other TBL_RESULT updates here it touches no EXTEND column, so running
                // it after them does not undo their values.
                return "update TBL_RESULT set PLUS = @PLUS"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0620Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// Written as given; this evaluator checks no range for it.
        /// </summary>
        public int PLUS { get; set; }
    }

    public class SQL_UPD0620Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD0620(SQL_UPD0620Parameters parameters = null)
        {
            // 0 means no row matched all six key values.
            return DataAccessClient.Evaluate(new SQL_UPD0620(parameters)).AffectedRows;
        }
    }
}
