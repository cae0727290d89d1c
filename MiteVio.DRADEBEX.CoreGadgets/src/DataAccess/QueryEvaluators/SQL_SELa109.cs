/*
 * Reads the lap splits stored for one all-time record, selected by meet and REKIDAINO, with each
 * lap's name from the lap master.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録のラップ、ラップの順 (帳票 C040201/C040202)
    /// </summary>
    public class SQL_SELa109 : QueryEvaluator<SQL_SELa109Parameters, SQL_SELa109Unit>
    {
        public SQL_SELa109()
        {
        }

        public SQL_SELa109(SQL_SELa109Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // LAPMEI is null when a lap number has no master row, because the join is a left
                // join. Sorting by RL.ID before RL.LAPNO keeps the laps of each ID together, for
                // example (0,1), (0,2), (1,1).
                return "select RL.ID, RL.LAPNO, L.LAPMEI, RL.KIROKU, RL.SOKUTEI"
                    + " from TBL_REKIDAI_LAP RL"
                    + " left join TBL_LAP_MASTER L on L.LAPNO = RL.LAPNO"
                    + " where RL.TAIKAINO = @TAIKAINO and RL.REKIDAINO = @REKIDAINO"
                    + " order by RL.ID, RL.LAPNO";
            }
        }
    }

    public class SQL_SELa109Parameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
    }

    /// <summary>
    /// SOKUTEI is read as an int alongside the decimal lap mark KIROKU.
    /// </summary>
    public class SQL_SELa109Unit
    {
        public int ID { get; set; }
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa109 through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa109 ExecuteSQL_SELa109(SQL_SELa109Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa109(parameters));
        }
    }
}
