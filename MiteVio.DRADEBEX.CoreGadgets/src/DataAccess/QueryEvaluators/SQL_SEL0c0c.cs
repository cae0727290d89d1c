/*
 * Lists the members recorded in TBL_ORDER for the TBL_TIMERACE entry that matches the given
 * TAIKAINO, KYOGINO, KUMINO and LANE, in SOUJUN order. Each member comes with its TBL_KYOGISYA
 * details and the English name from TBL_KYOGISYA_EX. The Sql constant is internal, so other
 * classes in the assembly can read the same text, and CommandText returns it.
 * Printing.ExecuteSQL_SEL0c0c wraps the evaluator call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// タイムレースの組・レーンのチームの走者
    /// </summary>
    public class SQL_SEL0c0c : QueryEvaluator<SQL_SEL0c0cParameters, SQL_SEL0c0cUnit>
    {
        public SQL_SEL0c0c()
        {
        }

        public SQL_SEL0c0c(SQL_SEL0c0cParameters parameters)
            : base(parameters)
        {
        }

        // The runners (in running order) of the team that ran in this heat and lane of the event's time race.
        internal const string Sql = "select O.SOUJUN, M.KYOGISYANO, M.NUMBER1, M.NUMBER2, M.KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN, "
            + "ME.KYOGISYAMEI_E "
            + "from TBL_TIMERACE T "
            + "join TBL_ORDER O on O.TAIKAINO = T.TAIKAINO and O.KYOGINO = T.KYOGINO and O.SUBNO = T.SUBNO and O.ROUNDNO = T.ROUNDNO "
            + "and O.KUMINO = T.KUMINO and O.LANE = T.LANE "
            + "join TBL_KYOGISYA M on M.TAIKAINO = O.TAIKAINO and M.KYOGISYANO = O.KYOGISYANO "
            + "left join TBL_KYOGISYA_EX ME on ME.TAIKAINO = M.TAIKAINO and ME.KYOGISYANO = M.KYOGISYANO "
            + "where T.TAIKAINO = @TAIKAINO and T.SYUKEINO = 0 and T.KYOGINO = @KYOGINO and T.KUMINO = @KUMINO and T.LANE = @LANE "
            + "order by O.SOUJUN";

        protected override string CommandText
        {
            get
            {
                // T.SYUKEINO is fixed at 0 in the filter. The join to TBL_ORDER takes SUBNO and
                // ROUNDNO from the matching TBL_TIMERACE row, so the parameters carry neither. If
                // several TBL_TIMERACE rows with different SUBNO or ROUNDNO match, the members of
                // each are returned together, mixed in SOUJUN order.
                return Sql;
            }
        }
    }

    public class SQL_SEL0c0cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0c0cUnit
    {
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        /// <summary>
        /// This is null when TBL_KYOGISYA_EX has no row for the member, because that table is
        /// reached through a left join.
        /// </summary>
        public string KYOGISYAMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c0c ExecuteSQL_SEL0c0c(SQL_SEL0c0cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c0c(parameters));
        }
    }
}
