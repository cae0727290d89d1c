/*
 * Lists the TBL_KYOGI rows of one TAIKAINO whose SYUMOKUNO appears in TBL_KONSEI_MASTER, in
 * KYOGINO order.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の混成競技 (構成種目のある種目の競技)
    /// </summary>
    public class SQL_SEL1201 : QueryEvaluator<SQL_SEL1201Parameters, SQL_SEL1201Unit>
    {
        public SQL_SEL1201()
        {
        }

        public SQL_SEL1201(SQL_SEL1201Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // exists keeps each KYOGI once even when its SYUMOKUNO has several
                // TBL_KONSEI_MASTER rows, where a join would repeat it for each one.
                return "select K.KYOGINO, K.SYUMOKUNO, K.KYOGIMEI from TBL_KYOGI K"
                    + " where K.TAIKAINO = @TAIKAINO"
                    + " and exists (select 1 from TBL_KONSEI_MASTER X where X.SYUMOKUNO = K.SYUMOKUNO)"
                    + " order by K.KYOGINO";
            }
        }
    }

    public class SQL_SEL1201Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL1201Unit
    {
    }
}
