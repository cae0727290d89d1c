/*
 * Lists the heats of one round of one sub-event with their HOST, KINOUFLG, KYOGIFLG and
 * ROLLCALLFLG values. From the lap results it adds the largest HOST and HOST2 values per heat.
 * Each heat row gets two correlated subqueries over TBL_RESULT_LAP keyed on the same five columns.
 * CombineEvents.ExecuteSQL_SEL150b runs the query via DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組の状態と、組・ラップを入力中の端末
    /// </summary>
    public class SQL_SEL150b : QueryEvaluator<SQL_SEL150bParameters, SQL_SEL150bUnit>
    {
        public SQL_SEL150b()
        {
        }

        public SQL_SEL150b(SQL_SEL150bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // max over no rows is null, so a heat without lap rows returns null HOST_LAP and
                // HOST2_LAP. max ignores nulls and, for text, picks the value that sorts last, so
                // lap hosts 'X' and 'Y' in one heat yield 'Y'. Only one host per heat is reported,
                // even when lap rows carry different hosts.
                return "select K.KUMINO, K.HOST, K.KINOUFLG, K.KYOGIFLG, K.ROLLCALLFLG,"
                    + " (select max(L.HOST) from TBL_RESULT_LAP L where L.TAIKAINO = K.TAIKAINO and L.KYOGINO = K.KYOGINO and L.SUBNO = K.SUBNO"
                    + " and L.ROUNDNO = K.ROUNDNO and L.KUMINO = K.KUMINO) as HOST_LAP,"
                    + " (select max(L.HOST2) from TBL_RESULT_LAP L where L.TAIKAINO = K.TAIKAINO and L.KYOGINO = K.KYOGINO and L.SUBNO = K.SUBNO"
                    + " and L.ROUNDNO = K.ROUNDNO and L.KUMINO = K.KUMINO) as HOST2_LAP"
                    + " from TBL_KUMI K where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO and K.SUBNO = @SUBNO and K.ROUNDNO = @ROUNDNO"
                    + " order by K.KUMINO";
            }
        }
    }

    public class SQL_SEL150bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    /// <summary>
    /// HOST_LAP and HOST2_LAP hold the subquery results and are null for heats without lap rows.
    /// </summary>
    public class SQL_SEL150bUnit
    {
        public int KUMINO { get; set; }
        public string HOST { get; set; }
        public string HOST_LAP { get; set; }
        public string HOST2_LAP { get; set; }
        public int KINOUFLG { get; set; }
        public int KYOGIFLG { get; set; }
        public int ROLLCALLFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Wraps the optional parameters in a new SQL_SEL150b and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL150b ExecuteSQL_SEL150b(SQL_SEL150bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL150b(parameters));
        }
    }
}
