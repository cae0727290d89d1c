/*
 * Sets GATTAIFLG on the TBL_KYOGI row chosen by TAIKAINO and KYOGINO alone, changing no other
 * column. It is exposed through CombineEvents.ExecuteSQL_UPD1501, which runs it with
 * DataAccessClient.Evaluate and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の合体フラグ (0 合体できる、1 合体元、2 合体競技)
    /// </summary>
    public class SQL_UPD1501 : QueryEvaluator<SQL_UPD1501Parameters, SQL_UPD1501Unit>
    {
        public SQL_UPD1501()
        {
        }

        public SQL_UPD1501(SQL_UPD1501Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SQL_UPDf107 also writes GATTAIFLG for the same key, so whichever of the two runs
                // last decides the stored value.
                return "update TBL_KYOGI set GATTAIFLG = @GATTAIFLG where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_UPD1501Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int GATTAIFLG { get; set; }
    }

    public class SQL_UPD1501Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_UPD1501(SQL_UPD1501Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD1501(parameters)).AffectedRows;
        }
    }
}
