/*
 * Returns the KYOGINO, a plain name, an English-first name, SYUMOKUKUBUN and KIROKUKUBUN for the
 * TBL_KYOGI row of one TAIKAINO and KYOGINO. When that row's master SYUMOKUKUBUN equals
 * SYUMOKUKUBUN_KON and SYUMOKUNO_SUB names a master row, both names gain that row's name and both
 * kubun values come from it. PrintForTimeraceTotal.ExecuteSQL_SELb744 runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 英語の競技名、種目区分と記録区分 (混成競技の構成種目 SYUMOKUNO_SUB はその種目の区分、名前に種目名を足す)
    /// </summary>
    public class SQL_SELb744 : QueryEvaluator<SQL_SELb744Parameters, SQL_SELb744Unit>
    {
        public SQL_SELb744()
        {
        }

        public SQL_SELb744(SQL_SELb744Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // S is left joined on @SYUMOKUNO_SUB alone, so it is found or null regardless of
                // M. The four case expressions each repeat one test, that M is of the
                // SYUMOKUKUBUN_KON kind and S exists, to choose between S and M. For example, a
                // KON event whose SYUMOKUNO_SUB names a master row gives KYOGIMEI, a space and
                // that row's SYUMOKUMEI. Any other event keeps its own name and kubun values even
                // when S is found.
                return "select K.KYOGINO, K.KYOGIMEI || case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then ' ' || S.SYUMOKUMEI else '' end as KYOGIMEI,"
                    + " coalesce(K.KYOGIMEI_E, K.KYOGIMEI) || case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then ' ' || coalesce(S.SYUMOKUMEI_E, S.SYUMOKUMEI) else '' end as KYOGIMEI_E,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.SYUMOKUKUBUN else M.SYUMOKUKUBUN end as SYUMOKUKUBUN,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.KIROKUKUBUN else M.KIROKUKUBUN end as KIROKUKUBUN"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = @SYUMOKUNO_SUB"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// SYUMOKUNO_SUB and SYUMOKUKUBUN_KON feed only the join and the case tests; TAIKAINO and
    /// KYOGINO choose the TBL_KYOGI row.
    /// </summary>
    public class SQL_SELb744Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO_SUB { get; set; }
        public int SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELb744Unit
    {
        public string KYOGIMEI { get; set; }
        public string KYOGIMEI_E { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForTimeraceTotal
    {
        public static SQL_SELb744 ExecuteSQL_SELb744(SQL_SELb744Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb744(parameters));
        }
    }
}
