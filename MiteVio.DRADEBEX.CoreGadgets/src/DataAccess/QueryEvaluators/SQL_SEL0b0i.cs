/*
 * Returns the distinct non-null TBL_ROUND HIDUKE values of one KYOGINO in one TAIKAINO in
 * ascending order, one SQL_SEL0b0iUnit per value. Finals.ExecuteSQL_SEL0b0i runs the evaluator
 * through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のラウンドの日付 (日付順)
    /// </summary>
    public class SQL_SEL0b0i : QueryEvaluator<SQL_SEL0b0iParameters, SQL_SEL0b0iUnit>
    {
        public SQL_SEL0b0i()
        {
        }

        public SQL_SEL0b0i(SQL_SEL0b0iParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // distinct merges rounds that share a HIDUKE into one row, so three rounds on two
                // dates give two rows. A KYOGINO whose rounds all have a NULL HIDUKE gives an
                // empty result.
                return "select distinct HIDUKE from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and HIDUKE is not null order by HIDUKE";
            }
        }
    }

    public class SQL_SEL0b0iParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0b0iUnit
    {
        public string HIDUKE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b0i ExecuteSQL_SEL0b0i(SQL_SEL0b0iParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b0i(parameters));
        }
    }
}
