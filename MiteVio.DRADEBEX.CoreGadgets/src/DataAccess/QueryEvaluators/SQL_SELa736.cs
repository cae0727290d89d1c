/*
 * Looks up one competitor by number within a meet and returns that number with the competitor's
 * name and kana. The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// チームの名前とカナ
    /// </summary>
    public class SQL_SELa736 : QueryEvaluator<SQL_SELa736Parameters, SQL_SELa736Unit>
    {
        public SQL_SELa736()
        {
        }

        public SQL_SELa736(SQL_SELa736Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filters on TAIKAINO and KYOGISYANO only, so an unknown number yields no rows.
                return "select KYOGISYANO, KYOGISYAMEI, KYOGISYAKANA from TBL_KYOGISYA where TAIKAINO = @TAIKAINO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_SELa736Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    /// <summary>
    /// KYOGISYANO echoes the number that was asked for.
    /// </summary>
    public class SQL_SELa736Unit
    {
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        /// <summary>
        /// Omitted parameters reach the evaluator as null; the method returns what
        /// DataAccessClient.Evaluate gives back for it.
        /// </summary>
        public static SQL_SELa736 ExecuteSQL_SELa736(SQL_SELa736Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa736(parameters));
        }
    }
}
