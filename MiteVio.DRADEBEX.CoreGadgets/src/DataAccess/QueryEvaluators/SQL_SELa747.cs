/*
 * Runs a query whose SQL text is taken unchanged from SQL_SEL0c0c.Sql. SQL_SELa747Parameters
 * carries four ints: TAIKAINO, KYOGINO, KUMINO and LANE. SQL_SELa747Unit is the unit type given to
 * QueryEvaluator. PrintForPrinting.ExecuteSQL_SELa747 builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back, typed as SQL_SELa747.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// タイムレースの組・レーンのチームの走者 (英語名つき)
    /// </summary>
    public class SQL_SELa747 : QueryEvaluator<SQL_SELa747Parameters, SQL_SELa747Unit>
    {
        public SQL_SELa747()
        {
        }

        /// <summary>
        /// Forwards the parameters object to the base constructor; the null default of
        /// ExecuteSQL_SELa747 arrives here as it is.
        /// </summary>
        public SQL_SELa747(SQL_SELa747Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: editing SQL_SEL0c0c.Sql also changes this query and SQL_SELb715,
                // which return the same constant.
                return SQL_SEL0c0c.Sql;
            }
        }
    }

    public class SQL_SELa747Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    /// <summary>
    /// Has the same nine fields as SQL_SELb715Unit, since both run the same SQL text.
    /// </summary>
    public class SQL_SELa747Unit
    {
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KYOGISYAMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa747 ExecuteSQL_SELa747(SQL_SELa747Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa747(parameters));
        }
    }
}
