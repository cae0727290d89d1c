/*
 * Returns the TBL_KYOGISYA_SANKAKYOGI rows of one competitor in one tournament, ordered by
 * ascending KYOGINO. Each row carries the entry record and its OPENFLG and KIROKUFLG values. Both
 * parameter properties are equality filters, so a KYOGISYANO with no entries yields no rows.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の参加競技
    /// </summary>
    public class SQL_SELf10e : QueryEvaluator<SQL_SELf10eParameters, SQL_SELf10eUnit>
    {
        public SQL_SELf10e()
        {
        }

        public SQL_SELf10e(SQL_SELf10eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGINO, KIROKU, OPENFLG, KIROKUFLG from TBL_KYOGISYA_SANKAKYOGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGISYANO = @KYOGISYANO order by KYOGINO";
            }
        }
    }

    public class SQL_SELf10eParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SELf10eUnit
    {
        public int KYOGINO { get; set; }
        public decimal KIROKU { get; set; }
        public int OPENFLG { get; set; }
        public int KIROKUFLG { get; set; }
    }
}
