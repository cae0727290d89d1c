/*
 * Sets the ID column of the TBL_KONSEI_MASTER row found by SYUMOKUNO and KONSEINO. Unlike the
 * other updates here, its key has no TAIKAINO, so the change is not tied to one competition. A key
 * that matches no row changes nothing.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成種目の内訳種目を更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf110 : QueryEvaluator<SQL_UPDf110Parameters, SQL_UPDf110Unit>
    {
        public SQL_UPDf110()
        {
        }

        public SQL_UPDf110(SQL_UPDf110Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_KONSEI_MASTER set ID = @ID"
                    + " where SYUMOKUNO = @SYUMOKUNO and KONSEINO = @KONSEINO";
            }
        }
    }

    public class SQL_UPDf110Parameters
    {
        public int SYUMOKUNO { get; set; }
        public int KONSEINO { get; set; }
        public int ID { get; set; }
    }

    public class SQL_UPDf110Unit
    {
    }
}
