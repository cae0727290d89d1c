/*
 * Deletes every TBL_FURYOKU row for one TAIKAINO and KYOGINO pair;
 * CombineEvents.ExecuteSQL_DEL1508 builds SQL_DEL1508 from its parameters, evaluates it with
 * DataAccessClient and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の風力をすべて削除する
    /// </summary>
    public class SQL_DEL1508 : QueryEvaluator<SQL_DEL1508Parameters, SQL_DEL1508Unit>
    {
        public SQL_DEL1508()
        {
        }

        public SQL_DEL1508(SQL_DEL1508Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The two conditions are joined with and, so rows of the same TAIKAINO under
                // another KYOGINO are kept.
                return "delete from TBL_FURYOKU where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL1508Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Empty second type argument; the delete returns no columns to read.
    /// </summary>
    public class SQL_DEL1508Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL1508(SQL_DEL1508Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1508(parameters)).AffectedRows;
        }
    }
}
