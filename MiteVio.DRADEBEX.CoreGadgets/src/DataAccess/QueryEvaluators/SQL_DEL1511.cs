/*
 * Deletes the TBL_KYOGI rows for one TAIKAINO and KYOGINO pair and returns AffectedRows through
 * CombineEvents.ExecuteSQL_DEL1511. The pair is the same key the other CombineEvents deletes use
 * on their tables.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技を削除する
    /// </summary>
    public class SQL_DEL1511 : QueryEvaluator<SQL_DEL1511Parameters, SQL_DEL1511Unit>
    {
        public SQL_DEL1511()
        {
        }

        public SQL_DEL1511(SQL_DEL1511Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A pair that matches no row deletes nothing; SQL raises no error for that.
                return "delete from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL1511Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL1511Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Omitting the argument passes null to the constructor unchanged.
        /// </summary>
        public static int ExecuteSQL_DEL1511(SQL_DEL1511Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL1511(parameters)).AffectedRows;
        }
    }
}
