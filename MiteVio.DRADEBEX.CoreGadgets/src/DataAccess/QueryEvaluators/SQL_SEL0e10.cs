/*
 * Lists the competitions and rounds recorded for one timerace total, chosen by TAIKAINO and
 * SYUKEINO, with each row's competition names and the category values from TBL_SYUMOKU_MASTER.
 * SQL_SEL0e10 holds the query. SQL_SEL0e10Parameters has one property per placeholder, and
 * SQL_SEL0e10Unit has one property per selected column or alias. TimeraceTotal.ExecuteSQL_SEL0e10
 * passes a new evaluator to DataAccessClient.Evaluate and returns what that call returns.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 任意のタイムレース総合 SYUKEINO の対象の競技のラウンド (ID 順。SUB* は構成種目 SUBNO の名前と区分)
    /// </summary>
    public class SQL_SEL0e10 : QueryEvaluator<SQL_SEL0e10Parameters, SQL_SEL0e10Unit>
    {
        public SQL_SEL0e10()
        {
        }

        public SQL_SEL0e10(SQL_SEL0e10Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The master table is joined twice. M is joined by the competition's SYUMOKUNO
                // with an inner join, so a TBL_TIMERACE_SYUKEI_KYOGI row whose competition or
                // SYUMOKUNO has no match is left out. S is joined by T.SUBNO with a left join, so
                // a row whose SUBNO matches no SYUMOKUNO is kept, with SUBMEI, SUBMEI_E,
                // SUBSYUMOKUKUBUN and SUBKIROKUKUBUN null in the result. The aliases keep S's
                // columns apart from M's.
                return "select T.ID, T.KYOGINO, T.SUBNO, T.ROUNDNO, K.KYOGIMEI, K.KYOGIMEI_E, S.SYUMOKUMEI as SUBMEI, S.SYUMOKUMEI_E as SUBMEI_E,"
                    + " M.SYUMOKUKUBUN, M.KIROKUKUBUN, S.SYUMOKUKUBUN as SUBSYUMOKUKUBUN, S.KIROKUKUBUN as SUBKIROKUKUBUN"
                    + " from TBL_TIMERACE_SYUKEI_KYOGI T join TBL_KYOGI K on K.TAIKAINO = T.TAIKAINO and K.KYOGINO = T.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = T.SUBNO"
                    + " where T.TAIKAINO = @TAIKAINO and T.SYUKEINO = @SYUKEINO"
                    + " order by T.ID";
            }
        }
    }

    public class SQL_SEL0e10Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYUKEINO { get; set; }
    }

    public class SQL_SEL0e10Unit
    {
        public int ID { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIMEI_E { get; set; }
        public string SUBMEI { get; set; }
        public string SUBMEI_E { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int SUBSYUMOKUKUBUN { get; set; }
        public int SUBKIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class TimeraceTotal
    {
        public static SQL_SEL0e10 ExecuteSQL_SEL0e10(SQL_SEL0e10Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0e10(parameters));
        }
    }
}
