/*
 * Counts the TBL_ROUND rows for one TAIKAINO, KYOGINO and SUBNO; RollCall.ExecuteSQL_SEL0416 runs
 * it through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラウンド数 (前のラウンドがあるかの判定)
    /// </summary>
    public class SQL_SEL0416 : QueryEvaluator<SQL_SEL0416Parameters, SQL_SEL0416Unit>
    {
        public SQL_SEL0416()
        {
        }

        public SQL_SEL0416(SQL_SEL0416Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // An aggregate without group by yields one row, so ROUNDSUU is 0 when no round
                // exists rather than the result being empty. With rounds 1 and 2 registered, it
                // gives 2.
                return "select count(*) as ROUNDSUU from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO";
            }
        }
    }

    public class SQL_SEL0416Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SEL0416Unit
    {
        public int ROUNDSUU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class RollCall
    {
        public static SQL_SEL0416 ExecuteSQL_SEL0416(SQL_SEL0416Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0416(parameters));
        }
    }
}
