/*
 * Lists the components (KONSEINO) that TBL_KONSEI_MASTER defines for one SYUMOKUNO, with their ID;
 * an event with no components gives no rows.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成種目の内訳種目 (ID 順)
    /// </summary>
    public class SQL_SELf103 : QueryEvaluator<SQL_SELf103Parameters, SQL_SELf103Unit>
    {
        public SQL_SELf103()
        {
        }

        public SQL_SELf103(SQL_SELf103Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // ID is the same component order that SQL_SELb802 and SQL_SELb801 sort by, and
                // KONSEINO breaks any ties.
                return "select KONSEINO, ID from TBL_KONSEI_MASTER where SYUMOKUNO = @SYUMOKUNO order by ID, KONSEINO";
            }
        }
    }

    public class SQL_SELf103Parameters
    {
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SELf103Unit
    {
        public int KONSEINO { get; set; }
        public int ID { get; set; }
    }
}
