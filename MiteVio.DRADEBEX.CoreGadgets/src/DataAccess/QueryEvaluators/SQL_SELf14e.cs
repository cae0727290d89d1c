/*
 * Defines a select over TBL_RESULT for one KUMINO of one round, joined to TBL_LANE and
 * TBL_KYOGISYA. SQL_SELf14eParameters holds the five key values, and SQL_SELf14eUnit has one
 * property named after each selected column. The evaluator class itself only supplies the SQL text
 * through CommandText and passes a parameters object to its QueryEvaluator base.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の結果 (組の結果 CSV の出力: CSVDataAccess.OutputResult)
    /// </summary>
    public class SQL_SELf14e : QueryEvaluator<SQL_SELf14eParameters, SQL_SELf14eUnit>
    {
        public SQL_SELf14e()
        {
        }

        public SQL_SELf14e(SQL_SELf14eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both joins are left joins, so a result row with no matching TBL_LANE row still
                // comes back, with L.KYOGISYANO, K.NUMBER1 and K.KYOGISYAMEI null. TBL_KYOGISYA is
                // joined on L's columns, so a missing lane row also drops the competitor columns.
                // TAIKAINO is only a filter and is not selected, and SQL_SELf14eUnit has no
                // TAIKAINO property. Rows come sorted by R.LANE.
                return "select R.KYOGINO, R.SUBNO, R.ROUNDNO, R.KUMINO, R.LANE, L.KYOGISYANO, K.NUMBER1, K.KYOGISYAMEI,"
                    + " R.KIROKU, R.JYUNI, R.RANK, R.PLUS, R.RCOMMENT, R.SANKOKIROKU, R.EXTEND1, R.EXTEND2, R.EXTEND3, R.EXTEND4, R.EXTEND5"
                    + " from TBL_RESULT R"
                    + " left join TBL_LANE L on L.TAIKAINO = R.TAIKAINO and L.KYOGINO = R.KYOGINO and L.SUBNO = R.SUBNO"
                    + " and L.ROUNDNO = R.ROUNDNO and L.KUMINO = R.KUMINO and L.LANE = R.LANE"
                    + " left join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SUBNO = @SUBNO and R.ROUNDNO = @ROUNDNO"
                    + " and R.KUMINO = @KUMINO"
                    + " order by R.LANE";
            }
        }
    }

    /// <summary>
    /// Each property matches one @ placeholder in the where clause, and all five are needed to
    /// narrow the rows to a single KUMINO.
    /// </summary>
    public class SQL_SELf14eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SELf14eUnit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
        public string RCOMMENT { get; set; }
        public string SANKOKIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
    }
}
