/*
 * Returns one row per lane of a group (TBL_LANE), ordered by lane. Each row has the competitor's
 * identity and affiliation, the passing record at checkpoint SIGINO and a passing rank computed
 * from it, and the record at the earlier checkpoint SIGINO_PRE. Both records come from TBL_RESSIGI
 * through two separate left joins, so a missing record never removes a lane. The join to
 * TBL_KYOGISYA is an inner join, however, so a lane whose KYOGISYANO has no competitor row is not
 * returned.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の関門 (SIGINO) の競技者ごとの通過記録と通過順位、前の関門 (SIGINO_PRE) の通過記録
    /// </summary>
    public class SQL_SEL061f : QueryEvaluator<SQL_SEL061fParameters, SQL_SEL061fUnit>
    {
        public SQL_SEL061f()
        {
        }

        public SQL_SEL061f(SQL_SEL061fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The rank window is partitioned by whether S.KIROKU > 0, so only positive records
                // are ranked against one another, smallest first. Ties share a rank and the next
                // rank is skipped: records 60.1, 60.1 and 61.0 rank 1, 1 and 3. A lane with no
                // record, or a record of 0 or less, gets TUKAJYUNI 0. TUKAKIROKU, PREKIROKU and
                // OPENFLG are coalesced to 0 when their joined row is absent.
                return "select L.KYOGISYANO, K.NUMBER1, K.NUMBER2, K.KYOGISYAKANA, K.KYOGISYAMEI, coalesce(Q.OPENFLG, 0) as OPENFLG,"
                    + " case when S.KIROKU > 0 then rank() over (partition by S.KIROKU > 0 order by S.KIROKU) else 0 end as TUKAJYUNI,"
                    + " coalesce(S.KIROKU, 0) as TUKAKIROKU, coalesce(P.KIROKU, 0) as PREKIROKU, L.SYUKKETU, L.LANE, Z.SYOZOKUMEI, T.SYOZOKUTIMEI, S.EXTEND1"
                    + " from TBL_LANE L"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI Q on Q.TAIKAINO = L.TAIKAINO and Q.KYOGINO = L.KYOGINO and Q.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " left join TBL_RESSIGI S on S.TAIKAINO = L.TAIKAINO and S.KYOGINO = L.KYOGINO and S.SUBNO = L.SUBNO and S.ROUNDNO = L.ROUNDNO and S.KUMINO = L.KUMINO and S.LANE = L.LANE and S.SIGINO = @SIGINO"
                    + " left join TBL_RESSIGI P on P.TAIKAINO = L.TAIKAINO and P.KYOGINO = L.KYOGINO and P.SUBNO = L.SUBNO and P.ROUNDNO = L.ROUNDNO and P.KUMINO = L.KUMINO and P.LANE = L.LANE and P.SIGINO = @SIGINO_PRE"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO"
                    + " order by L.LANE";
            }
        }
    }

    public class SQL_SEL061fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int SIGINO { get; set; }
        /// <summary>
        /// If no TBL_RESSIGI row has this SIGINO for a lane, that lane's PREKIROKU comes back as 0.
        /// </summary>
        public int SIGINO_PRE { get; set; }
    }

    public class SQL_SEL061fUnit
    {
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYAMEI { get; set; }
        public int OPENFLG { get; set; }
        public int TUKAJYUNI { get; set; }
        public decimal TUKAKIROKU { get; set; }
        public decimal PREKIROKU { get; set; }
        public int SYUKKETU { get; set; }
        public int LANE { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL061f from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL061f ExecuteSQL_SEL061f(SQL_SEL061fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL061f(parameters));
        }
    }
}
