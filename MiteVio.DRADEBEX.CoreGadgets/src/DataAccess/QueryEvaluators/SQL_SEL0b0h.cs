/*
 * Collects every TBL_RESULT row that one KYOGISYANO has in one KYOGINO of one TAIKAINO, across the
 * SUBNO values listed in TBL_KONSEI_MASTER for that event's SYUMOKUNO. Each row carries its
 * TBL_ROUND HIDUKE, the SYUMOKUMEI, SYUMOKUKUBUN and KIROKUKUBUN of the matched master row, and
 * KIROKU, with EXTEND2 returned as KIROKUFLG and EXTEND1 as KAZE. Finals.ExecuteSQL_SEL0b0h runs
 * the evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技 KYOGINO の競技者 KYOGISYANO の各種目の結果 (日付、種目の順)
    /// </summary>
    public class SQL_SEL0b0h : QueryEvaluator<SQL_SEL0b0hParameters, SQL_SEL0b0hUnit>
    {
        public SQL_SEL0b0h()
        {
        }

        public SQL_SEL0b0h(SQL_SEL0b0hParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // TBL_KONSEI_MASTER is matched on the TBL_KYOGI SYUMOKUNO and the lane's SUBNO,
                // and SYUMOKUMEI comes from the TBL_SYUMOKU_MASTER row whose SYUMOKUNO equals that
                // same SUBNO. A lane is dropped when its SUBNO has no entry in either master, or
                // when it has no TBL_RESULT or TBL_ROUND row. Rows sort by the raw D.HIDUKE, then
                // C.ID, then ROUNDNO. PostgreSQL puts NULL dates last in ascending order, even
                // though those dates are returned as ''.
                return "select R.SUBNO, R.ROUNDNO, C.ID, coalesce(D.HIDUKE, '') as HIDUKE, P.SYUMOKUMEI, P.SYUMOKUKUBUN, P.KIROKUKUBUN,"
                    + " coalesce(R.KIROKU, 0) as KIROKU, coalesce(R.EXTEND2, '') as KIROKUFLG, coalesce(R.EXTEND1, '') as KAZE, coalesce(R.RCOMMENT, '') as RCOMMENT"
                    + " from TBL_LANE L"
                    + " join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " join TBL_KYOGI K on K.TAIKAINO = L.TAIKAINO and K.KYOGINO = L.KYOGINO"
                    + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO and C.KONSEINO = L.SUBNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " join TBL_ROUND D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.KYOGISYANO = @KYOGISYANO"
                    + " order by D.HIDUKE, C.ID, R.ROUNDNO";
            }
        }
    }

    public class SQL_SEL0b0hParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SEL0b0hUnit
    {
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int ID { get; set; }
        public string HIDUKE { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public decimal KIROKU { get; set; }
        public string KIROKUFLG { get; set; }
        public string KAZE { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b0h ExecuteSQL_SEL0b0h(SQL_SEL0b0hParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b0h(parameters));
        }
    }
}
