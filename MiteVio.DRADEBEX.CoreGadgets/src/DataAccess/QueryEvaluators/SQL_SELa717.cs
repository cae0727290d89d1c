/*
 * Finds the best positive KIROKU among attempts 1 to 3 of one lane, together with that attempt's
 * EXTEND1. The lane is identified by TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE.
 * PrintForPrinting.ExecuteSQL_SELa717 builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの1～3回目の最高記録と風
    /// </summary>
    public class SQL_SELa717 : QueryEvaluator<SQL_SELa717Parameters, SQL_SELa717Unit>
    {
        public SQL_SELa717()
        {
        }

        public SQL_SELa717(SQL_SELa717Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // limit 1 leaves at most one row, and none when no attempt in range has a KIROKU
                // above 0. On a tie the lower SIGINO wins, so 7.10, 7.25, 7.25 returns attempt 2's
                // row and its EXTEND1.
                return "select S.KIROKU, S.EXTEND1 from TBL_RESSIGI S "
                    + "where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.ROUNDNO = @ROUNDNO "
                    + "and S.KUMINO = @KUMINO and S.LANE = @LANE and S.SIGINO between 1 and 3 and S.KIROKU > 0 "
                    + "order by S.KIROKU desc, S.SIGINO limit 1";
            }
        }
    }

    public class SQL_SELa717Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa717Unit
    {
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa717 ExecuteSQL_SELa717(SQL_SELa717Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa717(parameters));
        }
    }
}
