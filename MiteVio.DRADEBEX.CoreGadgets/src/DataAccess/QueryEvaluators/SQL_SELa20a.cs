/*
 * Lists the rounds of one event and sub number with date, start time, name and group count, in
 * schedule order. Sql is an internal constant returned by CommandText, and ExecuteSQL_SELa20a runs
 * it through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (サブ SUBNO) のラウンドの日程 (日付、開始時刻、ラウンド名)
    /// </summary>
    public class SQL_SELa20a : QueryEvaluator<SQL_SELa20aParameters, SQL_SELa20aUnit>
    {
        public SQL_SELa20a()
        {
        }

        public SQL_SELa20a(SQL_SELa20aParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// HIDUKE and KAISI are text, so they sort as strings, and rounds with the same date and
        /// start fall back to ROUNDNO. For example, two rounds on one date with the same KAISI come
        /// out round 1 before round 2.
        /// </summary>
        internal const string Sql = "select ROUNDNO, HIDUKE, KAISI, ROUNDMEI, KUMISUU"
            + " from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO order by HIDUKE, KAISI, ROUNDNO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa20aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa20aUnit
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
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Returns the evaluator DataAccessClient.Evaluate gives back for these parameters.
        /// </summary>
        public static SQL_SELa20a ExecuteSQL_SELa20a(SQL_SELa20aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa20a(parameters));
        }
    }
}
