/*
 * Deletes every TBL_KISYOHYODATA row for one TAIKAINO, with no narrower key. It is exposed as
 * CompetitionRegistration.ExecuteSQL_DEL1906, which returns AffectedRows from
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の気象表データをすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL1906 : QueryEvaluator<SQL_DEL1906Parameters, SQL_DEL1906Unit>
    {
        public SQL_DEL1906()
        {
        }

        public SQL_DEL1906(SQL_DEL1906Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only TAIKAINO filters, so all rows under that value go at once.
                return "delete from TBL_KISYOHYODATA where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL1906Parameters
    {
        /// <summary>
        /// Left unset it is 0, and the delete then targets rows whose TAIKAINO is 0.
        /// </summary>
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL1906Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL1906(SQL_DEL1906Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1906(parameters)).AffectedRows;
        }
    }
}
