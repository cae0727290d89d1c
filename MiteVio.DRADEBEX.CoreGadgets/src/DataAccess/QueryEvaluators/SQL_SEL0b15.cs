/*
 * Reads KYOGINO, SEIBETUNO and SYUBETUNO of the TBL_KYOGI row picked by TAIKAINO and KYOGINO.
 * Finals.ExecuteSQL_SEL0b15 builds the evaluator from the parameters and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 KYOGINO の性別と種別
    /// </summary>
    public class SQL_SEL0b15 : QueryEvaluator<SQL_SEL0b15Parameters, SQL_SEL0b15Unit>
    {
        public SQL_SEL0b15()
        {
        }

        public SQL_SEL0b15(SQL_SEL0b15Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KYOGINO is echoed back from the row. An unknown TAIKAINO and KYOGINO pair gives
                // no row at all rather than a row of zeros.
                return "select KYOGINO, SEIBETUNO, SYUBETUNO from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL0b15Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0b15Unit
    {
        public int KYOGINO { get; set; }
        public int SEIBETUNO { get; set; }
        public int SYUBETUNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b15 ExecuteSQL_SEL0b15(SQL_SEL0b15Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b15(parameters));
        }
    }
}
