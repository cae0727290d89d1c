/*
 * Reads lap rows from TBL_RESULT_LAP for one TAIKAINO, KYOGINO and SUBNO, ordered by ROUNDNO,
 * KUMINO and ID. The SQL is exposed as the internal constant Sql so that SQL_SELb710 can return
 * the same text. PrintForPrinting.ExecuteSQL_SELb709 builds the evaluator and runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラップの記録 (組毎・ラップ毎の先頭のナンバーと記録)
    /// </summary>
    public class SQL_SELb709 : QueryEvaluator<SQL_SELb709Parameters, SQL_SELb709Unit>
    {
        public SQL_SELb709()
        {
        }

        public SQL_SELb709(SQL_SELb709Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// ID is returned as LAPID, and the sort ends on ID rather than LAPNO, so rows within one
        /// ROUNDNO and KUMINO come in ID order. Being internal, the constant is visible to the
        /// other evaluators in this assembly.
        /// </summary>
        internal const string Sql = "select RL.ROUNDNO, RL.KUMINO, RL.LAPNO, RL.ID as LAPID, RL.NUMBER, RL.KIROKU, RL.KYOGIFLG2 "
            + "from TBL_RESULT_LAP RL where RL.TAIKAINO = @TAIKAINO and RL.KYOGINO = @KYOGINO and RL.SUBNO = @SUBNO "
            + "order by RL.ROUNDNO, RL.KUMINO, RL.ID";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    /// <summary>
    /// All three values are ints and filter by equality; one left unset filters on 0.
    /// </summary>
    public class SQL_SELb709Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb709Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb709 ExecuteSQL_SELb709(SQL_SELb709Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb709(parameters));
        }
    }
}
