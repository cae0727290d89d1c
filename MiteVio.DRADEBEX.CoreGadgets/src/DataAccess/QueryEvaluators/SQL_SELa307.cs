/*
 * Reads the lap records stored for one past record REKIDAINO of a tournament, ordered by ID and
 * then LAPNO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録 (REKIDAINO) のラップ記録を登録順に
    /// </summary>
    public class SQL_SELa307 : QueryEvaluator<SQL_SELa307Parameters, SQL_SELa307Unit>
    {
        public SQL_SELa307()
        {
        }

        public SQL_SELa307(SQL_SELa307Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // No lap master is joined, so only LAPNO identifies each lap; SQL_SELa306 gives
                // names for the same LAPNO values. Sorting by ID then LAPNO keeps the order fixed
                // even when two rows share an ID.
                return "select LAPNO, ID, KIROKU, SOKUTEI from TBL_REKIDAI_LAP"
                    + " where TAIKAINO = @TAIKAINO and REKIDAINO = @REKIDAINO"
                    + " order by ID, LAPNO";
            }
        }
    }

    public class SQL_SELa307Parameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
    }

    public class SQL_SELa307Unit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Builds, evaluates and returns a SQL_SELa307 for the given parameters.
        /// </summary>
        public static SQL_SELa307 ExecuteSQL_SELa307(SQL_SELa307Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa307(parameters));
        }
    }
}
