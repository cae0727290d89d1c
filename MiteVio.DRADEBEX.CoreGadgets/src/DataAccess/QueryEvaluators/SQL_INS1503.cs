/*
 * Copies rows of TBL_KUMI for one TAIKAINO, KYOGINO, SUBNO and ROUNDNO into TBL_GATTAI under the
 * given GATTAINO. CombineEvents.ExecuteSQL_INS1503 runs it and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組を合体競技 (GATTAINO) の元として登録する
    /// </summary>
    public class SQL_INS1503 : QueryEvaluator<SQL_INS1503Parameters, SQL_INS1503Unit>
    {
        public SQL_INS1503()
        {
        }

        public SQL_INS1503(SQL_INS1503Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KUMINO is not filtered, so every KUMINO of that round is copied. A round with
                // three TBL_KUMI rows yields three TBL_GATTAI rows, each keeping its own KYOGINO,
                // SUBNO, ROUNDNO and KUMINO, and a round with no rows yields none.
                return "insert into TBL_GATTAI (TAIKAINO, GATTAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO)"
                    + " select TAIKAINO, @GATTAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO from TBL_KUMI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_INS1503Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int GATTAINO { get; set; }
    }

    public class SQL_INS1503Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_INS1503(SQL_INS1503Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS1503(parameters)).AffectedRows;
        }
    }
}
