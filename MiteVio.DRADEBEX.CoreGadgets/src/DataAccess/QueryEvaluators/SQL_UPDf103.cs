/*
 * Updates COMMENTRYAKU, BUNRUI, UTIWAKE, COMMENTMEI and PRINTNO on the TBL_COMMENT_MASTER row
 * keyed by COMMENTNO, with no Execute wrapper in this file.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf103 : QueryEvaluator<SQL_UPDf103Parameters, SQL_UPDf103Unit>
    {
        public SQL_UPDf103()
        {
        }

        public SQL_UPDf103(SQL_UPDf103Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_COMMENT_MASTER set COMMENTRYAKU = @COMMENTRYAKU, BUNRUI = @BUNRUI, UTIWAKE = @UTIWAKE, COMMENTMEI = @COMMENTMEI, PRINTNO = @PRINTNO"
                    + " where COMMENTNO = @COMMENTNO";
            }
        }
    }

    public class SQL_UPDf103Parameters
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        /// <summary>
        /// BUNRUI is a string while UTIWAKE is an int, so they carry different types although they
        /// sit side by side in the SQL.
        /// </summary>
        public string BUNRUI { get; set; }
        public int UTIWAKE { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }

    public class SQL_UPDf103Unit
    {
    }
}
