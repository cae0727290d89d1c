/*
 * Lists every TBL_KYOGISYA number of one tournament together with its KYOGISYAFLG, covering both
 * flag values in one KYOGISYANO-ordered pass. By contrast, SQL_SELf10d fetches one flag at a time.
 * Only the key and the flag are read.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技者とチームの番号 (KYOGISYAFLG 0 競技者、1 チーム)
    /// </summary>
    public class SQL_SELf113 : QueryEvaluator<SQL_SELf113Parameters, SQL_SELf113Unit>
    {
        public SQL_SELf113()
        {
        }

        public SQL_SELf113(SQL_SELf113Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGISYANO, KYOGISYAFLG from TBL_KYOGISYA where TAIKAINO = @TAIKAINO order by KYOGISYANO";
            }
        }
    }

    public class SQL_SELf113Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf113Unit
    {
        public int KYOGISYANO { get; set; }
        public int KYOGISYAFLG { get; set; }
    }
}
