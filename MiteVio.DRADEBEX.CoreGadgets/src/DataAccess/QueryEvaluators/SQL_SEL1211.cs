/*
 * Reads one competitor's attempts in one round of one sub-event. It joins each attempt row to the
 * lane row with the same meet, event, sub-event, round, heat and lane to find whose attempts they
 * are. SQL_SEL1211Parameters carries the five bind values, and MixedTotal.ExecuteSQL_SEL1211 runs
 * the evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の構成種目 (SUBNO) のラウンド (ROUNDNO) の試技、試技の順 (KAZE = EXTEND1)
    /// </summary>
    public class SQL_SEL1211 : QueryEvaluator<SQL_SEL1211Parameters, SQL_SEL1211Unit>
    {
        public SQL_SEL1211()
        {
        }

        public SQL_SEL1211(SQL_SEL1211Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The competitor filter is applied to the joined lane row, so a competitor with no
                // lane in that round gets no rows. EXTEND1 is renamed KAZE to line up with the
                // Unit property. Attempts come back in SIGINO order, for example 1, 2, 3.
                return "select S.SIGINO, S.KIROKU, S.EXTEND1 as KAZE"
                    + " from TBL_RESSIGI S"
                    + " join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO"
                    + " and L.ROUNDNO = S.ROUNDNO and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.ROUNDNO = @ROUNDNO"
                    + " and L.KYOGISYANO = @KYOGISYANO"
                    + " order by S.SIGINO";
            }
        }
    }

    public class SQL_SEL1211Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    /// <summary>
    /// KAZE holds the attempt's EXTEND1 value under its alias.
    /// </summary>
    public class SQL_SEL1211Unit
    {
        public decimal KIROKU { get; set; }
        public string KAZE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        /// <summary>
        /// Wraps the optional parameters in a new SQL_SEL1211 and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL1211 ExecuteSQL_SEL1211(SQL_SEL1211Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1211(parameters));
        }
    }
}
