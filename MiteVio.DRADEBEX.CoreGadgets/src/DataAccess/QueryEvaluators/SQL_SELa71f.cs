/*
 * Supplies the query for every lane entry of one TAIKAINO, KYOGINO and SUBNO across all rounds,
 * with the round name, athlete, affiliation and any result joined on. The text is the internal
 * constant Sql, which SQL_SELa720 also returns. Callers go through ExecuteSQL_SELa71f, which
 * builds the evaluator from the parameters and passes it to DataAccessClient.Evaluate.
 * SQL_SELa71fUnit has a property for each selected column.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の全ラウンドの競技者と成績 (ランキングリスト。KIROKUFLG = 成績の EXTEND2、KAZE = EXTEND1)
    /// </summary>
    public class SQL_SELa71f : QueryEvaluator<SQL_SELa71fParameters, SQL_SELa71fUnit>
    {
        public SQL_SELa71f()
        {
        }

        public SQL_SELa71f(SQL_SELa71fParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The ~ regex match and the ::integer cast are PostgreSQL syntax. KIROKUFLG is EXTEND2 as
        /// an integer only when the text is an optional minus followed by digits: '12' gives 12,
        /// '-3' gives -3, and '' or any other text gives null because the case has no else. A run
        /// of digits beyond the integer range still matches, and the cast then fails. Inner joins
        /// to TBL_ROUND and TBL_KYOGISYA drop lanes that lack those rows. A lane with no TBL_RESULT
        /// row still appears, with null result columns.
        /// </summary>
        internal const string Sql = "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, R.ROUNDMEI, L.KUMINO, L.LANE, L.SYUKKETU, L.KYOGISYANO,"
            + " S.NUMBER1, S.NUMBER2, S.KYOGISYAMEI, S.KYOGISYAKANA, S.GAKUNEN, S.SEINEN, S.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, T.SYOZOKUTIMEI,"
            + " D.KIROKU, case when D.EXTEND2 ~ '^-?[0-9]+$' then D.EXTEND2::integer end as KIROKUFLG, D.JYUNI, D.EXTEND1 as KAZE, D.RCOMMENT"
            + " from TBL_LANE L join TBL_ROUND R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO and R.ROUNDNO = L.ROUNDNO"
            + " join TBL_KYOGISYA S on S.TAIKAINO = L.TAIKAINO and S.KYOGISYANO = L.KYOGISYANO"
            + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
            + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
            + " left join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
            + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO"
            + " order by L.ROUNDNO, L.KUMINO, L.LANE";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa71fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa71fUnit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int JYUNI { get; set; }
        public string KAZE { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa71f ExecuteSQL_SELa71f(SQL_SELa71fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa71f(parameters));
        }
    }
}
