/*
 * Ranks each recorded lap time of one TAIKAINO, KYOGINO and SUBNO against the other lanes at the
 * same lap in the same ROUNDNO and KUMINO. It uses a PostgreSQL window function and runs through
 * ExecuteSQL_SELa724.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ロード・競歩の競技者のラップごとの通過順位 (JYUNI、記録のあるラップだけ)
    /// </summary>
    public class SQL_SELa724 : QueryEvaluator<SQL_SELa724Parameters, SQL_SELa724Unit>
    {
        public SQL_SELa724()
        {
        }

        public SQL_SELa724(SQL_SELa724Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The WHERE filter runs before rank(), so rows with a KIROKU of zero or less are
                // neither returned nor counted. rank() gives tied times the same number and skips
                // the numbers after them: times 300, 300 and 310 rank 1, 1 and 3. The lap table
                // key is SUBNO when it is above zero and the event's SYUMOKUNO otherwise. The
                // inner join to TBL_SYUMOKU_LAP drops laps that are not in that table.
                return "select S.ROUNDNO, S.KUMINO, S.LANE, L.KYOGISYANO, S.SIGINO as LAPNO, SL.ID as LAPID, S.KIROKU,"
                    + " rank() over (partition by S.ROUNDNO, S.KUMINO, S.SIGINO order by S.KIROKU)::integer as JYUNI"
                    + " from TBL_RESSIGI S"
                    + " join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = case when S.SUBNO > 0 then S.SUBNO else K.SYUMOKUNO end and SL.LAPNO = S.SIGINO"
                    + " left join TBL_LAP_MASTER LM on LM.LAPNO = S.SIGINO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.KIROKU > 0"
                    + " order by S.ROUNDNO, S.KUMINO, SL.ID, S.KIROKU";
            }
        }
    }

    public class SQL_SELa724Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa724Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa724 ExecuteSQL_SELa724(SQL_SELa724Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa724(parameters));
        }
    }
}
