/*
 * Works on one round of a relay (駅伝). It finds the section, furthest along in lap order, that any
 * team in the round has timed. It then returns every team's passing time at that section, with the
 * passing rank, the entry's OPENFLG and the lane's SYUKKETU. Only heats whose KYOGIFLG equals
 * KYOGIFLG2 are included.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 駅伝の確定した組 (ROUNDNO、KYOGIFLG2) の各チームの、記録のある最後の区間 (LAPNO) の通過記録と通過順位
    /// </summary>
    public class SQL_SELa739 : QueryEvaluator<SQL_SELa739Parameters, SQL_SELa739Unit>
    {
        public SQL_SELa739()
        {
        }

        public SQL_SELa739(SQL_SELa739Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // The subquery is not tied to a heat or lane, so one LAPNO serves the whole round: it
            // is the positive-time attempt whose lap has the highest TBL_SYUMOKU_LAP ID, whatever
            // its heat's KYOGIFLG. The rank is counted only among positive times and spans every
            // heat returned. For times 3600, 3650, 3650 and 0 the ranks are 1, 2, 2 and 0. Rows
            // sort positive times first, ascending, then by heat and lane. OPENFLG and SYUKKETU
            // read 0 when their row is missing.
            get
            {
                // A section's passing time is the attempt whose SIGINO is the section's LAPNO; the last
                // section reached is the one of highest ID (TBL_SYUMOKU_LAP) that has a time.
                return "select S.TAIKAINO, S.KYOGINO, S.SUBNO, S.ROUNDNO, S.KUMINO, S.LANE, S.SIGINO as LAPNO, S.KIROKU as KUKANKIROKU,"
                    + " case when S.KIROKU > 0 then rank() over (partition by S.KIROKU > 0 order by S.KIROKU) else 0 end as TUKAKIROKUJUNI,"
                    + " coalesce(P.OPENFLG, 0) as OPENFLG, coalesce(L.SYUKKETU, 0) as SYUKKETU"
                    + " from TBL_RESSIGI S"
                    + " join TBL_KUMI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO and K.SUBNO = S.SUBNO and K.ROUNDNO = S.ROUNDNO and K.KUMINO = S.KUMINO"
                    + " left join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " left join TBL_KYOGISYA_SANKAKYOGI P on P.TAIKAINO = L.TAIKAINO and P.KYOGINO = L.KYOGINO and P.KYOGISYANO = L.KYOGISYANO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.ROUNDNO = @ROUNDNO and K.KYOGIFLG = @KYOGIFLG2"
                    + " and S.SIGINO = (select SL.LAPNO from TBL_RESSIGI R"
                    + "  join TBL_KYOGI E on E.TAIKAINO = R.TAIKAINO and E.KYOGINO = R.KYOGINO"
                    + "  join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = E.SYUMOKUNO and SL.LAPNO = R.SIGINO"
                    + "  where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SUBNO = @SUBNO and R.ROUNDNO = @ROUNDNO and R.KIROKU > 0"
                    + "  order by SL.ID desc limit 1)"
                    + " order by S.KIROKU > 0 desc, S.KIROKU, S.KUMINO, S.LANE";
            }
        }
    }

    /// <summary>
    /// KYOGIFLG2 filters heats through TBL_KUMI.KYOGIFLG, and the other four values fix the round.
    /// When no attempt in the round has a positive time, the subquery yields NULL and the query
    /// returns no rows.
    /// </summary>
    public class SQL_SELa739Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KYOGIFLG2 { get; set; }
    }

    public class SQL_SELa739Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int LAPNO { get; set; }
        public decimal KUKANKIROKU { get; set; }
        public int TUKAKIROKUJUNI { get; set; }
        public int OPENFLG { get; set; }
        public int SYUKKETU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa739 ExecuteSQL_SELa739(SQL_SELa739Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa739(parameters));
        }
    }
}
