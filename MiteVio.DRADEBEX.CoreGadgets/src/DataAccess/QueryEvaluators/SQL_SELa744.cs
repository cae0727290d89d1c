/*
 * Reads the name and English name of one time-race total, once for each round registered to it.
 * Each row also carries that round's competition, sub-number and round, in registration ID order.
 * The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 任意タイムレース集計の名称 (登録ラウンド毎に1行)
    /// </summary>
    public class SQL_SELa744 : QueryEvaluator<SQL_SELa744Parameters, SQL_SELa744Unit>
    {
        public SQL_SELa744()
        {
        }

        public SQL_SELa744(SQL_SELa744Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // Because of the inner join, a total with no registered rounds returns no rows even
            // though its name exists.
            get
            {
                // One row per round of the total: more than one row prints the total as merged (合同).
                return "select S.SYUKEINO, S.SYUKEIMEI, S.SYUKEIMEI_E, K.KYOGINO, K.SUBNO, K.ROUNDNO "
                    + "from TBL_TIMERACE_SYUKEI S join TBL_TIMERACE_SYUKEI_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.SYUKEINO = S.SYUKEINO "
                    + "where S.TAIKAINO = @TAIKAINO and S.SYUKEINO = @SYUKEINO order by K.ID";
            }
        }
    }

    public class SQL_SELa744Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYUKEINO { get; set; }
    }

    /// <summary>
    /// Maps the total's number and names; every row of one result repeats these same three values.
    /// </summary>
    public class SQL_SELa744Unit
    {
        public int SYUKEINO { get; set; }
        public string SYUKEIMEI { get; set; }
        public string SYUKEIMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa744 ExecuteSQL_SELa744(SQL_SELa744Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa744(parameters));
        }
    }
}
