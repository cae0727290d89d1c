/*
 * Lists the total numbers (SYUKEINO) that include one round of one competition and sub-number,
 * each number once and in ascending order. The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドを含む任意タイムレース集計の集計NO
    /// </summary>
    public class SQL_SELa743 : QueryEvaluator<SQL_SELa743Parameters, SQL_SELa743Unit>
    {
        public SQL_SELa743()
        {
        }

        public SQL_SELa743(SQL_SELa743Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // distinct removes repeats. A round listed twice under total 3 and once under
                // total 5 yields the two rows 3 and 5. A round in no total yields no rows.
                return "select distinct SYUKEINO from TBL_TIMERACE_SYUKEI_KYOGI "
                    + "where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO order by SYUKEINO";
            }
        }
    }

    public class SQL_SELa743Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    /// <summary>
    /// One total number per row.
    /// </summary>
    public class SQL_SELa743Unit
    {
        public int SYUKEINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa743 ExecuteSQL_SELa743(SQL_SELa743Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa743(parameters));
        }
    }
}
