/*
 * Looks up the name of one event type in TBL_SYUMOKU_MASTER by its number, through an evaluator
 * built and run by PrintForPrinting.ExecuteSQL_SELb788.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目名
    /// </summary>
    public class SQL_SELb788 : QueryEvaluator<SQL_SELb788Parameters, SQL_SELb788Unit>
    {
        public SQL_SELb788()
        {
        }

        public SQL_SELb788(SQL_SELb788Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filters on @SYUMOKUNO only, so an unknown number gives no rows and callers get
                // an empty result.
                return "select SYUMOKUNO, SYUMOKUMEI from TBL_SYUMOKU_MASTER where SYUMOKUNO = @SYUMOKUNO";
            }
        }
    }

    public class SQL_SELb788Parameters
    {
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SELb788Unit
    {
        public int SYUMOKUNO { get; set; }
        public string SYUMOKUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb788 ExecuteSQL_SELb788(SQL_SELb788Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb788(parameters));
        }
    }
}
