/*
 * Lists every round of one competition and sub-number in round order. Each row gives the heat
 * count, heat size and the two qualification counts, TYAKUDORI and PLUS. The wrapper below runs
 * the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラウンド (組数・組の人数・着順と記録で通過する数)
    /// </summary>
    public class SQL_SELa738 : QueryEvaluator<SQL_SELa738Parameters, SQL_SELa738Unit>
    {
        public SQL_SELa738()
        {
        }

        public SQL_SELa738(SQL_SELa738Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SUBNO is compared directly, so a row whose SUBNO is NULL is never returned. A
                // competition with no rounds gives no rows.
                return "select ROUNDNO, KUMISUU, KUMINONINZUU, TYAKUDORI, PLUS from TBL_ROUND "
                    + "where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO order by ROUNDNO";
            }
        }
    }

    public class SQL_SELa738Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    /// <summary>
    /// One round, with field names that match TBL_ROUND's columns one for one.
    /// </summary>
    public class SQL_SELa738Unit
    {
        public int ROUNDNO { get; set; }
        public int KUMISUU { get; set; }
        public int KUMINONINZUU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        /// <summary>
        /// Passes null for omitted parameters.
        /// </summary>
        public static SQL_SELa738 ExecuteSQL_SELa738(SQL_SELa738Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa738(parameters));
        }
    }
}
