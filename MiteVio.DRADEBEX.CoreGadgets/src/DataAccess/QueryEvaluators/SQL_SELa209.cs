/*
 * Lists the past records kept for one event and sub number of a tournament, with the name and
 * short form of each record's comment, for the record lines in the heading of the programme print.
 * The query is held in the internal constant Sql, which CommandText returns, so other code in the
 * assembly can reuse the same text.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、サブ SABUNO) の歴代記録と記録名 (番組編成の帳票の見出しの記録欄)
    /// </summary>
    public class SQL_SELa209 : QueryEvaluator<SQL_SELa209Parameters, SQL_SELa209Unit>
    {
        public SQL_SELa209()
        {
        }

        public SQL_SELa209(SQL_SELa209Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The left join keeps a record whose COMMENTNO has no master row, with COMMENTMEI and
        /// COMMENTRYAKU null. Rows sort by the comment's PRINTNO, then REKIDAINO. Where rows with a
        /// null PRINTNO land is left to the database.
        /// </summary>
        internal const string Sql = "select R.REKIDAINO, R.KIROKU, R.SOKUTEI, R.SENSYUMEI, R.SYOZOKUMEI, R.KOJINSYOZOKUTIMEI, R.HIDUKE,"
            + " R.COMMENTNO, C.COMMENTMEI, C.COMMENTRYAKU"
            + " from TBL_REKIDAI R left join TBL_COMMENT_MASTER C on C.COMMENTNO = R.COMMENTNO"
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

    public class SQL_SELa209Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        /// <summary>
        /// Matched against the column R.SABUNO, spelled differently from the SUBNO used by the
        /// round queries.
        /// </summary>
        public int SABUNO { get; set; }
    }

    public class SQL_SELa209Unit
    {
        public int REKIDAINO { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
        public int COMMENTNO { get; set; }
        public string COMMENTMEI { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string HIDUKE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Builds the evaluator for these parameters, evaluates it and returns the result.
        /// </summary>
        public static SQL_SELa209 ExecuteSQL_SELa209(SQL_SELa209Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa209(parameters));
        }
    }
}
