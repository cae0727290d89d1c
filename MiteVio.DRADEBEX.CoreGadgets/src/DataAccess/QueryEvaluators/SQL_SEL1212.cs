/*
 * Reads one row per filled lane of a combined event's sub-event, with the lane's SYUKKETU value,
 * the lane's result fields, and the entry's KIROKUFLG. Lanes drive the query, while results and
 * entries are left-joined, so lanes without them still appear. MixedTotal.ExecuteSQL_SEL1212
 * passes the built evaluator to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の構成種目 (SUBNO = SYUMOKUNO) の競技者ごとの結果 (KAZE = EXTEND1、TOKUTEN = EXTEND3、TOKUTENFLG = EXTEND4、KIROKUFLG は参加競技の測定区分)、結果のある行を先に
    /// </summary>
    public class SQL_SEL1212 : QueryEvaluator<SQL_SEL1212Parameters, SQL_SEL1212Unit>
    {
        public SQL_SEL1212()
        {
        }

        public SQL_SEL1212(SQL_SEL1212Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Lanes with no result row return null result columns. nullif turns an empty
                // EXTEND4 into null before the integer cast, because casting '' to integer fails.
                // KIROKUFLG is cast to varchar to fit the string property. The sort key "R.KIROKU
                // is null" is false for rows with a record, so those rows come first; within each
                // group later rounds come first, then heat and lane. For example, round 2 heat 1
                // with a record, round 1 heat 3 with a record, and round 2 heat 1 without a record
                // sort in that order.
                return "select L.KYOGISYANO, L.SYUKKETU, R.KIROKU, R.EXTEND1 as KAZE, cast(E.KIROKUFLG as varchar) as KIROKUFLG,"
                    + " R.EXTEND3 as TOKUTEN, cast(nullif(R.EXTEND4, '') as integer) as TOKUTENFLG, R.RCOMMENT"
                    + " from TBL_LANE L"
                    + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO"
                    + " and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SYUMOKUNO and L.KYOGISYANO is not null"
                    + " order by R.KIROKU is null, L.ROUNDNO desc, L.KUMINO, L.LANE";
            }
        }
    }

    public class SQL_SEL1212Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO { get; set; }
    }

    /// <summary>
    /// TOKUTEN maps EXTEND3 without conversion, so it stays a string. TOKUTENFLG is the integer
    /// produced by the cast.
    /// </summary>
    public class SQL_SEL1212Unit
    {
        public int KYOGISYANO { get; set; }
        public int SYUKKETU { get; set; }
        public decimal KIROKU { get; set; }
        public string KAZE { get; set; }
        public string KIROKUFLG { get; set; }
        public string TOKUTEN { get; set; }
        public int TOKUTENFLG { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        /// <summary>
        /// Wraps the optional parameters in a new SQL_SEL1212 and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL1212 ExecuteSQL_SEL1212(SQL_SEL1212Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1212(parameters));
        }
    }
}
