/*
 * Reads the state of one kumi and of its round in a single row: flags and HOST from TBL_KUMI, and
 * KUMIWAKEFLG and HOST from TBL_ROUND. The five parameters pin down one kumi.
 * SituationMonitor.ExecuteSQL_SEL0f04 passes a new evaluator built from them to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組とそのラウンドの状況 (競技・点呼・組分けの状況と、編集中の端末)
    /// </summary>
    public class SQL_SEL0f04 : QueryEvaluator<SQL_SEL0f04Parameters, SQL_SEL0f04Unit>
    {
        public SQL_SEL0f04()
        {
        }

        public SQL_SEL0f04(SQL_SEL0f04Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both tables have a HOST column, so the aliases KUMI_HOST and ROUND_HOST keep the
                // two apart and match the unit's property names. The join is inner, so a kumi with
                // no TBL_ROUND row for the same four keys yields no row at all, not a row with
                // null round columns.
                return "select U.KYOGIFLG as KUMI_KYOGIFLG, U.KINOUFLG, U.HOST as KUMI_HOST, U.ROLLCALLFLG as KUMI_ROLLCALLFLG, R.KUMIWAKEFLG, R.HOST as ROUND_HOST"
                    + " from TBL_KUMI U"
                    + " join TBL_ROUND R on R.TAIKAINO = U.TAIKAINO and R.KYOGINO = U.KYOGINO and R.SUBNO = U.SUBNO and R.ROUNDNO = U.ROUNDNO"
                    + " where U.TAIKAINO = @TAIKAINO and U.KYOGINO = @KYOGINO and U.SUBNO = @SUBNO and U.ROUNDNO = @ROUNDNO and U.KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_SEL0f04Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL0f04Unit
    {
        public int KUMI_KYOGIFLG { get; set; }
        public int KINOUFLG { get; set; }
        public string KUMI_HOST { get; set; }
        public int KUMI_ROLLCALLFLG { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public string ROUND_HOST { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class SituationMonitor
    {
        public static SQL_SEL0f04 ExecuteSQL_SEL0f04(SQL_SEL0f04Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0f04(parameters));
        }
    }
}
