/*
 * Overwrites KIROKU, OPENFLG and KIROKUFLG of one TBL_KYOGISYA_SANKAKYOGI row, found by TAIKAINO,
 * KYOGINO and KYOGISYANO, from SQL_UPDf10cParameters.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 参加競技を更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf10c : QueryEvaluator<SQL_UPDf10cParameters, SQL_UPDf10cUnit>
    {
        public SQL_UPDf10c()
        {
        }

        public SQL_UPDf10c(SQL_UPDf10cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KIROKUFLG arrives as a nullable decimal and PostgreSQL casts it to integer here.
                // The cast rounds rather than truncates, so 1.5 becomes 2, and a null stays null.
                return "update TBL_KYOGISYA_SANKAKYOGI set KIROKU = @KIROKU, OPENFLG = @OPENFLG, KIROKUFLG = cast(@KIROKUFLG as integer)"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_UPDf10cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        public decimal? KIROKU { get; set; }
        public int OPENFLG { get; set; }
        public decimal? KIROKUFLG { get; set; }
    }

    public class SQL_UPDf10cUnit
    {
    }
}
