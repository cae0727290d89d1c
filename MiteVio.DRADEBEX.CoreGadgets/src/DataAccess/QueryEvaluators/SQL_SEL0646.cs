/*
 * For one KUMINO, identified by TAIKAINO, KYOGINO, SUBNO, ROUNDNO and KUMINO, fetches each
 * TBL_LANE LANE together with its TBL_RESULT EXTEND2 (as SIGIJYUN) and its EXTEND1 turned into an
 * integer. There is one row per matching result, in LANE order, and
 * ResultRegistration.ExecuteSQL_SEL0646 runs the evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のレーンの成績の試技順と採用フラグ (EXTEND1 が数のとき。2 = 最終トップ 8 選手採用)
    /// </summary>
    public class SQL_SEL0646 : QueryEvaluator<SQL_SEL0646Parameters, SQL_SEL0646Unit>
    {
        public SQL_SEL0646()
        {
        }

        public SQL_SEL0646(SQL_SEL0646Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join keeps only lanes that have a TBL_RESULT row with the same six key
                // columns. EXTEND1 is cast only when it matches an optionally signed run of
                // digits: '2' gives 2 and '-1' gives -1, while '2a', '' or NULL give SQL NULL
                // instead of a cast error.
                return "select L.LANE, D.EXTEND2 as SIGIJYUN,"
                    + " case when D.EXTEND1 ~ '^-?[0-9]+$' then D.EXTEND1::integer end as EXTEND1"
                    + " from TBL_LANE L join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO"
                    + " and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO"
                    + " order by L.LANE";
            }
        }
    }

    public class SQL_SEL0646Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL0646Unit
    {
        public int LANE { get; set; }
        /// <summary>
        /// Filled from D.EXTEND2, which the query does not coalesce, so a NULL in the table is not
        /// replaced by ''.
        /// </summary>
        public string SIGIJYUN { get; set; }
        public int EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static SQL_SEL0646 ExecuteSQL_SEL0646(SQL_SEL0646Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0646(parameters));
        }
    }
}
