/*
 * For one lane of a group, lists each relay point whose ID is at most the LAPNO parameter. Each
 * row gives the passing time and the section start time, ordered by ID.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のレーンの中継所 (ID が LAPNO まで、ID の順) ごとの通過時刻と区間のスタートの時刻
    /// </summary>
    public class SQL_SEL063f : QueryEvaluator<SQL_SEL063fParameters, SQL_SEL063fUnit>
    {
        public SQL_SEL063f()
        {
        }

        public SQL_SEL063f(SQL_SEL063fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The LAPNO parameter is compared with C.ID, not with C.LAPNO; LAPNO 3 returns the
                // lap rows with ID 1, 2 and 3. The lane filter sits in the on clause, so a relay
                // point the lane has not passed still appears, with TUKATIME and STARTTIME both 0.
                return "select C.ID, coalesce(S.KIROKU, 0) as TUKATIME, coalesce(S.STARTTIME, 0) as STARTTIME"
                    + " from TBL_RESULT_LAP C"
                    + " left join TBL_RESSIGI S on S.TAIKAINO = C.TAIKAINO and S.KYOGINO = C.KYOGINO and S.SUBNO = C.SUBNO and S.ROUNDNO = C.ROUNDNO and S.KUMINO = C.KUMINO and S.LANE = @LANE and S.SIGINO = C.LAPNO"
                    + " where C.TAIKAINO = @TAIKAINO and C.KYOGINO = @KYOGINO and C.SUBNO = @SUBNO and C.ROUNDNO = @ROUNDNO and C.KUMINO = @KUMINO and C.ID <= @LAPNO"
                    + " order by C.ID";
            }
        }
    }

    public class SQL_SEL063fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        /// <summary>
        /// The upper bound on ID, inclusive.
        /// </summary>
        public int LAPNO { get; set; }
    }

    public class SQL_SEL063fUnit
    {
        public int ID { get; set; }
        public decimal TUKATIME { get; set; }
        public decimal STARTTIME { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL063f from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL063f ExecuteSQL_SEL063f(SQL_SEL063fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL063f(parameters));
        }
    }
}
