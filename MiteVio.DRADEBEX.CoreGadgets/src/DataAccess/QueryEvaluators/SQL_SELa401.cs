/*
 * Lists the weather-condition records of one tournament for the condition printout, ordered by
 * date and then by time. ExecuteSQL_SELa401 wraps the parameters in the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のコンディション (日付、時刻ごとの天気、気温、湿度、風向、風速、気圧、WBGT、場所)
    /// </summary>
    public class SQL_SELa401 : QueryEvaluator<SQL_SELa401Parameters, SQL_SELa401Unit>
    {
        public SQL_SELa401()
        {
        }

        public SQL_SELa401(SQL_SELa401Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only TAIKAINO filters, so every recorded date and time of the tournament comes
                // back. A tournament with no condition rows gives an empty list.
                return "select HIDUKE, JIKOKU, TENKI, KION, SITUDO, FUKO, FUSOKU, KIATU, WBGT, BASYO"
                    + " from TBL_CONDITION where TAIKAINO = @TAIKAINO order by HIDUKE, JIKOKU";
            }
        }
    }

    public class SQL_SELa401Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Date, time, weather, wind direction and place are strings, while temperature, humidity, wind
    /// speed, pressure and WBGT are decimals.
    /// </summary>
    public class SQL_SELa401Unit
    {
        public string HIDUKE { get; set; }
        public string JIKOKU { get; set; }
        public string TENKI { get; set; }
        public decimal KION { get; set; }
        public decimal SITUDO { get; set; }
        public string FUKO { get; set; }
        public decimal FUSOKU { get; set; }
        public decimal KIATU { get; set; }
        public decimal WBGT { get; set; }
        public string BASYO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCondition
    {
        public static SQL_SELa401 ExecuteSQL_SELa401(SQL_SELa401Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa401(parameters));
        }
    }
}
