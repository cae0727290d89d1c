/*
 * Provides an evaluator with no parameters whose command text is SQL_SELa305.Sql. Its unit class
 * has four fields: COMMENTNO, COMMENTRYAKU, COMMENTMEI and PRINTNO.
 * PrintForMixedTotal.ExecuteSQL_SELa804 constructs it and returns the result of
 * DataAccessClient.Evaluate. SQL_SELa905 has the same shape and text.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタ (混成の総合の略称と凡例。使ったかの列 MYATTA は読む側が足す)
    /// </summary>
    public class SQL_SELa804 : QueryEvaluator<SQL_SELa804Parameters, SQL_SELa804Unit>
    {
        public SQL_SELa804()
        {
        }

        public SQL_SELa804(SQL_SELa804Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: editing SQL_SELa305.Sql also changes SQL_SELa905.
                return SQL_SELa305.Sql;
            }
        }
    }

    /// <summary>
    /// Has no properties, so passing null and passing an empty instance leave the SQL the same
    /// values, which is none.
    /// </summary>
    public class SQL_SELa804Parameters
    {
    }

    public class SQL_SELa804Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMixedTotal
    {
        public static SQL_SELa804 ExecuteSQL_SELa804(SQL_SELa804Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa804(parameters));
        }
    }
}
