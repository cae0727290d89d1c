/*
 * Counts how many time-race total entries list one round of one competition and sub-number. The
 * wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドを含む任意タイムレース集計の数
    /// </summary>
    public class SQL_SELa742 : QueryEvaluator<SQL_SELa742Parameters, SQL_SELa742Unit>
    {
        public SQL_SELa742()
        {
        }

        public SQL_SELa742(SQL_SELa742Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // count(*) always gives exactly one row, with CNT 0 when the round belongs to no
                // total. A CNT above zero shows that the round is part of at least one total. A
                // round listed twice, for example in two totals, gives 2.
                return "select count(*) as CNT from TBL_TIMERACE_SYUKEI_KYOGI "
                    + "where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_SELa742Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELa742Unit
    {
        public int CNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa742 ExecuteSQL_SELa742(SQL_SELa742Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa742(parameters));
        }
    }
}
