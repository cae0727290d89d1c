/*
 * Looks up SYUMOKUKUBUN for one KYOGINO by joining TBL_KYOGI to TBL_SYUMOKU_MASTER on SYUMOKUNO,
 * keyed by the two values in SQL_SELf152Parameters.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目区分
    /// </summary>
    public class SQL_SELf152 : QueryEvaluator<SQL_SELf152Parameters, SQL_SELf152Unit>
    {
        public SQL_SELf152()
        {
        }

        public SQL_SELf152(SQL_SELf152Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // This is an inner join, so a TBL_KYOGI row whose SYUMOKUNO has no master row
                // yields no result at all, rather than a row with an empty SYUMOKUKUBUN.
                return "select K.KYOGINO, M.SYUMOKUKUBUN from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELf152Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELf152Unit
    {
        public int KYOGINO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
    }
}
