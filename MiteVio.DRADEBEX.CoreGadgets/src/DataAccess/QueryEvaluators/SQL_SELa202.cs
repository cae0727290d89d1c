/*
 * Reads every round held on one date of one tournament for the day's schedule, one row per round,
 * with its event name and kind columns. SQL_SELa202Parameters supplies the three placeholder
 * values and SQL_SELa202Unit names the columns of each row.
 * PrintForProgramOrganization.ExecuteSQL_SELa202 builds the evaluator and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 日付 HIDUKE のラウンドの日程 (大会日程表、ラウンドごと。混成競技は構成種目 SUBNO の種目区分を SUBSYUMOKUKUBUN に)
    /// </summary>
    public class SQL_SELa202 : QueryEvaluator<SQL_SELa202Parameters, SQL_SELa202Unit>
    {
        public SQL_SELa202()
        {
        }

        public SQL_SELa202(SQL_SELa202Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // For a combined event whose SUBNO matches a master row, both kind columns come
                // from that part's row S. A combined event is one where M.SYUMOKUKUBUN equals
                // @SYUMOKUKUBUN_KON. Otherwise, including when SUBNO matches no master row, they
                // come from the event's own row M. A null TYAKUDORI or PLUS becomes 0. Rows sort
                // by the start text KAISI first, so the order is textual, not numeric.
                return "select R.KYOGINO, R.SUBNO, R.ROUNDNO, K.KYOGIMEI, M.SYUMOKUKUBUN,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.SYUMOKUKUBUN else M.SYUMOKUKUBUN end as SUBSYUMOKUKUBUN,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.KIROKUKUBUN else M.KIROKUKUBUN end as KIROKUKUBUN,"
                    + " R.KAISI, R.SYOSYU, R.BASYO, R.ROUNDMEI, R.KUMISUU, coalesce(R.TYAKUDORI, 0) as TYAKUDORI, coalesce(R.PLUS, 0) as PLUS, R.TUKAKIROKU"
                    + " from TBL_ROUND R join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = R.SUBNO"
                    + " where R.TAIKAINO = @TAIKAINO and R.HIDUKE = @HIDUKE"
                    + " order by R.KAISI, R.KYOGINO, R.SUBNO, R.ROUNDNO";
            }
        }
    }

    public class SQL_SELa202Parameters
    {
        public int TAIKAINO { get; set; }
        public string HIDUKE { get; set; }
        /// <summary>
        /// Compared with M.SYUMOKUKUBUN to decide whether a round's kinds are taken from its part
        /// row.
        /// </summary>
        public int SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELa202Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int SUBSYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public decimal TUKAKIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Passes the evaluator built from parameters to DataAccessClient.Evaluate and returns its
        /// result. A null parameters object is handed on to the constructor as is.
        /// </summary>
        public static SQL_SELa202 ExecuteSQL_SELa202(SQL_SELa202Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa202(parameters));
        }
    }
}
