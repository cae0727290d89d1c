/*
 * Lists every round of one event and sub number with its group count, first lane and lane count.
 * Each row also carries the lowest ROUNDNO of the set. Sql is an internal constant returned by
 * CommandText.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (サブ SUBNO) のラウンドの組数と開始レーン、レーン数 (FIRSTROUNDNO は最初のラウンド)
    /// </summary>
    public class SQL_SELa212 : QueryEvaluator<SQL_SELa212Parameters, SQL_SELa212Unit>
    {
        public SQL_SELa212()
        {
        }

        public SQL_SELa212(SQL_SELa212Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// min(ROUNDNO) over () takes the minimum over all rows left after the where clause, so
        /// every row carries the same value. For rounds 2, 3 and 4, each row gets FIRSTROUNDNO 2.
        /// Rows come by ROUNDNO.
        /// </summary>
        internal const string Sql = "select ROUNDNO, KUMISUU, KAISILANE, LANESUU, min(ROUNDNO) over () as FIRSTROUNDNO"
            + " from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO order by ROUNDNO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa212Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa212Unit
    {
        public int ROUNDNO { get; set; }
        public int KUMISUU { get; set; }
        public int KAISILANE { get; set; }
        public int LANESUU { get; set; }
        /// <summary>
        /// Equal on every row of one result, so comparing it with ROUNDNO tells which row is the
        /// first round.
        /// </summary>
        public int FIRSTROUNDNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Evaluates a new SQL_SELa212 and returns it.
        /// </summary>
        public static SQL_SELa212 ExecuteSQL_SELa212(SQL_SELa212Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa212(parameters));
        }
    }
}
