/*
 * Finds the LAPNO of the last section, by highest TBL_SYUMOKU_LAP ID, of the event type that one
 * competition runs. This happens only when that event type's SYUMOKUKUBUN equals the given one.
 * The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 駅伝 (種目区分 SYUMOKUKUBUN) の最終区間の LAPNO (区間のない競技、駅伝でない競技は NULL)
    /// </summary>
    public class SQL_SELa740 : QueryEvaluator<SQL_SELa740Parameters, SQL_SELa740Unit>
    {
        public SQL_SELa740()
        {
        }

        public SQL_SELa740(SQL_SELa740Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // LAPNO is NULL when the competition is missing, when its SYUMOKUKUBUN differs, or
            // when its event type has no laps. Otherwise, for example, laps with IDs 1 to 5 give
            // the LAPNO held by ID 5.
            get
            {
                // One row always: callers read Rows[0] and take NULL as no section.
                return "select (select SL.LAPNO from TBL_KYOGI K"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO and M.SYUMOKUKUBUN = @SYUMOKUKUBUN"
                    + " order by SL.ID desc limit 1) as LAPNO";
            }
        }
    }

    public class SQL_SELa740Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KYOGIFLG2 { get; set; }
        public string COMMENTRYAKU { get; set; }
    }

    /// <summary>
    /// Holds the single LAPNO column of the one row.
    /// </summary>
    public class SQL_SELa740Unit
    {
        public int LAPNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa740 ExecuteSQL_SELa740(SQL_SELa740Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa740(parameters));
        }
    }
}
