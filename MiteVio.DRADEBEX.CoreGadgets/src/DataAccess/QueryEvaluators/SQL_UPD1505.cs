/*
 * Updates ROUNDMEI, KAISI, SYOSYU and BASYO on the TBL_ROUND row keyed by TAIKAINO, KYOGINO, SUBNO
 * and ROUNDNO. CombineEvents.ExecuteSQL_UPD1505 runs the evaluator and returns the affected row
 * count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンド名・時刻・場所
    /// </summary>
    public class SQL_UPD1505 : QueryEvaluator<SQL_UPD1505Parameters, SQL_UPD1505Unit>
    {
        public SQL_UPD1505()
        {
        }

        public SQL_UPD1505(SQL_UPD1505Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_ROUND set ROUNDMEI = @ROUNDMEI, KAISI = @KAISI, SYOSYU = @SYOSYU, BASYO = @BASYO where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_UPD1505Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        /// <summary>
        /// KAISI and SYOSYU are strings here, not date or time types, so their format is whatever
        /// the caller passes; SQL_UPD1506 writes columns of the same names on TBL_KUMI.
        /// </summary>
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
    }

    public class SQL_UPD1505Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_UPD1505(SQL_UPD1505Parameters parameters = null)
        {
            // 0 means the round key matched no row.
            return DataAccessClient.Evaluate(new SQL_UPD1505(parameters)).AffectedRows;
        }
    }
}
