/*
 * Reads the all-time records of one competition and sub-number, together with each record's lap
 * splits. It returns one row per record and lap, with the holder, affiliation, date and any
 * comment. The static wrapper below runs the query through DataAccessClient.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の区間ごとの歴代記録 (区間の記録 KIROKU・測定 SOKUTEI は歴代記録のラップ)
    /// </summary>
    public class SQL_SELa730 : QueryEvaluator<SQL_SELa730Parameters, SQL_SELa730Unit>
    {
        public SQL_SELa730()
        {
        }

        public SQL_SELa730(SQL_SELa730Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A record whose SABUNO is NULL counts as sub-number 0, so SUBNO 0 also finds
                // those records. The left join keeps records that have no comment, with the
                // comment columns NULL. Rows come grouped by lap ID, then by lap number.
                return "select RL.LAPNO, RL.ID, RL.KIROKU, RL.SOKUTEI, R.REKIDAINO, R.SENSYUMEI, R.SYOZOKUMEI, R.HIDUKE, C.COMMENTRYAKU, C.COMMENTMEI"
                    + " from TBL_REKIDAI R join TBL_REKIDAI_LAP RL on RL.TAIKAINO = R.TAIKAINO and RL.REKIDAINO = R.REKIDAINO"
                    + " left join TBL_COMMENT_MASTER C on C.COMMENTNO = R.COMMENTNO"
                    + " where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and coalesce(R.SABUNO, 0) = @SUBNO"
                    + " order by RL.ID, RL.LAPNO, C.PRINTNO, R.REKIDAINO";
            }
        }
    }

    public class SQL_SELa730Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa730Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa730 ExecuteSQL_SELa730(SQL_SELa730Parameters parameters = null)
        {
            // Builds the evaluator from the given parameters, which are null when omitted, and
            // returns what DataAccessClient.Evaluate gives back for it.
            return DataAccessClient.Evaluate(new SQL_SELa730(parameters));
        }
    }
}
