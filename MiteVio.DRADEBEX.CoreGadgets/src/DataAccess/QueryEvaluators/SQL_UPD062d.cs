/*
 * Writes HOST and KINOUFLG together on one TBL_KUMI row, keyed by TAIKAINO, KYOGINO, SUBNO,
 * ROUNDNO and KUMINO, so through this evaluator the two values change in the same statement. The
 * ResultRegistration wrapper runs it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組を使っている端末と機能 (KINOUFLG 2 = 成績入力中、0 = 空き)
    /// </summary>
    public class SQL_UPD062d : QueryEvaluator<SQL_UPD062dParameters, SQL_UPD062dUnit>
    {
        public SQL_UPD062d()
        {
        }

        public SQL_UPD062d(SQL_UPD062dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_KUMI set HOST = @HOST, KINOUFLG = @KINOUFLG where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_UPD062dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string HOST { get; set; }
        /// <summary>
        /// Nullable, unlike the other integer properties in these parameter classes, so a caller
        /// can pass no value for KINOUFLG.
        /// </summary>
        public int? KINOUFLG { get; set; }
    }

    public class SQL_UPD062dUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_UPD062d(SQL_UPD062dParameters parameters = null)
        {
            // 0 means no row matched the five keys.
            return DataAccessClient.Evaluate(new SQL_UPD062d(parameters)).AffectedRows;
        }
    }
}
