/*
 * Deletes every TBL_KOUMOKU_GYOUMU row for one TAIKAINO and reports AffectedRows through
 * CompetitionManagement.ExecuteSQL_DEL190c.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の項目業務をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL190c : QueryEvaluator<SQL_DEL190cParameters, SQL_DEL190cUnit>
    {
        public SQL_DEL190c()
        {
        }

        public SQL_DEL190c(SQL_DEL190cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The single condition on TAIKAINO means every row under that value is removed,
                // however many there are.
                return "delete from TBL_KOUMOKU_GYOUMU where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL190cParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL190cUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        /// <summary>
        /// Passes its argument, null included, straight to the evaluator constructor.
        /// </summary>
        public static int ExecuteSQL_DEL190c(SQL_DEL190cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL190c(parameters)).AffectedRows;
        }
    }
}
