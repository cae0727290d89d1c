/*
 * Reads KYOGIFLG for one KUMI row of TBL_KUMI, addressed by TAIKAINO, KYOGINO, SUBNO, ROUNDNO and
 * KUMINO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の競技状況
    /// </summary>
    public class SQL_SEL112d : QueryEvaluator<SQL_SEL112dParameters, SQL_SEL112dUnit>
    {
        public SQL_SEL112d()
        {
        }

        public SQL_SEL112d(SQL_SEL112dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // This is the same value that SQL_SEL1120 returns on every lane row as U.KYOGIFLG.
                // Here it is read without touching TBL_LANE, so it is found even for a KUMI with
                // no lanes. An unmatched key combination returns no rows.
                return "select KYOGIFLG from TBL_KUMI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_SEL112dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL112dUnit
    {
        public int KYOGIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL112d ExecuteSQL_SEL112d(SQL_SEL112dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL112d(parameters));
        }
    }
}
