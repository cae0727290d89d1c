/*
 * Provides an evaluator with no parameters whose command text is SQL_SELa305.Sql. Its unit class
 * has four fields: COMMENTNO, COMMENTRYAKU, COMMENTMEI and PRINTNO.
 * PrintForTimeraceTotal.ExecuteSQL_SELa905 constructs it and returns the result of
 * DataAccessClient.Evaluate. SQL_SELa804 has the same shape and text.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタ (タイムレース総合の略称と凡例。使ったかの列 MYATTA は読む側が足す)
    /// </summary>
    public class SQL_SELa905 : QueryEvaluator<SQL_SELa905Parameters, SQL_SELa905Unit>
    {
        public SQL_SELa905()
        {
        }

        public SQL_SELa905(SQL_SELa905Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: editing SQL_SELa305.Sql also changes SQL_SELa804.
                return SQL_SELa305.Sql;
            }
        }
    }

    /// <summary>
    /// Has no properties, so null and an empty instance give the SQL the same values, which is
    /// none.
    /// </summary>
    public class SQL_SELa905Parameters
    {
    }

    public class SQL_SELa905Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForTimeraceTotal
    {
        public static SQL_SELa905 ExecuteSQL_SELa905(SQL_SELa905Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa905(parameters));
        }
    }
}
