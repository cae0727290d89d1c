/*
 * Sets ID on the TBL_SYUMOKU_LAP row matched by both SYUMOKUNO and LAPNO; this file defines no
 * Execute wrapper.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目のラップを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf106 : QueryEvaluator<SQL_UPDf106Parameters, SQL_UPDf106Unit>
    {
        public SQL_UPDf106()
        {
        }

        public SQL_UPDf106(SQL_UPDf106Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_SYUMOKU_LAP set ID = @ID"
                    + " where SYUMOKUNO = @SYUMOKUNO and LAPNO = @LAPNO";
            }
        }
    }

    public class SQL_UPDf106Parameters
    {
        public int SYUMOKUNO { get; set; }
        public int LAPNO { get; set; }
        /// <summary>
        /// The only value written; SYUMOKUNO and LAPNO together pick the row, so a row with a
        /// matching SYUMOKUNO but a different LAPNO is left alone.
        /// </summary>
        public int ID { get; set; }
    }

    public class SQL_UPDf106Unit
    {
    }
}
