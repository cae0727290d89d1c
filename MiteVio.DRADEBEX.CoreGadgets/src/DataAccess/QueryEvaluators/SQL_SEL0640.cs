/*
 * Finds which events belonging to combined event GATTAINO have an entry (TBL_KYOGISYA_SANKAKYOGI
 * row) for competitor KYOGISYANO. It returns each such KYOGINO once, in ascending order, and an
 * empty list when the competitor is in none of them.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 合体競技 (GATTAINO) の元の競技のうち、競技者が参加している競技
    /// </summary>
    public class SQL_SEL0640 : QueryEvaluator<SQL_SEL0640Parameters, SQL_SEL0640Unit>
    {
        public SQL_SEL0640()
        {
        }

        public SQL_SEL0640(SQL_SEL0640Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // distinct collapses several TBL_GATTAI rows that share a KYOGINO, such as rows
                // differing in SUBNO, into one row. Without it, an event could appear more than
                // once.
                return "select distinct G.KYOGINO from TBL_GATTAI G"
                    + " join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = G.TAIKAINO and E.KYOGINO = G.KYOGINO"
                    + " where G.TAIKAINO = @TAIKAINO and G.GATTAINO = @GATTAINO and E.KYOGISYANO = @KYOGISYANO"
                    + " order by G.KYOGINO";
            }
        }
    }

    public class SQL_SEL0640Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        public int GATTAINO { get; set; }
    }

    public class SQL_SEL0640Unit
    {
        public int KYOGINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL0640 from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL0640 ExecuteSQL_SEL0640(SQL_SEL0640Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0640(parameters));
        }
    }
}
