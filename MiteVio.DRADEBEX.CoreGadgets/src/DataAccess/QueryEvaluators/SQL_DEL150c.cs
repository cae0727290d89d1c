/*
 * Deletes every TBL_ROUND row for one TAIKAINO and KYOGINO pair, whatever their SUBNO and ROUNDNO,
 * and returns AffectedRows through CombineEvents.ExecuteSQL_DEL150c.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラウンドをすべて削除する
    /// </summary>
    public class SQL_DEL150c : QueryEvaluator<SQL_DEL150cParameters, SQL_DEL150cUnit>
    {
        public SQL_DEL150c()
        {
        }

        public SQL_DEL150c(SQL_DEL150cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// Both keys are plain int, so an unset one is 0 and narrows the delete to rows keyed 0.
    /// </summary>
    public class SQL_DEL150cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL150cUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Passes its argument, null included, unchanged to the SQL_DEL150c constructor.
        /// </summary>
        public static int ExecuteSQL_DEL150c(SQL_DEL150cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL150c(parameters)).AffectedRows;
        }
    }
}
