/*
 * Reads the TBL_COMMENT_MASTER rows of one BUNRUI value as SQL_SEL0643Unit rows.
 * ResultRegistration.ExecuteSQL_SEL0643 builds the evaluator around a parameter object and passes
 * it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 記録のコメント (分類 BUNRUI が歴代記録のコメント)、印刷順
    /// </summary>
    public class SQL_SEL0643 : QueryEvaluator<SQL_SEL0643Parameters, SQL_SEL0643Unit>
    {
        public SQL_SEL0643()
        {
        }

        public SQL_SEL0643(SQL_SEL0643Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Rows are sorted by PRINTNO and then COMMENTNO, so rows that share a PRINTNO keep
                // a fixed order: (PRINTNO 1, COMMENTNO 5) comes before (1, 7), which comes before
                // (2, 3). A BUNRUI with no rows gives an empty result.
                return "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, PRINTNO from TBL_COMMENT_MASTER"
                    + " where BUNRUI = @BUNRUI"
                    + " order by PRINTNO, COMMENTNO";
            }
        }
    }

    public class SQL_SEL0643Parameters
    {
        /// <summary>
        /// コメントの分類 (既定は歴代記録: コード表 ClassificationComment の SuccessiveRecord)
        /// </summary>
        public string BUNRUI { get; set; } = "1";
    }

    public class SQL_SEL0643Unit
    {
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
        /// <summary>
        /// Builds a new evaluator on each call and returns what DataAccessClient.Evaluate gives
        /// back for it.
        /// </summary>
        public static SQL_SEL0643 ExecuteSQL_SEL0643(SQL_SEL0643Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0643(parameters));
        }
    }
}
