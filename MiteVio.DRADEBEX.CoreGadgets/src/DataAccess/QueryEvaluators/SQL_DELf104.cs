/*
 * Defines an evaluator that deletes every TBL_ROUND row for one TAIKAINO; no Execute wrapper
 * accompanies it.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のラウンドを全て削除する (番組編成 CSV 取込の前)
    /// </summary>
    public class SQL_DELf104 : QueryEvaluator<SQL_DELf104Parameters, SQL_DELf104Unit>
    {
        public SQL_DELf104()
        {
        }

        public SQL_DELf104(SQL_DELf104Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "delete from TBL_ROUND where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DELf104Parameters
    {
        /// <summary>
        /// The sole key; left unset it is 0 and the delete targets rows with TAIKAINO 0.
        /// </summary>
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Empty row type.
    /// </summary>
    public class SQL_DELf104Unit
    {
    }
}
