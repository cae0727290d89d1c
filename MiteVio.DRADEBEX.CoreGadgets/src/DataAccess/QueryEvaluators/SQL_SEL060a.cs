/*
 * Reads COMMENTNO, COMMENTRYAKU, COMMENTMEI and PRINTNO of every TBL_COMMENT_MASTER row in print
 * order. ResultRegistration.ExecuteSQL_SEL060a runs it through DataAccessClient.Evaluate. This is
 * the same master that SQL_SEL0607 joins for each record's comment.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 正式記録コメントマスター (コメントの略称・名称・印刷順)
    /// </summary>
    public class SQL_SEL060a : QueryEvaluator<SQL_SEL060aParameters, SQL_SEL060aUnit>
    {
        public SQL_SEL060a()
        {
        }

        public SQL_SEL060a(SQL_SEL060aParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Internal, so other code in the assembly can reuse the text. COMMENTNO orders rows
        /// sharing a PRINTNO, so (PRINTNO 1, COMMENTNO 9) follows (1, 2).
        /// </summary>
        internal const string Sql = "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, PRINTNO from TBL_COMMENT_MASTER order by PRINTNO, COMMENTNO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SEL060aParameters
    {
    }

    public class SQL_SEL060aUnit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static SQL_SEL060a ExecuteSQL_SEL060a(SQL_SEL060aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL060a(parameters));
        }
    }
}
