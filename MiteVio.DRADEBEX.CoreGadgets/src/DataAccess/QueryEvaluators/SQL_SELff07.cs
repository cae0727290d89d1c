/*
 * Lists the TBL_KUMI rows of one round, sorted by KUMINO. The query is exposed as
 * Debug.ExecuteSQL_SELff07, which runs it through DataAccessClient.Evaluate. The parameters class
 * holds the four @ values, and the unit class mirrors the fourteen selected columns by name.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組 (デバッグ用)
    /// </summary>
    public class SQL_SELff07 : QueryEvaluator<SQL_SELff07Parameters, SQL_SELff07Unit>
    {
        public SQL_SELff07()
        {
        }

        public SQL_SELff07(SQL_SELff07Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KUMINO is not in the where clause, so all KUMINO values of the round are
                // returned. STARTTIME is read into a decimal property, while KAISI, SYOSYU and
                // BASYO are read as strings.
                return "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, STARTTIME, KYOGIFLG, ROLLCALLFLG, LAPFLG, HOST, KINOUFLG"
                    + " from TBL_KUMI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO"
                    + " order by KUMINO";
            }
        }
    }

    public class SQL_SELff07Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELff07Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public decimal STARTTIME { get; set; }
        public int KYOGIFLG { get; set; }
        public int ROLLCALLFLG { get; set; }
        public int LAPFLG { get; set; }
        public string HOST { get; set; }
        public int KINOUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Debug
    {
        /// <summary>
        /// Returns the evaluator from Evaluate; with no argument, null is passed to the
        /// constructor.
        /// </summary>
        public static SQL_SELff07 ExecuteSQL_SELff07(SQL_SELff07Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff07(parameters));
        }
    }
}
