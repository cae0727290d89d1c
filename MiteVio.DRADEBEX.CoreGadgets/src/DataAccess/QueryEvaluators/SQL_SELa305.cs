/*
 * Reads the whole comment master in print order. It takes no filter, so SQL_SELa305Parameters is
 * empty and the query has no placeholders.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタ (所見の略称と名称) を印刷順に
    /// </summary>
    public class SQL_SELa305 : QueryEvaluator<SQL_SELa305Parameters, SQL_SELa305Unit>
    {
        public SQL_SELa305()
        {
        }

        public SQL_SELa305(SQL_SELa305Parameters parameters)
            : base(parameters)
        {
        }

        // The caller adds its own MYATTA (used) column to the table, so it is not selected here.
        internal const string Sql = "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO from TBL_COMMENT_MASTER"
            + " order by PRINTNO, COMMENTNO";

        /// <summary>
        /// Returns the internal constant Sql. It sorts by PRINTNO and breaks ties with COMMENTNO,
        /// so comments sharing a print number still come in a fixed order.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    /// <summary>
    /// Has no properties because the query has no placeholders.
    /// </summary>
    public class SQL_SELa305Parameters
    {
    }

    public class SQL_SELa305Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Evaluates a new SQL_SELa305 and returns it.
        /// </summary>
        public static SQL_SELa305 ExecuteSQL_SELa305(SQL_SELa305Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa305(parameters));
        }
    }
}
