/*
 * Writes KYOGIFLG and HOST onto the TBL_ROUND row of one round. The update is exposed as
 * ResultRegistration.ExecuteSQL_UPD0601, which returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの競技状態と入力中の端末
    /// </summary>
    public class SQL_UPD0601 : QueryEvaluator<SQL_UPD0601Parameters, SQL_UPD0601Unit>
    {
        public SQL_UPD0601()
        {
        }

        public SQL_UPD0601(SQL_UPD0601Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both columns change in a single statement, so KYOGIFLG and HOST are replaced
                // together; HOST is taken as a string parameter and written as given.
                return "update TBL_ROUND set KYOGIFLG = @KYOGIFLG, HOST = @HOST"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_UPD0601Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KYOGIFLG { get; set; }
        public string HOST { get; set; }
    }

    public class SQL_UPD0601Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Returns AffectedRows, which is 0 when no TBL_ROUND row has those four keys.
        /// </summary>
        public static int ExecuteSQL_UPD0601(SQL_UPD0601Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0601(parameters)).AffectedRows;
        }
    }
}
