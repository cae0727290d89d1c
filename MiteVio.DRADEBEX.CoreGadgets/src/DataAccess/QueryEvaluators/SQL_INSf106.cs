/*
 * Declares a single-row insert into TBL_SYUMOKU_LAP of SYUMOKUNO, LAPNO and ID.
 * SQL_INSf106Parameters has exactly those three ints.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目のラップを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf106 : QueryEvaluator<SQL_INSf106Parameters, SQL_INSf106Unit>
    {
        public SQL_INSf106()
        {
        }

        public SQL_INSf106(SQL_INSf106Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_SYUMOKU_LAP (SYUMOKUNO, LAPNO, ID)"
                    + " values (@SYUMOKUNO, @LAPNO, @ID)";
            }
        }
    }

    public class SQL_INSf106Parameters
    {
        public int SYUMOKUNO { get; set; }
        public int LAPNO { get; set; }
        /// <summary>
        /// ID is a plain int like the other two, so an unset ID holds 0 rather than being left
        /// empty.
        /// </summary>
        public int ID { get; set; }
    }

    public class SQL_INSf106Unit
    {
    }
}
