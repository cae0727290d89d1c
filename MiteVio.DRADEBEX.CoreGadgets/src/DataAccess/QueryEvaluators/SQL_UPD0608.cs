/*
 * Sets SYUKKETU on the TBL_LANE row of one lane. The update is exposed as
 * ResultRegistration.ExecuteSQL_UPD0608, which returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの出欠
    /// </summary>
    public class SQL_UPD0608 : QueryEvaluator<SQL_UPD0608Parameters, SQL_UPD0608Unit>
    {
        public SQL_UPD0608()
        {
        }

        public SQL_UPD0608(SQL_UPD0608Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_UPD0408, which finds rows by KYOGISYANO, this update pins KUMINO and
                // LANE. It changes only that lane's row, even if the same KYOGISYANO appears
                // elsewhere in the round.
                return "update TBL_LANE set SYUKKETU = @SYUKKETU"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0608Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
    }

    public class SQL_UPD0608Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Returns AffectedRows from Evaluate, which is 0 when no TBL_LANE row matches the six
        /// keys.
        /// </summary>
        public static int ExecuteSQL_UPD0608(SQL_UPD0608Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0608(parameters)).AffectedRows;
        }
    }
}
