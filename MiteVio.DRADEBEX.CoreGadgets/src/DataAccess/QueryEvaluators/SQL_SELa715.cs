/*
 * Reads the LAPNO, ID, KIROKU and SOKUTEI of every TBL_REKIDAI_LAP row of one REKIDAINO of one
 * TAIKAINO, in ID order and with no join. PrintForPrinting.ExecuteSQL_SELa715 builds the evaluator
 * and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 歴代記録のラップ
    /// </summary>
    public class SQL_SELa715 : QueryEvaluator<SQL_SELa715Parameters, SQL_SELa715Unit>
    {
        public SQL_SELa715()
        {
        }

        public SQL_SELa715(SQL_SELa715Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A REKIDAINO with no stored laps gives no rows. The sort is by ID, as in
                // SQL_SELa714's lap list.
                return "select LAPNO, ID, KIROKU, SOKUTEI from TBL_REKIDAI_LAP where TAIKAINO = @TAIKAINO and REKIDAINO = @REKIDAINO order by ID";
            }
        }
    }

    public class SQL_SELa715Parameters
    {
        public int TAIKAINO { get; set; }
        public int REKIDAINO { get; set; }
    }

    public class SQL_SELa715Unit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa715 ExecuteSQL_SELa715(SQL_SELa715Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa715(parameters));
        }
    }
}
