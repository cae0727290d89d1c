/*
 * Builds the group-level schedule of one meet for a single date. It joins rounds, events, event
 * types and groups, and reads each group into SQL_SELb795Unit.
 * PrintForProgramOrganization.ExecuteSQL_SELb795 builds the evaluator and returns the result of
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 日付 HIDUKE の組の日程 (大会日程表、組ごと。混成競技は構成種目 SUBNO の名前と種目区分を SUBMEI、SUBSYUMOKUKUBUN に)
    /// </summary>
    public class SQL_SELb795 : QueryEvaluator<SQL_SELb795Parameters, SQL_SELb795Unit>
    {
        public SQL_SELb795()
        {
        }

        public SQL_SELb795(SQL_SELb795Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Because of the inner joins, a round without groups, or an event without a type
                // master row, yields nothing; otherwise each round yields one row per group. S is
                // looked up by using SUBNO as an event type number. When found, its name and
                // categories replace the event's; otherwise SUBMEI is '' and the categories fall
                // back to M. Rows order by group start time, then event, sub number, round and
                // group.
                return "select R.KYOGINO, R.SUBNO, R.ROUNDNO, U.KUMINO, K.KYOGIMEI, coalesce(S.SYUMOKUMEI, '') as SUBMEI, M.SYUMOKUKUBUN,"
                    + " coalesce(S.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SUBSYUMOKUKUBUN, coalesce(S.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN,"
                    + " U.KAISI as KUMIKAISI, U.SYOSYU as KUMISYOSYU, U.BASYO as KUMIBASYO, U.KUMIMEI, R.ROUNDMEI, R.KUMISUU,"
                    + " coalesce(R.TYAKUDORI, 0) as TYAKUDORI, coalesce(R.PLUS, 0) as PLUS, R.TUKAKIROKU"
                    + " from TBL_ROUND R join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_KUMI U on U.TAIKAINO = R.TAIKAINO and U.KYOGINO = R.KYOGINO and U.SUBNO = R.SUBNO and U.ROUNDNO = R.ROUNDNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = R.SUBNO"
                    + " where R.TAIKAINO = @TAIKAINO and R.HIDUKE = @HIDUKE"
                    + " order by U.KAISI, R.KYOGINO, R.SUBNO, R.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SELb795Parameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// Must equal R.HIDUKE exactly for a round to match; no date range is applied.
        /// </summary>
        public string HIDUKE { get; set; }
    }

    public class SQL_SELb795Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        /// <summary>
        /// One row per group, so a round with several groups repeats the round's fields.
        /// </summary>
        public int KUMINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SUBMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int SUBSYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public string KUMIKAISI { get; set; }
        public string KUMISYOSYU { get; set; }
        public string KUMIBASYO { get; set; }
        public string KUMIMEI { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        /// <summary>
        /// TYAKUDORI and PLUS are 0 when null, while TUKAKIROKU is passed through as stored.
        /// </summary>
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public decimal TUKAKIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        public static SQL_SELb795 ExecuteSQL_SELb795(SQL_SELb795Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb795(parameters));
        }
    }
}
