/*
 * Lists every competitor of one TAIKAINO who entered at least one competition whose event has
 * TBL_KONSEI_MASTER components, with one row per such competition and component. Unlike
 * SQL_SELb810 and SQL_SELb812, it filters neither by affiliation, SEIBETU nor KYOGISYAFLG, and the
 * component's record is coalesced to 0. PrintForCompetitionManagement.ExecuteSQL_SELb813 passes
 * the query to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技に参加する競技者と内訳種目、競技者・競技・内訳の順 (KIROKU = その種目の本大会の参加記録、ないときは 0) (帳票 C040601 の2枚目)
    /// </summary>
    public class SQL_SELb813 : QueryEvaluator<SQL_SELb813Parameters, SQL_SELb813Unit>
    {
        public SQL_SELb813()
        {
        }

        public SQL_SELb813(SQL_SELb813Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The join to X is inner, so competitors without component rows are left out
                // entirely. The lateral lookup still takes the lowest-KYOGINO entry whose
                // competition event equals the component. When it finds none, coalesce turns
                // KIROKU and KIROKUFLG into 0, so a missing record reads as 0, the same as a
                // stored zero. For example, a competitor in one competition with 10 components
                // always gets exactly 10 rows. Rows are sorted by KYOGISYANO as a number, not by
                // NUMBER1, then by KYOGINO and component ID.
                return "select KY.TAIKAINO, KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI,"
                    + " KY.SEIBETU, KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI,"
                    + " X.KYOGINO, X.KYOGIMEI, X.OPENFLG, X.ID, X.SYUMOKUMEI, X.SYUMOKUKUBUN, X.KIROKUKUBUN, coalesce(X.KIROKU, 0) as KIROKU, coalesce(X.KIROKUFLG, 0) as KIROKUFLG"
                    + " from TBL_KYOGISYA KY"
                    + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " join (select S.TAIKAINO, S.KYOGISYANO, S.KYOGINO, K.KYOGIMEI, S.OPENFLG, C.ID, P.SYUMOKUNO, P.SYUMOKUMEI,"
                    + " P.SYUMOKUKUBUN, P.KIROKUKUBUN, E.KIROKU, E.KIROKUFLG"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " left join lateral (select E1.KIROKU, E1.KIROKUFLG from TBL_KYOGISYA_SANKAKYOGI E1"
                    + " join TBL_KYOGI K1 on K1.TAIKAINO = E1.TAIKAINO and K1.KYOGINO = E1.KYOGINO"
                    + " where E1.TAIKAINO = S.TAIKAINO and E1.KYOGISYANO = S.KYOGISYANO and K1.SYUMOKUNO = C.KONSEINO"
                    + " order by E1.KYOGINO limit 1) E on true) X on X.TAIKAINO = KY.TAIKAINO and X.KYOGISYANO = KY.KYOGISYANO"
                    + " where KY.TAIKAINO = @TAIKAINO"
                    + " order by KY.KYOGISYANO, X.KYOGINO, X.ID";
            }
        }
    }

    public class SQL_SELb813Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb813Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int OPENFLG { get; set; }
        public int ID { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        /// <summary>
        /// This is 0 rather than NULL when no entry matched the component.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        public static SQL_SELb813 ExecuteSQL_SELb813(SQL_SELb813Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb813(parameters));
        }
    }
}
