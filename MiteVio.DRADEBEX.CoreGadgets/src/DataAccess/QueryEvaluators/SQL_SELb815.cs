/*
 * Reads the stored TOKUTEN of one competitor in one competition of one TAIKAINO from
 * TBL_KONSEI_SYUKEI. ProgramOrganization.ExecuteSQL_SELb815 runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の競技者の得点 (集計)
    /// </summary>
    public class SQL_SELb815 : QueryEvaluator<SQL_SELb815Parameters, SQL_SELb815Unit>
    {
        public SQL_SELb815()
        {
        }

        public SQL_SELb815(SQL_SELb815Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // No summing happens here; the value is read as stored. No matching row gives an
                // empty result. If several rows match, all are returned in no set order, because
                // there is no order by.
                return "select TOKUTEN from TBL_KONSEI_SYUKEI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_SELb815Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SELb815Unit
    {
        public int TOKUTEN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        public static SQL_SELb815 ExecuteSQL_SELb815(SQL_SELb815Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb815(parameters));
        }
    }
}
