/*
 * Lists, for one tournament, each competition that has rows in TBL_KONSEI_SYUKEI, with its name
 * and the KIROKUKUBUN of its SYUMOKU master row. Display.ExecuteSQL_SEL1118 passes a new evaluator
 * to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の総合 (TBL_KONSEI_SYUKEI) のある競技と記録区分 (競技番号の順)
    /// </summary>
    public class SQL_SEL1118 : QueryEvaluator<SQL_SEL1118Parameters, SQL_SEL1118Unit>
    {
        public SQL_SEL1118()
        {
        }

        public SQL_SEL1118(SQL_SEL1118Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // distinct collapses the several TBL_KONSEI_SYUKEI rows a competition can have
                // into one row per KYOGINO, KYOGIMEI and KIROKUKUBUN combination, so a competition
                // with ten such rows appears once. KIROKUKUBUN is null when the competition's
                // SYUMOKUNO has no master row.
                return "select distinct S.KYOGINO, G.KYOGIMEI, M.KIROKUKUBUN from TBL_KONSEI_SYUKEI S"
                    + " join TBL_KYOGI G on G.TAIKAINO = S.TAIKAINO and G.KYOGINO = S.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = G.SYUMOKUNO"
                    + " where S.TAIKAINO = @TAIKAINO"
                    + " order by S.KYOGINO";
            }
        }
    }

    public class SQL_SEL1118Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL1118Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1118 ExecuteSQL_SEL1118(SQL_SEL1118Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1118(parameters));
        }
    }
}
