/*
 * Lists every TBL_SYOZOKU row of one TAIKAINO with SYOZOKUNO, SYOZOKUMEI and the SYOZOKUTIMEI of
 * its TBL_SYOZOKUTI, ordered by SYOZOKUNO.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属と、その所属地名 (チーム CSV 取込の確認)
    /// </summary>
    public class SQL_SEL0261 : QueryEvaluator<SQL_SEL0261Parameters, SQL_SEL0261Unit>
    {
        public SQL_SEL0261()
        {
        }

        public SQL_SEL0261(SQL_SEL0261Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Because of the left join, a SYOZOKU whose SYOZOKUTINO matches no TBL_SYOZOKUTI
                // row is still listed, with SYOZOKUTIMEI null.
                return "select S.SYOZOKUNO, S.SYOZOKUMEI, T.SYOZOKUTIMEI"
                    + " from TBL_SYOZOKU S left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = S.SYOZOKUTINO"
                    + " where S.TAIKAINO = @TAIKAINO order by S.SYOZOKUNO";
            }
        }
    }

    public class SQL_SEL0261Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0261Unit
    {
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}
