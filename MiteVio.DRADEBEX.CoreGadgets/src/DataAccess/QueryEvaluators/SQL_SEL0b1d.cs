/*
 * Reads the TBL_ORDER rows of one lane, picked by TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and
 * LANE, and joins them to TBL_KYOGISYA for names, ordered by SOUJUN. Finals.ExecuteSQL_SEL0b1d
 * builds the evaluator from the parameters and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンのチームの走る競技者 (走順)
    /// </summary>
    public class SQL_SEL0b1d : QueryEvaluator<SQL_SEL0b1dParameters, SQL_SEL0b1dUnit>
    {
        public SQL_SEL0b1d()
        {
        }

        public SQL_SEL0b1d(SQL_SEL0b1dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops an order row whose KYOGISYANO has no TBL_KYOGISYA row in
                // the same TAIKAINO, so the result can skip SOUJUN values. A lane with no order
                // rows gives an empty result.
                return "select O.SOUJUN, O.KYOGISYANO, Y.KYOGISYAMEI, Y.GAKUNEN, Y.SEINEN"
                    + " from TBL_ORDER O join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO and O.ROUNDNO = @ROUNDNO"
                    + " and O.KUMINO = @KUMINO and O.LANE = @LANE"
                    + " order by O.SOUJUN";
            }
        }
    }

    /// <summary>
    /// The query tests all six keys. A property left at its default 0 matches only rows stored with
    /// 0 in that key.
    /// </summary>
    public class SQL_SEL0b1dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0b1dUnit
    {
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b1d ExecuteSQL_SEL0b1d(SQL_SEL0b1dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b1d(parameters));
        }
    }
}
