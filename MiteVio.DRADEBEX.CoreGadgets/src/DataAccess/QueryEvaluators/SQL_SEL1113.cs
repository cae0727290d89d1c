/*
 * Lists the kumi of one round, each with its KYOGIFLG, chosen by TAIKAINO, KYOGINO, SUBNO and
 * ROUNDNO. Display.ExecuteSQL_SEL1113 runs the query through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組の競技状況
    /// </summary>
    public class SQL_SEL1113 : QueryEvaluator<SQL_SEL1113Parameters, SQL_SEL1113Unit>
    {
        public SQL_SEL1113()
        {
        }

        public SQL_SEL1113(SQL_SEL1113Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Rows come back in KUMINO order, one per TBL_KUMI row of the round, and a round
                // with no kumi rows gives an empty result. There is no join and no filter on
                // KYOGIFLG, so every kumi row of the round appears whatever its flag value.
                return "select KUMINO, KYOGIFLG from TBL_KUMI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO";
            }
        }
    }

    public class SQL_SEL1113Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SEL1113Unit
    {
        public int KUMINO { get; set; }
        public int KYOGIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1113 ExecuteSQL_SEL1113(SQL_SEL1113Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1113(parameters));
        }
    }
}
