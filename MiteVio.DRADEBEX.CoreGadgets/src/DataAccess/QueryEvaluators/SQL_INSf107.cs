/*
 * Declares a single-row insert into TBL_KONSEI_MASTER of SYUMOKUNO, KONSEINO and ID, all ints
 * taken from SQL_INSf107Parameters.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成種目の内訳種目を登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf107 : QueryEvaluator<SQL_INSf107Parameters, SQL_INSf107Unit>
    {
        public SQL_INSf107()
        {
        }

        public SQL_INSf107(SQL_INSf107Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The shape matches SQL_INSf106, with KONSEINO in place of LAPNO. Every value
                // comes from the parameters and none from existing rows.
                return "insert into TBL_KONSEI_MASTER (SYUMOKUNO, KONSEINO, ID)"
                    + " values (@SYUMOKUNO, @KONSEINO, @ID)";
            }
        }
    }

    public class SQL_INSf107Parameters
    {
        public int SYUMOKUNO { get; set; }
        public int KONSEINO { get; set; }
        public int ID { get; set; }
    }

    public class SQL_INSf107Unit
    {
    }
}
