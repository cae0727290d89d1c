/*
 * Reads one TBL_SYOZOKUTI row by SYOZOKUTINO and returns its number, SYOZOKUTIMEI, SYOZOKUTIKANA
 * and PRINTNO through Display.ExecuteSQL_SEL1128.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタの1件 (SYOZOKUTINO)
    /// </summary>
    public class SQL_SEL1128 : QueryEvaluator<SQL_SEL1128Parameters, SQL_SEL1128Unit>
    {
        public SQL_SEL1128()
        {
        }

        public SQL_SEL1128(SQL_SEL1128Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // There is no TAIKAINO in the filter. This matches how SQL_SEL1126 and SQL_SEL1120
                // join this table on SYOZOKUTINO alone. A number with no row yields an empty
                // result.
                return "select SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA, PRINTNO"
                    + " from TBL_SYOZOKUTI"
                    + " where SYOZOKUTINO = @SYOZOKUTINO";
            }
        }
    }

    public class SQL_SEL1128Parameters
    {
        public int SYOZOKUTINO { get; set; }
    }

    public class SQL_SEL1128Unit
    {
        /// <summary>
        /// Echoes back the key the row was looked up by.
        /// </summary>
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1128 ExecuteSQL_SEL1128(SQL_SEL1128Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1128(parameters));
        }
    }
}
