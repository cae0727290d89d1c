/*
 * Declares a single-row insert into TBL_COMMENT_MASTER. SQL_INSf103 holds the statement and
 * SQL_INSf103Parameters holds one property per placeholder. The unit type is empty, as nothing is
 * read back.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf103 : QueryEvaluator<SQL_INSf103Parameters, SQL_INSf103Unit>
    {
        public SQL_INSf103()
        {
        }

        public SQL_INSf103(SQL_INSf103Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, BUNRUI, UTIWAKE, COMMENTMEI, PRINTNO)"
                    + " values (@COMMENTNO, @COMMENTRYAKU, @BUNRUI, @UTIWAKE, @COMMENTMEI, @PRINTNO)";
            }
        }
    }

    public class SQL_INSf103Parameters
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string BUNRUI { get; set; }
        /// <summary>
        /// UTIWAKE and PRINTNO are ints and hold 0 when unset. BUNRUI, unlike UTIWAKE, is a string
        /// and may be null.
        /// </summary>
        public int UTIWAKE { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }

    public class SQL_INSf103Unit
    {
    }
}
