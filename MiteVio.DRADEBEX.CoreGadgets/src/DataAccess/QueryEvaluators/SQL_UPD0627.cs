/*
 * Sets KYOGIFLG on one TBL_KUMI row, keyed by five columns without the LANE used by the TBL_RESULT
 * updates. The ResultRegistration wrapper evaluates it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の競技状態 (EventState のコード)
    /// </summary>
    public class SQL_UPD0627 : QueryEvaluator<SQL_UPD0627Parameters, SQL_UPD0627Unit>
    {
        public SQL_UPD0627()
        {
        }

        public SQL_UPD0627(SQL_UPD0627Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_UPD1503, which sets KYOGIFLG for every TBL_KUMI row of a round, this
                // one also matches KUMINO and so touches only one KUMINO.
                return "update TBL_KUMI set KYOGIFLG = @KYOGIFLG where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_UPD0627Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int KYOGIFLG { get; set; }
    }

    public class SQL_UPD0627Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD0627(SQL_UPD0627Parameters parameters = null)
        {
            // 0 means no TBL_KUMI row matched the five keys.
            return DataAccessClient.Evaluate(new SQL_UPD0627(parameters)).AffectedRows;
        }
    }
}
