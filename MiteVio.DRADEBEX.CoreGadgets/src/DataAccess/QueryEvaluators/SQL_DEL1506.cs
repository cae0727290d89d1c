/*
 * Delete query that clears every TBL_RESSIGI row of one KYOGINO in a TAIKAINO, whatever its SUBNO,
 * ROUNDNO or KUMINO. A CombineEvents helper returns the deleted row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の試技をすべて削除する
    /// </summary>
    public class SQL_DEL1506 : QueryEvaluator<SQL_DEL1506Parameters, SQL_DEL1506Unit>
    {
        public SQL_DEL1506()
        {
        }

        public SQL_DEL1506(SQL_DEL1506Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_RESSIGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL1506Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL1506Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// This is a wider delete than SQL_DEL1501, which also needs SUBNO, ROUNDNO and KUMINO.
        /// Omitted parameters mean TAIKAINO 0 and KYOGINO 0.
        /// </summary>
        public static int ExecuteSQL_DEL1506(SQL_DEL1506Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1506(parameters)).AffectedRows;
        }
    }
}
