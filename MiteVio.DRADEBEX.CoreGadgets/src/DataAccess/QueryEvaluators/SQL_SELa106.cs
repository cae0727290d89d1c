/*
 * Runs the same entrant query as SQL_SELa105 by returning that class's Sql constant, but under its
 * own parameter and unit types. The C# shapes can therefore be used by different report pages
 * while the SQL stays in one place. Rows still arrive in competitor-number order.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加者と参加記録、競技者番号の順 (並べ替えは呼び出し側) (帳票 C040503 エントリーリスト(ランキング順)、C040502 の2・3枚目)
    /// </summary>
    public class SQL_SELa106 : QueryEvaluator<SQL_SELa106Parameters, SQL_SELa106Unit>
    {
        public SQL_SELa106()
        {
        }

        public SQL_SELa106(SQL_SELa106Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sharing the constant means any edit to SQL_SELa105.Sql changes this command too.
                // SQL_SELa106Unit declares the same properties as SQL_SELa105Unit, so the two
                // classes need to be changed together.
                return SQL_SELa105.Sql;
            }
        }
    }

    public class SQL_SELa106Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa106Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        /// <summary>
        /// KIROKU is 0 rather than null for an entrant without a record, because the shared SQL
        /// coalesces it.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa106 through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa106 ExecuteSQL_SELa106(SQL_SELa106Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa106(parameters));
        }
    }
}
