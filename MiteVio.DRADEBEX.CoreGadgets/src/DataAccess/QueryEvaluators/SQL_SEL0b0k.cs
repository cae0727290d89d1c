/*
 * Returns the TBL_RESSIGI rows of one KYOGISYANO in one KYOGINO that have a positive KIROKU,
 * across every SUBNO, ROUNDNO and KUMINO, ordered by ROUNDNO and then SIGINO.
 * Finals.ExecuteSQL_SEL0b0k runs the evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 KYOGINO の競技者 KYOGISYANO の全ラウンドの有効試技 (記録と風)
    /// </summary>
    public class SQL_SEL0b0k : QueryEvaluator<SQL_SEL0b0kParameters, SQL_SEL0b0kUnit>
    {
        public SQL_SEL0b0k()
        {
        }

        public SQL_SEL0b0k(SQL_SEL0b0kParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The KYOGISYANO is found through the TBL_LANE row whose six key columns match the
                // trial, so trials on a lane without that row are left out. The KIROKU > 0 filter
                // also drops zero and NULL marks, so KIROKU needs no coalesce, while EXTEND1 falls
                // back to ''. The sort ignores SUBNO and KUMINO.
                return "select S.ROUNDNO, S.SIGINO, S.KIROKU, coalesce(S.EXTEND1, '') as EXTEND1"
                    + " from TBL_RESSIGI S"
                    + " join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and L.KYOGISYANO = @KYOGISYANO and S.KIROKU > 0"
                    + " order by S.ROUNDNO, S.SIGINO";
            }
        }
    }

    public class SQL_SEL0b0kParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SEL0b0kUnit
    {
        public int ROUNDNO { get; set; }
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b0k ExecuteSQL_SEL0b0k(SQL_SEL0b0kParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b0k(parameters));
        }
    }
}
