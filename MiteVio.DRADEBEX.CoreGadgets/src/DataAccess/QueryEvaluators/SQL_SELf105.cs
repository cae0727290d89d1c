/*
 * Loads all rows of TBL_COMMENT_MASTER, ordered by PRINTNO with COMMENTNO breaking ties, and adds
 * a static entry point on the Core partial class. That entry point builds the evaluator and hands
 * it to DataAccessClient.Evaluate in one call. The SQL has no @ placeholders, so the parameters
 * type stays empty.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタの全件 (列順はコメントマスタ CSV の並び)
    /// </summary>
    public class SQL_SELf105 : QueryEvaluator<SQL_SELf105Parameters, SQL_SELf105Unit>
    {
        public SQL_SELf105()
        {
        }

        public SQL_SELf105(SQL_SELf105Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select COMMENTNO, COMMENTRYAKU, BUNRUI, UTIWAKE, COMMENTMEI, PRINTNO from TBL_COMMENT_MASTER order by PRINTNO, COMMENTNO";
            }
        }
    }

    public class SQL_SELf105Parameters
    {
    }

    public class SQL_SELf105Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string BUNRUI { get; set; }
        public int UTIWAKE { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        /// <summary>
        /// The parameters argument, null by default, goes unchanged to the SQL_SELf105 constructor.
        /// The result is whatever DataAccessClient.Evaluate returns for that new evaluator.
        /// </summary>
        public static SQL_SELf105 ExecuteSQL_SELf105(SQL_SELf105Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf105(parameters));
        }
    }
}
