/*
 * Fetches the TBL_REKIDAI_KONSEI rows of one tournament, sorted by REKIDAINO, then ID, then
 * SYUMOKUNO, so the event rows of one ID under one historical record are consecutive. The layout
 * parallels SQL_SELf10c, with SYUMOKUNO in place of LAPNO, and again the sort order differs from
 * the select order.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の歴代記録の混成内訳 (列順は歴代記録混成 CSV の並び、記録は4列目)
    /// </summary>
    public class SQL_SELf128 : QueryEvaluator<SQL_SELf128Parameters, SQL_SELf128Unit>
    {
        public SQL_SELf128()
        {
        }

        public SQL_SELf128(SQL_SELf128Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select REKIDAINO, SYUMOKUNO, ID, KIROKU, SOKUTEI from TBL_REKIDAI_KONSEI where TAIKAINO = @TAIKAINO order by REKIDAINO, ID, SYUMOKUNO";
            }
        }
    }

    public class SQL_SELf128Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf128Unit
    {
        public int REKIDAINO { get; set; }
        public int SYUMOKUNO { get; set; }
        public int ID { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }
}
