/*
 * Delete query for every TBL_KYOGISYA_SANKAKYOGI row of one TAIKAINO. A CompetitionRegistration
 * helper runs it and returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の参加競技をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL0708 : QueryEvaluator<SQL_DEL0708Parameters, SQL_DEL0708Unit>
    {
        public SQL_DEL0708()
        {
        }

        public SQL_DEL0708(SQL_DEL0708Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_KYOGISYA_SANKAKYOGI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL0708Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL0708Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        /// <summary>
        /// Evaluate returns the same query object, so AffectedRows is read straight off it. With no
        /// parameters, TAIKAINO is 0, so only rows with TAIKAINO 0 are touched.
        /// </summary>
        public static int ExecuteSQL_DEL0708(SQL_DEL0708Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL0708(parameters)).AffectedRows;
        }
    }
}
