/*
 * Writes only the EXTEND2 column of one TBL_RESULT row, found by the same six key columns as the
 * other lane result updates, and leaves JYUNI, KIROKU and the other EXTEND columns as they are.
 * ResultRegistration.ExecuteSQL_UPD0614 builds the evaluator from the parameters and returns the
 * affected row count from DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の 3回目の後の TOP8 の試技順 (EXTEND2)
    /// </summary>
    public class SQL_UPD0614 : QueryEvaluator<SQL_UPD0614Parameters, SQL_UPD0614Unit>
    {
        public SQL_UPD0614()
        {
        }

        public SQL_UPD0614(SQL_UPD0614Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_RESULT set EXTEND2 = @EXTEND2"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0614Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// The only value written; the six properties above serve only the where clause.
        /// </summary>
        public string EXTEND2 { get; set; }
    }

    public class SQL_UPD0614Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD0614(SQL_UPD0614Parameters parameters = null)
        {
            // The null default is handed to the constructor unchanged; a result of 0 means no row
            // matched.
            return DataAccessClient.Evaluate(new SQL_UPD0614(parameters)).AffectedRows;
        }
    }
}
