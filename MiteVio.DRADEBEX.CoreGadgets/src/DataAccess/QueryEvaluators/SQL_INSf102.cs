/*
 * Declares a single-row insert into TBL_SYUBETU_MASTER of SYUBETUNO, SYUBETUMEI, SYUBETUKANA and
 * PRINTNO. SQL_INSf102Parameters supplies one property per placeholder, and the unit type is empty
 * since nothing is read back.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種別マスタを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf102 : QueryEvaluator<SQL_INSf102Parameters, SQL_INSf102Unit>
    {
        public SQL_INSf102()
        {
        }

        public SQL_INSf102(SQL_INSf102Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_SYUBETU_MASTER (SYUBETUNO, SYUBETUMEI, SYUBETUKANA, PRINTNO)"
                    + " values (@SYUBETUNO, @SYUBETUMEI, @SYUBETUKANA, @PRINTNO)";
            }
        }
    }

    public class SQL_INSf102Parameters
    {
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public string SYUBETUKANA { get; set; }
        /// <summary>
        /// PRINTNO is an int, so an unset value holds 0 rather than null.
        /// </summary>
        public int PRINTNO { get; set; }
    }

    public class SQL_INSf102Unit
    {
    }
}
