/*
 * Inserts one TBL_ORDER row per call. The row ties a KYOGISYANO to a SOUJUN within the lane given
 * by TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE. SQL_SEL0402 reads these rows back for one
 * lane in SOUJUN order.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// オーダーを登録する (番組編成 CSV 取込)
    /// </summary>
    public class SQL_INSf113 : QueryEvaluator<SQL_INSf113Parameters, SQL_INSf113Unit>
    {
        public SQL_INSf113()
        {
        }

        public SQL_INSf113(SQL_INSf113Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The column list and the values list follow the same order, eight entries each.
                // Adding a column means adding its @name at the same position and a matching
                // property.
                return "insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @LANE, @SOUJUN, @KYOGISYANO)";
            }
        }
    }

    public class SQL_INSf113Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_INSf113Unit
    {
    }
}
