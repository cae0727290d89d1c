/*
 * Lists every round of one tournament with its competition's name and KIROKUFLGA, plus the
 * SYUMOKUKUBUN and KIROKUKUBUN of its SYUMOKU master row. Only TAIKAINO is bound.
 * Display.ExecuteSQL_SEL1111 hands a new evaluator to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のラウンドと、その競技名・種目区分・記録区分 (電光掲示盤のタイムレース集計の競技一覧)
    /// </summary>
    public class SQL_SEL1111 : QueryEvaluator<SQL_SEL1111Parameters, SQL_SEL1111Unit>
    {
        public SQL_SEL1111()
        {
        }

        public SQL_SEL1111(SQL_SEL1111Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops rounds whose KYOGINO has no TBL_KYOGI row. The left join
                // keeps the rounds of a competition that has no master row, with SYUMOKUKUBUN and
                // KIROKUKUBUN null. Sorting by KYOGINO, SUBNO and ROUNDNO puts all rounds of one
                // competition together, lower SUBNO values first.
                return "select R.ROUNDNO, G.KYOGIMEI, R.KYOGINO, R.SUBNO, M.SYUMOKUKUBUN, M.KIROKUKUBUN, G.KIROKUFLGA"
                    + " from TBL_ROUND R"
                    + " join TBL_KYOGI G on G.TAIKAINO = R.TAIKAINO and G.KYOGINO = R.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = G.SYUMOKUNO"
                    + " where R.TAIKAINO = @TAIKAINO"
                    + " order by R.KYOGINO, R.SUBNO, R.ROUNDNO";
            }
        }
    }

    public class SQL_SEL1111Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL1111Unit
    {
        public int ROUNDNO { get; set; }
        public string KYOGIMEI { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int KIROKUFLGA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1111 ExecuteSQL_SEL1111(SQL_SEL1111Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1111(parameters));
        }
    }
}
