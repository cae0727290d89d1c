/*
 * Counts the TBL_ROUND rows for one KYOGINO and SUBNO of a TAIKAINO and returns the number as
 * COUNT through Display.ExecuteSQL_SEL1129.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、SUBNO) のラウンドの数
    /// </summary>
    public class SQL_SEL1129 : QueryEvaluator<SQL_SEL1129Parameters, SQL_SEL1129Unit>
    {
        public SQL_SEL1129()
        {
        }

        public SQL_SEL1129(SQL_SEL1129Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // count(*) without group by always yields exactly one row, so COUNT is 0, not an
                // empty result, when no round exists. For example, three ROUNDNO rows under these
                // keys give COUNT 3.
                return "select count(*) as COUNT from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO";
            }
        }
    }

    public class SQL_SEL1129Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SEL1129Unit
    {
        /// <summary>
        /// Matches the COUNT alias given in the SQL.
        /// </summary>
        public int COUNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1129 ExecuteSQL_SEL1129(SQL_SEL1129Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1129(parameters));
        }
    }
}
