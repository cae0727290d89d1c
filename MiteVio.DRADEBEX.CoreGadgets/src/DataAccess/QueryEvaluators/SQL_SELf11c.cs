/*
 * Reads all TBL_LANE rows of a tournament, sorted by KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE,
 * each with its SYUKKETU value and KYOGISYANO. Unlike SQL_SELf11b, the sort stops at LANE, so rows
 * that share all five values come back in no defined order.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のレーン (列順はレーン CSV の並び)
    /// </summary>
    public class SQL_SELf11c : QueryEvaluator<SQL_SELf11cParameters, SQL_SELf11cUnit>
    {
        public SQL_SELf11c()
        {
        }

        public SQL_SELf11c(SQL_SELf11cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SYUKKETU, KYOGISYANO"
                    + " from TBL_LANE where TAIKAINO = @TAIKAINO order by KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE";
            }
        }
    }

    public class SQL_SELf11cParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf11cUnit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public int KYOGISYANO { get; set; }
    }
}
