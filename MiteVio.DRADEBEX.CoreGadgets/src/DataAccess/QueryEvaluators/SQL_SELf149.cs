/*
 * Reads one athlete's trials from TBL_RESSIGI, selected by tournament, KYOGINO, SUBNO, ROUNDNO,
 * KUMINO and LANE. Higher KIROKU comes first, trials with no KIROKU come last, and equal KIROKU
 * values are ordered by SIGINO. Core.ExecuteSQL_SELf149 combines construction and evaluation in
 * one call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 1人の試技記録、良い記録から順 (同記録の順位付け: CommonFunctions.GetRankedByOrder / GetRankedByRecord)
    /// </summary>
    public class SQL_SELf149 : QueryEvaluator<SQL_SELf149Parameters, SQL_SELf149Unit>
    {
        public SQL_SELf149()
        {
        }

        public SQL_SELf149(SQL_SELf149Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // For example, trials 1, 2 and 3 with KIROKU 6.10, null and 6.10 come back as 1,
                // 3, 2: the two equal values are ordered by SIGINO, and the null sorts last
                // despite the descending order.
                return "select KUMINO, LANE, SIGINO, KIROKU from TBL_RESSIGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE"
                    + " order by KIROKU desc nulls last, SIGINO";
            }
        }
    }

    public class SQL_SELf149Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELf149Unit
    {
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        /// <summary>
        /// The parameters object, null by default, goes unchanged to the SQL_SELf149 constructor.
        /// The evaluator returned by DataAccessClient.Evaluate is passed back.
        /// </summary>
        public static SQL_SELf149 ExecuteSQL_SELf149(SQL_SELf149Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf149(parameters));
        }
    }
}
