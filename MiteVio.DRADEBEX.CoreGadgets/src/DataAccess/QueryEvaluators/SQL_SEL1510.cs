/*
 * Lists each distinct KIROKU in TBL_RESSIGI for one KUMINO of a round and one EXTEND2 value,
 * together with the smallest SIGINO at which that KIROKU occurs, ordered by that SIGINO. The
 * parameters type carries the six filter values. CombineEvents.ExecuteSQL_SEL1510 runs the query
 * through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のジャンプオフ (EXTEND2 = ジャンプオフ番号) の高さ (試技順)
    /// </summary>
    public class SQL_SEL1510 : QueryEvaluator<SQL_SEL1510Parameters, SQL_SEL1510Unit>
    {
        public SQL_SEL1510()
        {
        }

        public SQL_SEL1510(SQL_SEL1510Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Grouping by KIROKU folds repeated rows into one: SIGINO 1 and 2 at KIROKU 1.80
                // and SIGINO 3 at 1.85 give (1, 1.80) then (3, 1.85). EXTEND2 is in the group by
                // only so that it can be selected, since the filter already fixes it. When no rows
                // match, the result is empty.
                return "select min(SIGINO) as SIGINO, KIROKU, EXTEND2 from TBL_RESSIGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and EXTEND2 = @EXTEND2"
                    + " group by KIROKU, EXTEND2 order by min(SIGINO)";
            }
        }
    }

    public class SQL_SEL1510Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string EXTEND2 { get; set; }
    }

    public class SQL_SEL1510Unit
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
        public static SQL_SEL1510 ExecuteSQL_SEL1510(SQL_SEL1510Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1510(parameters));
        }
    }
}
