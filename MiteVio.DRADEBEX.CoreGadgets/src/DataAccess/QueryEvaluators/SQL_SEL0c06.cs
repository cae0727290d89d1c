using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果の備考 (EXTEND5)
    /// </summary>
    public class SQL_SEL0c06 : QueryEvaluator<SQL_SEL0c06Parameters, SQL_SEL0c06Unit>
    {
        public SQL_SEL0c06()
        {
        }

        public SQL_SEL0c06(SQL_SEL0c06Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filters on the whole lane key. A lane with no result row gives an empty list,
                // not a row with a null EXTEND5. Callers must handle both the empty list and a
                // null value.
                return "select EXTEND5 from TBL_RESULT where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO "
                    + "and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";
            }
        }
    }

    public class SQL_SEL0c06Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0c06Unit
    {
        public string EXTEND5 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c06 ExecuteSQL_SEL0c06(SQL_SEL0c06Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c06(parameters));
        }
    }
}
