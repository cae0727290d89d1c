/*
 * Lists the rounds of one meet together with each round's event name.
 * PrintForPrinting.ExecuteSQL_SELb778 builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技・ラウンド (日程順)
    /// </summary>
    public class SQL_SELb778 : QueryEvaluator<SQL_SELb778Parameters, SQL_SELb778Unit>
    {
        public SQL_SELb778()
        {
        }

        public SQL_SELb778(SQL_SELb778Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops rounds that have no matching event row. Rows sort by date,
                // start time, event, sub number and round, so KAISI and SUBNO decide the order
                // without being returned.
                return "select R.HIDUKE, R.KYOGINO, K.KYOGIMEI, R.ROUNDNO, R.ROUNDMEI"
                    + " from TBL_ROUND R join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " where R.TAIKAINO = @TAIKAINO"
                    + " order by R.HIDUKE, R.KAISI, R.KYOGINO, R.SUBNO, R.ROUNDNO";
            }
        }
    }

    public class SQL_SELb778Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb778Unit
    {
        public string HIDUKE { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb778 ExecuteSQL_SELb778(SQL_SELb778Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb778(parameters));
        }
    }
}
