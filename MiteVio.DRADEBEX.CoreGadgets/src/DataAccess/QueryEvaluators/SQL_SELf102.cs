/*
 * Lists the LAPNO and ID rows of TBL_SYUMOKU_LAP for one SYUMOKUNO, sorted by ID; an event with no
 * lap rows gives an empty result.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目のラップ (ID 順)
    /// </summary>
    public class SQL_SELf102 : QueryEvaluator<SQL_SELf102Parameters, SQL_SELf102Unit>
    {
        public SQL_SELf102()
        {
        }

        public SQL_SELf102(SQL_SELf102Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // LAPNO breaks ties between rows with the same ID, keeping the order fixed.
                return "select LAPNO, ID from TBL_SYUMOKU_LAP where SYUMOKUNO = @SYUMOKUNO order by ID, LAPNO";
            }
        }
    }

    public class SQL_SELf102Parameters
    {
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SELf102Unit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
    }
}
