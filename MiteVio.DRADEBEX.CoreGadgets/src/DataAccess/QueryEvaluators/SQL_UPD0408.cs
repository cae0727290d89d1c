/*
 * Sets SYUKKETU on TBL_LANE for one KYOGISYANO within a round. The update is exposed as
 * RollCall.ExecuteSQL_UPD0408, which returns the affected row count.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの競技者の出欠 (混成の後の内訳種目に欠場を写す)
    /// </summary>
    public class SQL_UPD0408 : QueryEvaluator<SQL_UPD0408Parameters, SQL_UPD0408Unit>
    {
        public SQL_UPD0408()
        {
        }

        public SQL_UPD0408(SQL_UPD0408Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Rows are found by KYOGISYANO, not by KUMINO and LANE, so a call updates every
                // TBL_LANE row of that KYOGISYANO in the round, whatever KUMINO it sits in. With
                // no such row, the count is 0.
                return "update TBL_LANE set SYUKKETU = @SYUKKETU"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_UPD0408Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KYOGISYANO { get; set; }
        public int SYUKKETU { get; set; }
    }

    public class SQL_UPD0408Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class RollCall
    {
        /// <summary>
        /// Passes the parameters to the evaluator and returns AffectedRows from Evaluate.
        /// </summary>
        public static int ExecuteSQL_UPD0408(SQL_UPD0408Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_UPD0408(parameters)).AffectedRows;
        }
    }
}
