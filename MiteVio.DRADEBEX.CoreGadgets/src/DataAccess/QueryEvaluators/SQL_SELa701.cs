/*
 * Gives the previous-round result of the competitor in one lane for the printing module, by
 * returning SQL_SELa501.Sql unchanged. ExecuteSQL_SELa701 wraps the parameters and returns the
 * evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの競技者の前のラウンドの記録
    /// </summary>
    public class SQL_SELa701 : QueryEvaluator<SQL_SELa701Parameters, SQL_SELa701Unit>
    {
        public SQL_SELa701()
        {
        }

        public SQL_SELa701(SQL_SELa701Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Any change to SQL_SELa501.Sql alters both printouts. The lookup returns at most
                // one row, taken from the latest earlier round that has a result.
                return SQL_SELa501.Sql;
            }
        }
    }

    public class SQL_SELa701Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa701Unit
    {
        public decimal KIROKU { get; set; }
        public string EXTEND2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa701 ExecuteSQL_SELa701(SQL_SELa701Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa701(parameters));
        }
    }
}
