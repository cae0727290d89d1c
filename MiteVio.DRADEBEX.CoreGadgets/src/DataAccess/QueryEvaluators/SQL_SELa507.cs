/*
 * Lists the laps defined for the SYUMOKUNO of one event in a tournament, ordered by lap ID, for
 * the roll-call printout. ExecuteSQL_SELa507 wraps the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目のラップ (駅伝の区間) の一覧
    /// </summary>
    public class SQL_SELa507 : QueryEvaluator<SQL_SELa507Parameters, SQL_SELa507Unit>
    {
        public SQL_SELa507()
        {
        }

        public SQL_SELa507(SQL_SELa507Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Laps are joined through the event's SYUMOKUNO, so events that share a SYUMOKUNO
                // get the same list. A SYUMOKUNO with no lap rows gives no rows.
                return "select SL.LAPNO, SL.ID from TBL_KYOGI K join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO order by SL.ID";
            }
        }
    }

    public class SQL_SELa507Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa507Unit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForRollCall
    {
        public static SQL_SELa507 ExecuteSQL_SELa507(SQL_SELa507Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa507(parameters));
        }
    }
}
