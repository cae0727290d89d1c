/*
 * Lists the distinct KIROKU and EXTEND2 pairs among the attempts of one heat, each with the lowest
 * attempt number at which the pair occurs, sorted by KIROKU. CombineEvents.ExecuteSQL_SEL150a runs
 * the query via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の試技の高さ (記録と EXTEND2 ごとに 1 件、記録順)
    /// </summary>
    public class SQL_SEL150a : QueryEvaluator<SQL_SEL150aParameters, SQL_SEL150aUnit>
    {
        public SQL_SEL150a()
        {
        }

        public SQL_SEL150a(SQL_SEL150aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // group by makes one row per KIROKU and EXTEND2 pair, and min(SIGINO) picks the
                // first attempt number in that group. For example, attempts 1 and 4 at 1.80 with
                // EXTEND2 'A' and attempt 2 at 1.85 with 'A' give the rows (1, 1.80) and (2,
                // 1.85). Two rows share a KIROKU when their EXTEND2 differs, and the query does
                // not fix their relative order.
                return "select min(SIGINO) as SIGINO, KIROKU, EXTEND2 from TBL_RESSIGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO"
                    + " group by KIROKU, EXTEND2 order by KIROKU";
            }
        }
    }

    public class SQL_SEL150aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    /// <summary>
    /// SIGINO holds the min aggregate under its alias, not any single attempt's own number when the
    /// group has several attempts.
    /// </summary>
    public class SQL_SEL150aUnit
    {
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL150a ExecuteSQL_SEL150a(SQL_SEL150aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL150a(parameters));
        }
    }
}
