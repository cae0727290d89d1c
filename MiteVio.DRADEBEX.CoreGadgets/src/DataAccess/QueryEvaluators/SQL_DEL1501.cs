/*
 * Delete query for the TBL_RESSIGI rows that match all five keys: TAIKAINO, KYOGINO, SUBNO,
 * ROUNDNO and KUMINO. A CombineEvents helper runs it and returns the deleted row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の試技
    /// </summary>
    public class SQL_DEL1501 : QueryEvaluator<SQL_DEL1501Parameters, SQL_DEL1501Unit>
    {
        public SQL_DEL1501()
        {
        }

        public SQL_DEL1501(SQL_DEL1501Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_RESSIGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_DEL1501Parameters
    {
        /// <summary>
        /// Every key takes part in the filter, so one left at its default of 0 narrows the delete
        /// to rows with 0 in that column. SQL_DEL1506 is the query that clears this table for a
        /// whole KYOGINO.
        /// </summary>
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_DEL1501Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL1501(SQL_DEL1501Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1501(parameters)).AffectedRows;
        }
    }
}
