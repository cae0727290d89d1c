/*
 * Returns the TBL_ORDER rows for one LANE of one KUMINO and ROUNDNO, with SUBNO fixed at 0,
 * ordered by SOUJUN. Each row carries the KYOGISYAMEI, GAKUNEN and SEINEN of its TBL_KYOGISYA row,
 * and Finals.ExecuteSQL_SEL0b0e runs the evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレーのレーン (ROUNDNO、組 KUMINO、LANE) の走者、走順
    /// </summary>
    public class SQL_SEL0b0e : QueryEvaluator<SQL_SEL0b0eParameters, SQL_SEL0b0eUnit>
    {
        public SQL_SEL0b0e()
        {
        }

        public SQL_SEL0b0e(SQL_SEL0b0eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops any TBL_ORDER row whose KYOGISYANO has no TBL_KYOGISYA row
                // in the same TAIKAINO, and NULL KYOGISYAMEI, GAKUNEN or SEINEN values come back
                // as ''. SUBNO is fixed at 0 in the query text, so the parameter class carries no
                // SUBNO.
                return "select O.SOUJUN, O.KYOGISYANO, coalesce(Y.KYOGISYAMEI, '') as KYOGISYAMEI, coalesce(Y.GAKUNEN, '') as GAKUNEN, coalesce(Y.SEINEN, '') as SEINEN"
                    + " from TBL_ORDER O join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = 0 and O.ROUNDNO = @ROUNDNO"
                    + " and O.KUMINO = @KUMINO and O.LANE = @LANE"
                    + " order by O.SOUJUN";
            }
        }
    }

    public class SQL_SEL0b0eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0b0eUnit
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
        public static SQL_SEL0b0e ExecuteSQL_SEL0b0e(SQL_SEL0b0eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b0e(parameters));
        }
    }
}
