/*
 * Delete query for the TBL_RESULT rows that match TAIKAINO, KYOGINO, SUBNO, ROUNDNO and KUMINO
 * together. A CombineEvents helper returns how many rows were deleted.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の結果
    /// </summary>
    public class SQL_DEL1502 : QueryEvaluator<SQL_DEL1502Parameters, SQL_DEL1502Unit>
    {
        public SQL_DEL1502()
        {
        }

        public SQL_DEL1502(SQL_DEL1502Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_RESULT where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_DEL1502Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_DEL1502Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// This uses the same five keys as SQL_DEL1501 uses against TBL_RESSIGI. With parameters
        /// omitted, each key is 0; a key set to int.MinValue is sent as NULL, so no row matches and
        /// the helper returns 0.
        /// </summary>
        public static int ExecuteSQL_DEL1502(SQL_DEL1502Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1502(parameters)).AffectedRows;
        }
    }
}
