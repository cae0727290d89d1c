/*
 * Inserts one TBL_RESULT row per call for the lane given by TAIKAINO, KYOGINO, SUBNO, ROUNDNO,
 * KUMINO and LANE. The row carries that lane's KIROKU, JYUNI, RANK, PLUS, RCOMMENT, SANKOKIROKU
 * and five EXTEND texts. The lane's attempt rows go in separately through SQL_INSf11b, which uses
 * the same six identifying columns.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果を登録する (組の結果 CSV の取込: CSVDataAccess.InputResult。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf11a : QueryEvaluator<SQL_INSf11aParameters, SQL_INSf11aUnit>
    {
        public SQL_INSf11a()
        {
        }

        public SQL_INSf11a(SQL_INSf11aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The statement is built from four concatenated literals, and each later piece
                // begins with a space so the joined text stays separated. The column list and the
                // @ list must keep the same order, 17 entries each.
                return "insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT, SANKOKIROKU,"
                    + " EXTEND1, EXTEND2, EXTEND3, EXTEND4, EXTEND5)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @LANE, @KIROKU, @JYUNI, @RANK, @PLUS, @RCOMMENT, @SANKOKIROKU,"
                    + " @EXTEND1, @EXTEND2, @EXTEND3, @EXTEND4, @EXTEND5)";
            }
        }
    }

    public class SQL_INSf11aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// From KIROKU on, the numeric values are nullable, so a lane can be stored with no KIROKU,
        /// JYUNI, RANK or PLUS.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int? JYUNI { get; set; }
        public int? RANK { get; set; }
        public int? PLUS { get; set; }
        public string RCOMMENT { get; set; }
        public string SANKOKIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
    }

    public class SQL_INSf11aUnit
    {
    }
}
