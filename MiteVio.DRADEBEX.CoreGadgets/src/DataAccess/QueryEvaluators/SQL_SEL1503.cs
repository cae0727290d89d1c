/*
 * Counts the lanes holding a competitor in one round of one sub-event and returns a single row
 * whose COUNT maps to SQL_SEL1503Unit. CombineEvents.ExecuteSQL_SEL1503 runs the query via
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの、競技者のいるレーンの数
    /// </summary>
    public class SQL_SEL1503 : QueryEvaluator<SQL_SEL1503Parameters, SQL_SEL1503Unit>
    {
        public SQL_SEL1503()
        {
        }

        public SQL_SEL1503(SQL_SEL1503Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // count(*) with no group by always yields exactly one row, with 0 when no lane
                // matches. Lanes with a null KYOGISYANO are excluded, so 8 lanes with 2 empty
                // count 6. This is the same figure SQL_SEL1501 reports per round as COUNT.
                return "select count(*) as COUNT from TBL_LANE where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KYOGISYANO is not null";
            }
        }
    }

    public class SQL_SEL1503Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    /// <summary>
    /// Holds the single count value that the query always returns.
    /// </summary>
    public class SQL_SEL1503Unit
    {
        public int COUNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1503 ExecuteSQL_SEL1503(SQL_SEL1503Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1503(parameters));
        }
    }
}
