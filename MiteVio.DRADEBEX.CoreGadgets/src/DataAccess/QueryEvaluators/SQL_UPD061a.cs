/*
 * Overwrites all seven result columns of one TBL_RESULT row, KIROKU, JYUNI and EXTEND1 to EXTEND5,
 * in a single statement keyed by the six lane columns. It covers at once what SQL_UPD0613,
 * SQL_UPD0614 and SQL_UPD0615 write separately, so no column in the list keeps its old value: each
 * takes whatever its property holds, for example 0 for an unset JYUNI.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の記録、順位、EXTEND1-5 (欠場にしたときに消す)
    /// </summary>
    public class SQL_UPD061a : QueryEvaluator<SQL_UPD061aParameters, SQL_UPD061aUnit>
    {
        public SQL_UPD061a()
        {
        }

        public SQL_UPD061a(SQL_UPD061aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_RESULT set KIROKU = @KIROKU, JYUNI = @JYUNI, EXTEND1 = @EXTEND1, EXTEND2 = @EXTEND2, EXTEND3 = @EXTEND3, EXTEND4 = @EXTEND4, EXTEND5 = @EXTEND5"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD061aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// KIROKU is decimal while JYUNI is int, the same types these columns have in
        /// SQL_UPD0613Parameters.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
    }

    public class SQL_UPD061aUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD061a(SQL_UPD061aParameters parameters = null)
        {
            // Returns the number of rows rewritten; 0 means the key matched nothing.
            return DataAccessClient.Evaluate(new SQL_UPD061a(parameters)).AffectedRows;
        }
    }
}
