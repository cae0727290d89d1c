/*
 * Defines an evaluator that deletes every TBL_LANE row for one TAIKAINO, with no Execute wrapper
 * beside it.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のレーンを全て削除する (番組編成 CSV 取込の前)
    /// </summary>
    public class SQL_DELf103 : QueryEvaluator<SQL_DELf103Parameters, SQL_DELf103Unit>
    {
        public SQL_DELf103()
        {
        }

        public SQL_DELf103(SQL_DELf103Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Counterpart of SQL_DEL150a without the KYOGINO condition; every lane row under
                // the TAIKAINO goes.
                return "delete from TBL_LANE where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DELf103Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_DELf103Unit
    {
    }
}
