/*
 * Defines an evaluator that deletes every TBL_ORDER row for one TAIKAINO. Unlike the per-KYOGINO
 * deletes, it has no Execute wrapper beside it, so the evaluator is built and evaluated directly.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のオーダーを全て削除する (番組編成 CSV 取込の前)
    /// </summary>
    public class SQL_DELf102 : QueryEvaluator<SQL_DELf102Parameters, SQL_DELf102Unit>
    {
        public SQL_DELf102()
        {
        }

        public SQL_DELf102(SQL_DELf102Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Wider than SQL_DEL1509, which also filters by KYOGINO.
                return "delete from TBL_ORDER where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DELf102Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DELf102Unit
    {
    }
}
