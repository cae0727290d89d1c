/*
 * Inserts a TBL_KYOGI row from explicit values. It fills the same thirteen columns that
 * SQL_INS1502 fills by copying a source row, but here all of them come from SQL_INSf108Parameters.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技を登録する (競技情報の CSV 取込)
    /// </summary>
    public class SQL_INSf108 : QueryEvaluator<SQL_INSf108Parameters, SQL_INSf108Unit>
    {
        public SQL_INSf108()
        {
        }

        public SQL_INSf108(SQL_INSf108Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The column list and the values list both break after KYOGIKANA. An edit to one
                // half needs the matching edit in the other to keep the positions aligned.
                return "insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA,"
                    + " KYOGISEISIKI, KIROKUA, KIROKUB, KIROKUFLGA, KIROKUFLGB, GATTAIFLG)"
                    + " values (@TAIKAINO, @KYOGINO, @SYUMOKUNO, @SYUBETUNO, @SEIBETUNO, @KYOGIMEI, @KYOGIKANA,"
                    + " @KYOGISEISIKI, @KIROKUA, @KIROKUB, @KIROKUFLGA, @KIROKUFLGB, @GATTAIFLG)";
            }
        }
    }

    public class SQL_INSf108Parameters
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
        /// KIROKUA and KIROKUB are nullable decimals. The int fields KIROKUFLGA and KIROKUFLGB are
        /// not nullable and hold 0 when unset.
        /// </summary>
        public decimal? KIROKUA { get; set; }
        public decimal? KIROKUB { get; set; }
        public int KIROKUFLGA { get; set; }
        public int KIROKUFLGB { get; set; }
        public int GATTAIFLG { get; set; }
    }

    public class SQL_INSf108Unit
    {
    }
}
