/*
 * Reads every row of TBL_SYUBETU_MASTER with no condition, so the parameters class has no members.
 * Rows are ordered by PRINTNO, with SYUBETUNO breaking ties, which keeps the order fixed when two
 * rows share a print number.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種別マスタの全件 (列順は種別マスタ CSV の並び)
    /// </summary>
    public class SQL_SELf104 : QueryEvaluator<SQL_SELf104Parameters, SQL_SELf104Unit>
    {
        public SQL_SELf104()
        {
        }

        public SQL_SELf104(SQL_SELf104Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select SYUBETUNO, SYUBETUMEI, SYUBETUKANA, PRINTNO from TBL_SYUBETU_MASTER order by PRINTNO, SYUBETUNO";
            }
        }
    }

    public class SQL_SELf104Parameters
    {
    }

    public class SQL_SELf104Unit
    {
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public string SYUBETUKANA { get; set; }
        public int PRINTNO { get; set; }
    }
}
