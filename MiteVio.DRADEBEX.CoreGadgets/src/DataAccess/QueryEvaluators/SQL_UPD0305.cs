/*
 * Writes RANK and PLUS onto the TBL_RESULT row of one lane, matched by six key columns. The update
 * is exposed as ProgramOrganization.ExecuteSQL_UPD0305. An update has no result columns, and
 * SQL_UPD0305Unit has no properties.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果にラウンド内の順位 (RANK) と進出区分 (PLUS) を書く (進出者編集の確定)
    /// </summary>
    public class SQL_UPD0305 : QueryEvaluator<SQL_UPD0305Parameters, SQL_UPD0305Unit>
    {
        public SQL_UPD0305()
        {
        }

        public SQL_UPD0305(SQL_UPD0305Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both values are set in one statement, so RANK and PLUS for a lane change
                // together. The where clause pins KUMINO and LANE, so a call touches only the rows
                // of that one lane.
                return "update TBL_RESULT set RANK = @RANK, PLUS = @PLUS"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0305Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
    }

    public class SQL_UPD0305Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        /// <summary>
        /// Returns AffectedRows from the evaluated query, so 0 tells the caller that no TBL_RESULT
        /// row had those six keys.
        /// </summary>
        public static int ExecuteSQL_UPD0305(SQL_UPD0305Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0305(parameters)).AffectedRows;
        }
    }
}
