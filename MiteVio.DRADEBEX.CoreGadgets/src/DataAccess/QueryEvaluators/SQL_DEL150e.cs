/*
 * Deletes every TBL_TAIKOU_KOBETU row that matches a given TAIKAINO and KYOGINO;
 * CombineEvents.ExecuteSQL_DEL150e builds the evaluator, runs it via DataAccessClient.Evaluate and
 * returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の対抗戦の得点をすべて削除する
    /// </summary>
    public class SQL_DEL150e : QueryEvaluator<SQL_DEL150eParameters, SQL_DEL150eUnit>
    {
        public SQL_DEL150e()
        {
        }

        public SQL_DEL150e(SQL_DEL150eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_TAIKOU_KOBETU where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// Property names equal the placeholder names in the command text, so edit both together.
    /// </summary>
    public class SQL_DEL150eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_DEL150eUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Returns AffectedRows from the evaluation result as the number of deleted rows.
        /// </summary>
        public static int ExecuteSQL_DEL150e(SQL_DEL150eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_DEL150e(parameters)).AffectedRows;
        }
    }
}
