/*
 * Deletes every TBL_KYOGISYA_SANKAKYOGI row for one TAIKAINO and KYOGINO pair, whatever the
 * KYOGISYANO, and returns AffectedRows through CombineEvents.ExecuteSQL_DEL150d. These are rows of
 * the shape SQL_INS0205 inserts.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加競技者をすべて削除する
    /// </summary>
    public class SQL_DEL150d : QueryEvaluator<SQL_DEL150dParameters, SQL_DEL150dUnit>
    {
        public SQL_DEL150d()
        {
        }

        public SQL_DEL150d(SQL_DEL150dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Rows of other KYOGINO values under the same TAIKAINO stay, since both conditions
                // must hold.
                return "delete from TBL_KYOGISYA_SANKAKYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL150dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Empty row type; the delete returns no columns.
    /// </summary>
    public class SQL_DEL150dUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL150d(SQL_DEL150dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL150d(parameters)).AffectedRows;
        }
    }
}
