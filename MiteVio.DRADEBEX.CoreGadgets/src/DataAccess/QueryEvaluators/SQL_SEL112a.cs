/*
 * Looks up LAPKANA in TBL_LAP_MASTER for one LAPNO, the same key that SQL_SEL1122 returns with
 * each lap.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラップのカナ名
    /// </summary>
    public class SQL_SEL112a : QueryEvaluator<SQL_SEL112aParameters, SQL_SEL112aUnit>
    {
        public SQL_SEL112a()
        {
        }

        public SQL_SEL112a(SQL_SEL112aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filtered by LAPNO alone, with no TAIKAINO. An unknown LAPNO returns no rows.
                return "select LAPKANA from TBL_LAP_MASTER where LAPNO = @LAPNO";
            }
        }
    }

    public class SQL_SEL112aParameters
    {
        public int LAPNO { get; set; }
    }

    public class SQL_SEL112aUnit
    {
        public string LAPKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL112a ExecuteSQL_SEL112a(SQL_SEL112aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL112a(parameters));
        }
    }
}
