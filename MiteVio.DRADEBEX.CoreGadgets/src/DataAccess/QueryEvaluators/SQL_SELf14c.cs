/*
 * Joins one athlete's TBL_RESSIGI trial rows to their TBL_RESULT row on all six key columns. Each
 * trial row then carries the overall KIROKU next to its own SIGIKIROKU, EXTEND1 and EXTEND2.
 * Trials are ordered as in SQL_SELf149: highest SIGIKIROKU first, missing values last, and ties by
 * SIGINO. Core.ExecuteSQL_SELf14c runs the query in one call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 1人の記録 (KIROKU) と各試技 (SIGIKIROKU、EXTEND1 試技結果、EXTEND2 ジャンプオフ)、良い試技記録から順
    /// (CommonFunctions.GetRankedByRecord_new の同記録の判定)
    /// </summary>
    public class SQL_SELf14c : QueryEvaluator<SQL_SELf14cParameters, SQL_SELf14cUnit>
    {
        public SQL_SELf14c()
        {
        }

        public SQL_SELf14c(SQL_SELf14cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join returns no trials at all when no TBL_RESULT row exists for the
                // key. With one matching result row, three trials give three rows that carry the
                // same KIROKU. S.KIROKU is aliased SIGIKIROKU so it does not collide with R.KIROKU
                // in the unit.
                return "select R.KIROKU, S.SIGINO, S.KIROKU as SIGIKIROKU, S.EXTEND1, S.EXTEND2"
                    + " from TBL_RESSIGI S join TBL_RESULT R on R.TAIKAINO = S.TAIKAINO and R.KYOGINO = S.KYOGINO"
                    + " and R.SUBNO = S.SUBNO and R.ROUNDNO = S.ROUNDNO and R.KUMINO = S.KUMINO and R.LANE = S.LANE"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.ROUNDNO = @ROUNDNO"
                    + " and S.KUMINO = @KUMINO and S.LANE = @LANE"
                    + " order by S.KIROKU desc nulls last, S.SIGINO";
            }
        }
    }

    public class SQL_SELf14cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELf14cUnit
    {
        public decimal KIROKU { get; set; }
        public int SIGINO { get; set; }
        public decimal SIGIKIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        public static SQL_SELf14c ExecuteSQL_SELf14c(SQL_SELf14cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf14c(parameters));
        }
    }
}
