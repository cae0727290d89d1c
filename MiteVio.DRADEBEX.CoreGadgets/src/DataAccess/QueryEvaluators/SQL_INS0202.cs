/*
 * Inserts one TBL_SYOZOKU row from seven values. The SQL sits in the internal constant Sql, which
 * CommandText returns. CompetitionManagement.ExecuteSQL_INS0202 evaluates it and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属を登録する (簡易データ取込)
    /// </summary>
    public class SQL_INS0202 : QueryEvaluator<SQL_INS0202Parameters, SQL_INS0202Unit>
    {
        public SQL_INS0202()
        {
        }

        public SQL_INS0202(SQL_INS0202Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Internal, so other code in the assembly can reuse the same statement text. The column
        /// list and the values list must stay in the same order, seven entries each.
        /// </summary>
        internal const string Sql = "insert into TBL_SYOZOKU (TAIKAINO, SYOZOKUNO, SYOZOKUTINO, SYOZOKUMEI, SYOZOKUKANA, SYOZOKURYAKU, SYOZOKUSEISIKI)"
            + " values (@TAIKAINO, @SYOZOKUNO, @SYOZOKUTINO, @SYOZOKUMEI, @SYOZOKUKANA, @SYOZOKURYAKU, @SYOZOKUSEISIKI)";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    /// <summary>
    /// One property per placeholder, with the same names; the three ints default to 0 and the four
    /// strings to null if unset.
    /// </summary>
    public class SQL_INS0202Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYOZOKUNO { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUSEISIKI { get; set; }
    }

    public class SQL_INS0202Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static int ExecuteSQL_INS0202(SQL_INS0202Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS0202(parameters)).AffectedRows;
        }
    }
}
