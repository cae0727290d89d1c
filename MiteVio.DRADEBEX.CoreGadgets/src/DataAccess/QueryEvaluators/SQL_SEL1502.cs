/*
 * Collects the distinct non-empty EXTEND1 values of the results in one heat of one round, sorted.
 * CombineEvents.ExecuteSQL_SEL1502 runs the query through DataAccessClient.Evaluate, using the
 * five key values from SQL_SEL1502Parameters.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のジャンプオフ番号 (高さの跳躍の結果の EXTEND1)
    /// </summary>
    public class SQL_SEL1502 : QueryEvaluator<SQL_SEL1502Parameters, SQL_SEL1502Unit>
    {
        public SQL_SEL1502()
        {
        }

        public SQL_SEL1502(SQL_SEL1502Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // distinct collapses repeated values. EXTEND1 <> '' drops empty strings, and a
                // null EXTEND1 also fails that test and is dropped. When the column is a text
                // type, values sort as text, so '10' comes before '2'.
                return "select distinct EXTEND1 from TBL_RESULT where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and EXTEND1 <> ''"
                    + " order by EXTEND1";
            }
        }
    }

    public class SQL_SEL1502Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    /// <summary>
    /// One row per distinct value, so an empty result means no lane in the heat has a non-empty
    /// EXTEND1.
    /// </summary>
    public class SQL_SEL1502Unit
    {
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1502 ExecuteSQL_SEL1502(SQL_SEL1502Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1502(parameters));
        }
    }
}
