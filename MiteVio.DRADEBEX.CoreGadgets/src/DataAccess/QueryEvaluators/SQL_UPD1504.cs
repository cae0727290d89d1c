/*
 * Rewrites KYOGIMEI, KYOGIKANA and KYOGISEISIKI together on the TBL_KYOGI row keyed by TAIKAINO
 * and KYOGINO. CombineEvents.ExecuteSQL_UPD1504 evaluates it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名
    /// </summary>
    public class SQL_UPD1504 : QueryEvaluator<SQL_UPD1504Parameters, SQL_UPD1504Unit>
    {
        public SQL_UPD1504()
        {
        }

        public SQL_UPD1504(SQL_UPD1504Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All three name columns are set at once, so a caller changing only one must still
                // supply the current values of the other two, or those are overwritten.
                return "update TBL_KYOGI set KYOGIMEI = @KYOGIMEI, KYOGIKANA = @KYOGIKANA, KYOGISEISIKI = @KYOGISEISIKI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_UPD1504Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIKANA { get; set; }
        public string KYOGISEISIKI { get; set; }
    }

    public class SQL_UPD1504Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_UPD1504(SQL_UPD1504Parameters parameters = null)
        {
            // 0 means no row matched.
            return DataAccessClient.Evaluate(new SQL_UPD1504(parameters)).AffectedRows;
        }
    }
}
