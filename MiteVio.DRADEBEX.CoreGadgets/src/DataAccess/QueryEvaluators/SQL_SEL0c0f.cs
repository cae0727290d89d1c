/*
 * Reads the KYOGISYANO stored on the TBL_LANE row picked out by meet, event, SUBNO, round, heat
 * and lane. Printing.ExecuteSQL_SEL0c0f evaluates the query with the given parameters.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの競技者
    /// </summary>
    public class SQL_SEL0c0f : QueryEvaluator<SQL_SEL0c0fParameters, SQL_SEL0c0fUnit>
    {
        public SQL_SEL0c0f()
        {
        }

        public SQL_SEL0c0f(SQL_SEL0c0fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All six keys must match. A lane with no row gives no result, and if the table
                // held several rows for these keys, each of them would be returned.
                return "select KYOGISYANO from TBL_LANE where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO "
                    + "and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_SEL0c0fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0c0fUnit
    {
        public int KYOGISYANO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c0f ExecuteSQL_SEL0c0f(SQL_SEL0c0fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c0f(parameters));
        }
    }
}
