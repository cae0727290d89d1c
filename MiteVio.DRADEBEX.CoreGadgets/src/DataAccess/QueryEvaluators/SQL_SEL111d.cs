/*
 * Lists every kumi of one tournament with its round and competition data, one row per TBL_KUMI
 * row. Columns found in both TBL_ROUND and TBL_KUMI, such as KAISI, SYOSYU, BASYO, ROLLCALLFLG,
 * KYOGIFLG and HOST, come back twice under ROUND and KUMI aliases so the two levels stay apart.
 * Display.ExecuteSQL_SEL111d passes a new evaluator to DataAccessClient.Evaluate, with TAIKAINO as
 * the only bound value.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の組の一覧 (日付・開始時刻の順): ラウンド・組の時刻と状況、競技と種目 (混成は内訳の種目も)
    /// </summary>
    public class SQL_SEL111d : QueryEvaluator<SQL_SEL111dParameters, SQL_SEL111dUnit>
    {
        public SQL_SEL111d()
        {
        }

        public SQL_SEL111d(SQL_SEL111dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Round columns repeat on every kumi row of their round. A round with three kumi
                // gives three rows with the same ROUNDMEI, KUMISUU and TYAKUDORI and three
                // different KUMINO values. The inner joins leave out rounds with no TBL_KUMI row
                // and rounds whose competition has no TBL_KYOGI row, while the three left joins
                // only add columns that can be null.
                return "select R.KYOGINO, R.SUBNO, R.ROUNDNO, U.KUMINO, R.ROUNDMEI, R.KUMISUU, R.KUMINONINZUU, R.HIDUKE,"
                    + " R.KAISI as ROUNDKAISI, R.SYOSYU as ROUNDSYOSYU, U.KAISI as KUMIKAISI, U.SYOSYU as KUMISYOSYU, R.TYAKUDORI, R.PLUS,"
                    + " R.BASYO as ROUNDBASYO, U.BASYO as KUMIBASYO, R.TUKAKIROKU, R.KUMIWAKEFLG, R.ROLLCALLFLG as ROUNDROLLCALLFLG,"
                    + " R.KYOGIFLG as ROUNDKYOGIFLG, R.HOST as ROUNDHOST, U.ROLLCALLFLG as KUMIROLLCALLFLG, U.KYOGIFLG as KUMIKYOGIFLG,"
                    + " U.HOST as KUMIHOST, U.STARTTIME, G.KYOGIMEI, G.KYOGIKANA, G.SEIBETUNO, G.SYUMOKUNO, M.SYUMOKUMEI, M.KIROKUKUBUN,"
                    + " M.SYUMOKUKUBUN, coalesce(S.SYUMOKUMEI, '') as SUBMEI, coalesce(S.KIROKUKUBUN, M.KIROKUKUBUN) as SUBKIROKUKUBUN,"
                    + " coalesce(S.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SUBSYUMOKUKUBUN, U.KINOUFLG, B.SYUBETUMEI"
                    + " from TBL_ROUND R"
                    + " join TBL_KYOGI G on G.TAIKAINO = R.TAIKAINO and G.KYOGINO = R.KYOGINO"
                    + " join TBL_KUMI U on U.TAIKAINO = R.TAIKAINO and U.KYOGINO = R.KYOGINO and U.SUBNO = R.SUBNO and U.ROUNDNO = R.ROUNDNO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = G.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = R.SUBNO and R.SUBNO > 0"
                    + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = G.SYUBETUNO"
                    + " where R.TAIKAINO = @TAIKAINO"
                    + " order by R.HIDUKE, coalesce(U.KAISI, R.KAISI), R.KYOGINO, R.SUBNO, R.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SEL111dParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL111dUnit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        public int KUMINONINZUU { get; set; }
        public string HIDUKE { get; set; }
        /// <summary>
        /// Rows are sorted by HIDUKE, then by the kumi's KAISI, or by the round's KAISI when the
        /// kumi's is null, then by KYOGINO, SUBNO, ROUNDNO and KUMINO. A kumi without its own start
        /// time therefore sorts at its round's start time.
        /// </summary>
        public string ROUNDKAISI { get; set; }
        public string ROUNDSYOSYU { get; set; }
        public string KUMIKAISI { get; set; }
        public string KUMISYOSYU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public string ROUNDBASYO { get; set; }
        public string KUMIBASYO { get; set; }
        public decimal TUKAKIROKU { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public int ROUNDROLLCALLFLG { get; set; }
        public int ROUNDKYOGIFLG { get; set; }
        public string ROUNDHOST { get; set; }
        public int KUMIROLLCALLFLG { get; set; }
        public int KUMIKYOGIFLG { get; set; }
        public string KUMIHOST { get; set; }
        public decimal STARTTIME { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIKANA { get; set; }
        public int SEIBETUNO { get; set; }
        public int SYUMOKUNO { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        /// <summary>
        /// With SUBNO 0, the condition R.SUBNO &gt; 0 sits in the join's ON clause, so the round
        /// row stays but no S row is joined. SUBMEI is then '', and SUBKIROKUKUBUN and
        /// SUBSYUMOKUKUBUN fall back to the competition's own KIROKUKUBUN and SYUMOKUKUBUN. With a
        /// positive SUBNO that matches a master row, all three take that row's values.
        /// </summary>
        public string SUBMEI { get; set; }
        public int SUBKIROKUKUBUN { get; set; }
        public int SUBSYUMOKUKUBUN { get; set; }
        public int KINOUFLG { get; set; }
        public string SYUBETUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL111d ExecuteSQL_SEL111d(SQL_SEL111dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL111d(parameters));
        }
    }
}
