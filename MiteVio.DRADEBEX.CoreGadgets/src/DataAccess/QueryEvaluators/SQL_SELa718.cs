/*
 * Finds the best positive KIROKU among attempts 1 to 5 of one lane, with that attempt's EXTEND1.
 * It is the same query as SQL_SELa717 with a wider SIGINO range.
 * PrintForPrinting.ExecuteSQL_SELa718 builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの1～5回目の最高記録と風
    /// </summary>
    public class SQL_SELa718 : QueryEvaluator<SQL_SELa718Parameters, SQL_SELa718Unit>
    {
        public SQL_SELa718()
        {
        }

        public SQL_SELa718(SQL_SELa718Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Attempts 4 and 5 count here: marks 7.10, 7.25, 0, 7.30, 7.30 give attempt 4's
                // row, where SQL_SELa717 would give attempt 2's. With no mark above 0 the result
                // is empty.
                return "select S.KIROKU, S.EXTEND1 from TBL_RESSIGI S "
                    + "where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.ROUNDNO = @ROUNDNO "
                    + "and S.KUMINO = @KUMINO and S.LANE = @LANE and S.SIGINO between 1 and 5 and S.KIROKU > 0 "
                    + "order by S.KIROKU desc, S.SIGINO limit 1";
            }
        }
    }

    public class SQL_SELa718Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa718Unit
    {
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa718 ExecuteSQL_SELa718(SQL_SELa718Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa718(parameters));
        }
    }
}
