/*
 * Reads one TBL_KYOGI row's SEIBETUNO and KYOGIMEI. It adds PRINTNO values from the
 * TBL_SYUBETU_MASTER and TBL_SYUMOKU_MASTER rows the row points to, and an ID from
 * TBL_KONSEI_MASTER matched by SYUMOKUNO and the SUBNO parameter. Printing.ExecuteSQL_SELb714
 * builds the evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技帳票のブック名の材料 (性別・種別と種目の印刷順・混成の種目順・競技名)
    /// </summary>
    public class SQL_SELb714 : QueryEvaluator<SQL_SELb714Parameters, SQL_SELb714Unit>
    {
        public SQL_SELb714()
        {
        }

        public SQL_SELb714(SQL_SELb714Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Every join is a left join and each looked-up number goes through coalesce(...,
                // 0), so a missing master row gives 0 instead of null and the TBL_KYOGI row still
                // returns. Example: no TBL_KONSEI_MASTER row with KONSEINO = @SUBNO gives ID 0. If
                // several such rows match, the TBL_KYOGI row repeats once per match. B.PRINTNO
                // becomes PRINTNO1 and M.PRINTNO becomes PRINTNO.
                return "select K.SEIBETUNO, coalesce(B.PRINTNO, 0) as PRINTNO1, coalesce(M.PRINTNO, 0) as PRINTNO, "
                    + "coalesce(KM.ID, 0) as ID, K.KYOGIMEI "
                    + "from TBL_KYOGI K left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO "
                    + "left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO "
                    + "left join TBL_KONSEI_MASTER KM on KM.SYUMOKUNO = K.SYUMOKUNO and KM.KONSEINO = @SUBNO "
                    + "where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    /// <summary>
    /// SUBNO is compared with KM.KONSEINO, not with a SUBNO column; TAIKAINO and KYOGINO filter
    /// TBL_KYOGI.
    /// </summary>
    public class SQL_SELb714Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb714Unit
    {
        public int SEIBETUNO { get; set; }
        public int PRINTNO1 { get; set; }
        public int PRINTNO { get; set; }
        public int ID { get; set; }
        public string KYOGIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SELb714 ExecuteSQL_SELb714(SQL_SELb714Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb714(parameters));
        }
    }
}
