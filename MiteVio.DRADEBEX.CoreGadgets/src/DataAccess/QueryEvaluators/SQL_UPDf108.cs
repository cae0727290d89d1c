/*
 * Updates SYOZOKUTINO, SYOZOKUMEI, SYOZOKUKANA, SYOZOKURYAKU and SYOZOKUSEISIKI on the TBL_SYOZOKU
 * row keyed by TAIKAINO and SYOZOKUNO; no Execute wrapper is defined here.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属を更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf108 : QueryEvaluator<SQL_UPDf108Parameters, SQL_UPDf108Unit>
    {
        public SQL_UPDf108()
        {
        }

        public SQL_UPDf108(SQL_UPDf108Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both TAIKAINO and SYOZOKUNO must match, so the same SYOZOKUNO under another
                // TAIKAINO is untouched; SYOZOKUTINO is written as a value and is the key that
                // SQL_UPDf104 uses for TBL_SYOZOKUTI.
                return "update TBL_SYOZOKU set SYOZOKUTINO = @SYOZOKUTINO, SYOZOKUMEI = @SYOZOKUMEI, SYOZOKUKANA = @SYOZOKUKANA, SYOZOKURYAKU = @SYOZOKURYAKU, SYOZOKUSEISIKI = @SYOZOKUSEISIKI"
                    + " where TAIKAINO = @TAIKAINO and SYOZOKUNO = @SYOZOKUNO";
            }
        }
    }

    public class SQL_UPDf108Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYOZOKUNO { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUSEISIKI { get; set; }
    }

    public class SQL_UPDf108Unit
    {
    }
}
