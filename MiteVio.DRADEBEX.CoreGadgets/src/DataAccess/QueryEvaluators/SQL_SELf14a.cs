/*
 * Finds the SIGINO numbers of one athlete's trials whose KIROKU equals a given value, in ascending
 * SIGINO order. The filter is the same six columns as SQL_SELf149 plus KIROKU.
 * Core.ExecuteSQL_SELf14a builds and evaluates the query in one call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 走高跳: 1人の試技のうち、指定の高さ (最後に跳んだ高さ) の試技NO (CommonFunctions.GetRankedByRecord)
    /// </summary>
    public class SQL_SELf14a : QueryEvaluator<SQL_SELf14aParameters, SQL_SELf14aUnit>
    {
        public SQL_SELf14a()
        {
        }

        public SQL_SELf14a(SQL_SELf14aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // With trials 1 to 3 at 1.80 and trials 4 and 5 at 1.85, a KIROKU of 1.85 returns
                // SIGINO 4 and 5. A value that was never recorded for this athlete returns no
                // rows.
                return "select SIGINO from TBL_RESSIGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE and KIROKU = @KIROKU"
                    + " order by SIGINO";
            }
        }
    }

    public class SQL_SELf14aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// This is compared as a decimal with SQL equality, so it must equal the stored KIROKU
        /// numerically; 1.8 and 1.80 match.
        /// </summary>
        public decimal KIROKU { get; set; }
    }

    public class SQL_SELf14aUnit
    {
        public int SIGINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        public static SQL_SELf14a ExecuteSQL_SELf14a(SQL_SELf14aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf14a(parameters));
        }
    }
}
