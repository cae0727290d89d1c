/*
 * Deletes every TBL_SAITENDATA row for one TAIKAINO; CompetitionManagement.ExecuteSQL_DEL190e
 * wraps the evaluator, runs it via DataAccessClient.Evaluate and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の採点データをすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL190e : QueryEvaluator<SQL_DEL190eParameters, SQL_DEL190eUnit>
    {
        public SQL_DEL190e()
        {
        }

        public SQL_DEL190e(SQL_DEL190eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // There is no second key, so rows are removed by TAIKAINO alone.
                return "delete from TBL_SAITENDATA where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL190eParameters
    {
        /// <summary>
        /// An unset value is 0, narrowing the delete to rows with TAIKAINO 0.
        /// </summary>
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Empty row type; the delete returns no columns.
    /// </summary>
    public class SQL_DEL190eUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static int ExecuteSQL_DEL190e(SQL_DEL190eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL190e(parameters)).AffectedRows;
        }
    }
}
