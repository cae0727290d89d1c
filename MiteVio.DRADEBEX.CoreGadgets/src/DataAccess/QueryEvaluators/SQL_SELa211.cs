/*
 * Lists the running order of one round with the number stored in each order row's lane, returned
 * as TEAMNO, and the runner's competitor and affiliation details. TBL_ORDER is joined to TBL_LANE
 * on the full lane key to find that number. It is then joined to the competitor, and by left joins
 * to the affiliation and its SYOZOKUTI. ExecuteSQL_SELa211 builds the evaluator and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの走順 (TEAMNO = レーンのチーム、SOUJUN 順) と走る競技者の情報
    /// </summary>
    public class SQL_SELa211 : QueryEvaluator<SQL_SELa211Parameters, SQL_SELa211Unit>
    {
        public SQL_SELa211()
        {
        }

        public SQL_SELa211(SQL_SELa211Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // L.KYOGISYANO is the value held in the lane itself and is read as TEAMNO, while
                // O.KYOGISYANO is the runner. For example, an order row in group 1, lane 3 takes
                // TEAMNO from the TBL_LANE row of group 1, lane 3 of the same round. The lane and
                // competitor joins are both inner, so an order row lacking either is dropped.
                // SYOZOKU and SYOZOKUTI repeat SYOZOKUMEI and SYOZOKUTIMEI under second names.
                return "select L.KYOGISYANO as TEAMNO, O.KUMINO, O.LANE, O.SOUJUN, O.KYOGISYANO, Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA,"
                    + " Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, Z.SYOZOKUMEI as SYOZOKU, ZT.SYOZOKUTIMEI, ZT.SYOZOKUTIMEI as SYOZOKUTI"
                    + " from TBL_ORDER O"
                    + " join TBL_LANE L on L.TAIKAINO = O.TAIKAINO and L.KYOGINO = O.KYOGINO and L.SUBNO = O.SUBNO and L.ROUNDNO = O.ROUNDNO"
                    + " and L.KUMINO = O.KUMINO and L.LANE = O.LANE"
                    + " join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO and O.ROUNDNO = @ROUNDNO"
                    + " order by O.KUMINO, O.LANE, O.SOUJUN";
            }
        }
    }

    public class SQL_SELa211Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELa211Unit
    {
        /// <summary>
        /// Taken from the lane's KYOGISYANO, not from TBL_TEAM.
        /// </summary>
        public int TEAMNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Returns the result of evaluating a new SQL_SELa211 built from parameters.
        /// </summary>
        public static SQL_SELa211 ExecuteSQL_SELa211(SQL_SELa211Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa211(parameters));
        }
    }
}
