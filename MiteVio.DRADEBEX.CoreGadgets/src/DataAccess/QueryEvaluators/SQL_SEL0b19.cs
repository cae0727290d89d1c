/*
 * Collects the TBL_RESULT rows of one TAIKAINO whose RCOMMENT is neither null nor empty, with
 * their KYOGI, SYUMOKU, ROUND, KUMI, LANE, KYOGISYA and SYOZOKU data. Finals.ExecuteSQL_SEL0b19
 * wraps the parameters in a new evaluator and hands it to DataAccessClient.Evaluate.
 * SQL_SEL0b19Unit has one property for each selected column or alias, in select order.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の結果のうちコメント (RCOMMENT: コメントNO のカンマ区切り) のあるもの (新記録・タイ記録一覧。KAZE = EXTEND1、RNDE_EXTEND1 = ラウンドの組名の表示、KIROKUFLG は参加競技の測定区分)
    /// </summary>
    public class SQL_SEL0b19 : QueryEvaluator<SQL_SEL0b19Parameters, SQL_SEL0b19Unit>
    {
        public SQL_SEL0b19()
        {
        }

        public SQL_SEL0b19(SQL_SEL0b19Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner joins on TBL_KYOGI, TBL_SYUMOKU_MASTER, TBL_ROUND, TBL_LANE and
                // TBL_KYOGISYA drop a result row that has no match in any of them. The other
                // tables are left-joined, so their columns come back null when nothing matches.
                // KYOGISYANO comes from the lane row, and both TBL_KYOGISYA and
                // TBL_KYOGISYA_SANKAKYOGI are reached through it. The case cast runs only when
                // DX.EXTEND1 matches '^[0-9]+$': '12' gives 12, while '', '-3', '1a' or a missing
                // DX row give null, because the case has no else. KIROKUFLG is cast to varchar to
                // fit its string property.
                return "select R.KYOGINO, R.SUBNO, R.ROUNDNO, R.KUMINO, R.LANE, L.KYOGISYANO, K.KYOGIMEI, M.SYUMOKUMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN,"
                    + " K.SEIBETUNO, K.SYUBETUNO, B.SYUBETUMEI, D.ROUNDMEI, U.KUMIMEI,"
                    + " case when DX.EXTEND1 ~ '^[0-9]+$' then cast(DX.EXTEND1 as integer) end as RNDE_EXTEND1, D.HIDUKE,"
                    + " R.KIROKU, cast(E.KIROKUFLG as varchar) as KIROKUFLG, R.EXTEND1 as KAZE, R.JYUNI, R.RCOMMENT,"
                    + " Y.KYOGISYAMEI, Y.GAKUNEN, Y.SEINEN, Y.KYOGISYAFLG, Z.SYOZOKUMEI, T.SYOZOKUTIMEI"
                    + " from TBL_RESULT R"
                    + " join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO"
                    + " join TBL_ROUND D on D.TAIKAINO = R.TAIKAINO and D.KYOGINO = R.KYOGINO and D.SUBNO = R.SUBNO and D.ROUNDNO = R.ROUNDNO"
                    + " left join TBL_ROUND_EX DX on DX.TAIKAINO = R.TAIKAINO and DX.KYOGINO = R.KYOGINO and DX.SUBNO = R.SUBNO and DX.ROUNDNO = R.ROUNDNO"
                    + " left join TBL_KUMI U on U.TAIKAINO = R.TAIKAINO and U.KYOGINO = R.KYOGINO and U.SUBNO = R.SUBNO and U.ROUNDNO = R.ROUNDNO and U.KUMINO = R.KUMINO"
                    + " join TBL_LANE L on L.TAIKAINO = R.TAIKAINO and L.KYOGINO = R.KYOGINO and L.SUBNO = R.SUBNO and L.ROUNDNO = R.ROUNDNO and L.KUMINO = R.KUMINO and L.LANE = R.LANE"
                    + " join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where R.TAIKAINO = @TAIKAINO and coalesce(R.RCOMMENT, '') <> ''"
                    + " order by K.SEIBETUNO, K.SYUBETUNO, R.KYOGINO, R.SUBNO, R.ROUNDNO, R.KUMINO, R.JYUNI, R.LANE";
            }
        }
    }

    public class SQL_SEL0b19Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0b19Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int SEIBETUNO { get; set; }
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public string ROUNDMEI { get; set; }
        public string KUMIMEI { get; set; }
        public int RNDE_EXTEND1 { get; set; }
        public string HIDUKE { get; set; }
        public decimal KIROKU { get; set; }
        public string KIROKUFLG { get; set; }
        /// <summary>
        /// Holds R.EXTEND1 unchanged as text, the same source that the select aliases to KAZE.
        /// </summary>
        public string KAZE { get; set; }
        public int JYUNI { get; set; }
        public string RCOMMENT { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public int KYOGISYAFLG { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b19 ExecuteSQL_SEL0b19(SQL_SEL0b19Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b19(parameters));
        }
    }
}
