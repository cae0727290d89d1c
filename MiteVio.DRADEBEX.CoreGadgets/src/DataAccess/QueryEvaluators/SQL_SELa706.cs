/*
 * Lists each round of one event and sub number with its date, start time and round name, in round
 * order, for the printout. ExecuteSQL_SELa706 wraps the parameters and returns the evaluated
 * query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の日程 (ラウンド毎の日付・開始時刻・ラウンド名)
    /// </summary>
    public class SQL_SELa706 : QueryEvaluator<SQL_SELa706Parameters, SQL_SELa706Unit>
    {
        public SQL_SELa706()
        {
        }

        public SQL_SELa706(SQL_SELa706Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Ordering by ROUNDNO keeps the rounds ascending whatever order they are stored
                // in. Date and start time come back as strings. An event or sub number with no
                // rounds gives no rows.
                return "select ROUNDNO, HIDUKE, KAISI, ROUNDMEI from TBL_ROUND "
                    + "where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO order by ROUNDNO";
            }
        }
    }

    public class SQL_SELa706Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa706Unit
    {
        public int ROUNDNO { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public string ROUNDMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa706 ExecuteSQL_SELa706(SQL_SELa706Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa706(parameters));
        }
    }
}
