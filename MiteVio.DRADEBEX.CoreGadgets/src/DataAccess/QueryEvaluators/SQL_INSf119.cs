/*
 * Inserts one TBL_REKIDAI_KONSEI row per call, holding KIROKU and SOKUTEI for one ID under a
 * TAIKAINO, REKIDAINO and SYUMOKUNO. SQL_INSf119Unit is empty since nothing is read back.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録の混成内訳を登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf119 : QueryEvaluator<SQL_INSf119Parameters, SQL_INSf119Unit>
    {
        public SQL_INSf119()
        {
        }

        public SQL_INSf119(SQL_INSf119Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_REKIDAI_KONSEI (TAIKAINO, REKIDAINO, SYUMOKUNO, ID, KIROKU, SOKUTEI)"
                    + " values (@TAIKAINO, @REKIDAINO, @SYUMOKUNO, @ID, @KIROKU, @SOKUTEI)";
            }
        }
    }

    public class SQL_INSf119Parameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
        public int SYUMOKUNO { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// Nullable, so a row can be inserted without a KIROKU value, while SOKUTEI is always a
        /// plain int.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }

    public class SQL_INSf119Unit
    {
    }
}
