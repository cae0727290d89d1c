/*
 * Deletes every TBL_ORDER row for one TAIKAINO and KYOGINO pair and reports AffectedRows through
 * CombineEvents.ExecuteSQL_DEL1509. SQL_DELf102 clears the same table for a whole TAIKAINO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のオーダーをすべて削除する
    /// </summary>
    public class SQL_DEL1509 : QueryEvaluator<SQL_DEL1509Parameters, SQL_DEL1509Unit>
    {
        public SQL_DEL1509()
        {
        }

        public SQL_DEL1509(SQL_DEL1509Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_ORDER where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL1509Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL1509Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Omitting the argument passes null straight to the SQL_DEL1509 constructor.
        /// </summary>
        public static int ExecuteSQL_DEL1509(SQL_DEL1509Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1509(parameters)).AffectedRows;
        }
    }
}
