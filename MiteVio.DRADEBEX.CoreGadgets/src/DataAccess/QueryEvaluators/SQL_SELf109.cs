namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技一覧 (競技情報の CSV 出力と取込の確認)
    /// </summary>
    public class SQL_SELf109 : QueryEvaluator<SQL_SELf109Parameters, SQL_SELf109Unit>
    {
        public SQL_SELf109()
        {
        }

        public SQL_SELf109(SQL_SELf109Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The columns are the record layout of the event CSV (the standard marks are the 8th
                // and 9th), which the export writes as they come.
                return "select KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI,"
                    + " KIROKUA, KIROKUB, KIROKUFLGA, KIROKUFLGB"
                    + " from TBL_KYOGI where TAIKAINO = @TAIKAINO order by KYOGINO";
            }
        }
    }

    public class SQL_SELf109Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf109Unit
    {
        public int KYOGINO { get; set; }
    }
}
