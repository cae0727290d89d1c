/*
 * Declares an evaluator for one TAIKAINO and KYOGINO whose SQL is SQL_SEL0c0a.Sql, the same text
 * SQL_SELb731 returns. PrintForPrinting.ExecuteSQL_SELb738 runs it through
 * DataAccessClient.Evaluate, and SQL_SELb738Unit types the row fields.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技のタイムレース順位 (英語名つき)
    /// </summary>
    public class SQL_SELb738 : QueryEvaluator<SQL_SELb738Parameters, SQL_SELb738Unit>
    {
        public SQL_SELb738()
        {
        }

        public SQL_SELb738(SQL_SELb738Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SQL_SELb731 returns the same constant with the same two parameters, so the two
                // evaluators send identical SQL. Their parameter and unit classes declare the same
                // members.
                return SQL_SEL0c0a.Sql;
            }
        }
    }

    public class SQL_SELb738Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Declares the same 23 properties, with the same names and types, as SQL_SELb731Unit. KIROKU
    /// is text here, not a decimal, and KAZE is a separate field beside EXTEND1.
    /// </summary>
    public class SQL_SELb738Unit
    {
        public int SYUKEINO { get; set; }
        public int KYOGINO { get; set; }
        public int KUMI { get; set; }
        public int LANE { get; set; }
        public int JYUNI { get; set; }
        public string KIROKU { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
        public string KAZE { get; set; }
        public string EXTEND5 { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string KYOGISYAMEI_E { get; set; }
        public string COUNTRY { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUMEI_E { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb738 ExecuteSQL_SELb738(SQL_SELb738Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb738(parameters));
        }
    }
}
