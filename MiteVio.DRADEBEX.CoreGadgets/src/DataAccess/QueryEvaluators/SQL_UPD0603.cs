/*
 * Writes EXTEND3 and EXTEND4 onto the TBL_RESULT row of one lane. The update is exposed as
 * ResultRegistration.ExecuteSQL_UPD0603, which returns how many rows changed.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の得点 (EXTEND3) と得点の手入力 (EXTEND4)
    /// </summary>
    public class SQL_UPD0603 : QueryEvaluator<SQL_UPD0603Parameters, SQL_UPD0603Unit>
    {
        public SQL_UPD0603()
        {
        }

        public SQL_UPD0603(SQL_UPD0603Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The two columns are always written together, so a caller that means to change
                // only EXTEND3 still overwrites EXTEND4 with whatever the parameters object holds
                // for it.
                return "update TBL_RESULT set EXTEND3 = @EXTEND3, EXTEND4 = @EXTEND4"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_UPD0603Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
    }

    public class SQL_UPD0603Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Returns AffectedRows; 0 means no TBL_RESULT row matched the six keys.
        /// </summary>
        public static int ExecuteSQL_UPD0603(SQL_UPD0603Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0603(parameters)).AffectedRows;
        }
    }
}
