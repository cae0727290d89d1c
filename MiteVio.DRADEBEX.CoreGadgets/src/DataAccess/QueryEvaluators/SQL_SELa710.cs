/*
 * Reads the lap records of one TAIKAINO, KYOGINO and SUBNO: each TBL_RESSIGI row whose SIGINO is a
 * lap in the event's SYUMOKU_LAP list. Each row carries the lane's KYOGISYANO, the lap's list ID
 * and its master name, grouped by KYOGISYANO and in list order within each. ExecuteSQL_SELa710
 * runs it through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ロード・競歩の競技者のラップの記録 (SIGINO = ラップ番号。LAPID = 種目のラップの順)
    /// </summary>
    public class SQL_SELa710 : QueryEvaluator<SQL_SELa710Parameters, SQL_SELa710Unit>
    {
        public SQL_SELa710()
        {
        }

        public SQL_SELa710(SQL_SELa710Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // SUBNO picks the lap list: 0 or below uses the KYOGI's SYUMOKUNO, while SUBNO 5 uses
            // SYUMOKUNO 5. The inner joins drop an attempt with no TBL_LANE row or with a SIGINO
            // not in that list. A lap absent from TBL_LAP_MASTER stays, with a null LAPMEI.
            get
            {
                return "select S.ROUNDNO, S.KUMINO, S.LANE, L.KYOGISYANO, S.SIGINO as LAPNO, SL.ID as LAPID, LM.LAPMEI, S.KIROKU"
                    + " from TBL_RESSIGI S"
                    + " join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = case when S.SUBNO > 0 then S.SUBNO else K.SYUMOKUNO end and SL.LAPNO = S.SIGINO"
                    + " left join TBL_LAP_MASTER LM on LM.LAPNO = S.SIGINO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO"
                    + " order by L.KYOGISYANO, SL.ID, S.SIGINO";
            }
        }
    }

    public class SQL_SELa710Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa710Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa710 ExecuteSQL_SELa710(SQL_SELa710Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa710(parameters));
        }
    }
}
