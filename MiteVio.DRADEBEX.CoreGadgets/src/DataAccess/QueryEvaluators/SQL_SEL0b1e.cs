/*
 * Reads GATTAIFLG of the TBL_KYOGI row picked by TAIKAINO and KYOGINO. Finals.ExecuteSQL_SEL0b1e
 * builds the evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の合同フラグ
    /// </summary>
    public class SQL_SEL0b1e : QueryEvaluator<SQL_SEL0b1eParameters, SQL_SEL0b1eUnit>
    {
        public SQL_SEL0b1e()
        {
        }

        public SQL_SEL0b1e(SQL_SEL0b1eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only the flag is selected, so the row carries no key. An unknown pair gives no
                // row, which is distinct from a row whose flag is 0.
                return "select GATTAIFLG from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL0b1eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0b1eUnit
    {
        public int GATTAIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b1e ExecuteSQL_SEL0b1e(SQL_SEL0b1eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b1e(parameters));
        }
    }
}
