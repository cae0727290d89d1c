/*
 * Rewrites eleven TBL_KYOGI columns, from SYUMOKUNO through GATTAIFLG, for the row keyed by
 * TAIKAINO and KYOGINO, and defines no Execute wrapper. Its column set overlaps SQL_UPD1504, which
 * writes the three name columns, and SQL_UPD1501, which writes GATTAIFLG, so running this after
 * either replaces what they stored.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技を更新する (競技情報の CSV 取込)
    /// </summary>
    public class SQL_UPDf107 : QueryEvaluator<SQL_UPDf107Parameters, SQL_UPDf107Unit>
    {
        public SQL_UPDf107()
        {
        }

        public SQL_UPDf107(SQL_UPDf107Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_KYOGI set SYUMOKUNO = @SYUMOKUNO, SYUBETUNO = @SYUBETUNO, SEIBETUNO = @SEIBETUNO, KYOGIMEI = @KYOGIMEI,"
                    + " KYOGIKANA = @KYOGIKANA, KYOGISEISIKI = @KYOGISEISIKI, KIROKUA = @KIROKUA, KIROKUB = @KIROKUB,"
                    + " KIROKUFLGA = @KIROKUFLGA, KIROKUFLGB = @KIROKUFLGB, GATTAIFLG = @GATTAIFLG"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_UPDf107Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO { get; set; }
        public int SYUBETUNO { get; set; }
        public int SEIBETUNO { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIKANA { get; set; }
        public string KYOGISEISIKI { get; set; }
        /// <summary>
        /// KIROKUA and KIROKUB are nullable decimals, the only nullable values in this class, so a
        /// caller can give no value for them; their flag columns below are plain ints.
        /// </summary>
        public decimal? KIROKUA { get; set; }
        public decimal? KIROKUB { get; set; }
        public int KIROKUFLGA { get; set; }
        public int KIROKUFLGB { get; set; }
        public int GATTAIFLG { get; set; }
    }

    public class SQL_UPDf107Unit
    {
    }
}
