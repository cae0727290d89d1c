/*
 * Delete query that clears every TBL_SYOZOKU_EX row of one TAIKAINO. A CompetitionRegistration
 * helper runs it and returns how many rows were removed.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属拡張をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL070b : QueryEvaluator<SQL_DEL070bParameters, SQL_DEL070bUnit>
    {
        public SQL_DEL070b()
        {
        }

        public SQL_DEL070b(SQL_DEL070bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_SYOZOKU_EX where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL070bParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL070bUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL070b(SQL_DEL070bParameters parameters = null)
        {
            // With no rows for that TAIKAINO, the helper returns 0 and does not throw. Inside a
            // transaction, the savepoint around the delete keeps a failed run from aborting the
            // open transaction.
            return DataAccessClient.Evaluate(new SQL_DEL070b(parameters)).AffectedRows;
        }
    }
}
