/*
 * Overwrites ID, KIROKU and SOKUTEI of one TBL_REKIDAI_KONSEI row, found by TAIKAINO, REKIDAINO
 * and SYUMOKUNO, from SQL_UPDf115Parameters. It has the same shape as SQL_UPDf10a, with SYUMOKUNO
 * in place of LAPNO. A key that matches no row changes nothing.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録の混成内訳を更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf115 : QueryEvaluator<SQL_UPDf115Parameters, SQL_UPDf115Unit>
    {
        public SQL_UPDf115()
        {
        }

        public SQL_UPDf115(SQL_UPDf115Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_REKIDAI_KONSEI set ID = @ID, KIROKU = @KIROKU, SOKUTEI = @SOKUTEI"
                    + " where TAIKAINO = @TAIKAINO and REKIDAINO = @REKIDAINO and SYUMOKUNO = @SYUMOKUNO";
            }
        }
    }

    public class SQL_UPDf115Parameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
        public int SYUMOKUNO { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// KIROKU is the only nullable value this update writes.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }

    public class SQL_UPDf115Unit
    {
    }
}
