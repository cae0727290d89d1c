/*
 * Reads every attempt row of TBL_RESSIGI for one TAIKAINO, KYOGINO and SUBNO, across all rounds,
 * KUMINO and lanes. There is no join, so KIROKU and the EXTEND columns come back as stored.
 * PrintForPrinting.ExecuteSQL_SELa70e builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の試技 (レーン毎・試技毎)
    /// </summary>
    public class SQL_SELa70e : QueryEvaluator<SQL_SELa70eParameters, SQL_SELa70eUnit>
    {
        public SQL_SELa70e()
        {
        }

        public SQL_SELa70e(SQL_SELa70eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // Lanes without attempts give no rows. The sort keeps each lane's rows together: round
            // 1, KUMINO 2, lane 3 gives SIGINO 1, 2 and 3 before lane 4 starts.
            get
            {
                // EXTEND1 = the attempt's wind or marks, EXTEND2 = jump-off number, EXTEND3 = attempt order.
                return "select S.TAIKAINO, S.KYOGINO, S.SUBNO, S.ROUNDNO, S.KUMINO, S.LANE, S.SIGINO, S.KIROKU, S.EXTEND1, S.EXTEND2, S.EXTEND3 "
                    + "from TBL_RESSIGI S "
                    + "where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO "
                    + "order by S.ROUNDNO, S.KUMINO, S.LANE, S.SIGINO";
            }
        }
    }

    public class SQL_SELa70eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa70eUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa70e ExecuteSQL_SELa70e(SQL_SELa70eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa70e(parameters));
        }
    }
}
