/*
 * Lists the TAIKOSENNO and SYUKEIMEI of every TBL_TAIKOU row of one tournament.
 * Display.ExecuteSQL_SEL1119 passes a new evaluator to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の対抗戦 (対抗戦番号の順)
    /// </summary>
    public class SQL_SEL1119 : QueryEvaluator<SQL_SEL1119Parameters, SQL_SEL1119Unit>
    {
        public SQL_SEL1119()
        {
        }

        public SQL_SEL1119(SQL_SEL1119Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // TAIKAINO is the only filter, so a tournament with no TBL_TAIKOU rows yields an
                // empty result. SQL_SEL111a filters TBL_TAIKOU_SYUKEI on a TAIKOSENNO of the same
                // name.
                return "select TAIKOSENNO, SYUKEIMEI from TBL_TAIKOU where TAIKAINO = @TAIKAINO order by TAIKOSENNO";
            }
        }
    }

    public class SQL_SEL1119Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL1119Unit
    {
        public int TAIKOSENNO { get; set; }
        public string SYUKEIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1119 ExecuteSQL_SEL1119(SQL_SEL1119Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1119(parameters));
        }
    }
}
