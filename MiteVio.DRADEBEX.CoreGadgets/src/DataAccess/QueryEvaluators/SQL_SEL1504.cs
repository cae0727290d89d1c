/*
 * Lists the source heats recorded in TBL_GATTAI under one GATTAINO of a meet, each given by its
 * event, sub-event, round and heat keys. CombineEvents.ExecuteSQL_SEL1504 runs the query via
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 合体競技の元の組 (競技・種目別区数・ラウンド・組)
    /// </summary>
    public class SQL_SEL1504 : QueryEvaluator<SQL_SEL1504Parameters, SQL_SEL1504Unit>
    {
        public SQL_SEL1504()
        {
        }

        public SQL_SEL1504(SQL_SEL1504Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // An earlier key decides the order before later ones, so event 3 sub 1 round 2
                // heat 1 sorts before event 3 sub 2 round 1 heat 1. A GATTAINO with no rows yields
                // an empty result.
                return "select KYOGINO, SUBNO, ROUNDNO, KUMINO from TBL_GATTAI where TAIKAINO = @TAIKAINO and GATTAINO = @GATTAINO "
                    + "order by KYOGINO, SUBNO, ROUNDNO, KUMINO";
            }
        }
    }

    public class SQL_SEL1504Parameters
    {
        public int TAIKAINO { get; set; }
        public int GATTAINO { get; set; }
    }

    /// <summary>
    /// Has the same four int keys as SQL_SEL1509Unit, so heats from either list can be compared
    /// field by field.
    /// </summary>
    public class SQL_SEL1504Unit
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
        public static SQL_SEL1504 ExecuteSQL_SEL1504(SQL_SEL1504Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1504(parameters));
        }
    }
}
