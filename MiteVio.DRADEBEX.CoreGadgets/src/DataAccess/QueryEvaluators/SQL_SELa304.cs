/*
 * Lists the rounds of one event and sub number with name, date, start time and group count, in
 * schedule order, for the results registration print.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラウンドの日程 (日付、開始時刻、ラウンド名) を日程順に
    /// </summary>
    public class SQL_SELa304 : QueryEvaluator<SQL_SELa304Parameters, SQL_SELa304Unit>
    {
        public SQL_SELa304()
        {
        }

        public SQL_SELa304(SQL_SELa304Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Dates and start times are text and sort as strings, with ROUNDNO breaking ties.
                // This is the same selection and order as SQL_SELa20a.Sql with the columns in
                // another order, kept as a separate literal, so a change to one does not reach the
                // other.
                return "select ROUNDNO, ROUNDMEI, HIDUKE, KAISI, KUMISUU from TBL_ROUND"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO"
                    + " order by HIDUKE, KAISI, ROUNDNO";
            }
        }
    }

    public class SQL_SELa304Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa304Unit
    {
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public int KUMISUU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Builds, evaluates and returns a SQL_SELa304.
        /// </summary>
        public static SQL_SELa304 ExecuteSQL_SELa304(SQL_SELa304Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa304(parameters));
        }
    }
}
