/*
 * Returns one row per lane of a group, ordered by lane, with the competitor, affiliation,
 * affiliation region, the lane's result and the entry's OPENFLG. Every join here is a left join,
 * so each TBL_LANE row of the group is returned even when it has no competitor, result, entry or
 * affiliation row; in that case the missing columns come back null.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の各レーンの競技者と結果 (競技細目の一覧: SharedDataSchema.CM03000DataUnit)
    /// </summary>
    public class SQL_SEL0636 : QueryEvaluator<SQL_SEL0636Parameters, SQL_SEL0636Unit>
    {
        public SQL_SEL0636()
        {
        }

        public SQL_SEL0636(SQL_SEL0636Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_SEL062e, this query has no PLUS and no earlier-round record. It also
                // adds T.SYOZOKUTIMEI, reached through the affiliation row's SYOZOKUTINO. If S is
                // absent, T is absent too.
                return "select L.LANE, L.KYOGISYANO, K.NUMBER1, K.NUMBER2, K.SEINEN, K.GAKUNEN, K.KYOGISYAMEI, K.KYOGISYAKANA,"
                    + " K.KYOGISYARYAKU, S.SYOZOKUMEI, K.KOJINSYOZOKUTIMEI, T.SYOZOKUTIMEI, R.KIROKU, R.JYUNI,"
                    + " R.EXTEND1, R.EXTEND2, R.EXTEND3, R.EXTEND4, R.EXTEND5, R.RCOMMENT, L.SYUKKETU, E.OPENFLG"
                    + " from TBL_LANE L"
                    + " left join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO"
                    + " and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO"
                    + " and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU S on S.TAIKAINO = K.TAIKAINO and S.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = S.SYOZOKUTINO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO"
                    + " and L.KUMINO = @KUMINO"
                    + " order by L.LANE";
            }
        }
    }

    public class SQL_SEL0636Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SEL0636Unit
    {
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string SEINEN { get; set; }
        public string GAKUNEN { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        /// <summary>
        /// Taken from the region table through the affiliation. KOJINSYOZOKUTIMEI is read from the
        /// competitor row itself.
        /// </summary>
        public string SYOZOKUTIMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
        public string RCOMMENT { get; set; }
        public int SYUKKETU { get; set; }
        public int OPENFLG { get; set; }
    }
}
