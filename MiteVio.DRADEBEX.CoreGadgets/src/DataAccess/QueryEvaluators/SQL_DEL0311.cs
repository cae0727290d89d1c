/*
 * Delete query that removes every TBL_KYOGISYA_SANKAKYOGI_EX row of one TAIKAINO. A
 * ProgramOrganization helper runs it and returns how many rows were deleted.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の参加競技拡張をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL0311 : QueryEvaluator<SQL_DEL0311Parameters, SQL_DEL0311Unit>
    {
        public SQL_DEL0311()
        {
        }

        public SQL_DEL0311(SQL_DEL0311Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_KYOGISYA_SANKAKYOGI_EX where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL0311Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL0311Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        /// <summary>
        /// If parameters is left out, it becomes a fresh object with TAIKAINO 0, so only rows with
        /// TAIKAINO 0 are removed. Inside a transaction scope nothing is committed here.
        /// </summary>
        public static int ExecuteSQL_DEL0311(SQL_DEL0311Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL0311(parameters)).AffectedRows;
        }
    }
}
