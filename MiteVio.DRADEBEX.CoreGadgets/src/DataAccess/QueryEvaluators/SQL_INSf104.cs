/*
 * Inserts one row into TBL_SYOZOKUTI of SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA and PRINTNO.
 * SQL_INSf104 holds the statement and SQL_INSf104Parameters the values. Core.ExecuteSQL_INSf104
 * builds the evaluator, passes it to DataAccessClient.Evaluate and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf104 : QueryEvaluator<SQL_INSf104Parameters, SQL_INSf104Unit>
    {
        public SQL_INSf104()
        {
        }

        public SQL_INSf104(SQL_INSf104Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_SYOZOKUTI (SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA, PRINTNO)"
                    + " values (@SYOZOKUTINO, @SYOZOKUTIMEI, @SYOZOKUTIKANA, @PRINTNO)";
            }
        }
    }

    public class SQL_INSf104Parameters
    {
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public int PRINTNO { get; set; }
    }

    public class SQL_INSf104Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        /// <summary>
        /// Core is a static partial class, and this part adds only this method to it. The same
        /// pattern appears for SQL_INSf10c and SQL_INSf110, and a null argument goes straight to
        /// the constructor.
        /// </summary>
        public static int ExecuteSQL_INSf104(SQL_INSf104Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INSf104(parameters)).AffectedRows;
        }
    }
}
