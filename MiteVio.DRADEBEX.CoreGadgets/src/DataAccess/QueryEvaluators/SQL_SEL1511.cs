/*
 * Returns the TAIKOSENNO values linked to one KYOGINO of a TAIKAINO in TBL_TAIKOU_KYOGI, in
 * ascending order, through CombineEvents.ExecuteSQL_SEL1511 and DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技を集計する対抗戦
    /// </summary>
    public class SQL_SEL1511 : QueryEvaluator<SQL_SEL1511Parameters, SQL_SEL1511Unit>
    {
        public SQL_SEL1511()
        {
        }

        public SQL_SEL1511(SQL_SEL1511Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Each matching TBL_TAIKOU_KYOGI row gives one output row. A KYOGINO listed under
                // several TAIKOSENNO therefore gives several rows, and one listed under none gives
                // an empty result.
                return "select TAIKAINO, TAIKOSENNO from TBL_TAIKOU_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO"
                    + " order by TAIKOSENNO";
            }
        }
    }

    public class SQL_SEL1511Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL1511Unit
    {
        public int TAIKAINO { get; set; }
        public int TAIKOSENNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Passes the parameters, or null if omitted, into a new evaluator and returns what
        /// DataAccessClient.Evaluate gives back.
        /// </summary>
        public static SQL_SEL1511 ExecuteSQL_SEL1511(SQL_SEL1511Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1511(parameters));
        }
    }
}
