/*
 * Declares the evaluator that PrintForPrinting.ExecuteSQL_SELb731 runs for one TAIKAINO and
 * KYOGINO. Its SQL is not written here but taken from SQL_SEL0c0a.Sql, and SQL_SELb731Unit gives
 * typed properties for each row.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のタイムレース順位 (英語名つき)
    /// </summary>
    public class SQL_SELb731 : QueryEvaluator<SQL_SELb731Parameters, SQL_SELb731Unit>
    {
        public SQL_SELb731()
        {
        }

        public SQL_SELb731(SQL_SELb731Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SQL_SELb738 returns the same SQL_SEL0c0a.Sql, so a change to that constant
                // affects both evaluators. TAIKAINO and KYOGINO are the only values this
                // parameters class supplies to the text.
                return SQL_SEL0c0a.Sql;
            }
        }
    }

    public class SQL_SELb731Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// KIROKU is a string here, unlike the decimal KIROKU of SQL_SELb719Unit. NUMBER2 is the only
    /// int among the athlete fields, and SQL_SELb738Unit declares the same properties with the same
    /// types.
    /// </summary>
    public class SQL_SELb731Unit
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
        public static SQL_SELb731 ExecuteSQL_SELb731(SQL_SELb731Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb731(parameters));
        }
    }
}
