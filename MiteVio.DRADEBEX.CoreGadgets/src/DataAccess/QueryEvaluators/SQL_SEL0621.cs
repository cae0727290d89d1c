/*
 * Counts the TBL_RESULT rows for one lane of one group, so a caller can tell whether a result is
 * already stored. count(*) without grouping yields exactly one row, with COUNT 0 when nothing
 * matches.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の件数 (結果があるか)
    /// </summary>
    public class SQL_SEL0621 : QueryEvaluator<SQL_SEL0621Parameters, SQL_SEL0621Unit>
    {
        public SQL_SEL0621()
        {
        }

        public SQL_SEL0621(SQL_SEL0621Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select count(*) as COUNT from TBL_RESULT where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_SEL0621Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0621Unit
    {
        /// <summary>
        /// 0 means no result row for the lane. More than 0 means at least one exists.
        /// </summary>
        public int COUNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL0621 from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL0621 ExecuteSQL_SEL0621(SQL_SEL0621Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0621(parameters));
        }
    }
}
