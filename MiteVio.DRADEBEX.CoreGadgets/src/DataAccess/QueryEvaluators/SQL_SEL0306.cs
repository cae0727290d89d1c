/*
 * Finds, for one TAIKAINO and KYOGINO, the TBL_KONSEI_MASTER row with the largest ID for that
 * KYOGI's SYUMOKUNO and returns its KONSEINO. ProgramOrganization.ExecuteSQL_SEL0306 runs it
 * through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の最終種目 (種目順 ID が最大の KONSEINO)
    /// </summary>
    public class SQL_SEL0306 : QueryEvaluator<SQL_SEL0306Parameters, SQL_SEL0306Unit>
    {
        public SQL_SEL0306()
        {
        }

        public SQL_SEL0306(SQL_SEL0306Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sorts by ID descending and keeps one row, so IDs 1 to 10 return the KONSEINO at
                // ID 10. No row comes back when the KYOGI is missing or its SYUMOKUNO has no
                // master rows. If two rows share the top ID, either may be returned.
                return "select KM.KONSEINO from TBL_KYOGI K join TBL_KONSEI_MASTER KM on KM.SYUMOKUNO = K.SYUMOKUNO "
                    + "where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO order by KM.ID desc limit 1";
            }
        }
    }

    public class SQL_SEL0306Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0306Unit
    {
        public int KONSEINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        public static SQL_SEL0306 ExecuteSQL_SEL0306(SQL_SEL0306Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0306(parameters));
        }
    }
}
