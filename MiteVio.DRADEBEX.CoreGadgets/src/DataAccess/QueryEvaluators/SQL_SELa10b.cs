/*
 * Reads the breakdown-discipline marks stored for one all-time record, selected by meet and
 * REKIDAINO. Each mark comes with the name, class and record type of its discipline.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録 (混成) の内訳種目の記録、内訳の順 (帳票 C040201/C040202)
    /// </summary>
    public class SQL_SELa10b : QueryEvaluator<SQL_SELa10bParameters, SQL_SELa10bUnit>
    {
        public SQL_SELa10b()
        {
        }

        public SQL_SELa10b(SQL_SELa10bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // RK.SYUMOKUNO is joined straight to the discipline master, whereas SQL_SELa108
                // goes through the breakdown master first. A SYUMOKUNO with no master row leaves
                // SYUMOKUMEI, SYUMOKUKUBUN and KIROKUKUBUN null. Rows are sorted by ID and then
                // SYUMOKUNO.
                return "select RK.ID, RK.SYUMOKUNO, P.SYUMOKUMEI, P.SYUMOKUKUBUN, P.KIROKUKUBUN, RK.KIROKU, RK.SOKUTEI"
                    + " from TBL_REKIDAI_KONSEI RK"
                    + " left join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = RK.SYUMOKUNO"
                    + " where RK.TAIKAINO = @TAIKAINO and RK.REKIDAINO = @REKIDAINO"
                    + " order by RK.ID, RK.SYUMOKUNO";
            }
        }
    }

    public class SQL_SELa10bParameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
    }

    /// <summary>
    /// KIROKU is a decimal mark. The class and record-type columns come from the joined master, not
    /// from the record table.
    /// </summary>
    public class SQL_SELa10bUnit
    {
        public int ID { get; set; }
        public int SYUMOKUNO { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa10b through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa10b ExecuteSQL_SELa10b(SQL_SELa10bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa10b(parameters));
        }
    }
}
