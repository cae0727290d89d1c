/*
 * Runs SQL_SELa20a.Sql with five int parameters: TAIKAINO, KYOGINO, SUBNO, SABUNO and SYUKEINO.
 * SQL_SELa904Unit is the unit type, with the fields ROUNDNO, HIDUKE, KAISI, ROUNDMEI and KUMISUU.
 * PrintForTimeraceTotal.ExecuteSQL_SELa904 constructs the evaluator and returns
 * DataAccessClient.Evaluate's result.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (サブ SUBNO) のラウンドの日程 (日付、開始時刻、ラウンド名)
    /// </summary>
    public class SQL_SELa904 : QueryEvaluator<SQL_SELa904Parameters, SQL_SELa904Unit>
    {
        public SQL_SELa904()
        {
        }

        public SQL_SELa904(SQL_SELa904Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: an edit to SQL_SELa20a.Sql changes this query and any other
                // evaluator that returns that constant.
                return SQL_SELa20a.Sql;
            }
        }
    }

    /// <summary>
    /// Holds both SUBNO and SABUNO as separate values; each is an int and is 0 when left unset.
    /// </summary>
    public class SQL_SELa904Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int SABUNO { get; set; }
        public int SYUKEINO { get; set; }
    }

    public class SQL_SELa904Unit
    {
        public int ROUNDNO { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForTimeraceTotal
    {
        /// <summary>
        /// The optional parameters object is passed straight into the evaluator's constructor.
        /// </summary>
        public static SQL_SELa904 ExecuteSQL_SELa904(SQL_SELa904Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa904(parameters));
        }
    }
}
