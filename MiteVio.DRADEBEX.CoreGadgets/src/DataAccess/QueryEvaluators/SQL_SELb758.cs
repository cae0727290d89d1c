/*
 * Builds the participant listing for one meet. One SQL text runs through QueryEvaluator, and each
 * row is read into SQL_SELb758Unit. The SQL unions individual entries (group 0) with relay teams
 * and their members (group 1). A lateral join then attaches at most one final or time-race lane to
 * each row. The text is held in the internal constant Sql, which SQL_SELb764 also returns, so the
 * two evaluators change together. CompetitionManagement.ExecuteSQL_SELb758 constructs the
 * evaluator and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の参加の一覧 (簡易データ入力用シートの競技者シート、A～AB 列の並び)。競技者の参加競技ごとに1行 (混成は競技と内訳種目ごと)、リレーはチームの行 (競技者名 = チーム名) とメンバーの行。性別は 男/女/混合、ラウンドは決勝 K・タイムレース T とその組・レーン、オープンは 〇。後ろの3列 (KIROKUKUBUN, SYUMOKUKUBUN, KIROKUFLG) は記録の表示用でシートには書かない (帳票 C040901)
    /// </summary>
    public class SQL_SELb758 : QueryEvaluator<SQL_SELb758Parameters, SQL_SELb758Unit>
    {
        public SQL_SELb758()
        {
        }

        public SQL_SELb758(SQL_SELb758Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The individual branch joins a second copy of TBL_KONSEI_MASTER that adds one row per
        /// event type, with a null component and ID 0. As a result, a combined event yields its own
        /// row plus one row per component: three components give four rows. The event row keeps
        /// KIROKU, while component rows get a null KIROKU. The team branch uses the same trick to
        /// add one team row beside the member rows. PS falls back to the team's own record, so the
        /// team row shows the team name as the competitor name.
        /// </summary>
        internal const string Sql = "select X.NUMBER, X.KYOGISYAMEI, X.KYOGISYAKANA, X.KYOGISYAMEI_E, X.SEIBETU, X.GAKUNEN, X.SEINEN, X.GAPPI, X.RIKUREN,"
            + " X.KOJINSYOZOKUTIMEI, X.COUNTRY, X.SYOZOKUNO1, X.SYOZOKUMEI, X.SYOZOKURYAKU, X.SYOZOKUKANA, X.SYOZOKUMEI_E, X.SYOZOKUTIMEI,"
            + " X.TEAMMEI, X.TEAMRYAKU, X.TEAMKANA, X.TEAMMEI_E, X.TEAMCOUNTRY, X.KYOGIMEI,"
            + " case L.ROUNDNO when 7 then 'T' when 6 then 'K' else '' end as ROUNDMEI,"
            + " coalesce(cast(L.KUMINO as varchar), '') as KUMINO, coalesce(cast(L.LANE as varchar), '') as LANE,"
            + " case when X.OPENFLG = 1 then '〇' else '' end as OPENFLG, cast(coalesce(X.KIROKU, 0) as varchar) as KIROKU,"
            + " X.KIROKUKUBUN, X.SYUMOKUKUBUN, X.KIROKUFLG"
            + " from (select 0 as GRP, KY.TAIKAINO, KY.KYOGISYANO as LANEKYOGISYANO, KY.KYOGISYANO as SORTNO, S.KYOGINO, coalesce(C.KONSEINO, 0) as SUBNO, coalesce(C.ID, 0) as SORTID,"
            + " coalesce(KY.NUMBER1, '') || coalesce(cast(KY.NUMBER2 as varchar), '') as NUMBER, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KX.KYOGISYAMEI_E,"
            + " case KY.SEIBETU when 1 then '男' when 2 then '女' when 3 then '混合' else '' end as SEIBETU, KY.GAKUNEN, KY.SEINEN, KY.GAPPI, KY.RIKUREN,"
            + " KY.KOJINSYOZOKUTIMEI, KX.COUNTRY, KY.SYOZOKUNO1, SZ.SYOZOKUMEI, SZ.SYOZOKURYAKU, SZ.SYOZOKUKANA, SX.SYOZOKUMEI_E, ST.SYOZOKUTIMEI,"
            + " '' as TEAMMEI, '' as TEAMRYAKU, '' as TEAMKANA, '' as TEAMMEI_E, '' as TEAMCOUNTRY,"
            + " case when P.SYUMOKUNO is null then K.KYOGIMEI else K.KYOGIMEI || ' ' || P.SYUMOKUMEI end as KYOGIMEI,"
            + " S.OPENFLG, case when P.SYUMOKUNO is null then S.KIROKU end as KIROKU,"
            + " coalesce(P.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN, coalesce(P.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SYUMOKUKUBUN, S.KIROKUFLG"
            + " from TBL_KYOGISYA KY"
            + " join TBL_KYOGISYA_SANKAKYOGI S on S.TAIKAINO = KY.TAIKAINO and S.KYOGISYANO = KY.KYOGISYANO"
            + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
            + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
            + " left join (select C1.SYUMOKUNO, C1.KONSEINO, C1.ID from TBL_KONSEI_MASTER C1"
            + " union all select distinct C2.SYUMOKUNO, null::integer, 0 from TBL_KONSEI_MASTER C2) C on C.SYUMOKUNO = K.SYUMOKUNO"
            + " left join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
            + " left join TBL_KYOGISYA_EX KX on KX.TAIKAINO = KY.TAIKAINO and KX.KYOGISYANO = KY.KYOGISYANO"
            + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
            + " left join TBL_SYOZOKU_EX SX on SX.TAIKAINO = SZ.TAIKAINO and SX.SYOZOKUNO = SZ.SYOZOKUNO"
            + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
            + " where KY.TAIKAINO = @TAIKAINO and coalesce(KY.KYOGISYAFLG, 0) = 0"
            + " union all"
            + " select 1, TM.TAIKAINO, case when MB.KYOGISYANO is null then TM.KYOGISYANO end, TM.KYOGISYANO, S.KYOGINO, 0, coalesce(T.ID, 0),"
            + " coalesce(PS.NUMBER1, '') || coalesce(cast(PS.NUMBER2 as varchar), ''), PS.KYOGISYAMEI, PS.KYOGISYAKANA, PX.KYOGISYAMEI_E,"
            + " case coalesce(PS.SEIBETU, K.SEIBETUNO) when 1 then '男' when 2 then '女' when 3 then '混合' else '' end, PS.GAKUNEN, PS.SEINEN, PS.GAPPI, PS.RIKUREN,"
            + " PS.KOJINSYOZOKUTIMEI, PX.COUNTRY, PS.SYOZOKUNO1, SZ.SYOZOKUMEI, SZ.SYOZOKURYAKU, SZ.SYOZOKUKANA, SX.SYOZOKUMEI_E, ST.SYOZOKUTIMEI,"
            + " TM.KYOGISYAMEI, TM.KYOGISYARYAKU, TM.KYOGISYAKANA, TX.KYOGISYAMEI_E, TX.COUNTRY, K.KYOGIMEI,"
            + " case when MB.KYOGISYANO is null then S.OPENFLG end, case when MB.KYOGISYANO is null then S.KIROKU end,"
            + " M.KIROKUKUBUN, M.SYUMOKUKUBUN, S.KIROKUFLG"
            + " from TBL_KYOGISYA TM"
            + " join TBL_KYOGISYA_SANKAKYOGI S on S.TAIKAINO = TM.TAIKAINO and S.KYOGISYANO = TM.KYOGISYANO"
            + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
            + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
            + " left join (select T1.TAIKAINO, T1.TEAMNO, T1.ID, T1.KYOGISYANO from TBL_TEAM T1"
            + " union all select distinct T2.TAIKAINO, T2.TEAMNO, 0, null::integer from TBL_TEAM T2) T on T.TAIKAINO = TM.TAIKAINO and T.TEAMNO = TM.KYOGISYANO"
            + " left join TBL_KYOGISYA MB on MB.TAIKAINO = T.TAIKAINO and MB.KYOGISYANO = T.KYOGISYANO"
            + " join TBL_KYOGISYA PS on PS.TAIKAINO = TM.TAIKAINO and PS.KYOGISYANO = coalesce(MB.KYOGISYANO, TM.KYOGISYANO)"
            + " left join TBL_KYOGISYA_EX PX on PX.TAIKAINO = PS.TAIKAINO and PX.KYOGISYANO = PS.KYOGISYANO"
            + " left join TBL_KYOGISYA_EX TX on TX.TAIKAINO = TM.TAIKAINO and TX.KYOGISYANO = TM.KYOGISYANO"
            + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = PS.TAIKAINO and SZ.SYOZOKUNO = PS.SYOZOKUNO1"
            + " left join TBL_SYOZOKU_EX SX on SX.TAIKAINO = SZ.TAIKAINO and SX.SYOZOKUNO = SZ.SYOZOKUNO"
            + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
            + " where TM.TAIKAINO = @TAIKAINO and TM.KYOGISYAFLG = 1) X"
            + " left join lateral (select L1.ROUNDNO, L1.KUMINO, L1.LANE from TBL_LANE L1"
            + " where L1.TAIKAINO = X.TAIKAINO and L1.KYOGINO = X.KYOGINO and L1.SUBNO = X.SUBNO and L1.KYOGISYANO = X.LANEKYOGISYANO and L1.ROUNDNO in (6, 7)"
            + " order by L1.ROUNDNO desc limit 1) L on true"
            + " order by X.GRP, X.SORTNO, X.KYOGINO, X.SORTID";

        /// <summary>
        /// The lateral lookup matches on LANEKYOGISYANO, which is null on member rows, so member
        /// rows never get a lane. From rounds 6 and 7 it keeps round 7 ('T') over round 6 ('K').
        /// Rows sort individuals first, then by competitor or team number, event and component ID.
        /// A team's row (SORTID 0) therefore precedes its members whenever their IDs are above 0.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELb758Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb758Unit
    {
        /// <summary>
        /// NUMBER1 and NUMBER2 joined as text, with nulls treated as empty strings; for example,
        /// NUMBER1 'A' and NUMBER2 12 give 'A12'.
        /// </summary>
        public string NUMBER { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYAMEI_E { get; set; }
        /// <summary>
        /// Text for codes 1, 2 and 3, and '' otherwise; on team-branch rows a null person value
        /// falls back to the event's SEIBETUNO.
        /// </summary>
        public string SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string GAPPI { get; set; }
        public string RIKUREN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string COUNTRY { get; set; }
        public int SYOZOKUNO1 { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKUMEI_E { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        /// <summary>
        /// Team fields are empty strings on individual rows, and carry the team's names on both
        /// team rows and member rows.
        /// </summary>
        public string TEAMMEI { get; set; }
        public string TEAMRYAKU { get; set; }
        public string TEAMKANA { get; set; }
        public string TEAMMEI_E { get; set; }
        public string TEAMCOUNTRY { get; set; }
        /// <summary>
        /// Event name, with a space and the component name appended on combined-event component
        /// rows; team-branch rows always carry the plain event name.
        /// </summary>
        public string KYOGIMEI { get; set; }
        /// <summary>
        /// 'T' for round 7, 'K' for round 6, and '' when no such lane row exists.
        /// </summary>
        public string ROUNDMEI { get; set; }
        /// <summary>
        /// Group and lane numbers as text, or '' when no lane row matched.
        /// </summary>
        public string KUMINO { get; set; }
        public string LANE { get; set; }
        /// <summary>
        /// '〇' when OPENFLG is 1; '' otherwise, including member rows, where the flag is null.
        /// </summary>
        public string OPENFLG { get; set; }
        /// <summary>
        /// Never null: a missing record, as on component rows and member rows, becomes '0'.
        /// </summary>
        public string KIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        /// <summary>
        /// Passes the parameters, null by default, to the evaluator's constructor and returns
        /// whatever DataAccessClient.Evaluate returns.
        /// </summary>
        public static SQL_SELb758 ExecuteSQL_SELb758(SQL_SELb758Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb758(parameters));
        }
    }
}
