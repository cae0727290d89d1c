/*
 * Lists the running order of one lane, given by TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and
 * LANE. Each row holds SOUJUN with the KYOGISYANO, KYOGISYAMEI, GAKUNEN and SEINEN of the athlete
 * at that position. RollCall.ExecuteSQL_SEL0402 runs it through DataAccessClient.Evaluate. The
 * TBL_ORDER rows it reads carry the same columns SQL_INSf113 inserts.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のレーンのチームの走順 (走順の順)
    /// </summary>
    public class SQL_SEL0402 : QueryEvaluator<SQL_SEL0402Parameters, SQL_SEL0402Unit>
    {
        public SQL_SEL0402()
        {
        }

        public SQL_SEL0402(SQL_SEL0402Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All six values must match. The inner join with TBL_KYOGISYA drops any order row
                // whose KYOGISYANO has no row for that TAIKAINO, so a lane can return fewer rows
                // than it has SOUJUN entries. With SOUJUN 1 to 4 stored and all athletes present,
                // four rows come back sorted 1, 2, 3, 4.
                return "select O.SOUJUN, O.KYOGISYANO, S.KYOGISYAMEI, S.GAKUNEN, S.SEINEN"
                    + " from TBL_ORDER O join TBL_KYOGISYA S on S.TAIKAINO = O.TAIKAINO and S.KYOGISYANO = O.KYOGISYANO"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO and O.ROUNDNO = @ROUNDNO and O.KUMINO = @KUMINO and O.LANE = @LANE"
                    + " order by O.SOUJUN";
            }
        }
    }

    public class SQL_SEL0402Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0402Unit
    {
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class RollCall
    {
        public static SQL_SEL0402 ExecuteSQL_SEL0402(SQL_SEL0402Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0402(parameters));
        }
    }
}
