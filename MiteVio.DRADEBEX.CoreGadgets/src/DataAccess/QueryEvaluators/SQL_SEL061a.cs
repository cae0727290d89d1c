/*
 * Lists the groups (TBL_KUMI rows) of one TAIKAINO whose round is held on the date in HIDUKE. Each
 * row carries the group's start time, call time, place and state columns, its round's settings,
 * and the event and discipline data a printed calendar needs. The date filter sits on TBL_ROUND,
 * so a group is listed only when its round row exists and carries that HIDUKE. The discipline
 * master is joined twice: once for the event's own discipline, and once for the sub-discipline
 * named by SUBNO. Callers fill SQL_SEL061aParameters and go through
 * ResultRegistration.ExecuteSQL_SEL061a.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 日程 (HIDUKE) の組の一覧 (印刷のカレンダー別)。組の開始・招集時刻、場所、状態と、ラウンド・競技・種目
    /// (混成の内訳種目は SUBNO の種目の名称と種目区分、記録区分は内訳種目の)。開始時刻順
    /// </summary>
    public class SQL_SEL061a : QueryEvaluator<SQL_SEL061aParameters, SQL_SEL061aUnit>
    {
        public SQL_SEL061a()
        {
        }

        public SQL_SEL061a(SQL_SEL061aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // When SUBNO is 0 the second master join (S) finds no row. SUBMEI then falls back
                // to '' and KIROKUKUBUN falls back to the event discipline's value from M. For
                // SUBNO 5, S is the master row with SYUMOKUNO 5, and its KIROKUKUBUN and name win.
                // The ordering puts groups in time order first, and the group key only breaks ties
                // between equal start and call times.
                return "select U.KYOGINO, U.SUBNO, U.ROUNDNO, U.KUMINO, K.SYUMOKUNO, M.SYUMOKUKUBUN, S.SYUMOKUKUBUN as SUBSYUMOKUKUBUN,"
                    + " coalesce(S.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN, K.SEIBETUNO, K.KYOGIMEI, coalesce(S.SYUMOKUMEI, '') as SUBMEI,"
                    + " R.ROUNDMEI, R.TYAKUDORI, R.PLUS, R.KUMIWAKEFLG, R.HOST as ROUNDHOST,"
                    + " U.KAISI as KUMIKAISI, U.SYOSYU as KUMISYOSYU, U.BASYO as KUMIBASYO, U.ROLLCALLFLG as KUMIROLLCALLFLG,"
                    + " U.KYOGIFLG as KUMIKYOGIFLG, U.HOST as KUMIHOST, U.KINOUFLG"
                    + " from TBL_KUMI U"
                    + " join TBL_ROUND R on R.TAIKAINO = U.TAIKAINO and R.KYOGINO = U.KYOGINO and R.SUBNO = U.SUBNO and R.ROUNDNO = U.ROUNDNO"
                    + " join TBL_KYOGI K on K.TAIKAINO = U.TAIKAINO and K.KYOGINO = U.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on U.SUBNO <> 0 and S.SYUMOKUNO = U.SUBNO"
                    + " where U.TAIKAINO = @TAIKAINO and R.HIDUKE = @HIDUKE"
                    + " order by U.KAISI, U.SYOSYU, U.KYOGINO, U.SUBNO, U.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SEL061aParameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// Passed as a string and compared with R.HIDUKE in the where clause.
        /// </summary>
        public string HIDUKE { get; set; }
    }

    public class SQL_SEL061aUnit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int SYUMOKUNO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int SUBSYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int SEIBETUNO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SUBMEI { get; set; }
        public string ROUNDMEI { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public string ROUNDHOST { get; set; }
        public string KUMIKAISI { get; set; }
        public string KUMISYOSYU { get; set; }
        public string KUMIBASYO { get; set; }
        public int KUMIROLLCALLFLG { get; set; }
        public int KUMIKYOGIFLG { get; set; }
        public string KUMIHOST { get; set; }
        public int KINOUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Wraps the parameters in a new SQL_SEL061a and returns whatever DataAccessClient.Evaluate
        /// gives back for it.
        /// </summary>
        public static SQL_SEL061a ExecuteSQL_SEL061a(SQL_SEL061aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL061a(parameters));
        }
    }
}
