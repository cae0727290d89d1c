/*
 * Replaces RCOMMENT on the TBL_RESULT row of one lane. The update is exposed as
 * ResultRegistration.ExecuteSQL_UPD0606, which returns how many rows changed.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果のコメント (コメントNO のカンマ区切り)
    /// </summary>
    public class SQL_UPD0606 : QueryEvaluator<SQL_UPD0606Parameters, SQL_UPD0606Unit>
    {
        public SQL_UPD0606()
        {
        }

        public SQL_UPD0606(SQL_UPD0606Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The whole RCOMMENT string is overwritten rather than appended to. A caller
                // adding one entry must pass the full new value, e.g. the earlier entries plus the
                // new one.
                return "update TBL_RESULT set RCOMMENT = @RCOMMENT"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0606Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public string RCOMMENT { get; set; }
    }

    public class SQL_UPD0606Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Returns AffectedRows; a result of 0 means no row had those six keys.
        /// </summary>
        public static int ExecuteSQL_UPD0606(SQL_UPD0606Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0606(parameters)).AffectedRows;
        }
    }
}
