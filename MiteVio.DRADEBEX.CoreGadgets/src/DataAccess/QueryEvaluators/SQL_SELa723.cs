/*
 * Lists every result row of one TAIKAINO and KYOGINO across all SUBNO values. Each row is tagged
 * with the TBL_KONSEI_MASTER ID that matches the event's SYUMOKUNO and the lane's SUBNO. It runs
 * through ExecuteSQL_SELa723 and DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の各種目の成績 (競技者・種目順 ID。TOKUTEN = 成績の EXTEND3、KAZE = EXTEND1)
    /// </summary>
    public class SQL_SELa723 : QueryEvaluator<SQL_SELa723Parameters, SQL_SELa723Unit>
    {
        public SQL_SELa723()
        {
        }

        public SQL_SELa723(SQL_SELa723Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All three joins are inner. A lane with no TBL_RESULT row is dropped, as is a
                // lane whose SUBNO has no TBL_KONSEI_MASTER entry for the event's SYUMOKUNO.
                // KIROKUFLG uses the same digits-only cast as SQL_SELa71f and is null otherwise.
                // Ordering by KYOGISYANO, then ID, then ROUNDNO keeps each athlete's rows
                // together.
                return "select L.KYOGISYANO, P.ID, L.SUBNO, L.ROUNDNO, D.KIROKU, case when D.EXTEND2 ~ '^-?[0-9]+$' then D.EXTEND2::integer end as KIROKUFLG,"
                    + " D.EXTEND1 as KAZE, D.EXTEND3 as TOKUTEN, D.RCOMMENT"
                    + " from TBL_LANE L join TBL_KYOGI K on K.TAIKAINO = L.TAIKAINO and K.KYOGINO = L.KYOGINO"
                    + " join TBL_KONSEI_MASTER P on P.SYUMOKUNO = K.SYUMOKUNO and P.KONSEINO = L.SUBNO"
                    + " join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO"
                    + " order by L.KYOGISYANO, P.ID, L.ROUNDNO";
            }
        }
    }

    public class SQL_SELa723Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa723Unit
    {
        public int KYOGISYANO { get; set; }
        public int ID { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public string KAZE { get; set; }
        /// <summary>
        /// TOKUTEN is text because the query passes EXTEND3 through without a cast.
        /// </summary>
        public string TOKUTEN { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa723 ExecuteSQL_SELa723(SQL_SELa723Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa723(parameters));
        }
    }
}
