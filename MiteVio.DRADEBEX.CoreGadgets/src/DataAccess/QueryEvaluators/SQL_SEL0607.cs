/*
 * Reads the TBL_REKIDAI rows for one TAIKAINO, KYOGINO and SABUNO, with the COMMENTRYAKU,
 * COMMENTMEI and PRINTNO of their TBL_COMMENT_MASTER comment. Rows are sorted by that PRINTNO,
 * then REKIDAINO. ResultRegistration.ExecuteSQL_SEL0607 runs it through DataAccessClient.Evaluate.
 * SQL_SEL060a reads the same comment table on its own.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、SABUNO) の歴代記録とそのコメント、コメントの印刷順
    /// </summary>
    public class SQL_SEL0607 : QueryEvaluator<SQL_SEL0607Parameters, SQL_SEL0607Unit>
    {
        public SQL_SEL0607()
        {
        }

        public SQL_SEL0607(SQL_SEL0607Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Internal, so other code in the assembly can reuse this text; CommandText returns it
        /// unchanged. The left join keeps a record whose COMMENTNO matches no master row, with its
        /// comment columns null. The filter column is SABUNO, and the parameter name matches it.
        /// </summary>
        internal const string Sql = "select R.REKIDAINO, R.KIROKU, R.SENSYUMEI, R.SYOZOKUMEI, R.KOJINSYOZOKUTIMEI, R.HIDUKE, R.SOKUTEI,"
            + " R.COMMENTNO, C.COMMENTRYAKU, C.COMMENTMEI, C.PRINTNO"
            + " from TBL_REKIDAI R"
            + " left join TBL_COMMENT_MASTER C on C.COMMENTNO = R.COMMENTNO"
            + " where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SABUNO = @SABUNO"
            + " order by C.PRINTNO, R.REKIDAINO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SEL0607Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
    }

    public class SQL_SEL0607Unit
    {
        public int REKIDAINO { get; set; }
        public decimal KIROKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string HIDUKE { get; set; }
        public int SOKUTEI { get; set; }
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static SQL_SEL0607 ExecuteSQL_SEL0607(SQL_SEL0607Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0607(parameters));
        }
    }
}
