/*
 * Looks up the COMMENTRYAKU text of a TBL_COMMENT_MASTER row chosen by COMMENTNO. SQL_SEL0e0c
 * supplies the query text. SQL_SEL0e0cParameters has one property named like the @COMMENTNO
 * placeholder, and SQL_SEL0e0cUnit has one property named like the selected column.
 * TimeraceTotal.ExecuteSQL_SEL0e0c builds the evaluator and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメント (COMMENTNO) の略称
    /// </summary>
    public class SQL_SEL0e0c : QueryEvaluator<SQL_SEL0e0cParameters, SQL_SEL0e0cUnit>
    {
        public SQL_SEL0e0c()
        {
        }

        public SQL_SEL0e0c(SQL_SEL0e0cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A COMMENTNO that no row has gives an empty result.
                return "select COMMENTRYAKU from TBL_COMMENT_MASTER where COMMENTNO = @COMMENTNO";
            }
        }
    }

    public class SQL_SEL0e0cParameters
    {
        public int COMMENTNO { get; set; }
    }

    public class SQL_SEL0e0cUnit
    {
        public string COMMENTRYAKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class TimeraceTotal
    {
        public static SQL_SEL0e0c ExecuteSQL_SEL0e0c(SQL_SEL0e0cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0e0c(parameters));
        }
    }
}
