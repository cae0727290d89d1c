/*
 * Returns one row for the TBL_KYOGI entry of a given TAIKAINO and KYOGINO, holding a name plus
 * SYUMOKUKUBUN and KIROKUKUBUN. When the entry's own master row has SYUMOKUKUBUN equal to
 * SYUMOKUKUBUN_KON, the name and both values come from the SYUMOKUNO_SUB master row.
 * PrintForPrinting.ExecuteSQL_SELb730 runs it through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名 (英語) と種目区分・記録区分 (混成は SYUMOKUNO_SUB の種目)
    /// </summary>
    public class SQL_SELb730 : QueryEvaluator<SQL_SELb730Parameters, SQL_SELb730Unit>
    {
        public SQL_SELb730()
        {
        }

        public SQL_SELb730(SQL_SELb730Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // P is joined only when M.SYUMOKUKUBUN equals @SYUMOKUKUBUN_KON. Otherwise P is
                // all null, so ' ' || null stays null, the outer coalesce gives '', the name is
                // the bare KYOGIMEI_E or KYOGIMEI, and both kubun values fall back to M. When P is
                // found, its English-first SYUMOKUMEI is added after a space.
                return "select coalesce(K.KYOGIMEI_E, K.KYOGIMEI) || coalesce(' ' || coalesce(P.SYUMOKUMEI_E, P.SYUMOKUMEI), '') as KYOGIMEI, "
                    + "coalesce(P.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SYUMOKUKUBUN, coalesce(P.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN "
                    + "from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO "
                    + "left join TBL_SYUMOKU_MASTER P on M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and P.SYUMOKUNO = @SYUMOKUNO_SUB "
                    + "where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELb730Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO_SUB { get; set; }
        public int SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELb730Unit
    {
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb730 ExecuteSQL_SELb730(SQL_SELb730Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb730(parameters));
        }
    }
}
