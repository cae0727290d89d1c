/*
 * Checks for a tournament by selecting TAIKAINO from TBL_TAIKAI with the given number: a matching
 * row means it exists, and no row means it does not. The unit holds only the echoed TAIKAINO,
 * because the presence of the row is the answer.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会があるか (CSV 取込の確認)
    /// </summary>
    public class SQL_SELf10f : QueryEvaluator<SQL_SELf10fParameters, SQL_SELf10fUnit>
    {
        public SQL_SELf10f()
        {
        }

        public SQL_SELf10f(SQL_SELf10fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select TAIKAINO from TBL_TAIKAI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SELf10fParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf10fUnit
    {
        public int TAIKAINO { get; set; }
    }
}
