/*
 * Lists every TBL_KUMI row of one meet with its TBL_ROUND row and its TBL_KYOGI row. It also adds
 * two TBL_SYUMOKU_MASTER lookups: M, found by the event's SYUMOKUNO, and S, found by the row's
 * SUBNO. Rows are ordered by KYOGINO, SUBNO, ROUNDNO and KUMINO. Printing.ExecuteSQL_SEL0c11
 * evaluates the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の全競技の組 (競技・内訳・ラウンド・組の順。SUB* は内訳の種目、内訳のない競技は競技の種目)
    /// </summary>
    public class SQL_SEL0c11 : QueryEvaluator<SQL_SEL0c11Parameters, SQL_SEL0c11Unit>
    {
        public SQL_SEL0c11()
        {
        }

        public SQL_SEL0c11(SQL_SEL0c11Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SUBNO is matched directly against SYUMOKUNO. When no master row has that number,
                // SUBMEI becomes '' and both SUB* codes fall back to the event's own M values, so
                // SUBSYUMOKUKUBUN then equals SYUMOKUKUBUN. The inner join to TBL_ROUND drops any
                // heat whose round row is absent.
                return "select U.KYOGINO, K.KYOGIMEI, U.SUBNO, coalesce(S.SYUMOKUMEI, '') as SUBMEI,"
                    + " coalesce(S.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SUBSYUMOKUKUBUN, coalesce(S.KIROKUKUBUN, M.KIROKUKUBUN) as SUBKIROKUKUBUN,"
                    + " M.SYUMOKUKUBUN, M.KIROKUKUBUN, U.ROUNDNO, R.ROUNDMEI, R.HIDUKE, R.KAISI, U.KUMINO, U.KUMIMEI, U.KYOGIFLG"
                    + " from TBL_KUMI U join TBL_ROUND R on R.TAIKAINO = U.TAIKAINO and R.KYOGINO = U.KYOGINO and R.SUBNO = U.SUBNO and R.ROUNDNO = U.ROUNDNO"
                    + " join TBL_KYOGI K on K.TAIKAINO = U.TAIKAINO and K.KYOGINO = U.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = U.SUBNO"
                    + " where U.TAIKAINO = @TAIKAINO"
                    + " order by U.KYOGINO, U.SUBNO, U.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SEL0c11Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0c11Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SUBNO { get; set; }
        public string SUBMEI { get; set; }
        /// <summary>
        /// This column is null when neither S nor M matched, since both master lookups are left
        /// joins.
        /// </summary>
        public int SUBSYUMOKUKUBUN { get; set; }
        public int SUBKIROKUKUBUN { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public int KUMINO { get; set; }
        public string KUMIMEI { get; set; }
        public int KYOGIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c11 ExecuteSQL_SEL0c11(SQL_SEL0c11Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c11(parameters));
        }
    }
}
