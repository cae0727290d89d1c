/*
 * Returns, for one round of one competition, the EXTEND1 value of every athlete's trial with the
 * given SIGINO across all heats, sorted by KUMINO and then LANE. Unlike SQL_SELf149 and
 * SQL_SELf14a, the filter leaves out KUMINO and LANE, so the result covers the whole round.
 * Core.ExecuteSQL_SELf14b wraps the call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 走高跳: ラウンドの全員の、指定の試技NO (高さ) の試技結果 (EXTEND1 はカンマ区切りの試技結果コード)
    /// </summary>
    public class SQL_SELf14b : QueryEvaluator<SQL_SELf14bParameters, SQL_SELf14bUnit>
    {
        public SQL_SELf14b()
        {
        }

        public SQL_SELf14b(SQL_SELf14bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Athletes with no TBL_RESSIGI row for this SIGINO are absent from the result
                // rather than returned with an empty EXTEND1. For example, a round of 12 where 9
                // athletes have a row for trial 5 yields 9 rows.
                return "select KUMINO, LANE, SIGINO, EXTEND1 from TBL_RESSIGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and SIGINO = @SIGINO"
                    + " order by KUMINO, LANE";
            }
        }
    }

    public class SQL_SELf14bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int SIGINO { get; set; }
    }

    public class SQL_SELf14bUnit
    {
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SIGINO { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        public static SQL_SELf14b ExecuteSQL_SELf14b(SQL_SELf14bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf14b(parameters));
        }
    }
}
