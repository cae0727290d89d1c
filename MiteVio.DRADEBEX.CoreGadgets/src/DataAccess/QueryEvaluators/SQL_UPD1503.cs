/*
 * Sets KYOGIFLG and ROLLCALLFLG on TBL_KUMI for a whole round: the where clause stops at ROUNDNO,
 * so every row sharing TAIKAINO, KYOGINO, SUBNO and ROUNDNO gets the same two values whatever its
 * KUMINO. CombineEvents.ExecuteSQL_UPD1503 returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組の競技・点呼の状態
    /// </summary>
    public class SQL_UPD1503 : QueryEvaluator<SQL_UPD1503Parameters, SQL_UPD1503Unit>
    {
        public SQL_UPD1503()
        {
        }

        public SQL_UPD1503(SQL_UPD1503Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_KUMI set KYOGIFLG = @KYOGIFLG, ROLLCALLFLG = @ROLLCALLFLG where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_UPD1503Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KYOGIFLG { get; set; }
        public int ROLLCALLFLG { get; set; }
    }

    public class SQL_UPD1503Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_UPD1503(SQL_UPD1503Parameters parameters = null)
        {
            // The count can exceed 1: for a round with three KUMINO rows it returns 3, and 0 if
            // the round has none.
            return DataAccessClient.Evaluate(new SQL_UPD1503(parameters)).AffectedRows;
        }
    }
}
