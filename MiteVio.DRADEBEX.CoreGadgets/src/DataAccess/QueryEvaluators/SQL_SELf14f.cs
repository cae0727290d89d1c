/*
 * Selects the TBL_RESSIGI rows for one KUMINO of one round. SQL_SELf14fParameters holds the five
 * key values for the @ placeholders, and SQL_SELf14fUnit mirrors the six selected columns by name.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の試技 (組の結果 CSV の出力: CSVDataAccess.OutputResult)
    /// </summary>
    public class SQL_SELf14f : QueryEvaluator<SQL_SELf14fParameters, SQL_SELf14fUnit>
    {
        public SQL_SELf14f()
        {
        }

        public SQL_SELf14f(SQL_SELf14fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sorting by LANE and then SIGINO keeps each lane's rows together in SIGINO order,
                // e.g. lane 3 SIGINO 1, 2, 3 before lane 4 SIGINO 1. No join is made, so the rows
                // carry LANE but no KYOGISYANO.
                return "select LANE, SIGINO, KIROKU, EXTEND1, EXTEND2, EXTEND3 from TBL_RESSIGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO"
                    + " order by LANE, SIGINO";
            }
        }
    }

    public class SQL_SELf14fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SELf14fUnit
    {
        public int LANE { get; set; }
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
    }
}
