/*
 * Defines an evaluator that deletes the TBL_RESSIGI rows of a single LANE, identified by all six
 * keys TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE; no Execute wrapper sits beside it.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの試技を全て削除する (組の結果 CSV の取込: CSVDataAccess.InputResult)
    /// </summary>
    public class SQL_DELf106 : QueryEvaluator<SQL_DELf106Parameters, SQL_DELf106Unit>
    {
        public SQL_DELf106()
        {
        }

        public SQL_DELf106(SQL_DELf106Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All six conditions must hold, so other lanes of the same KUMINO keep their rows.
                return "delete from TBL_RESSIGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_DELf106Parameters
    {
        /// <summary>
        /// Any key left unset is 0 and is matched as 0.
        /// </summary>
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_DELf106Unit
    {
    }
}
