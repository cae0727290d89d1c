/*
 * For one group and one section (LAPID), returns a row per team lane, ordered by lane. Each row
 * has the team, the runner assigned to that section in TBL_ORDER (SOUJUN equal to the section ID),
 * and the time to the previous relay point. It also gives the section's effective start time, the
 * rank at this relay point and the rank on this section alone. The section's lap row C and the
 * previous section's lap row PC supply LAPNO values. Those LAPNO values pick the current passage S
 * and the previous passage PS from TBL_RESSIGI.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 駅伝の組の区間 (LAPID: 区間の番号) のチームごとの走者、前の中継所までの記録、区間のスタート、中継所の通過順位と区間の順位
    /// </summary>
    public class SQL_SEL0630 : QueryEvaluator<SQL_SEL0630Parameters, SQL_SEL0630Unit>
    {
        public SQL_SEL0630()
        {
        }

        public SQL_SEL0630(SQL_SEL0630Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // STARTTIME is S.STARTTIME when it is non-zero, otherwise PS.KIROKU, otherwise the
                // group's U.STARTTIME. Example: U.STARTTIME 1000, PS.KIROKU 1500, S.STARTTIME 0
                // and S.KIROKU 2100 give STARTTIME 1500 and PREVIOUSRECORD 500. REALORDER then
                // ranks 2100 and SECTIONORDER ranks 2100 - 1500 = 600, each among positive
                // S.KIROKU only, smallest first. Ties share a rank. When no lap row has ID LAPID -
                // 1, PS is null, so PREVIOUSRECORD is 0 and STARTTIME falls back to U.STARTTIME.
                return "select L.KYOGISYANO as TEAMNO, K.KYOGISYAKANA as TEAMKANA, K.KYOGISYAMEI as TEAMNAME, A.KYOGISYAKANA as ATHLETEKANA, A.KYOGISYAMEI as ATHLETENAME,"
                    + " coalesce(Q.OPENFLG, 0) as OPENFLG, C.ID as SECTIONID, L.SYUKKETU as ATTENDANCE, L.LANE as LANENO, Z.SYOZOKUMEI as BELONGNAME,"
                    + " T.SYOZOKUTIMEI as BELONGINGGROUNDNAME, coalesce(PS.KIROKU - U.STARTTIME, 0) as PREVIOUSRECORD, coalesce(coalesce(nullif(S.STARTTIME, 0), PS.KIROKU, U.STARTTIME), 0) as STARTTIME, S.EXTEND1 as NOWCOMMENT,"
                    + " case when S.KIROKU > 0 then rank() over (partition by S.KIROKU > 0 order by S.KIROKU) else 0 end as REALORDER,"
                    + " case when S.KIROKU > 0 then rank() over (partition by S.KIROKU > 0 order by S.KIROKU - coalesce(nullif(S.STARTTIME, 0), PS.KIROKU, U.STARTTIME)) else 0 end as SECTIONORDER"
                    + " from TBL_LANE L"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI Q on Q.TAIKAINO = L.TAIKAINO and Q.KYOGINO = L.KYOGINO and Q.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " join TBL_KUMI U on U.TAIKAINO = L.TAIKAINO and U.KYOGINO = L.KYOGINO and U.SUBNO = L.SUBNO and U.ROUNDNO = L.ROUNDNO and U.KUMINO = L.KUMINO"
                    + " join TBL_RESULT_LAP C on C.TAIKAINO = L.TAIKAINO and C.KYOGINO = L.KYOGINO and C.SUBNO = L.SUBNO and C.ROUNDNO = L.ROUNDNO and C.KUMINO = L.KUMINO and C.ID = cast(@LAPID as integer)"
                    + " left join TBL_RESULT_LAP PC on PC.TAIKAINO = L.TAIKAINO and PC.KYOGINO = L.KYOGINO and PC.SUBNO = L.SUBNO and PC.ROUNDNO = L.ROUNDNO and PC.KUMINO = L.KUMINO and PC.ID = C.ID - 1"
                    + " left join TBL_RESSIGI S on S.TAIKAINO = L.TAIKAINO and S.KYOGINO = L.KYOGINO and S.SUBNO = L.SUBNO and S.ROUNDNO = L.ROUNDNO and S.KUMINO = L.KUMINO and S.LANE = L.LANE and S.SIGINO = C.LAPNO"
                    + " left join TBL_RESSIGI PS on PS.TAIKAINO = L.TAIKAINO and PS.KYOGINO = L.KYOGINO and PS.SUBNO = L.SUBNO and PS.ROUNDNO = L.ROUNDNO and PS.KUMINO = L.KUMINO and PS.LANE = L.LANE and PS.SIGINO = PC.LAPNO"
                    + " left join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.SUBNO = L.SUBNO and O.ROUNDNO = L.ROUNDNO and O.KUMINO = L.KUMINO and O.LANE = L.LANE and O.SOUJUN = C.ID"
                    + " left join TBL_KYOGISYA A on A.TAIKAINO = O.TAIKAINO and A.KYOGISYANO = O.KYOGISYANO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO"
                    + " order by L.LANE";
            }
        }
    }

    public class SQL_SEL0630Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// Held as a string and cast to integer in the SQL, so it has to contain integer text. No
        /// TBL_RESULT_LAP row with that ID for the group means the inner join returns no rows at
        /// all.
        /// </summary>
        public string LAPID { get; set; }
    }

    public class SQL_SEL0630Unit
    {
        public int TEAMNO { get; set; }
        public string TEAMKANA { get; set; }
        public string TEAMNAME { get; set; }
        public string ATHLETEKANA { get; set; }
        public string ATHLETENAME { get; set; }
        public int OPENFLG { get; set; }
        public int SECTIONID { get; set; }
        public int ATTENDANCE { get; set; }
        public int LANENO { get; set; }
        public string BELONGNAME { get; set; }
        public string BELONGINGGROUNDNAME { get; set; }
        /// <summary>
        /// Time from the group's start to the previous relay point. It is 0 when that point has no
        /// passage.
        /// </summary>
        public decimal PREVIOUSRECORD { get; set; }
        public decimal STARTTIME { get; set; }
        public string NOWCOMMENT { get; set; }
        public int REALORDER { get; set; }
        public int SECTIONORDER { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL0630 from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL0630 ExecuteSQL_SEL0630(SQL_SEL0630Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0630(parameters));
        }
    }
}
