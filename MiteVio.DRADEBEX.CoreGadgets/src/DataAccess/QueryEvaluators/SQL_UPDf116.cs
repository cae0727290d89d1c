/*
 * Overwrites the result columns of one TBL_RESULT row, found by the six-part key TAIKAINO,
 * KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE, from SQL_UPDf116Parameters. ExtraImageRecorder's group
 * results page joins TBL_RESULT on the same six columns and reads JYUNI, KIROKU, EXTEND1 and
 * RCOMMENT, so what is written here is what that page shows.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果を更新する (組の結果 CSV の取込: CSVDataAccess.InputResult)
    /// </summary>
    public class SQL_UPDf116 : QueryEvaluator<SQL_UPDf116Parameters, SQL_UPDf116Unit>
    {
        public SQL_UPDf116()
        {
        }

        public SQL_UPDf116(SQL_UPDf116Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // RCOMMENT is read back by splitting on commas and matching each piece to a
                // COMMENTNO, so a value such as "3,7" names two comments.
                return "update TBL_RESULT set KIROKU = @KIROKU, JYUNI = @JYUNI, RANK = @RANK, PLUS = @PLUS, RCOMMENT = @RCOMMENT,"
                    + " SANKOKIROKU = @SANKOKIROKU, EXTEND1 = @EXTEND1, EXTEND2 = @EXTEND2, EXTEND3 = @EXTEND3, EXTEND4 = @EXTEND4, EXTEND5 = @EXTEND5"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPDf116Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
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

    public class SQL_UPDf116Unit
    {
    }
}
