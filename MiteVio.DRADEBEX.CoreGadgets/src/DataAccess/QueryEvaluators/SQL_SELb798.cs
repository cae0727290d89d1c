/*
 * Lists every TBL_ROUND row of one TAIKAINO with the KYOGIMEI of its TBL_KYOGI row and the
 * SYUMOKUMEI that TBL_SYUMOKU_MASTER holds for the round's SUBNO. SQL_SELb798 only supplies SQL
 * text, typed by SQL_SELb798Parameters for @TAIKAINO and SQL_SELb798Unit per row, and
 * Printing.ExecuteSQL_SELb798 builds it and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技・内訳・ラウンド (SUBSYUMOKUMEI は内訳 SUBNO の種目名)
    /// </summary>
    public class SQL_SELb798 : QueryEvaluator<SQL_SELb798Parameters, SQL_SELb798Unit>
    {
        public SQL_SELb798()
        {
        }

        public SQL_SELb798(SQL_SELb798Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops rounds whose KYOGINO has no TBL_KYOGI row in the same
                // TAIKAINO. The left join keeps rounds whose SUBNO has no master row, and their
                // SUBSYUMOKUMEI is NULL.
                return "select R.KYOGINO, K.KYOGIMEI, R.SUBNO, M.SYUMOKUMEI as SUBSYUMOKUMEI, R.ROUNDNO, R.ROUNDMEI"
                    + " from TBL_ROUND R join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = R.SUBNO"
                    + " where R.TAIKAINO = @TAIKAINO"
                    + " order by R.KYOGINO, R.SUBNO, R.ROUNDNO";
            }
        }
    }

    public class SQL_SELb798Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb798Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SUBNO { get; set; }
        public string SUBSYUMOKUMEI { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SELb798 ExecuteSQL_SELb798(SQL_SELb798Parameters parameters = null)
        {
            // Called with no argument, the constructor receives a null parameters object.
            return DataAccessClient.Evaluate(new SQL_SELb798(parameters));
        }
    }
}
