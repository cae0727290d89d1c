/*
 * Lists the competitors of one SEIBETU in one TAIKAINO whose KYOGISYAFLG is NULL or 0. Each
 * carries their affiliation names and, per competition they entered whose event has
 * TBL_KONSEI_MASTER components, one row per component. A component's KIROKU is the competitor's
 * earliest-KYOGINO record in a competition of that component's event. Competitors with no such
 * components appear once, with the X columns NULL.
 * PrintForCompetitionManagement.ExecuteSQL_SELb812 evaluates it.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 性別の競技者と、参加する混成競技の内訳種目 (ID = 内訳の順、KIROKU = その種目の本大会の参加記録)。混成に参加しない競技者は KYOGINO が NULL の1行 (帳票 C040403 の3・4枚目)
    /// </summary>
    public class SQL_SELb812 : QueryEvaluator<SQL_SELb812Parameters, SQL_SELb812Unit>
    {
        public SQL_SELb812()
        {
        }

        public SQL_SELb812(SQL_SELb812Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The lateral subquery runs per component with 'on true', so a component still
                // yields a row when the competitor never entered that component's event, and its
                // KIROKU is NULL. For example, entries in competitions 8 and 2 of the same
                // component event give the record from competition 2. The outer left join to X
                // keeps competitors without components. Sorting by NUMBER1 (text), NUMBER2 and
                // KYOGISYANO, then KYOGINO and component ID, keeps each competitor's rows together
                // in component order.
                return "select KY.TAIKAINO, KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI,"
                    + " KY.SEIBETU, KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI,"
                    + " X.KYOGINO, X.KYOGIMEI, X.OPENFLG, X.ID, X.SYUMOKUMEI, X.SYUMOKUKUBUN, X.KIROKUKUBUN, X.KIROKU, X.KIROKUFLG"
                    + " from TBL_KYOGISYA KY"
                    + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " left join (select S.TAIKAINO, S.KYOGISYANO, S.KYOGINO, K.KYOGIMEI, S.OPENFLG, C.ID, P.SYUMOKUNO, P.SYUMOKUMEI,"
                    + " P.SYUMOKUKUBUN, P.KIROKUKUBUN, E.KIROKU, E.KIROKUFLG"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " left join lateral (select E1.KIROKU, E1.KIROKUFLG from TBL_KYOGISYA_SANKAKYOGI E1"
                    + " join TBL_KYOGI K1 on K1.TAIKAINO = E1.TAIKAINO and K1.KYOGINO = E1.KYOGINO"
                    + " where E1.TAIKAINO = S.TAIKAINO and E1.KYOGISYANO = S.KYOGISYANO and K1.SYUMOKUNO = C.KONSEINO"
                    + " order by E1.KYOGINO limit 1) E on true) X on X.TAIKAINO = KY.TAIKAINO and X.KYOGISYANO = KY.KYOGISYANO"
                    + " where KY.TAIKAINO = @TAIKAINO and KY.SEIBETU = @SEIBETU and coalesce(KY.KYOGISYAFLG, 0) = 0"
                    + " order by KY.NUMBER1, KY.NUMBER2, KY.KYOGISYANO, X.KYOGINO, X.ID";
            }
        }
    }

    public class SQL_SELb812Parameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// Only KY.SEIBETU is compared with this value.
        /// </summary>
        public int SEIBETU { get; set; }
    }

    public class SQL_SELb812Unit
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
        /// <summary>
        /// This is NULL in SQL for a competitor with no component rows, as are all X columns.
        /// </summary>
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int OPENFLG { get; set; }
        public int ID { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        /// <summary>
        /// This is NULL either when the competitor has no component rows or when no entry exists in
        /// the component's event.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        public static SQL_SELb812 ExecuteSQL_SELb812(SQL_SELb812Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb812(parameters));
        }
    }
}
