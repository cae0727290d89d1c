/*
 * Builds a schedule list for one TAIKAINO, KYOGINO and SUBNO. There is one row per TBL_ROUND row
 * with KUMINO 0, plus one row per TBL_KUMI row of that round. All rows are sorted by ROUNDNO and
 * then KUMINO. PrintForPrinting.ExecuteSQL_SELb713 builds the evaluator and runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// フィールド競技の日程 (ラウンドの行 KUMINO 0 に組数、続けてその組の行)
    /// </summary>
    public class SQL_SELb713 : QueryEvaluator<SQL_SELb713Parameters, SQL_SELb713Unit>
    {
        public SQL_SELb713()
        {
        }

        public SQL_SELb713(SQL_SELb713Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // The second branch is an inner join, so a round with no TBL_KUMI rows gives only its
            // KUMINO 0 row. Each heat row uses its own KAISI and falls back to the round's KAISI
            // when that is null. Example: round 1 with heats 1 and 2 yields (1,0), (1,1), (1,2).
            // union all keeps every row, and the order by applies to the combined result, so 0
            // sorts first only while real KUMINO values are above 0.
            get
            {
                // The round row comes first: the reader takes from it whether the round has several heats.
                return "select R.ROUNDNO, 0 as KUMINO, R.KUMISUU, R.ROUNDMEI, R.HIDUKE, R.KAISI "
                    + "from TBL_ROUND R where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SUBNO = @SUBNO "
                    + "union all "
                    + "select R.ROUNDNO, K.KUMINO, R.KUMISUU, R.ROUNDMEI, R.HIDUKE, coalesce(K.KAISI, R.KAISI) "
                    + "from TBL_ROUND R join TBL_KUMI K on K.TAIKAINO = R.TAIKAINO and K.KYOGINO = R.KYOGINO and K.SUBNO = R.SUBNO and K.ROUNDNO = R.ROUNDNO "
                    + "where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SUBNO = @SUBNO "
                    + "order by ROUNDNO, KUMINO";
            }
        }
    }

    /// <summary>
    /// All three values are used in both branches of the union; each is an int and is 0 when left
    /// unset.
    /// </summary>
    public class SQL_SELb713Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    /// <summary>
    /// KUMINO is 0 on round rows. KUMISUU, ROUNDMEI and HIDUKE repeat the round's values on every
    /// heat row.
    /// </summary>
    public class SQL_SELb713Unit
    {
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int KUMISUU { get; set; }
        public string ROUNDMEI { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb713 ExecuteSQL_SELb713(SQL_SELb713Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb713(parameters));
        }
    }
}
