/*
 * Reads the laps stored for one group in TBL_RESULT_LAP and returns LAPNO and ID for each, ordered
 * by ID, then LAPNO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の関門 (ラップ、ID の順)
    /// </summary>
    public class SQL_SEL061e : QueryEvaluator<SQL_SEL061eParameters, SQL_SEL061eUnit>
    {
        public SQL_SEL061e()
        {
        }

        public SQL_SEL061e(SQL_SEL061eParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Exposed as an internal constant because SQL_SEL0633 returns this same text. Any edit
        /// here changes both queries, and the selected columns must keep matching SQL_SEL0633Unit
        /// as well as SQL_SEL061eUnit.
        /// </summary>
        internal const string Sql = "select LAPNO, ID from TBL_RESULT_LAP"
            + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO"
            + " order by ID, LAPNO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SEL061eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL061eUnit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL061e from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL061e ExecuteSQL_SEL061e(SQL_SEL061eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL061e(parameters));
        }
    }
}
