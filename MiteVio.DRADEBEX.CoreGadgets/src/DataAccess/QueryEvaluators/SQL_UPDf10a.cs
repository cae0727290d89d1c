/*
 * Overwrites ID, KIROKU and SOKUTEI of one TBL_REKIDAI_LAP row, found by the three-part key
 * TAIKAINO, REKIDAINO and LAPNO. The properties of SQL_UPDf10aParameters match the @ names one for
 * one. A key that matches no row leaves the table unchanged.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録のラップを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf10a : QueryEvaluator<SQL_UPDf10aParameters, SQL_UPDf10aUnit>
    {
        public SQL_UPDf10a()
        {
        }

        public SQL_UPDf10a(SQL_UPDf10aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_REKIDAI_LAP set ID = @ID, KIROKU = @KIROKU, SOKUTEI = @SOKUTEI"
                    + " where TAIKAINO = @TAIKAINO and REKIDAINO = @REKIDAINO and LAPNO = @LAPNO";
            }
        }
    }

    public class SQL_UPDf10aParameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
        public int LAPNO { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// KIROKU is the only nullable value this update writes.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }

    public class SQL_UPDf10aUnit
    {
    }
}
