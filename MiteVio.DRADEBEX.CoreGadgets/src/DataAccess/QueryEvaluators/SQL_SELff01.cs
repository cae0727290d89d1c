/*
 * Lists the TBL_KYOGISYA_SANKAKYOGI rows of one KYOGINO, sorted by KYOGISYANO. It also adds a
 * static entry point to the Debug partial class that builds the evaluator and runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加競技者 (デバッグ用)
    /// </summary>
    public class SQL_SELff01 : QueryEvaluator<SQL_SELff01Parameters, SQL_SELff01Unit>
    {
        public SQL_SELff01()
        {
        }

        public SQL_SELff01(SQL_SELff01Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only TAIKAINO and KYOGINO narrow the rows, so every KYOGISYANO stored under that
                // KYOGINO comes back.
                return "select TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG from TBL_KYOGISYA_SANKAKYOGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO"
                    + " order by KYOGISYANO";
            }
        }
    }

    public class SQL_SELff01Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELff01Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Debug
    {
        /// <summary>
        /// Passes the given parameters, or null when none are given, to the constructor. It returns
        /// the evaluator object that Evaluate hands back, not a row count.
        /// </summary>
        public static SQL_SELff01 ExecuteSQL_SELff01(SQL_SELff01Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff01(parameters));
        }
    }
}
