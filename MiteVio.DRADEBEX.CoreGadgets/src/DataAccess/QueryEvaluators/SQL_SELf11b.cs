/*
 * Reads all TBL_ORDER rows of a tournament, sorted down to LANE and then SOUJUN, so within a heat
 * the rows come lane by lane. When several rows share a lane, SOUJUN orders them: lane 3 SOUJUN 1
 * comes before lane 3 SOUJUN 2, which comes before lane 4 SOUJUN 1.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のオーダー (列順はオーダー CSV の並び)
    /// </summary>
    public class SQL_SELf11b : QueryEvaluator<SQL_SELf11bParameters, SQL_SELf11bUnit>
    {
        public SQL_SELf11b()
        {
        }

        public SQL_SELf11b(SQL_SELf11bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO"
                    + " from TBL_ORDER where TAIKAINO = @TAIKAINO order by KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN";
            }
        }
    }

    public class SQL_SELf11bParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf11bUnit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
    }
}
