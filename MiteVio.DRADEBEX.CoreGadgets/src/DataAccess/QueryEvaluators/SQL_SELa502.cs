/*
 * Reads the entry mark and its flag for one competitor in one event of a tournament, for the
 * roll-call printout. ExecuteSQL_SELa502 wraps the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の参加競技の記録 (資格記録) と測定区分
    /// </summary>
    public class SQL_SELa502 : QueryEvaluator<SQL_SELa502Parameters, SQL_SELa502Unit>
    {
        public SQL_SELa502()
        {
        }

        public SQL_SELa502(SQL_SELa502Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // No SUBNO is bound, so every sub number of the event reads the same rows. A
                // competitor who is not entered in the event gives no row.
                return "select KIROKU, KIROKUFLG from TBL_KYOGISYA_SANKAKYOGI"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_SELa502Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SELa502Unit
    {
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForRollCall
    {
        public static SQL_SELa502 ExecuteSQL_SELa502(SQL_SELa502Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa502(parameters));
        }
    }
}
