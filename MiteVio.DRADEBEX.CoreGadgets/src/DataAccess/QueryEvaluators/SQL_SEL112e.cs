/*
 * Reads SYUMOKUKANA from TBL_SYUMOKU_MASTER for one SYUMOKUNO, run through
 * Display.ExecuteSQL_SEL112e.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目のカナ名
    /// </summary>
    public class SQL_SEL112e : QueryEvaluator<SQL_SEL112eParameters, SQL_SEL112eUnit>
    {
        public SQL_SEL112e()
        {
        }

        public SQL_SEL112e(SQL_SEL112eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The master is filtered by SYUMOKUNO alone, without TAIKAINO, so a SYUMOKUNO
                // taken from a TBL_KYOGI row, such as those SQL_SEL1201 lists, can be passed
                // directly. An unknown number gives no rows.
                return "select SYUMOKUKANA from TBL_SYUMOKU_MASTER where SYUMOKUNO = @SYUMOKUNO";
            }
        }
    }

    public class SQL_SEL112eParameters
    {
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SEL112eUnit
    {
        public string SYUMOKUKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL112e ExecuteSQL_SEL112e(SQL_SEL112eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL112e(parameters));
        }
    }
}
