/*
 * Lists the laps set up for one discipline (TBL_SYUMOKU_LAP), with each lap's name and, for one
 * group, its input state and input host from TBL_RESULT_LAP. Rows come out ordered by ID, then
 * LAPNO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目 (SYUMOKUNO) のラップ・区間と、組のラップの入力状態 (KYOGIFLG, KYOGIFLG2) と入力中の端末 (HOST, HOST2)。ラップ順 (ID)
    /// </summary>
    public class SQL_SEL061b : QueryEvaluator<SQL_SEL061bParameters, SQL_SEL061bUnit>
    {
        public SQL_SEL061b()
        {
        }

        public SQL_SEL061b(SQL_SEL061bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The group key sits in the on clause of the TBL_RESULT_LAP join, not in the where
                // clause. Because of that, a lap with no row for this group is still returned,
                // with null KYOGIFLG, KYOGIFLG2, HOST and HOST2. Moving those conditions into
                // where would drop such laps from the list.
                return "select S.LAPNO, P.LAPMEI, S.ID, L.KYOGIFLG, L.KYOGIFLG2, L.HOST, L.HOST2"
                    + " from TBL_SYUMOKU_LAP S"
                    + " left join TBL_LAP_MASTER P on P.LAPNO = S.LAPNO"
                    + " left join TBL_RESULT_LAP L on L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO"
                    + " and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO and L.LAPNO = S.LAPNO"
                    + " where S.SYUMOKUNO = @SYUMOKUNO"
                    + " order by S.ID, S.LAPNO";
            }
        }
    }

    public class SQL_SEL061bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// Chooses the lap set on its own. The query does not check that it belongs to the event
        /// given by KYOGINO.
        /// </summary>
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SEL061bUnit
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public int ID { get; set; }
        public int KYOGIFLG { get; set; }
        public int KYOGIFLG2 { get; set; }
        public string HOST { get; set; }
        public string HOST2 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL061b from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL061b ExecuteSQL_SEL061b(SQL_SEL061bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL061b(parameters));
        }
    }
}
