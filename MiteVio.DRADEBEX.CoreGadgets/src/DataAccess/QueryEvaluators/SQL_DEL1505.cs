/*
 * Delete query that removes the TBL_GATTAI rows of one GATTAINO within a TAIKAINO. A CombineEvents
 * helper returns the number of rows deleted.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 合体競技 (GATTAINO) の元の組の登録
    /// </summary>
    public class SQL_DEL1505 : QueryEvaluator<SQL_DEL1505Parameters, SQL_DEL1505Unit>
    {
        public SQL_DEL1505()
        {
        }

        public SQL_DEL1505(SQL_DEL1505Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_GATTAI where TAIKAINO = @TAIKAINO and GATTAINO = @GATTAINO";
            }
        }
    }

    public class SQL_DEL1505Parameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// A GATTAINO left at 0 deletes only rows whose GATTAINO is 0, and int.MinValue is sent as
        /// NULL, so it deletes none.
        /// </summary>
        public int GATTAINO { get; set; }
    }

    public class SQL_DEL1505Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// The helper returns 0 when no row matched.
        /// </summary>
        public static int ExecuteSQL_DEL1505(SQL_DEL1505Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1505(parameters)).AffectedRows;
        }
    }
}
