/*
 * Runs, for one key of TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE, the query text defined
 * as SQL_SEL1507.Sql. SQL_SEL150cParameters holds that key, and SQL_SEL150cUnit lists the columns
 * of each row. CombineEvents.ExecuteSQL_SEL150c is the entry point: it wraps the parameters in a
 * new evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果 (合体の解除で元の競技に戻す)
    /// </summary>
    public class SQL_SEL150c : QueryEvaluator<SQL_SEL150cParameters, SQL_SEL150cUnit>
    {
        public SQL_SEL150c()
        {
        }

        public SQL_SEL150c(SQL_SEL150cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The text is borrowed from SQL_SEL1507, so editing that string also changes what
                // this evaluator runs.
                return SQL_SEL1507.Sql;
            }
        }
    }

    public class SQL_SEL150cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL150cUnit
    {
        public int TAIKAINO { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
        public string RCOMMENT { get; set; }
        public string SANKOKIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Omitting the argument passes null straight into the constructor. The result is the
        /// evaluator as returned by DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL150c ExecuteSQL_SEL150c(SQL_SEL150cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL150c(parameters));
        }
    }
}
