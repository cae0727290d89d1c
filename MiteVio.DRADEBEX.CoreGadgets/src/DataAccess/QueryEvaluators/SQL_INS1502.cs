/*
 * Creates a TBL_KYOGI row numbered GATTAINO by copying the row for KYOGINO in the same TAIKAINO.
 * The new row therefore shares SYUMOKUNO, SYUBETUNO, SEIBETUNO and the KIROKU columns with its
 * source. CombineEvents.ExecuteSQL_INS1502 runs it and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 合体競技 (GATTAINO) を、元の競技 (KYOGINO) の種目・種別・性別・記録と新しい名前で作る
    /// </summary>
    public class SQL_INS1502 : QueryEvaluator<SQL_INS1502Parameters, SQL_INS1502Unit>
    {
        public SQL_INS1502()
        {
        }

        public SQL_INS1502(SQL_INS1502Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The new KYOGINO (taken from @GATTAINO), KYOGIMEI, KYOGIKANA, KYOGISEISIKI and
                // GATTAIFLG come from parameters, and every other column is read from the source
                // row. If no row matches TAIKAINO and KYOGINO, nothing is inserted.
                return "insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI,"
                    + " KIROKUA, KIROKUB, KIROKUFLGA, KIROKUFLGB, GATTAIFLG)"
                    + " select TAIKAINO, @GATTAINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, @KYOGIMEI, @KYOGIKANA, @KYOGISEISIKI,"
                    + " KIROKUA, KIROKUB, KIROKUFLGA, KIROKUFLGB, @GATTAIFLG from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_INS1502Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int GATTAINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string KYOGIKANA { get; set; }
        public string KYOGISEISIKI { get; set; }
        public int GATTAIFLG { get; set; }
    }

    public class SQL_INS1502Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static int ExecuteSQL_INS1502(SQL_INS1502Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS1502(parameters)).AffectedRows;
        }
    }
}
