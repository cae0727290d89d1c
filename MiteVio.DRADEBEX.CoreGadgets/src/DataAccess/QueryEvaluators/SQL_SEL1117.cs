/*
 * Reads the records and comments for a competition by reusing the command text held in
 * SQL_SEL0607.Sql instead of a query of its own. Display.ExecuteSQL_SEL1117 passes a new evaluator
 * to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、SABUNO) の歴代記録とそのコメント
    /// </summary>
    public class SQL_SEL1117 : QueryEvaluator<SQL_SEL1117Parameters, SQL_SEL1117Unit>
    {
        public SQL_SEL1117()
        {
        }

        public SQL_SEL1117(SQL_SEL1117Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Any edit to SQL_SEL0607.Sql changes this query too. The parameter properties
                // here are TAIKAINO, KYOGINO and SABUNO, and the unit properties are COMMENTRYAKU,
                // SENSYUMEI, KIROKU, SOKUTEI and HIDUKE; compare them with that text whenever it
                // changes.
                return SQL_SEL0607.Sql;
            }
        }
    }

    public class SQL_SEL1117Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
    }

    public class SQL_SEL1117Unit
    {
        public string COMMENTRYAKU { get; set; }
        public string SENSYUMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
        public string HIDUKE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1117 ExecuteSQL_SEL1117(SQL_SEL1117Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1117(parameters));
        }
    }
}
