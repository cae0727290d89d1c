/*
 * Runs the SQL text that SQL_SEL0c0a exposes as its Sql constant, with TAIKAINO and KYOGINO as
 * parameters, and shapes each returned row as an SQL_SEL0c0bUnit. Printing.ExecuteSQL_SEL0c0b
 * builds the evaluator from the given parameters and returns whatever DataAccessClient.Evaluate
 * gives back for it.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技のタイムレース順位
    /// </summary>
    public class SQL_SEL0c0b : QueryEvaluator<SQL_SEL0c0bParameters, SQL_SEL0c0bUnit>
    {
        public SQL_SEL0c0b()
        {
        }

        public SQL_SEL0c0b(SQL_SEL0c0bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The text is read from SQL_SEL0c0a, not copied, so any edit to SQL_SEL0c0a.Sql
                // also changes this query. The columns it selects must keep pairing with the
                // properties of SQL_SEL0c0bUnit.
                return SQL_SEL0c0a.Sql;
            }
        }
    }

    public class SQL_SEL0c0bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0c0bUnit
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
    public static partial class Printing
    {
        /// <summary>
        /// parameters defaults to null and is passed on unchanged, with no check here.
        /// </summary>
        public static SQL_SEL0c0b ExecuteSQL_SEL0c0b(SQL_SEL0c0bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c0b(parameters));
        }
    }
}
