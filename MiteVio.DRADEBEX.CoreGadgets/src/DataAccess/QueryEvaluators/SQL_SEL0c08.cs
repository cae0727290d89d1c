/*
 * Reads KYOGIFLG of one TBL_KUMI row, picked by TAIKAINO, KYOGINO, SUBNO, ROUNDNO and KUMINO.
 * Printing.ExecuteSQL_SEL0c08 builds the evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の競技状態 (KYOGIFLG: 競技が確定したか)
    /// </summary>
    public class SQL_SEL0c08 : QueryEvaluator<SQL_SEL0c08Parameters, SQL_SEL0c08Unit>
    {
        public SQL_SEL0c08()
        {
        }

        public SQL_SEL0c08(SQL_SEL0c08Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A KUMI with no row returns nothing, so an empty result is distinct from a stored
                // flag of 0. SQL_SEL0c04 shows the same case as a null KYOGIFLG through its left
                // join.
                return "select KYOGIFLG from TBL_KUMI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_SEL0c08Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL0c08Unit
    {
        public int KYOGIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c08 ExecuteSQL_SEL0c08(SQL_SEL0c08Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c08(parameters));
        }
    }
}
