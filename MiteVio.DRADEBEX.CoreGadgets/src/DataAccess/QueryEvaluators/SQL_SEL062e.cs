/*
 * Returns one row per lane of a group, ordered by lane. Each row has the competitor, affiliation,
 * the lane's TBL_RESULT values and the entry's OPENFLG. A correlated subquery adds the
 * competitor's best record from an earlier round. The competitor join is an inner join, so lanes
 * without a TBL_KYOGISYA row are left out. Result and entry data are left joins, so a lane without
 * a result still appears, with null result columns.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の各レーンの競技者と結果、前のラウンド (ROUNDNO_PRE) の記録 (投てき・長さの跳躍: SharedDataSchema.CM02300DataUnit)
    /// </summary>
    public class SQL_SEL062e : QueryEvaluator<SQL_SEL062eParameters, SQL_SEL062eUnit>
    {
        public SQL_SEL062e()
        {
        }

        public SQL_SEL062e(SQL_SEL062eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The subquery looks at every lane the same competitor held in round ROUNDNO_PRE
                // of the same KYOGINO and SUBNO, in any group, because KUMINO is not restricted.
                // It takes the largest positive KIROKU among them. Example: 54.10 in one group and
                // 55.20 in another gives PREKIROKU 55.20. Records of 0 or less are ignored. When
                // nothing qualifies, the subquery yields null. Unlike SQL_SEL061f, OPENFLG is not
                // coalesced here.
                return "select L.LANE, L.KYOGISYANO, K.NUMBER1, K.NUMBER2, K.KYOGISYAMEI, K.KYOGISYAKANA, K.KYOGISYARYAKU, S.SYOZOKUMEI,"
                    + " K.KOJINSYOZOKUTIMEI, K.GAKUNEN, K.SEINEN, R.KIROKU, R.JYUNI, R.PLUS, R.RCOMMENT,"
                    + " R.EXTEND1, R.EXTEND2, R.EXTEND3, R.EXTEND4, R.EXTEND5, L.SYUKKETU, E.OPENFLG,"
                    + " (select max(P.KIROKU) from TBL_LANE PL join TBL_RESULT P on P.TAIKAINO = PL.TAIKAINO and P.KYOGINO = PL.KYOGINO"
                    + " and P.SUBNO = PL.SUBNO and P.ROUNDNO = PL.ROUNDNO and P.KUMINO = PL.KUMINO and P.LANE = PL.LANE"
                    + " where PL.TAIKAINO = L.TAIKAINO and PL.KYOGINO = L.KYOGINO and PL.SUBNO = L.SUBNO and PL.ROUNDNO = @ROUNDNO_PRE"
                    + " and PL.KYOGISYANO = L.KYOGISYANO and P.KIROKU > 0) as PREKIROKU"
                    + " from TBL_LANE L"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO"
                    + " and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO"
                    + " and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU S on S.TAIKAINO = K.TAIKAINO and S.SYOZOKUNO = K.SYOZOKUNO1"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO"
                    + " and L.KUMINO = @KUMINO"
                    + " order by L.LANE";
            }
        }
    }

    public class SQL_SEL062eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// The round searched for PREKIROKU. It is compared only with the earlier round's ROUNDNO,
        /// not with the current round.
        /// </summary>
        public int ROUNDNO_PRE { get; set; }
    }

    public class SQL_SEL062eUnit
    {
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public int PLUS { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
        public int SYUKKETU { get; set; }
        public int OPENFLG { get; set; }
        public decimal PREKIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL062e from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL062e ExecuteSQL_SEL062e(SQL_SEL062eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL062e(parameters));
        }
    }
}
