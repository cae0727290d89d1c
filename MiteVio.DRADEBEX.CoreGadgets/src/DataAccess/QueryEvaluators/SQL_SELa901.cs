/*
 * Reads the name, English name, SYUMOKUKUBUN and KIROKUKUBUN of one TBL_KYOGI row. Normally these
 * come from the row's own TBL_SYUMOKU_MASTER entry. When that entry's SYUMOKUKUBUN equals
 * SYUMOKUKUBUN_KON and SYUMOKUNO_SUB names an existing master row, the sub row's SYUMOKUKUBUN and
 * KIROKUKUBUN are used instead and its names are appended.
 * PrintForTimeraceTotal.ExecuteSQL_SELa901 builds the evaluator from the four parameters and runs
 * it through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名、種目区分と記録区分 (混成競技の構成種目 SYUMOKUNO_SUB はその種目の区分、名前に種目名を足す)
    /// </summary>
    public class SQL_SELa901 : QueryEvaluator<SQL_SELa901Parameters, SQL_SELa901Unit>
    {
        public SQL_SELa901()
        {
        }

        public SQL_SELa901(SQL_SELa901Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // One test, M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null,
                // decides all four columns. S is left-joined on @SYUMOKUNO_SUB alone, so a number
                // with no master row leaves S null and the base values stand. M is an inner join,
                // so a TBL_KYOGI row whose SYUMOKUNO has no master row returns nothing. Example:
                // KYOGIMEI 'X', sub SYUMOKUMEI 'Y' and a true test give 'X Y'. The English name
                // wraps the sub name in coalesce, so a null SYUMOKUMEI_E adds only a space.
                return "select K.KYOGINO, K.KYOGIMEI || case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then ' ' || S.SYUMOKUMEI else '' end as KYOGIMEI,"
                    + " K.KYOGIMEI_E || case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then ' ' || coalesce(S.SYUMOKUMEI_E, '') else '' end as KYOGIMEI_E,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.SYUMOKUKUBUN else M.SYUMOKUKUBUN end as SYUMOKUKUBUN,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.KIROKUKUBUN else M.KIROKUKUBUN end as KIROKUKUBUN"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = @SYUMOKUNO_SUB"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// SYUMOKUNO_SUB is an int; left unset it is 0, and the left join then matches only a master
    /// row numbered 0, if one exists.
    /// </summary>
    public class SQL_SELa901Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO_SUB { get; set; }
        public int SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELa901Unit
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
        /// <summary>
        /// The optional parameters object is passed straight into the evaluator's constructor.
        /// </summary>
        public static SQL_SELa901 ExecuteSQL_SELa901(SQL_SELa901Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa901(parameters));
        }
    }
}
