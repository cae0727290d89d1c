/*
 * Declares a single-row insert into TBL_REKIDAI_LAP of TAIKAINO, REKIDAINO, LAPNO, ID, KIROKU and
 * SOKUTEI, all taken from SQL_INSf10bParameters.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録のラップを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf10b : QueryEvaluator<SQL_INSf10bParameters, SQL_INSf10bUnit>
    {
        public SQL_INSf10b()
        {
        }

        public SQL_INSf10b(SQL_INSf10bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_REKIDAI_LAP (TAIKAINO, REKIDAINO, LAPNO, ID, KIROKU, SOKUTEI)"
                    + " values (@TAIKAINO, @REKIDAINO, @LAPNO, @ID, @KIROKU, @SOKUTEI)";
            }
        }
    }

    public class SQL_INSf10bParameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
        public int LAPNO { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// KIROKU is the only nullable value, and the five int fields hold 0 when unset. This
        /// mirrors the KIROKU and SOKUTEI pair in SQL_INSf10a.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }

    public class SQL_INSf10bUnit
    {
    }
}
