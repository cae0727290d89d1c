/*
 * Supplies the select text for the TBL_RESSIGI rows of one TAIKAINO, KYOGINO and SUBNO whose
 * EXTEND2 holds a value, with lane, result, athlete and affiliation columns joined on. A caller
 * fills SQL_SELa71eParameters and calls ExecuteSQL_SELa71e, which wraps the parameters in a new
 * evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 走高跳の決定戦の試技
    /// </summary>
    public class SQL_SELa71e : QueryEvaluator<SQL_SELa71eParameters, SQL_SELa71eUnit>
    {
        public SQL_SELa71e()
        {
        }

        public SQL_SELa71e(SQL_SELa71eParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Only rows with a matching TBL_LANE row survive, because that join is inner. JYUNI, the
        /// athlete columns and SYOZOKUMEI are null when their left joins find nothing. EXTEND2 is
        /// returned twice, as KETTEISENNO and KETTEISENFLG. KETTEISENMEI is the same literal on
        /// every row. coalesce turns a null EXTEND2 into an empty string, so the one test drops
        /// both null and empty values. Rows are ordered by ROUNDNO and KUMINO, then by KIROKU and
        /// SIGINO within each.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                // Jump-off attempts: the attempt rows marked with a jump-off number (EXTEND2), one row per attempt
                // with the athlete; SIGIKEKKA = the marks of the attempt, SIGIJYUN = its order.
                return "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, L.LANE, R.JYUNI, "
                    + "Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAKANA, Y.KYOGISYAMEI, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, Y.GAKUNEN, Y.SEINEN, "
                    + "S.EXTEND2 as KETTEISENNO, S.EXTEND2 as KETTEISENFLG, '決定戦' as KETTEISENMEI, "
                    + "S.SIGINO as SIGIJYUN, S.KIROKU, S.EXTEND1 as SIGIKEKKA "
                    + "from TBL_RESSIGI S "
                    + "join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO "
                    + "and L.KUMINO = S.KUMINO and L.LANE = S.LANE "
                    + "left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO and R.ROUNDNO = L.ROUNDNO "
                    + "and R.KUMINO = L.KUMINO and R.LANE = L.LANE "
                    + "left join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO "
                    + "left join TBL_KYOGISYA_EX YE on YE.TAIKAINO = L.TAIKAINO and YE.KYOGISYANO = L.KYOGISYANO "
                    + "left join TBL_SYOZOKU Z on Z.TAIKAINO = L.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1 "
                    + "where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and coalesce(S.EXTEND2, '') <> '' "
                    + "order by S.ROUNDNO, S.KUMINO, S.KIROKU, S.SIGINO";
            }
        }
    }

    /// <summary>
    /// Each property matches, by name, one @ placeholder in CommandText.
    /// </summary>
    public class SQL_SELa71eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa71eUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa71e ExecuteSQL_SELa71e(SQL_SELa71eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa71e(parameters));
        }
    }
}
