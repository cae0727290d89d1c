/*
 * Runs exactly the TBL_RESULT update of SQL_UPD0613, setting JYUNI, KIROKU, EXTEND1, EXTEND3 and
 * EXTEND4 for one lane row, but under its own evaluator and parameter types.
 * ResultRegistration.ExecuteSQL_UPD0619 evaluates it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の順位、記録、風 (EXTEND1)、得点 (EXTEND3)、得点の手入力 (EXTEND4)
    /// </summary>
    public class SQL_UPD0619 : QueryEvaluator<SQL_UPD0619Parameters, SQL_UPD0619Unit>
    {
        public SQL_UPD0619()
        {
        }

        public SQL_UPD0619(SQL_UPD0619Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Reads the shared constant, so this text follows any change made to
                // SQL_UPD0613.Sql.
                return SQL_UPD0613.Sql;
            }
        }
    }

    /// <summary>
    /// Must keep a property for every placeholder in SQL_UPD0613.Sql, because the text is shared
    /// while this class is separate from SQL_UPD0613Parameters.
    /// </summary>
    public class SQL_UPD0619Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int JYUNI { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
    }

    public class SQL_UPD0619Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD0619(SQL_UPD0619Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0619(parameters)).AffectedRows;
        }
    }
}
