/*
 * Lists the components of one competition. It looks up the competition's SYUMOKUNO in TBL_KYOGI,
 * expands it through TBL_KONSEI_MASTER, and returns each component's ID with its SYUMOKUNO, name
 * and both class columns from TBL_SYUMOKU_MASTER, ordered by ID.
 * CompetitionManagement.ExecuteSQL_SELb802 evaluates it.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (混成) の内訳種目、内訳の順 (帳票 C040402)
    /// </summary>
    public class SQL_SELb802 : QueryEvaluator<SQL_SELb802Parameters, SQL_SELb802Unit>
    {
        public SQL_SELb802()
        {
        }

        public SQL_SELb802(SQL_SELb802Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All joins are inner. A competition whose event has no TBL_KONSEI_MASTER rows
                // returns nothing, and a KONSEINO absent from the master is skipped. P.SYUMOKUNO
                // is the component's number (C.KONSEINO), not the competition's own event.
                return "select C.ID, P.SYUMOKUNO, P.SYUMOKUMEI, P.SYUMOKUKUBUN, P.KIROKUKUBUN"
                    + " from TBL_KYOGI K"
                    + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO"
                    + " order by C.ID";
            }
        }
    }

    public class SQL_SELb802Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELb802Unit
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
    public static partial class CompetitionManagement
    {
        public static SQL_SELb802 ExecuteSQL_SELb802(SQL_SELb802Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb802(parameters));
        }
    }
}
