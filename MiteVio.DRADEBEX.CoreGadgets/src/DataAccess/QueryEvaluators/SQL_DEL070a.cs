/*
 * Delete query that removes all TBL_SYOZOKU rows of one TAIKAINO. A CompetitionRegistration helper
 * runs it and returns the deleted row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL070a : QueryEvaluator<SQL_DEL070aParameters, SQL_DEL070aUnit>
    {
        public SQL_DEL070a()
        {
        }

        public SQL_DEL070a(SQL_DEL070aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_SYOZOKU where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL070aParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL070aUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL070a(SQL_DEL070aParameters parameters = null)
        {
            // The helper joins the current transaction scope if one exists and does not commit it
            // here; otherwise the delete takes effect as soon as it runs.
            return DataAccessClient.Evaluate(new SQL_DEL070a(parameters)).AffectedRows;
        }
    }
}
