/*
 * Returns the recorded lap times of one TAIKAINO, KYOGINO and SUBNO with lane, bib, lap name and
 * result comment. Each time is ranked among the lanes at the same lap within its ROUNDNO and
 * KUMINO. The query extends that of SQL_SELa724 with more joined columns and runs through
 * ExecuteSQL_SELa725.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ロード・競歩のラップの通過記録と通過順位 (TUUKAJYUNI = JYUNI、記録のあるラップだけ)
    /// </summary>
    public class SQL_SELa725 : QueryEvaluator<SQL_SELa725Parameters, SQL_SELa725Unit>
    {
        public SQL_SELa725()
        {
        }

        public SQL_SELa725(SQL_SELa725Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // TUUKAJYUNI and JYUNI are the same rank() expression, so they always hold equal
                // values. coalesce sets OPENFLG to 0 when no TBL_KYOGISYA_SANKAKYOGI row matches.
                // As in SQL_SELa724, KIROKU > 0 is applied before ranking, ties share a rank, a
                // SUBNO above zero selects the lap table key, and laps absent from TBL_SYUMOKU_LAP
                // are dropped. LAPMEI, NUMBER1, NUMBER2 and RCOMMENT are null when their left
                // joins find nothing. Ordering by SL.ID and then KIROKU lists each lap from the
                // lowest KIROKU up.
                return "select S.ROUNDNO, S.KUMINO, S.LANE, L.KYOGISYANO, L.SYUKKETU, coalesce(E.OPENFLG, 0) as OPENFLG, Y.NUMBER1, Y.NUMBER2,"
                    + " S.SIGINO as LAPNO, SL.ID as LAPID, LM.LAPMEI, S.KIROKU, D.RCOMMENT,"
                    + " rank() over (partition by S.ROUNDNO, S.KUMINO, S.SIGINO order by S.KIROKU)::integer as TUUKAJYUNI,"
                    + " rank() over (partition by S.ROUNDNO, S.KUMINO, S.SIGINO order by S.KIROKU)::integer as JYUNI"
                    + " from TBL_RESSIGI S"
                    + " join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = case when S.SUBNO > 0 then S.SUBNO else K.SYUMOKUNO end and SL.LAPNO = S.SIGINO"
                    + " left join TBL_LAP_MASTER LM on LM.LAPNO = S.SIGINO"
                    + " left join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.KIROKU > 0"
                    + " order by S.ROUNDNO, S.KUMINO, SL.ID, S.KIROKU";
            }
        }
    }

    public class SQL_SELa725Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa725Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa725 ExecuteSQL_SELa725(SQL_SELa725Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa725(parameters));
        }
    }
}
