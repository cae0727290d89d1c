/*
 * Reads the TBL_REKIDAI rows for one TAIKAINO, KYOGINO and SABUNO, each with the names from its
 * TBL_COMMENT_MASTER row. MixedTotal.ExecuteSQL_SELb719 puts the parameters into a new SQL_SELb719
 * and hands it to DataAccessClient.Evaluate. SQL_SELb719Unit declares only the KIROKU and
 * COMMENTNO columns.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技 (KYOGINO) の歴代記録 (SABUNO 0 = 混成の総得点の記録)、コメントの印刷順
    /// </summary>
    public class SQL_SELb719 : QueryEvaluator<SQL_SELb719Parameters, SQL_SELb719Unit>
    {
        public SQL_SELb719()
        {
        }

        public SQL_SELb719(SQL_SELb719Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left join keeps a record whose COMMENTNO matches no master row, with null
                // comment names. Rows sort first by the comment's PRINTNO and then by REKIDAINO,
                // so records that share a comment keep REKIDAINO order.
                return "select R.REKIDAINO, R.KIROKU, R.COMMENTNO, C.COMMENTRYAKU, C.COMMENTMEI"
                    + " from TBL_REKIDAI R"
                    + " left join TBL_COMMENT_MASTER C on C.COMMENTNO = R.COMMENTNO"
                    + " where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SABUNO = @SABUNO"
                    + " order by C.PRINTNO, R.REKIDAINO";
            }
        }
    }

    public class SQL_SELb719Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
    }

    public class SQL_SELb719Unit
    {
        public decimal KIROKU { get; set; }
        public int COMMENTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        public static SQL_SELb719 ExecuteSQL_SELb719(SQL_SELb719Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb719(parameters));
        }
    }
}
