/*
 * Declares an evaluator whose SQL is SQL_SEL0c0c.Sql, parameterised by TAIKAINO, KYOGINO, KUMINO
 * and LANE. PrintForPrinting.ExecuteSQL_SELb737 runs it through DataAccessClient.Evaluate, and
 * SQL_SELb737Unit types the runner fields of each row.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// タイムレースの組・レーンのチームの走者
    /// </summary>
    public class SQL_SELb737 : QueryEvaluator<SQL_SELb737Parameters, SQL_SELb737Unit>
    {
        public SQL_SELb737()
        {
        }

        public SQL_SELb737(SQL_SELb737Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Uses SQL_SEL0c0c.Sql as it stands, so a change there reaches this evaluator.
                // Unlike the lane lists in these files, the parameters carry KUMINO and LANE
                // instead of SUBNO.
                return SQL_SEL0c0c.Sql;
            }
        }
    }

    public class SQL_SELb737Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    /// <summary>
    /// SOUJUN, KYOGISYANO and NUMBER2 are ints; NUMBER1 and the name and grade fields are strings.
    /// </summary>
    public class SQL_SELb737Unit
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
        public static SQL_SELb737 ExecuteSQL_SELb737(SQL_SELb737Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb737(parameters));
        }
    }
}
