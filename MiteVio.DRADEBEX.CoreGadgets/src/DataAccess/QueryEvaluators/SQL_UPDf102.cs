/*
 * Updates SYUBETUMEI, SYUBETUKANA and PRINTNO on the TBL_SYUBETU_MASTER row whose SYUBETUNO
 * matches and leaves the key itself unchanged; no Execute wrapper is defined alongside it.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種別マスタを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf102 : QueryEvaluator<SQL_UPDf102Parameters, SQL_UPDf102Unit>
    {
        public SQL_UPDf102()
        {
        }

        public SQL_UPDf102(SQL_UPDf102Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All three columns are overwritten together; a SYUBETUNO with no row updates
                // nothing rather than inserting one.
                return "update TBL_SYUBETU_MASTER set SYUBETUMEI = @SYUBETUMEI, SYUBETUKANA = @SYUBETUKANA, PRINTNO = @PRINTNO"
                    + " where SYUBETUNO = @SYUBETUNO";
            }
        }
    }

    public class SQL_UPDf102Parameters
    {
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public string SYUBETUKANA { get; set; }
        public int PRINTNO { get; set; }
    }

    public class SQL_UPDf102Unit
    {
    }
}
