/*
 * Looks up KYOGIMEI in TBL_KYOGI for one KYOGINO of one TAIKAINO, through ExecuteSQL_SELa729 and
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名
    /// </summary>
    public class SQL_SELa729 : QueryEvaluator<SQL_SELa729Parameters, SQL_SELa729Unit>
    {
        public SQL_SELa729()
        {
        }

        public SQL_SELa729(SQL_SELa729Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both key columns must match exactly, so the result holds the rows for that pair,
                // or no row when none exists. KYOGINO is returned beside the name.
                return "select KYOGINO, KYOGIMEI from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELa729Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Its two properties match the two selected columns by name.
    /// </summary>
    public class SQL_SELa729Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa729 ExecuteSQL_SELa729(SQL_SELa729Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa729(parameters));
        }
    }
}
