/*
 * Reads every row of the comment master as SQL_SEL1206Unit rows, sorted by comment number. The
 * query binds no values, and MixedTotal.ExecuteSQL_SEL1206 passes the built evaluator to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタの全コメント
    /// </summary>
    public class SQL_SEL1206 : QueryEvaluator<SQL_SEL1206Parameters, SQL_SEL1206Unit>
    {
        public SQL_SEL1206()
        {
        }

        public SQL_SEL1206(SQL_SEL1206Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // With no where clause the whole table is returned; an empty table gives an empty
                // result.
                return "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, PRINTNO from TBL_COMMENT_MASTER order by COMMENTNO";
            }
        }
    }

    /// <summary>
    /// No properties, because the SQL has no placeholders to bind.
    /// </summary>
    public class SQL_SEL1206Parameters
    {
    }

    public class SQL_SEL1206Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        /// <summary>
        /// Wraps the optional parameters in a new SQL_SEL1206 and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL1206 ExecuteSQL_SEL1206(SQL_SEL1206Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1206(parameters));
        }
    }
}
