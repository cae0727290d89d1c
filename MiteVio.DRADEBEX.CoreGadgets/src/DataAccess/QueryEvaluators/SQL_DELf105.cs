/*
 * Defines an evaluator that deletes every TBL_KUMI row for one TAIKAINO, with no Execute wrapper
 * beside it.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の組を全て削除する (番組編成 CSV 取込の前)
    /// </summary>
    public class SQL_DELf105 : QueryEvaluator<SQL_DELf105Parameters, SQL_DELf105Unit>
    {
        public SQL_DELf105()
        {
        }

        public SQL_DELf105(SQL_DELf105Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SQL_DEL150b removes from the same table per KYOGINO; this form drops that
                // condition.
                return "delete from TBL_KUMI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_DELf105Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Empty row type; nothing is read back.
    /// </summary>
    public class SQL_DELf105Unit
    {
    }
}
