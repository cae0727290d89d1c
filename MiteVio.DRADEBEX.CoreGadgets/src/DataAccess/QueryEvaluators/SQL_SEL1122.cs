/*
 * Lists the lap rows in TBL_RESULT_LAP for one KUMI, which the parameters name by five keys, each
 * with its LAPMEI from TBL_LAP_MASTER. Rows are ordered by ID, then LAPNO, and
 * Display.ExecuteSQL_SEL1122 runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のラップ (ID の順): ラップ名、先頭のナンバーと記録、計測区分
    /// </summary>
    public class SQL_SEL1122 : QueryEvaluator<SQL_SEL1122Parameters, SQL_SEL1122Unit>
    {
        public SQL_SEL1122()
        {
        }

        public SQL_SEL1122(SQL_SEL1122Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops any lap whose LAPNO has no TBL_LAP_MASTER row. LAPNO only
                // orders rows that share the same ID.
                return "select M.LAPMEI, L.NUMBER, L.KIROKU, L.KYOGIFLG2, L.LAPNO"
                    + " from TBL_RESULT_LAP L"
                    + " join TBL_LAP_MASTER M on M.LAPNO = L.LAPNO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO"
                    + " order by L.ID, L.LAPNO";
            }
        }
    }

    public class SQL_SEL1122Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL1122Unit
    {
        public string LAPMEI { get; set; }
        public string NUMBER { get; set; }
        public decimal KIROKU { get; set; }
        public int KYOGIFLG2 { get; set; }
        /// <summary>
        /// Returned alongside LAPMEI. It is the key that SQL_SEL112a takes to read LAPKANA.
        /// </summary>
        public int LAPNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1122 ExecuteSQL_SEL1122(SQL_SEL1122Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1122(parameters));
        }
    }
}
