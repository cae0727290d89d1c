/*
 * Declares a single-row insert into TBL_KYOGISYA_SANKAKYOGI of TAIKAINO, KYOGINO, KYOGISYANO,
 * KIROKU, OPENFLG and KIROKUFLG. These are the same columns that SQL_INS1501 copies between rows.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 参加競技を登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf10d : QueryEvaluator<SQL_INSf10dParameters, SQL_INSf10dUnit>
    {
        public SQL_INSf10d()
        {
        }

        public SQL_INSf10d(SQL_INSf10dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, OPENFLG, KIROKUFLG)"
                    + " values (@TAIKAINO, @KYOGINO, @KYOGISYANO, @KIROKU, @OPENFLG, @KIROKUFLG)";
            }
        }
    }

    public class SQL_INSf10dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// KIROKU and KIROKUFLG are nullable, while OPENFLG is a plain int that holds 0 when unset.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int OPENFLG { get; set; }
        public int? KIROKUFLG { get; set; }
    }

    public class SQL_INSf10dUnit
    {
    }
}
