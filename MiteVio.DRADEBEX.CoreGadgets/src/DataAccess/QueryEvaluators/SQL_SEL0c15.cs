/*
 * Returns the earliest and latest TBL_ROUND.HIDUKE of one event in one meet, as KAISI and SYURYO.
 * Printing.ExecuteSQL_SEL0c15 evaluates the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の実施期間 (ラウンドの最初と最後の日付、yyyyMMdd)
    /// </summary>
    public class SQL_SEL0c15 : QueryEvaluator<SQL_SEL0c15Parameters, SQL_SEL0c15Unit>
    {
        public SQL_SEL0c15()
        {
        }

        public SQL_SEL0c15(SQL_SEL0c15Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // min and max compare HIDUKE as stored, so text dates such as yyyyMMdd order
                // correctly while every value keeps that width. With no rounds, the having clause
                // removes the single aggregate row, which gives an empty result rather than one
                // row of nulls.
                return "select min(HIDUKE) as KAISI, max(HIDUKE) as SYURYO from TBL_ROUND"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO having count(*) > 0";
            }
        }
    }

    public class SQL_SEL0c15Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0c15Unit
    {
        public string KAISI { get; set; }
        public string SYURYO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c15 ExecuteSQL_SEL0c15(SQL_SEL0c15Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c15(parameters));
        }
    }
}
