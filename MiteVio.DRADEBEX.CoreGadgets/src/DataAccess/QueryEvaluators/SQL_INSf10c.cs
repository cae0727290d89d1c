/*
 * Inserts one TBL_KYOGISYA row of seventeen columns taken from SQL_INSf10cParameters. SQL_INSf10c
 * holds the statement. Core.ExecuteSQL_INSf10c builds the evaluator, passes it to
 * DataAccessClient.Evaluate and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者・チームを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf10c : QueryEvaluator<SQL_INSf10cParameters, SQL_INSf10cUnit>
    {
        public SQL_INSf10c()
        {
        }

        public SQL_INSf10c(SQL_INSf10cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Columns and placeholders appear in the same order, one list per line. A column
                // added to one list needs its placeholder at the same position in the other.
                return "insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, SYOZOKUNO1, SYOZOKUNO2, NUMBER1, NUMBER2, KYOGISYAMEI, KYOGISYAKANA, KYOGISYARYAKU, KYOGISYASEISIKI, SEIBETU, GAKUNEN, SEINEN, GAPPI, KOJINSYOZOKUTIMEI, RIKUREN, KYOGISYAFLG)"
                    + " values (@TAIKAINO, @KYOGISYANO, @SYOZOKUNO1, @SYOZOKUNO2, @NUMBER1, @NUMBER2, @KYOGISYAMEI, @KYOGISYAKANA, @KYOGISYARYAKU, @KYOGISYASEISIKI, @SEIBETU, @GAKUNEN, @SEINEN, @GAPPI, @KOJINSYOZOKUTIMEI, @RIKUREN, @KYOGISYAFLG)";
            }
        }
    }

    public class SQL_INSf10cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// SYOZOKUNO1 is a plain int and holds 0 when unset. SYOZOKUNO2 is nullable, so only the
        /// second can be left empty.
        /// </summary>
        public int SYOZOKUNO1 { get; set; }
        public int? SYOZOKUNO2 { get; set; }
        /// <summary>
        /// NUMBER1 and NUMBER2 differ in type: the first is a string and the second a nullable int.
        /// </summary>
        public string NUMBER1 { get; set; }
        public int? NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int? SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string GAPPI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
        public int KYOGISYAFLG { get; set; }
    }

    public class SQL_INSf10cUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        public static int ExecuteSQL_INSf10c(SQL_INSf10cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INSf10c(parameters)).AffectedRows;
        }
    }
}
