/*
 * Counts the TBL_TIMERACE rows with SYUKEINO 0 for one competition of one tournament.
 * Display.ExecuteSQL_SEL1112 runs the count through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のタイムレース集計 (競技ごとの集計 SYUKEINO 0) の件数
    /// </summary>
    public class SQL_SEL1112 : QueryEvaluator<SQL_SEL1112Parameters, SQL_SEL1112Unit>
    {
        public SQL_SEL1112()
        {
        }

        public SQL_SEL1112(SQL_SEL1112Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A count without group by returns exactly one row, so a competition with no such
                // rows gives Column1 = 0 rather than an empty result. The alias Column1 matches
                // the unit's only property.
                return "select count(*) as Column1 from TBL_TIMERACE"
                    + " where TAIKAINO = @TAIKAINO and SYUKEINO = 0 and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL1112Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL1112Unit
    {
        public int Column1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1112 ExecuteSQL_SEL1112(SQL_SEL1112Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1112(parameters));
        }
    }
}
