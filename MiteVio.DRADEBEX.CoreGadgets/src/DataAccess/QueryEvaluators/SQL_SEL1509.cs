/*
 * Lists the heats of one round of one sub-event from TBL_KUMI, ordered by heat number. Each row
 * has the same four keys that SQL_SEL1504 returns. CombineEvents.ExecuteSQL_SEL1509 runs the query
 * via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組
    /// </summary>
    public class SQL_SEL1509 : QueryEvaluator<SQL_SEL1509Parameters, SQL_SEL1509Unit>
    {
        public SQL_SEL1509()
        {
        }

        public SQL_SEL1509(SQL_SEL1509Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Heats come from TBL_KUMI, not from lanes, so a heat with no filled lanes is
                // still listed, and a round with no heat rows yields an empty result. Three of the
                // four returned keys always equal the bind values.
                return "select KYOGINO, SUBNO, ROUNDNO, KUMINO from TBL_KUMI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO";
            }
        }
    }

    public class SQL_SEL1509Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SEL1509Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1509 ExecuteSQL_SEL1509(SQL_SEL1509Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1509(parameters));
        }
    }
}
