/*
 * Reuses the select list and from clause of SQL_SEL0c04 and adds a coalesced SYUBETUMEI from a
 * left join on TBL_SYUBETU_MASTER. Rows are sorted by B.PRINTNO and K.SYUBETUNO ahead of the
 * SQL_SEL0c04 order. The unit inherits every SQL_SEL0c04Unit property and adds SYUBETUMEI.
 * Printing.ExecuteSQL_SEL0c07 builds the evaluator and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// SEL0c04 の一覧に競技の種別名 (SYUBETUMEI、種別のない競技は空) を付けたもの (種別ごとの一括出力)。種別の印刷順・競技・ラウンド・組の順
    /// </summary>
    public class SQL_SEL0c07 : QueryEvaluator<SQL_SEL0c07Parameters, SQL_SEL0c07Unit>
    {
        public SQL_SEL0c07()
        {
        }

        public SQL_SEL0c07(SQL_SEL0c07Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The extra column goes right after Columns, and the extra join right after From,
                // before the where. A KYOGI with no B row gets SYUBETUMEI '' and a null B.PRINTNO
                // in the sort. The row count stays that of SQL_SEL0c04 as long as each SYUBETUNO
                // has at most one master row.
                return SQL_SEL0c04.Columns + ", coalesce(B.SYUBETUMEI, '') as SYUBETUMEI"
                    + SQL_SEL0c04.From + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO"
                    + " where R.TAIKAINO = @TAIKAINO order by B.PRINTNO, K.SYUBETUNO, R.KYOGINO, R.SUBNO, R.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SEL0c07Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0c07Unit : SQL_SEL0c04Unit
    {
        public string SYUBETUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c07 ExecuteSQL_SEL0c07(SQL_SEL0c07Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c07(parameters));
        }
    }
}
