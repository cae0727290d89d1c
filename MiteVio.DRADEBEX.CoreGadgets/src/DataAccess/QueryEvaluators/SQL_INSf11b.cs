/*
 * Inserts one TBL_RESSIGI row per call: one attempt numbered SIGINO, with its KIROKU and three
 * EXTEND texts. The lane is identified by the same six columns as SQL_INSf11a's TBL_RESULT row. A
 * lane with several attempts needs one call per SIGINO.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの試技を登録する (組の結果 CSV の取込: CSVDataAccess.InputResult)
    /// </summary>
    public class SQL_INSf11b : QueryEvaluator<SQL_INSf11bParameters, SQL_INSf11bUnit>
    {
        public SQL_INSf11b()
        {
        }

        public SQL_INSf11b(SQL_INSf11bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Eleven columns and eleven @ names in matching order; SIGINO sits between LANE
                // and KIROKU in both lists.
                return "insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1, EXTEND2, EXTEND3)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @LANE, @SIGINO, @KIROKU, @EXTEND1, @EXTEND2, @EXTEND3)";
            }
        }
    }

    public class SQL_INSf11bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SIGINO { get; set; }
        /// <summary>
        /// Nullable, so an attempt can be stored without a KIROKU value.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
    }

    public class SQL_INSf11bUnit
    {
    }
}
