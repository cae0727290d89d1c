/*
 * Overwrites one TBL_REKIDAI row, found by TAIKAINO and REKIDAINO, with the nine values in
 * SQL_UPDf109Parameters, whose property names match the @ names in the command. Every listed
 * column is written on each call, so a caller keeping a value must pass its current one. A key
 * that matches no row changes nothing.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録を更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf109 : QueryEvaluator<SQL_UPDf109Parameters, SQL_UPDf109Unit>
    {
        public SQL_UPDf109()
        {
        }

        public SQL_UPDf109(SQL_UPDf109Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KYOGINO and SABUNO sit in the set list rather than the where clause, so an
                // update may move the row to another event while its key stays the same.
                return "update TBL_REKIDAI set KYOGINO = @KYOGINO, SABUNO = @SABUNO, KIROKU = @KIROKU, SENSYUMEI = @SENSYUMEI, SYOZOKUMEI = @SYOZOKUMEI, HIDUKE = @HIDUKE, SOKUTEI = @SOKUTEI, KOJINSYOZOKUTIMEI = @KOJINSYOZOKUTIMEI, COMMENTNO = @COMMENTNO"
                    + " where TAIKAINO = @TAIKAINO and REKIDAINO = @REKIDAINO";
            }
        }
    }

    public class SQL_UPDf109Parameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
        public decimal? KIROKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string HIDUKE { get; set; }
        public int SOKUTEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public int COMMENTNO { get; set; }
    }

    public class SQL_UPDf109Unit
    {
    }
}
