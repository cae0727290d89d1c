/*
 * Lists the component events of the combined event that one competition runs. The competition's
 * event type leads to its component rows in TBL_KONSEI_MASTER, and each component's own master row
 * supplies its name, SYUMOKUKUBUN and KIROKUKUBUN. Rows come in component ID order.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の構成種目 (ID 順)
    /// </summary>
    public class SQL_SELa735 : QueryEvaluator<SQL_SELa735Parameters, SQL_SELa735Unit>
    {
        public SQL_SELa735()
        {
        }

        public SQL_SELa735(SQL_SELa735Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KONSEINO is returned under the name SYUMOKUNO, so it fills the unit's SYUMOKUNO.
                // An event type with no component rows, or a competition that is not found, gives
                // an empty result.
                return "select P.ID, P.KONSEINO as SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN"
                    + " from TBL_KYOGI K join TBL_KONSEI_MASTER P on P.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = P.KONSEINO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO"
                    + " order by P.ID";
            }
        }
    }

    public class SQL_SELa735Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// One component event; ID gives its position within the combined event, and SYUMOKUNO is the
    /// component's own event type.
    /// </summary>
    public class SQL_SELa735Unit
    {
        public int ID { get; set; }
        public int SYUMOKUNO { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa735 ExecuteSQL_SELa735(SQL_SELa735Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa735(parameters));
        }
    }
}
