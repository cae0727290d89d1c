/*
 * Reads a competition's rounds into units holding the round number, heat count, start lane, lane
 * count and first round. It uses the same SQL text as SQL_SELa212, and the wrapper below runs it.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラウンド (組数・開始レーン・レーン数と最初のラウンド)
    /// </summary>
    public class SQL_SELa732 : QueryEvaluator<SQL_SELa732Parameters, SQL_SELa732Unit>
    {
        public SQL_SELa732()
        {
        }

        public SQL_SELa732(SQL_SELa732Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returns SQL_SELa212.Sql unchanged, so any edit to that text changes this query
                // as well, and the columns it yields fill the unit below.
                return SQL_SELa212.Sql;
            }
        }
    }

    /// <summary>
    /// Carries TAIKAINO, KYOGINO and SUBNO for the shared SQL text.
    /// </summary>
    public class SQL_SELa732Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    /// <summary>
    /// One round as read by the shared text; FIRSTROUNDNO sits beside ROUNDNO on every row.
    /// </summary>
    public class SQL_SELa732Unit
    {
        public int ROUNDNO { get; set; }
        public int KUMISUU { get; set; }
        public int KAISILANE { get; set; }
        public int LANESUU { get; set; }
        public int FIRSTROUNDNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa732 ExecuteSQL_SELa732(SQL_SELa732Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa732(parameters));
        }
    }
}
