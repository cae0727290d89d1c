/*
 * Reads all TBL_ROUND rows of one tournament, ordered by KYOGINO, SUBNO and ROUNDNO. SQL_SELf11a,
 * SQL_SELf11b and SQL_SELf11c use the same three columns as their leading sort keys, extended by
 * KUMINO and then LANE or SOUJUN, so those result sets follow the same round order. The unit
 * mirrors all sixteen selected columns by name.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のラウンド (列順はラウンド CSV の並び)
    /// </summary>
    public class SQL_SELf119 : QueryEvaluator<SQL_SELf119Parameters, SQL_SELf119Unit>
    {
        public SQL_SELf119()
        {
        }

        public SQL_SELf119(SQL_SELf119Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, KUMINONINZUU, HIDUKE, KAISI, SYOSYU, TYAKUDORI, PLUS, BASYO,"
                    + " TUKAKIROKU, KUMIWAKEFLG, KAISILANE, LANESUU"
                    + " from TBL_ROUND where TAIKAINO = @TAIKAINO order by KYOGINO, SUBNO, ROUNDNO";
            }
        }
    }

    public class SQL_SELf119Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf119Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        public int KUMINONINZUU { get; set; }
        /// <summary>
        /// HIDUKE, KAISI and SYOSYU are read as strings and passed through unparsed, and TUKAKIROKU
        /// is the only decimal column.
        /// </summary>
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public string BASYO { get; set; }
        public decimal TUKAKIROKU { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public int KAISILANE { get; set; }
        public int LANESUU { get; set; }
    }
}
