/*
 * Lists every TBL_SYOZOKUTI row in print order with the five columns SQL_SEL0109Unit holds.
 * MasterMaintenance.ExecuteSQL_SEL0109 builds the evaluator and passes it to
 * DataAccessClient.Evaluate. No filter applies, so the parameters class has no properties.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタの全件、印刷順
    /// </summary>
    public class SQL_SEL0109 : QueryEvaluator<SQL_SEL0109Parameters, SQL_SEL0109Unit>
    {
        public SQL_SEL0109()
        {
        }

        public SQL_SEL0109(SQL_SEL0109Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Ordering by SYOZOKUTINO after PRINTNO gives rows that share a PRINTNO a fixed
                // order, smallest SYOZOKUTINO first.
                return "select SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA, SYOZOKUTIMEI_E, PRINTNO"
                    + " from TBL_SYOZOKUTI"
                    + " order by PRINTNO, SYOZOKUTINO";
            }
        }
    }

    public class SQL_SEL0109Parameters
    {
    }

    public class SQL_SEL0109Unit
    {
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public string SYOZOKUTIMEI_E { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MasterMaintenance
    {
        /// <summary>
        /// Omitting the argument passes null to the constructor; the query itself needs no values.
        /// </summary>
        public static SQL_SEL0109 ExecuteSQL_SEL0109(SQL_SEL0109Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0109(parameters));
        }
    }
}
