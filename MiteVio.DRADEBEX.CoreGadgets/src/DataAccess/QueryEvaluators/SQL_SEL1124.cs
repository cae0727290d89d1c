/*
 * Reads KYOGIKANA from TBL_KYOGI for one KYOGINO of one TAIKAINO and runs through
 * Display.ExecuteSQL_SEL1124. A pair with no matching row yields no unit.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のカナ名
    /// </summary>
    public class SQL_SEL1124 : QueryEvaluator<SQL_SEL1124Parameters, SQL_SEL1124Unit>
    {
        public SQL_SEL1124()
        {
        }

        public SQL_SEL1124(SQL_SEL1124Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filters on TAIKAINO and KYOGINO only. SQL_SEL112f reads GATTAIFLG from the same
                // table by the same pair.
                return "select KYOGIKANA from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL1124Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL1124Unit
    {
        public string KYOGIKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1124 ExecuteSQL_SEL1124(SQL_SEL1124Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1124(parameters));
        }
    }
}
