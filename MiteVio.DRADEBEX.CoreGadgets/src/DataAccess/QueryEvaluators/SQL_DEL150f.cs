/*
 * Deletes every TBL_TAIKOU_KYOGI row keyed by the given TAIKAINO and KYOGINO and exposes it as
 * CombineEvents.ExecuteSQL_DEL150f, which returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の対抗戦の集計対象をすべて削除する
    /// </summary>
    public class SQL_DEL150f : QueryEvaluator<SQL_DEL150fParameters, SQL_DEL150fUnit>
    {
        public SQL_DEL150f()
        {
        }

        public SQL_DEL150f(SQL_DEL150fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filtering on KYOGINO alongside TAIKAINO confines the delete to one KYOGINO;
                // other values under the same TAIKAINO survive.
                return "delete from TBL_TAIKOU_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL150fParameters
    {
        /// <summary>
        /// An unset value stays 0 and targets rows keyed 0.
        /// </summary>
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL150fUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Omitting the argument passes null on to the constructor.
        /// </summary>
        public static int ExecuteSQL_DEL150f(SQL_DEL150fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL150f(parameters)).AffectedRows;
        }
    }
}
