/*
 * Updates SYOZOKUTIMEI, SYOZOKUTIKANA and PRINTNO on the TBL_SYOZOKUTI row keyed by SYOZOKUTINO;
 * this file defines no Execute wrapper.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf104 : QueryEvaluator<SQL_UPDf104Parameters, SQL_UPDf104Unit>
    {
        public SQL_UPDf104()
        {
        }

        public SQL_UPDf104(SQL_UPDf104Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike the other f1xx master tables, this table name has no _MASTER suffix;
                // SQL_UPDf108 writes SYOZOKUTINO into TBL_SYOZOKU rows as a plain value.
                return "update TBL_SYOZOKUTI set SYOZOKUTIMEI = @SYOZOKUTIMEI, SYOZOKUTIKANA = @SYOZOKUTIKANA, PRINTNO = @PRINTNO"
                    + " where SYOZOKUTINO = @SYOZOKUTINO";
            }
        }
    }

    public class SQL_UPDf104Parameters
    {
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public int PRINTNO { get; set; }
    }

    public class SQL_UPDf104Unit
    {
    }
}
