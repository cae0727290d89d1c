/*
 * Reads the trials stored for one lane of a group from TBL_RESSIGI (trial number, record and
 * EXTEND1), ordered by SIGINO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの試技 (試技NO、記録、EXTEND1 風)
    /// </summary>
    public class SQL_SEL062f : QueryEvaluator<SQL_SEL062fParameters, SQL_SEL062fUnit>
    {
        public SQL_SEL062f()
        {
        }

        public SQL_SEL062f(SQL_SEL062fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only stored trials come back. If some trial numbers have no row, the SIGINO
                // sequence has gaps, and an empty list means nothing is stored for the lane.
                return "select SIGINO, KIROKU, EXTEND1 from TBL_RESSIGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE"
                    + " order by SIGINO";
            }
        }
    }

    public class SQL_SEL062fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL062fUnit
    {
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL062f from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL062f ExecuteSQL_SEL062f(SQL_SEL062fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL062f(parameters));
        }
    }
}
