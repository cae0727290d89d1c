/*
 * Counts the laps defined for the SYUMOKUNO of one event of a tournament, giving a single LAPSU.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目のラップの数
    /// </summary>
    public class SQL_SELa213 : QueryEvaluator<SQL_SELa213Parameters, SQL_SELa213Unit>
    {
        public SQL_SELa213()
        {
        }

        public SQL_SELa213(SQL_SELa213Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left join keeps the event when its SYUMOKUNO has no lap rows, and count of
                // SL.LAPNO skips those nulls, so such an event gives LAPSU 0. An event with three
                // lap rows gives 3. If no event matches, the query returns no row at all. The cast
                // makes the count an integer.
                return "select cast(count(SL.LAPNO) as integer) as LAPSU"
                    + " from TBL_KYOGI K left join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO group by K.KYOGINO";
            }
        }
    }

    public class SQL_SELa213Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa213Unit
    {
        public int LAPSU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Evaluates a new SQL_SELa213 for the given parameters and returns it.
        /// </summary>
        public static SQL_SELa213 ExecuteSQL_SELa213(SQL_SELa213Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa213(parameters));
        }
    }
}
