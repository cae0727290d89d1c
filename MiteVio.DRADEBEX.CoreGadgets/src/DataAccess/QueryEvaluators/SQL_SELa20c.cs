/*
 * Lists the entries of one round by group, lane and running order, with each competitor's NUMBER1,
 * NUMBER2, names, GAKUNEN, SEINEN and affiliation. The order rows are joined to the competitor
 * table and then to the competitor's first affiliation. ExecuteSQL_SELa20c builds the evaluator
 * and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの走順 (SOUJUN 順) と走る競技者の情報
    /// </summary>
    public class SQL_SELa20c : QueryEvaluator<SQL_SELa20cParameters, SQL_SELa20cUnit>
    {
        public SQL_SELa20c()
        {
        }

        public SQL_SELa20c(SQL_SELa20cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops an order row whose KYOGISYANO has no competitor in the same
                // tournament. The left join keeps a competitor without a matching SYOZOKUNO1 and
                // leaves SYOZOKUMEI null. Only SYOZOKUNO1 is looked up, so no other affiliation
                // appears. Rows sort by KUMINO, LANE, then SOUJUN, so several SOUJUN in one lane
                // come out together.
                return "select O.KUMINO, O.LANE, O.SOUJUN, O.KYOGISYANO, Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA,"
                    + " Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI"
                    + " from TBL_ORDER O join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO and O.ROUNDNO = @ROUNDNO"
                    + " order by O.KUMINO, O.LANE, O.SOUJUN";
            }
        }
    }

    public class SQL_SELa20cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELa20cUnit
    {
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
        /// <summary>
        /// From the affiliation table, and null when the competitor's SYOZOKUNO1 has no row there.
        /// </summary>
        public string SYOZOKUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Evaluates a new SQL_SELa20c built from parameters and returns it.
        /// </summary>
        public static SQL_SELa20c ExecuteSQL_SELa20c(SQL_SELa20cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa20c(parameters));
        }
    }
}
