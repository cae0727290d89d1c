/*
 * Lists the record entries kept for one event and sub number of a tournament, with the comment
 * master's name and short name, for the printout heading. ExecuteSQL_SELa705 wraps the parameters
 * and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の歴代記録 (帳票見出しの記録欄)
    /// </summary>
    public class SQL_SELa705 : QueryEvaluator<SQL_SELa705Parameters, SQL_SELa705Unit>
    {
        public SQL_SELa705()
        {
        }

        public SQL_SELa705(SQL_SELa705Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // coalesce(R.SABUNO, 0) treats a null sub number as 0, so SABUNO 0 matches rows
                // with either 0 or null. The comment join is left, so a record with no comment row
                // is still returned, with COMMENTMEI and PRINTNO null. Rows sort by the comment's
                // PRINTNO, then by REKIDAINO.
                return "select R.REKIDAINO, R.KIROKU, R.SOKUTEI, R.SENSYUMEI, R.SYOZOKUMEI, R.KOJINSYOZOKUTIMEI, R.HIDUKE, "
                    + "R.COMMENTNO, C.COMMENTMEI, C.COMMENTRYAKU "
                    + "from TBL_REKIDAI R left join TBL_COMMENT_MASTER C on C.COMMENTNO = R.COMMENTNO "
                    + "where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and coalesce(R.SABUNO, 0) = @SABUNO "
                    + "order by C.PRINTNO, R.REKIDAINO";
            }
        }
    }

    public class SQL_SELa705Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
    }

    public class SQL_SELa705Unit
    {
        public int REKIDAINO { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
        public string COMMENTMEI { get; set; }
        public string SENSYUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa705 ExecuteSQL_SELa705(SQL_SELa705Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa705(parameters));
        }
    }
}
