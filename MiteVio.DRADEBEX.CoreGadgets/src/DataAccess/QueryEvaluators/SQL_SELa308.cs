/*
 * Reads every round of one event and sub number in a tournament, in round order, with each round's
 * starting lane, lane count and heat count. The evaluator holds the SQL and the bound parameters.
 * ExecuteSQL_SELa308 builds it from the caller's parameters, hands it to DataAccessClient.Evaluate
 * and returns that result.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、SUBNO) のラウンドのレーン情報と組数、最初のラウンド
    /// </summary>
    public class SQL_SELa308 : QueryEvaluator<SQL_SELa308Parameters, SQL_SELa308Unit>
    {
        public SQL_SELa308()
        {
        }

        public SQL_SELa308(SQL_SELa308Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The window min(ROUNDNO) over () spans every row left after the where clause, so
                // each row carries the lowest round number of the event. Example: rounds 2, 3 and
                // 4 all come back with FIRSTROUNDNO 2. No matching round gives no rows.
                return "select ROUNDNO, KAISILANE, LANESUU, KUMISUU, min(ROUNDNO) over () as FIRSTROUNDNO from TBL_ROUND"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO"
                    + " order by ROUNDNO";
            }
        }
    }

    public class SQL_SELa308Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa308Unit
    {
        public int ROUNDNO { get; set; }
        public int KAISILANE { get; set; }
        public int LANESUU { get; set; }
        public int KUMISUU { get; set; }
        public int FIRSTROUNDNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        public static SQL_SELa308 ExecuteSQL_SELa308(SQL_SELa308Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa308(parameters));
        }
    }
}
