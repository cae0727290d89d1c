/*
 * Inserts one TBL_LANE row per call, recording SYUKKETU and KYOGISYANO for the lane given by
 * TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE. SQL_INSf114Unit is empty because the
 * statement returns nothing.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンを登録する (番組編成 CSV 取込)
    /// </summary>
    public class SQL_INSf114 : QueryEvaluator<SQL_INSf114Parameters, SQL_INSf114Unit>
    {
        public SQL_INSf114()
        {
        }

        public SQL_INSf114(SQL_INSf114Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Uses the same six leading columns as the TBL_ORDER insert in SQL_INSf113; only
                // SYUKKETU takes the place of SOUJUN.
                return "insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SYUKKETU, KYOGISYANO)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @LANE, @SYUKKETU, @KYOGISYANO)";
            }
        }
    }

    public class SQL_INSf114Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_INSf114Unit
    {
    }
}
