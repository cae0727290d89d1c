/*
 * Lists the rounds held on one date of one meet, each with its event names, heat count, number of
 * filled lanes, HOST, KUMIWAKEFLG, SYUMOKU master names, print orders, GATTAIFLG, SEIBETUNO and
 * round schedule columns. The round table drives the query, with an inner join to the event table
 * and left joins to the SYUMOKU and SYUBETU masters. CombineEvents.ExecuteSQL_SEL1501 runs the
 * evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 日 (HIDUKE) のラウンドと、その競技・種目・人数・状態 (競技合体編集の一覧)
    /// </summary>
    public class SQL_SEL1501 : QueryEvaluator<SQL_SEL1501Parameters, SQL_SEL1501Unit>
    {
        public SQL_SEL1501()
        {
        }

        public SQL_SEL1501(SQL_SEL1501Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // COUNT is a correlated subquery counting the lanes that hold a competitor in the
                // same meet, event, sub-event and round. A round with 8 lanes, 6 of them filled,
                // reports 6, and a round with no lanes reports 0. coalesce turns null GATTAIFLG,
                // SEIBETUNO and both PRINTNO values into 0, which also covers rows with no
                // matching master row under the left joins. Rows sort by KAISI, then event,
                // sub-event and round.
                return "select R.TAIKAINO, R.KYOGINO, R.SUBNO, R.ROUNDNO, K.KYOGIMEI, K.KYOGIKANA, K.KYOGISEISIKI, R.KUMISUU,"
                    + " (select count(*) from TBL_LANE L where L.TAIKAINO = R.TAIKAINO and L.KYOGINO = R.KYOGINO and L.SUBNO = R.SUBNO and L.ROUNDNO = R.ROUNDNO"
                    + " and L.KYOGISYANO is not null) as COUNT, R.HOST, R.KUMIWAKEFLG, M.SYUMOKUKUBUN, M.SYUMOKUMEI, M.SYUMOKUKANA,"
                    + " coalesce(K.GATTAIFLG, 0) as GATTAIFLG, coalesce(K.SEIBETUNO, 0) as SEIBETUNO, coalesce(B.PRINTNO, 0) as PRINTNO_SYUBETU,"
                    + " coalesce(M.PRINTNO, 0) as PRINTNO_SYUMOKU, R.ROUNDMEI, R.KAISI, R.SYOSYU, R.BASYO, R.KAISILANE"
                    + " from TBL_ROUND R"
                    + " join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO"
                    + " where R.TAIKAINO = @TAIKAINO and R.HIDUKE = @HIDUKE"
                    + " order by R.KAISI, R.KYOGINO, R.SUBNO, R.ROUNDNO";
            }
        }
    }

    /// <summary>
    /// HIDUKE is passed as a string and compared with R.HIDUKE by equality.
    /// </summary>
    public class SQL_SEL1501Parameters
    {
        public int TAIKAINO { get; set; }
        public string HIDUKE { get; set; }
    }

    /// <summary>
    /// PRINTNO_SYUBETU and PRINTNO_SYUMOKU are the PRINTNO columns of the SYUBETU and SYUMOKU
    /// masters, given separate aliases because both masters have a PRINTNO.
    /// </summary>
    public class SQL_SEL1501Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIKANA { get; set; }
        public string KYOGISEISIKI { get; set; }
        public int KUMISUU { get; set; }
        public int COUNT { get; set; }
        public string HOST { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public string SYUMOKUMEI { get; set; }
        public string SYUMOKUKANA { get; set; }
        public int GATTAIFLG { get; set; }
        public int SEIBETUNO { get; set; }
        public int PRINTNO_SYUBETU { get; set; }
        public int PRINTNO_SYUMOKU { get; set; }
        public string ROUNDMEI { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public int KAISILANE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Wraps the optional parameters in a new SQL_SEL1501 and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL1501 ExecuteSQL_SEL1501(SQL_SEL1501Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1501(parameters));
        }
    }
}
