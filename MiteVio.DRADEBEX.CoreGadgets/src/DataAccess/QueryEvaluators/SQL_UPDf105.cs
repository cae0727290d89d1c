/*
 * Updates LAPMEI, LAPKANA, KUBUNFLG, PRINTNO and BIKOU on the TBL_LAP_MASTER row keyed by LAPNO,
 * without an Execute wrapper in this file.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラップマスタを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf105 : QueryEvaluator<SQL_UPDf105Parameters, SQL_UPDf105Unit>
    {
        public SQL_UPDf105()
        {
        }

        public SQL_UPDf105(SQL_UPDf105Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // LAPNO is only matched, never set; SQL_UPDf106 uses LAPNO together with SYUMOKUNO
                // as the key of TBL_SYUMOKU_LAP.
                return "update TBL_LAP_MASTER set LAPMEI = @LAPMEI, LAPKANA = @LAPKANA, KUBUNFLG = @KUBUNFLG, PRINTNO = @PRINTNO, BIKOU = @BIKOU"
                    + " where LAPNO = @LAPNO";
            }
        }
    }

    public class SQL_UPDf105Parameters
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public string LAPKANA { get; set; }
        public int KUBUNFLG { get; set; }
        public int PRINTNO { get; set; }
        public string BIKOU { get; set; }
    }

    public class SQL_UPDf105Unit
    {
    }
}
