/*
 * Lists the TBL_ROUND rows of one TAIKAINO with their TBL_KYOGI, SYUMOKU and KUMI data. The select
 * list and from clause are internal constants, and SQL_SEL0c07 extends them.
 * Printing.ExecuteSQL_SEL0c04 wraps the parameters in a new evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技・ラウンド・組の一覧 (印刷の競技別、一括出力)。組のない ラウンドも1行 (KYOGIFLG なし)。
    /// 混成の内訳種目は SUBNO の種目の名称と種目区分 (記録区分は内訳種目の)。競技・ラウンド・組の順
    /// </summary>
    public class SQL_SEL0c04 : QueryEvaluator<SQL_SEL0c04Parameters, SQL_SEL0c04Unit>
    {
        public SQL_SEL0c04()
        {
        }

        public SQL_SEL0c04(SQL_SEL0c04Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The list ends without a trailing comma, so a caller can append ", column". SUBMEI is ''
        /// when no sub SYUMOKU row joins. KIROKUKUBUN takes S's value when it is non-null and M's
        /// otherwise.
        /// </summary>
        internal const string Columns = "select R.KYOGINO, R.SUBNO, R.ROUNDNO, R.ROUNDMEI, R.KUMIWAKEFLG, U.KYOGIFLG,"
            + " K.KYOGIMEI, K.KYOGIKANA, coalesce(S.SYUMOKUMEI, '') as SUBMEI, M.SYUMOKUKUBUN, S.SYUMOKUKUBUN as SUBSYUMOKUKUBUN,"
            + " K.SEIBETUNO, coalesce(S.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN";

        /// <summary>
        /// The clause starts with a space and stops before any where, so it can follow Columns and
        /// take more joins. The on test R.SUBNO &lt;&gt; 0 leaves S unmatched when SUBNO is 0, so
        /// that row gets SUBMEI '' and M's KIROKUKUBUN, while a SUBNO of 5 with a master row gets
        /// that row's name. TBL_KUMI is left-joined, so a round with three KUMI rows yields three
        /// rows, and a round with none yields one row with KYOGIFLG null. M is left-joined too, so
        /// a KYOGI with no master row is kept.
        /// </summary>
        internal const string From = " from TBL_ROUND R"
            + " join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
            + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
            + " left join TBL_SYUMOKU_MASTER S on R.SUBNO <> 0 and S.SYUMOKUNO = R.SUBNO"
            + " left join TBL_KUMI U on U.TAIKAINO = R.TAIKAINO and U.KYOGINO = R.KYOGINO and U.SUBNO = R.SUBNO and U.ROUNDNO = R.ROUNDNO";

        protected override string CommandText
        {
            get
            {
                return Columns + From + " where R.TAIKAINO = @TAIKAINO order by R.KYOGINO, R.SUBNO, R.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SEL0c04Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0c04Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public int KYOGIFLG { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIKANA { get; set; }
        public string SUBMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int SUBSYUMOKUKUBUN { get; set; }
        public int SEIBETUNO { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c04 ExecuteSQL_SEL0c04(SQL_SEL0c04Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c04(parameters));
        }
    }
}
