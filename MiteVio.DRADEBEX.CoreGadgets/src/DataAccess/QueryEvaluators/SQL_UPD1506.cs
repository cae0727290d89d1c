/*
 * Sets KAISI and SYOSYU on every TBL_KUMI row of one round, because the where clause has TAIKAINO,
 * KYOGINO, SUBNO and ROUNDNO but no KUMINO. CombineEvents.ExecuteSQL_UPD1506 returns the affected
 * row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組の時刻
    /// </summary>
    public class SQL_UPD1506 : QueryEvaluator<SQL_UPD1506Parameters, SQL_UPD1506Unit>
    {
        public SQL_UPD1506()
        {
        }

        public SQL_UPD1506(SQL_UPD1506Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All KUMINO rows of the round receive the same two values; this statement cannot
                // give each KUMINO its own times.
                return "update TBL_KUMI set KAISI = @KAISI, SYOSYU = @SYOSYU where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_UPD1506Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
    }

    public class SQL_UPD1506Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_UPD1506(SQL_UPD1506Parameters parameters = null)
        {
            // For a round with four KUMINO rows this returns 4.
            return DataAccessClient.Evaluate(new SQL_UPD1506(parameters)).AffectedRows;
        }
    }
}
