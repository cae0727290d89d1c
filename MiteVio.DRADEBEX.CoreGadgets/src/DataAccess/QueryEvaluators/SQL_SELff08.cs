/*
 * Reads the TBL_ROUND data for one round, keyed by TAIKAINO, KYOGINO, SUBNO and ROUNDNO. The query
 * is exposed as Debug.ExecuteSQL_SELff08 through DataAccessClient.Evaluate. SQL_SELff08Unit has
 * one property for each of the nineteen selected columns.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンド (デバッグ用)
    /// </summary>
    public class SQL_SELff08 : QueryEvaluator<SQL_SELff08Parameters, SQL_SELff08Unit>
    {
        public SQL_SELff08()
        {
        }

        public SQL_SELff08(SQL_SELff08Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // There is no order by clause, since all four key columns are fixed by the where
                // clause; if several rows did match, their order would be up to the database.
                return "select TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, HIDUKE, KAISI, SYOSYU, BASYO, KUMISUU, KUMINONINZUU, KUMIWAKEFLG, HOST,"
                    + " KYOGIFLG, ROLLCALLFLG, TYAKUDORI, PLUS, TUKAKIROKU, LANESUU from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_SELff08Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    /// <summary>
    /// TUKAKIROKU is the only decimal property. HIDUKE, KAISI and SYOSYU come back as strings, so
    /// no date or time type is applied to them here.
    /// </summary>
    public class SQL_SELff08Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public int KUMISUU { get; set; }
        public int KUMINONINZUU { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public string HOST { get; set; }
        public int KYOGIFLG { get; set; }
        public int ROLLCALLFLG { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public decimal TUKAKIROKU { get; set; }
        public int LANESUU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Debug
    {
        /// <summary>
        /// Returns the evaluator object from Evaluate; an omitted argument reaches the constructor
        /// as null.
        /// </summary>
        public static SQL_SELff08 ExecuteSQL_SELff08(SQL_SELff08Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff08(parameters));
        }
    }
}
