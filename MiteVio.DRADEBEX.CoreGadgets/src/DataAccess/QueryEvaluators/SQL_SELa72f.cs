/*
 * Builds per-lane timing rows for one TAIKAINO, KYOGINO and SUBNO in two steps. The inner select X
 * joins each TBL_RESSIGI row to its lane, team, result, the TBL_ORDER runner and the lap for its
 * SIGINO, and adds the lane's previous KIROKU. The outer select then ranks the rows with an even
 * SIGINO. ExecuteSQL_SELa72f runs the query through DataAccessClient.Evaluate, and rows come
 * ordered by ROUNDNO, KUMINO, LANE and SIGINO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 駅伝のチームの区間の記録 (SIGINO 1 = スタート、2n = 中継所 n の到着、2n+1 = 中継所 n のスタート。SIGINO2 = 区間。KUKANKIROKU = 時刻、KUKANJUNI = 区間 n の記録 (到着 - スタート) の順位、TUKAKIROKUJUNI・TUKAJUNI = 中継所 n の到着の順位)
    /// </summary>
    public class SQL_SELa72f : QueryEvaluator<SQL_SELa72fParameters, SQL_SELa72fUnit>
    {
        public SQL_SELa72f()
        {
        }

        public SQL_SELa72f(SQL_SELa72fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SIGINO2 is (SIGINO + 1) / 2 in integer division, so SIGINO 1 and 2 give 1, and 3
                // and 4 give 2; the same value picks the TBL_ORDER row by SOUJUN and the lap by
                // SL.ID. MAEKIROKU is lag() over the lane's rows ordered by SIGINO. It holds the
                // KIROKU of the next lower SIGINO row present, for SIGINO 4 normally SIGINO 3, and
                // is null on the lane's first row. KUKANJUNI ranks KUKANKIROKU minus MAEKIROKU
                // among lanes at the same SIGINO: differences 600, 620 and 600 rank 1, 3 and 1. A
                // null difference sorts last in PostgreSQL. TUKAKIROKUJUNI and TUKAJUNI are the
                // same rank, by KUKANKIROKU. Rows with an odd SIGINO get null in all three,
                // because the case has no else.
                return "select X.*,"
                    + " case when X.SIGINO % 2 = 0 then rank() over (partition by X.ROUNDNO, X.KUMINO, X.SIGINO order by X.KUKANKIROKU - X.MAEKIROKU)::integer end as KUKANJUNI,"
                    + " case when X.SIGINO % 2 = 0 then rank() over (partition by X.ROUNDNO, X.KUMINO, X.SIGINO order by X.KUKANKIROKU)::integer end as TUKAKIROKUJUNI,"
                    + " case when X.SIGINO % 2 = 0 then rank() over (partition by X.ROUNDNO, X.KUMINO, X.SIGINO order by X.KUKANKIROKU)::integer end as TUKAJUNI"
                    + " from (select S.TAIKAINO, S.KYOGINO, S.SUBNO, S.ROUNDNO, S.KUMINO, S.LANE, L.SYUKKETU, coalesce(E.OPENFLG, 0) as OPENFLG,"
                    + " L.KYOGISYANO as TEAMNO, T.KYOGISYAMEI as TEAMMEI, D.JYUNI, D.KIROKU, D.RCOMMENT,"
                    + " S.SIGINO, (S.SIGINO + 1) / 2 as SIGINO2, S.KIROKU as KUKANKIROKU,"
                    + " lag(S.KIROKU) over (partition by S.ROUNDNO, S.KUMINO, S.LANE order by S.SIGINO) as MAEKIROKU, S.EXTEND1 as KUKANCOMMENT,"
                    + " O.SOUJUN, Y.KYOGISYANO, Y.KYOGISYAMEI, Y.KYOGISYAKANA, Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI as KYOGISYASYOZOKUMEI,"
                    + " SL.LAPNO, SL.ID, SL.ID as LAPID, LM.LAPMEI, LM.LAPKANA"
                    + " from TBL_RESSIGI S"
                    + " join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " left join TBL_KYOGISYA T on T.TAIKAINO = L.TAIKAINO and T.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " left join TBL_ORDER O on O.TAIKAINO = S.TAIKAINO and O.KYOGINO = S.KYOGINO and O.SUBNO = S.SUBNO and O.ROUNDNO = S.ROUNDNO and O.KUMINO = S.KUMINO and O.LANE = S.LANE and O.SOUJUN = (S.SIGINO + 1) / 2"
                    + " left join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = K.SYUMOKUNO and SL.ID = (S.SIGINO + 1) / 2"
                    + " left join TBL_LAP_MASTER LM on LM.LAPNO = SL.LAPNO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO) X"
                    + " order by X.ROUNDNO, X.KUMINO, X.LANE, X.SIGINO";
            }
        }
    }

    /// <summary>
    /// Each property fills the @ placeholder of the same name inside the inner select.
    /// </summary>
    public class SQL_SELa72fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa72fUnit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa72f ExecuteSQL_SELa72f(SQL_SELa72fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa72f(parameters));
        }
    }
}
