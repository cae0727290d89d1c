/*
 * Lists the runners entered for one lane of one heat in running order (SOUJUN). Each row gives the
 * competitor number, NUMBER1, NUMBER2, name, kana, GAKUNEN and SEINEN. The wrapper below runs the
 * query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンのチームの走者 (走順)
    /// </summary>
    public class SQL_SELa746 : QueryEvaluator<SQL_SELa746Parameters, SQL_SELa746Unit>
    {
        public SQL_SELa746()
        {
        }

        public SQL_SELa746(SQL_SELa746Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join to TBL_KYOGISYA drops any order row whose competitor number has
                // no competitor in the same meet. A lane with no order rows yields nothing. For
                // example, SOUJUN 1 to 4 give four rows in that order.
                return "select O.SOUJUN, M.KYOGISYANO, M.NUMBER1, M.NUMBER2, M.KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN "
                    + "from TBL_ORDER O join TBL_KYOGISYA M on M.TAIKAINO = O.TAIKAINO and M.KYOGISYANO = O.KYOGISYANO "
                    + "where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO and O.ROUNDNO = @ROUNDNO "
                    + "and O.KUMINO = @KUMINO and O.LANE = @LANE order by O.SOUJUN";
            }
        }
    }

    /// <summary>
    /// All six keys together fix one lane, and each property has the same name as a placeholder in
    /// the query.
    /// </summary>
    public class SQL_SELa746Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa746Unit
    {
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        /// <summary>
        /// Omitted parameters go to the evaluator as null.
        /// </summary>
        public static SQL_SELa746 ExecuteSQL_SELa746(SQL_SELa746Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa746(parameters));
        }
    }
}
