/*
 * Copies rows of TBL_KYOGISYA_SANKAKYOGI from KYOGINO to GATTAINO within the same TAIKAINO,
 * keeping KYOGISYANO, KIROKU, KIROKUFLG and OPENFLG. CombineEvents.ExecuteSQL_INS1501 runs it and
 * returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の参加競技 (KYOGINO) を合体競技 (GATTAINO) に写す
    /// </summary>
    public class SQL_INS1501 : QueryEvaluator<SQL_INS1501Parameters, SQL_INS1501Unit>
    {
        public SQL_INS1501()
        {
        }

        public SQL_INS1501(SQL_INS1501Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The insert-select writes one row for each source row matching all three
                // conditions. With KYOGINO 3 and GATTAINO 90, a matching (TAIKAINO, 3, KYOGISYANO)
                // row gains a copy under 90. If no row matches, nothing is inserted.
                return "insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG)"
                    + " select TAIKAINO, @GATTAINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG from TBL_KYOGISYA_SANKAKYOGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_INS1501Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        public int GATTAINO { get; set; }
    }

    public class SQL_INS1501Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_INS1501(SQL_INS1501Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS1501(parameters)).AffectedRows;
        }
    }
}
