/*
 * For one KYOGI, lists each SYUMOKU that TBL_KONSEI_MASTER links to the KYOGI's SYUMOKUNO through
 * KONSEINO. Each row carries the names, SYUMOKUKUBUN and KIROKUKUBUN from TBL_SYUMOKU_MASTER, in
 * C.ID order. KYOGIFLG is filled by a correlated subquery over TBL_ROUND, and
 * MixedTotal.ExecuteSQL_SEL1202 runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の構成種目、構成の順 (SYUMOKUNO は構成種目。KYOGIFLG はその種目 (SUBNO) のラウンドの競技状態)
    /// </summary>
    public class SQL_SEL1202 : QueryEvaluator<SQL_SEL1202Parameters, SQL_SEL1202Unit>
    {
        public SQL_SEL1202()
        {
        }

        public SQL_SEL1202(SQL_SEL1202Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The subquery takes the largest KYOGIFLG among the rounds of this KYOGI whose
                // SUBNO equals the component's SYUMOKUNO. For example, rounds with flags 1 and 3
                // give 3. A component missing from TBL_SYUMOKU_MASTER drops out through the inner
                // join.
                return "select P.SYUMOKUNO, P.SYUMOKUMEI, P.SYUMOKUMEI_E, P.SYUMOKUMEI_RYAKU_E, P.SYUMOKUKUBUN, P.KIROKUKUBUN,"
                    + " (select max(R.KYOGIFLG) from TBL_ROUND R where R.TAIKAINO = K.TAIKAINO and R.KYOGINO = K.KYOGINO and R.SUBNO = P.SYUMOKUNO) as KYOGIFLG"
                    + " from TBL_KYOGI K"
                    + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO"
                    + " order by C.ID";
            }
        }
    }

    public class SQL_SEL1202Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL1202Unit
    {
        public int SYUMOKUNO { get; set; }
        public string SYUMOKUMEI { get; set; }
        public string SYUMOKUMEI_E { get; set; }
        public string SYUMOKUMEI_RYAKU_E { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int KYOGIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        /// <summary>
        /// Exposed on MixedTotal rather than Display, but it otherwise builds and evaluates the
        /// query the same way.
        /// </summary>
        public static SQL_SEL1202 ExecuteSQL_SEL1202(SQL_SEL1202Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1202(parameters));
        }
    }
}
