/*
 * Reads every lap row of TBL_RESULT_LAP for one round, identified by TAIKAINO, KYOGINO, SUBNO and
 * ROUNDNO, across all of its KUMINO. The result is exposed through
 * CombineEvents.ExecuteSQL_SEL1513.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組のラップ
    /// </summary>
    public class SQL_SEL1513 : QueryEvaluator<SQL_SEL1513Parameters, SQL_SEL1513Unit>
    {
        public SQL_SEL1513()
        {
        }

        public SQL_SEL1513(SQL_SEL1513Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Ordering by KUMINO then LAPNO keeps each KUMINO's laps together and in lap
                // order. A reader can therefore split the list wherever KUMINO changes; for
                // example, KUMINO 1 laps 1 to 3 come before KUMINO 2 laps 1 to 3.
                return "select KUMINO, LAPNO, NUMBER, KIROKU from TBL_RESULT_LAP where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO, LAPNO";
            }
        }
    }

    public class SQL_SEL1513Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SEL1513Unit
    {
        public int KUMINO { get; set; }
        public int LAPNO { get; set; }
        /// <summary>
        /// NUMBER is read as text, not as a number.
        /// </summary>
        public string NUMBER { get; set; }
        public decimal KIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1513 ExecuteSQL_SEL1513(SQL_SEL1513Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1513(parameters));
        }
    }
}
