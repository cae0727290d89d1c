/*
 * Writes JYUNI onto the TBL_RESULT row of one lane, identified by six key columns. The update is
 * exposed as ResultRegistration.ExecuteSQL_UPD0605, which returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の順位
    /// </summary>
    public class SQL_UPD0605 : QueryEvaluator<SQL_UPD0605Parameters, SQL_UPD0605Unit>
    {
        public SQL_UPD0605()
        {
        }

        public SQL_UPD0605(SQL_UPD0605Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only JYUNI changes here, while RANK and PLUS are written by SQL_UPD0305. Because
                // each call sets one lane, ranking a KUMINO of eight lanes takes eight calls.
                return "update TBL_RESULT set JYUNI = @JYUNI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0605Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int JYUNI { get; set; }
    }

    public class SQL_UPD0605Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Returns AffectedRows from Evaluate, which is 0 when the six keys match no row.
        /// </summary>
        public static int ExecuteSQL_UPD0605(SQL_UPD0605Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0605(parameters)).AffectedRows;
        }
    }
}
