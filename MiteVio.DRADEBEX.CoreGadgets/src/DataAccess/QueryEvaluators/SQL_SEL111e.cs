/*
 * Lists the lap rows of one kumi from TBL_RESULT_LAP, with each LAPNO's LAPMEI and two pairs of
 * KYOGIFLG and HOST values. Display.ExecuteSQL_SEL111e passes a new evaluator built from the five
 * keys to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のラップ (ID の順) とその入力状況
    /// </summary>
    public class SQL_SEL111e : QueryEvaluator<SQL_SEL111eParameters, SQL_SEL111eUnit>
    {
        public SQL_SEL111e()
        {
        }

        public SQL_SEL111e(SQL_SEL111eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join on TBL_LAP_MASTER drops lap rows whose LAPNO has no master row.
                // Sorting by ID then LAPNO keeps all laps of one ID together, lowest LAPNO first.
                // For example, rows (ID 2, LAPNO 1), (ID 1, LAPNO 3) and (ID 1, LAPNO 1) come back
                // as ID 1 LAPNO 1, then ID 1 LAPNO 3, then ID 2 LAPNO 1.
                return "select L.LAPNO, M.LAPMEI, L.ID, L.KYOGIFLG, L.KYOGIFLG2, L.HOST, L.HOST2"
                    + " from TBL_RESULT_LAP L"
                    + " join TBL_LAP_MASTER M on M.LAPNO = L.LAPNO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO"
                    + " order by L.ID, L.LAPNO";
            }
        }
    }

    public class SQL_SEL111eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL111eUnit
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public int ID { get; set; }
        public int KYOGIFLG { get; set; }
        public int KYOGIFLG2 { get; set; }
        public string HOST { get; set; }
        public string HOST2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL111e ExecuteSQL_SEL111e(SQL_SEL111eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL111e(parameters));
        }
    }
}
