/*
 * Reads every TBL_KUMI row of one tournament, sorted by KYOGINO, SUBNO, ROUNDNO and KUMINO. The
 * rows of one round are therefore contiguous and in KUMINO order. STARTTIME is the only decimal
 * column; the rest are int keys or strings.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の組 (列順は組 CSV の並び)
    /// </summary>
    public class SQL_SELf11a : QueryEvaluator<SQL_SELf11aParameters, SQL_SELf11aUnit>
    {
        public SQL_SELf11a()
        {
        }

        public SQL_SELf11a(SQL_SELf11aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, STARTTIME"
                    + " from TBL_KUMI where TAIKAINO = @TAIKAINO order by KYOGINO, SUBNO, ROUNDNO, KUMINO";
            }
        }
    }

    public class SQL_SELf11aParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf11aUnit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public decimal STARTTIME { get; set; }
    }
}
