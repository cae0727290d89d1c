/*
 * Declares a single-row insert into TBL_REKIDAI of eleven columns, from TAIKAINO and REKIDAINO
 * through COMMENTNO. Each column is filled from the same-named property of SQL_INSf10aParameters.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録を登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf10a : QueryEvaluator<SQL_INSf10aParameters, SQL_INSf10aUnit>
    {
        public SQL_INSf10a()
        {
        }

        public SQL_INSf10a(SQL_INSf10aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, SYOZOKUMEI, HIDUKE, SOKUTEI, KOJINSYOZOKUTIMEI, COMMENTNO)"
                    + " values (@TAIKAINO, @REKIDAINO, @KYOGINO, @SABUNO, @KIROKU, @SENSYUMEI, @SYOZOKUMEI, @HIDUKE, @SOKUTEI, @KOJINSYOZOKUTIMEI, @COMMENTNO)";
            }
        }
    }

    public class SQL_INSf10aParameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
        /// <summary>
        /// KIROKU is the only nullable number here. SOKUTEI, COMMENTNO and the key ints hold 0 when
        /// unset.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        /// <summary>
        /// HIDUKE is passed on as the string given, with no parsing or formatting in this code.
        /// </summary>
        public string HIDUKE { get; set; }
        public int SOKUTEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public int COMMENTNO { get; set; }
    }

    public class SQL_INSf10aUnit
    {
    }
}
