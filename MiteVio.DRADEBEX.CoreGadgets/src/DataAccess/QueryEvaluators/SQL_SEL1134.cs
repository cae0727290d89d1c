/*
 * Reads KIROKU from TBL_RESULT for one lane of one KUMI, addressed by six keys, and runs through
 * Display.ExecuteSQL_SEL1134.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のレーンの結果の記録
    /// </summary>
    public class SQL_SEL1134 : QueryEvaluator<SQL_SEL1134Parameters, SQL_SEL1134Unit>
    {
        public SQL_SEL1134()
        {
        }

        public SQL_SEL1134(SQL_SEL1134Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // No coalesce is applied, so a lane without a result row returns no rows.
                // SQL_SEL1120 instead reports such a lane with KIROKU 0. Callers must handle the
                // empty result before reading KIROKU.
                return "select KIROKU from TBL_RESULT"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_SEL1134Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// Narrows the KUMI to a single lane. The other five keys match those of SQL_SEL112d.
        /// </summary>
        public int LANE { get; set; }
    }

    public class SQL_SEL1134Unit
    {
        public decimal KIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1134 ExecuteSQL_SEL1134(SQL_SEL1134Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1134(parameters));
        }
    }
}
