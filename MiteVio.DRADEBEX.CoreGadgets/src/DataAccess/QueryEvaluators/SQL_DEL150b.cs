/*
 * Deletes every TBL_KUMI row for one TAIKAINO and KYOGINO pair. The evaluator supplies the command
 * text and the parameters class supplies both values. CombineEvents.ExecuteSQL_DEL150b runs it and
 * returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の組をすべて削除する
    /// </summary>
    public class SQL_DEL150b : QueryEvaluator<SQL_DEL150bParameters, SQL_DEL150bUnit>
    {
        public SQL_DEL150b()
        {
        }

        public SQL_DEL150b(SQL_DEL150bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only rows equal on both columns go; SQL_DELf105 drops the KYOGINO condition to
                // clear a whole TAIKAINO.
                return "delete from TBL_KUMI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_DEL150bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Empty row type; nothing is read back.
    /// </summary>
    public class SQL_DEL150bUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_DEL150b(SQL_DEL150bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL150b(parameters)).AffectedRows;
        }
    }
}
