/*
 * Delete query that removes all TBL_SEISEKI rows of one TAIKAINO. A CompetitionRegistration helper
 * returns the number of rows deleted.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の成績情報をすべて削除する (簡易データ取込の前)
    /// </summary>
    public class SQL_DEL070c : QueryEvaluator<SQL_DEL070cParameters, SQL_DEL070cUnit>
    {
        public SQL_DEL070c()
        {
        }

        public SQL_DEL070c(SQL_DEL070cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_SEISEKI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DEL070cParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DEL070cUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionRegistration
    {
        public static int ExecuteSQL_DEL070c(SQL_DEL070cParameters parameters = null)
        {
            // The helper builds a new query per call, so its Items and ResultSet, which are empty
            // for a DELETE, are not shared between calls. Omitted parameters mean TAIKAINO 0.
            return DataAccessClient.Evaluate(new SQL_DEL070c(parameters)).AffectedRows;
        }
    }
}
