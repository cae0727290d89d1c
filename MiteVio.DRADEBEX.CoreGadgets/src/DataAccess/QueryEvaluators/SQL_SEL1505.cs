/*
 * Lists every filled lane of one round of one sub-event, with its full key, competitor number and
 * SYUKKETU value, sorted by heat and then lane. Each SQL_SEL1505Unit row carries the whole lane
 * key, so it identifies its lane on its own. CombineEvents.ExecuteSQL_SEL1505 runs the query
 * through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの、競技者のいるレーン (組・レーン順)
    /// </summary>
    public class SQL_SEL1505 : QueryEvaluator<SQL_SEL1505Parameters, SQL_SEL1505Unit>
    {
        public SQL_SEL1505()
        {
        }

        public SQL_SEL1505(SQL_SEL1505Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only lanes with a competitor come back, so the row count equals the COUNT from
                // SQL_SEL1503 for the same keys. For example, heat 1 lanes 3 and 5, then heat 2
                // lane 1, come out in that order.
                return "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU from TBL_LANE"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KYOGISYANO is not null"
                    + " order by KUMINO, LANE";
            }
        }
    }

    public class SQL_SEL1505Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    /// <summary>
    /// The six key columns together name one lane, which is the key that SQL_SEL1506, SQL_SEL1507
    /// and SQL_SEL1508 take as parameters.
    /// </summary>
    public class SQL_SEL1505Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public int SYUKKETU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1505 ExecuteSQL_SEL1505(SQL_SEL1505Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1505(parameters));
        }
    }
}
