/*
 * Returns the rows of SQL_SEL0b0d narrowed to one TBL_KYOGI SYUBETUNO: JYUNI 1 to 8 of ROUNDNO 6
 * and 7 with SUBNO 0 for one TAIKAINO, SEIBETUNO and SYUBETUNO, excluding rows whose KONSEIFLG is
 * nonzero. Each row carries the joined TBL_KYOGI, TBL_ROUND, TBL_KUMI, TBL_LANE, TBL_KYOGISYA and
 * TBL_SYOZOKU columns. Finals.ExecuteSQL_SEL0b12 wraps the parameters in a new evaluator for
 * DataAccessClient.Evaluate. Each row comes back as a SQL_SEL0b12Unit named after the column
 * aliases.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 決勝の1-8位 (性別 SEIBETUNO、種別 SYUBETUNO、混成を除く)、大会の競技順
    /// </summary>
    public class SQL_SEL0b12 : QueryEvaluator<SQL_SEL0b12Parameters, SQL_SEL0b12Unit>
    {
        public SQL_SEL0b12()
        {
        }

        public SQL_SEL0b12(SQL_SEL0b12Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // Rows sort by KYOGINO, then by a key that is 0 for ROUNDNO 7 and KUMINO otherwise,
            // then by JYUNI, KUMINO and LANE. Within one KYOGINO, ROUNDNO 7 comes first, merged
            // across KUMINO by JYUNI, so KUMINO 3 JYUNI 1 comes before KUMINO 1 JYUNI 2. ROUNDNO 6
            // rows with a positive KUMINO follow, one KUMINO after another, each sorted by JYUNI.
            // SYUBETUPRINTNO is returned but plays no part in the order.
            get
            {
                // All three parameters must match. The SYUBETUNO filter compares against
                // K.SYUBETUNO, so a SYUBETUNO that has no TBL_KYOGI row of that SEIBETUNO gives an
                // empty result. The inner joins drop a result that lacks its TBL_KYOGI,
                // TBL_SYUMOKU_MASTER, TBL_ROUND, TBL_LANE or TBL_KYOGISYA row, while the left
                // joins only blank fields. KUMIMEI, SYOZOKUTIMEI and RE_EXTEND1 stay NULL when
                // unmatched. RE_EXTEND1 casts only unsigned digits, so '5' gives 5 and '-5' gives
                // NULL.
                return "select K.KYOGINO, R.SUBNO, R.ROUNDNO, R.KUMINO, R.KUMINO as KUMINO2, R.LANE, L.KYOGISYANO,"
                    + " coalesce(K.KYOGIMEI, '') as KYOGIMEI, coalesce(M.SYUMOKUMEI, '') as SYUMOKUMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN,"
                    + " K.SYUBETUNO, coalesce(B.PRINTNO, 0) as SYUBETUPRINTNO, coalesce(D.HIDUKE, '') as HIDUKE, U.KUMIMEI,"
                    + " case when DX.EXTEND1 ~ '^[0-9]+$' then cast(DX.EXTEND1 as integer) end as RE_EXTEND1,"
                    + " coalesce(R.KIROKU, 0) as KIROKU, R.JYUNI, coalesce(R.RCOMMENT, '') as RCOMMENT, coalesce(R.EXTEND1, '') as EXTEND1, coalesce(R.EXTEND2, '') as EXTEND2,"
                    + " coalesce(Y.KYOGISYAMEI, '') as KYOGISYAMEI, coalesce(Y.GAKUNEN, '') as GAKUNEN, coalesce(Y.SEINEN, '') as SEINEN,"
                    + " coalesce(Y.KOJINSYOZOKUTIMEI, '') as KOJINSYOZOKUTIMEI, coalesce(Z.SYOZOKUMEI, '') as SYOZOKUMEI, T.SYOZOKUTIMEI"
                    + " from TBL_RESULT R"
                    + " join TBL_KYOGI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO"
                    + " join TBL_ROUND D on D.TAIKAINO = R.TAIKAINO and D.KYOGINO = R.KYOGINO and D.SUBNO = R.SUBNO and D.ROUNDNO = R.ROUNDNO"
                    + " left join TBL_ROUND_EX DX on DX.TAIKAINO = R.TAIKAINO and DX.KYOGINO = R.KYOGINO and DX.SUBNO = R.SUBNO and DX.ROUNDNO = R.ROUNDNO"
                    + " left join TBL_KUMI U on U.TAIKAINO = R.TAIKAINO and U.KYOGINO = R.KYOGINO and U.SUBNO = R.SUBNO and U.ROUNDNO = R.ROUNDNO and U.KUMINO = R.KUMINO"
                    + " join TBL_LANE L on L.TAIKAINO = R.TAIKAINO and L.KYOGINO = R.KYOGINO and L.SUBNO = R.SUBNO and L.ROUNDNO = R.ROUNDNO and L.KUMINO = R.KUMINO and L.LANE = R.LANE"
                    + " join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where R.TAIKAINO = @TAIKAINO and K.SEIBETUNO = @SEIBETUNO and R.SUBNO = 0 and R.ROUNDNO in (6, 7)"
                    + " and R.JYUNI between 1 and 8 and coalesce(M.KONSEIFLG, 0) = 0 and K.SYUBETUNO = @SYUBETUNO"
                    + " order by K.KYOGINO, case when R.ROUNDNO = 7 then 0 else R.KUMINO end, R.JYUNI, R.KUMINO, R.LANE";
            }
        }
    }

    public class SQL_SEL0b12Parameters
    {
        public int TAIKAINO { get; set; }
        public int SEIBETUNO { get; set; }
        /// <summary>
        /// This is compared with K.SYUBETUNO; if left unset, the int property sends 0.
        /// </summary>
        public int SYUBETUNO { get; set; }
    }

    public class SQL_SEL0b12Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// Holds the same value as KUMINO, because the query selects R.KUMINO twice.
        /// </summary>
        public int KUMINO2 { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int SYUBETUNO { get; set; }
        public int SYUBETUPRINTNO { get; set; }
        public string HIDUKE { get; set; }
        public string KUMIMEI { get; set; }
        public int RE_EXTEND1 { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b12 ExecuteSQL_SEL0b12(SQL_SEL0b12Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b12(parameters));
        }
    }
}
