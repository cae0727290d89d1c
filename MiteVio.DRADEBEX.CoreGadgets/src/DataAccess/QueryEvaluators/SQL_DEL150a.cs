/*
 * Deletes every TBL_LANE row for one TAIKAINO and KYOGINO pair, whatever that pair's SUBNO,
 * ROUNDNO, KUMINO and LANE values; CombineEvents.ExecuteSQL_DEL150a evaluates it and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のレーンをすべて削除する
    /// </summary>
    public class SQL_DEL150a : QueryEvaluator<SQL_DEL150aParameters, SQL_DEL150aUnit>
    {
        public SQL_DEL150a()
        {
        }

        public SQL_DEL150a(SQL_DEL150aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_LANE where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL150aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL150aUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Returns the count taken from AffectedRows of the evaluation result; a delete that
        /// matches nothing removes no rows and is not an SQL error.
        /// </summary>
        public static int ExecuteSQL_DEL150a(SQL_DEL150aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL150a(parameters)).AffectedRows;
        }
    }
}
