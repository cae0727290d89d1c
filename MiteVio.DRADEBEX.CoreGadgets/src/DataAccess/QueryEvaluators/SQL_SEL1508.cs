/*
 * Reads every attempt row of one lane from TBL_RESSIGI, keyed by meet, event, sub-event, round,
 * heat and lane, in SIGINO order. It returns each attempt's record and its EXTEND1 to EXTEND3
 * columns. CombineEvents.ExecuteSQL_SEL1508 runs the query via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの試技 (記録、風 EXTEND1、EXTEND2)
    /// </summary>
    public class SQL_SEL1508 : QueryEvaluator<SQL_SEL1508Parameters, SQL_SEL1508Unit>
    {
        public SQL_SEL1508()
        {
        }

        public SQL_SEL1508(SQL_SEL1508Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Attempt numbers come back in ascending order, for example 1, 2, 3. EXTEND3 is
                // selected as well, which SQL_SEL1211 does not read, since that query takes only
                // EXTEND1 as KAZE. A lane with no attempts yields an empty result.
                return "select TAIKAINO, SIGINO, KIROKU, EXTEND1, EXTEND2, EXTEND3 from TBL_RESSIGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE"
                    + " order by SIGINO";
            }
        }
    }

    public class SQL_SEL1508Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    /// <summary>
    /// Property names match the selected columns one to one.
    /// </summary>
    public class SQL_SEL1508Unit
    {
        public int TAIKAINO { get; set; }
        public int SIGINO { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1508 ExecuteSQL_SEL1508(SQL_SEL1508Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1508(parameters));
        }
    }
}
