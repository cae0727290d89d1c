/*
 * Counts the TBL_KUMI rows for one round, identified by TAIKAINO, KYOGINO, SUBNO and ROUNDNO, and
 * returns that figure through Press.ExecuteSQL_SEL1602.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組の数 (プレスファイル名: 1組の決勝は組 00)
    /// </summary>
    public class SQL_SEL1602 : QueryEvaluator<SQL_SEL1602Parameters, SQL_SEL1602Unit>
    {
        public SQL_SEL1602()
        {
        }

        public SQL_SEL1602(SQL_SEL1602Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // count(*) without group by always gives exactly one row. It is 0 when the round
                // has no TBL_KUMI rows and otherwise the number of rows, for example 1 for a round
                // with a single row. The alias COUNT matches the name of SQL_SEL1602Unit.COUNT.
                return "select count(*) as COUNT from TBL_KUMI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_SEL1602Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SEL1602Unit
    {
        public int COUNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Press
    {
        /// <summary>
        /// Omitting the argument passes null into the constructor.
        /// </summary>
        public static SQL_SEL1602 ExecuteSQL_SEL1602(SQL_SEL1602Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1602(parameters));
        }
    }
}
