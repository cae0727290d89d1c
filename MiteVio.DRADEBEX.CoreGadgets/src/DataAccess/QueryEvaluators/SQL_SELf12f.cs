/*
 * Collects, for one tournament, the TBL_SYUMOKU_MASTER attributes from three union-all branches
 * that share one seven-column shape. The first branch gives each competition's own event with
 * REKIDAINO 0. The second gives every component event of the competitions, with KYOGINO 0 and
 * KONSEIFLG forced to 1. The third gives each historical record's event, with KYOGINO 0 and
 * REKIDAINO set. The zero columns show which branch a row came from.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 記録の形式を引き当てる情報: 大会の競技 (KYOGINO)、混成の内訳種目 (KONSEIFLG 1)、歴代記録 (REKIDAINO) ごとの
    /// 種目と記録区分 (CSV と帳票の記録の変換)
    /// </summary>
    public class SQL_SELf12f : QueryEvaluator<SQL_SELf12fParameters, SQL_SELf12fUnit>
    {
        public SQL_SELf12f()
        {
        }

        public SQL_SELf12f(SQL_SELf12fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The final order by sorts the whole union, so REKIDAINO-0 rows come ahead of any
                // positive REKIDAINO, and component rows (KYOGINO 0) come ahead of positive
                // KYOGINO. Distinct collapses a component event shared by several competitions
                // into one row. In the third branch, nullif/coalesce pick R.SABUNO when it is
                // nonzero: SABUNO 0 with competition event 5 gives 5, while SABUNO 7 gives 7.
                return "select K.KYOGINO, M.SYUMOKUNO, M.SYUMOKUKUBUN, M.KIROKUKUBUN, M.KONSEIFLG, M.KONSEISYUMOKUSUU, 0 as REKIDAINO"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO"
                    + " union all"
                    + " select distinct 0, P.SYUMOKUNO, P.SYUMOKUKUBUN, P.KIROKUKUBUN, 1, 0, 0"
                    + " from TBL_KYOGI K join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " where K.TAIKAINO = @TAIKAINO"
                    + " union all"
                    + " select 0, M.SYUMOKUNO, M.SYUMOKUKUBUN, M.KIROKUKUBUN, M.KONSEIFLG, M.KONSEISYUMOKUSUU, R.REKIDAINO"
                    + " from TBL_REKIDAI R join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = coalesce(nullif(R.SABUNO, 0), K.SYUMOKUNO)"
                    + " where R.TAIKAINO = @TAIKAINO"
                    + " order by REKIDAINO, KYOGINO, SYUMOKUNO";
            }
        }
    }

    public class SQL_SELf12fParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf12fUnit
    {
        public int KYOGINO { get; set; }
        public int SYUMOKUNO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int KONSEIFLG { get; set; }
        public int KONSEISYUMOKUSUU { get; set; }
        public int REKIDAINO { get; set; }
    }
}
