/*
 * Returns each ROUNDNO, KUMINO and LANE in which the given KYOGISYANO has a TBL_LANE row, within
 * one TAIKAINO, KYOGINO and SUBNO. Rows are sorted by round, then heat, then lane.
 * Printing.ExecuteSQL_SEL0c0e runs the query through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者が出場した組とレーン (ラウンド順)
    /// </summary>
    public class SQL_SEL0c0e : QueryEvaluator<SQL_SEL0c0eParameters, SQL_SEL0c0eUnit>
    {
        public SQL_SEL0c0e()
        {
        }

        public SQL_SEL0c0e(SQL_SEL0c0eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // No distinct is applied, so duplicate lane rows for the competitor all come back.
                // A KYOGISYANO with no lane rows gives an empty result.
                return "select ROUNDNO, KUMINO, LANE from TBL_LANE "
                    + "where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and KYOGISYANO = @KYOGISYANO "
                    + "order by ROUNDNO, KUMINO, LANE";
            }
        }
    }

    public class SQL_SEL0c0eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SEL0c0eUnit
    {
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c0e ExecuteSQL_SEL0c0e(SQL_SEL0c0eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c0e(parameters));
        }
    }
}
