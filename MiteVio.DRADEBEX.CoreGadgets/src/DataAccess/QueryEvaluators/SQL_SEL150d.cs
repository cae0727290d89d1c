/*
 * Runs, for one key of TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE, the query text defined
 * as SQL_SEL1506.Sql. SQL_SEL150dParameters holds the key, and SQL_SEL150dUnit lists the row
 * columns, which repeat the key and add SOUJUN and KYOGISYANO. CombineEvents.ExecuteSQL_SEL150d
 * wraps the parameters in a new evaluator and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンのオーダー (合体の解除で元の競技に戻す)
    /// </summary>
    public class SQL_SEL150d : QueryEvaluator<SQL_SEL150dParameters, SQL_SEL150dUnit>
    {
        public SQL_SEL150d()
        {
        }

        public SQL_SEL150d(SQL_SEL150dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The text is shared with SQL_SEL1506, so a change to that string changes this
                // evaluator as well.
                return SQL_SEL1506.Sql;
            }
        }
    }

    public class SQL_SEL150dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL150dUnit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// A call without arguments passes null into the constructor.
        /// </summary>
        public static SQL_SEL150d ExecuteSQL_SEL150d(SQL_SEL150dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL150d(parameters));
        }
    }
}
