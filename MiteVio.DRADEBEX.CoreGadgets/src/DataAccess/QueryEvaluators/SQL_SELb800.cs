/*
 * Lists the competitions that one KYOGISYANO entered in one TAIKAINO, each as KYOGINO with the
 * KYOGIMEI of the matching TBL_KYOGI row, in ascending KYOGINO. Printing.ExecuteSQL_SELb800 passes
 * the query to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の参加競技 (競技番号順)
    /// </summary>
    public class SQL_SELb800 : QueryEvaluator<SQL_SELb800Parameters, SQL_SELb800Unit>
    {
        public SQL_SELb800()
        {
        }

        public SQL_SELb800(SQL_SELb800Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops entries whose KYOGINO has no TBL_KYOGI row in the same
                // TAIKAINO. A competitor with no entries gives an empty result.
                return "select E.KYOGINO, K.KYOGIMEI"
                    + " from TBL_KYOGISYA_SANKAKYOGI E join TBL_KYOGI K on K.TAIKAINO = E.TAIKAINO and K.KYOGINO = E.KYOGINO"
                    + " where E.TAIKAINO = @TAIKAINO and E.KYOGISYANO = @KYOGISYANO"
                    + " order by E.KYOGINO";
            }
        }
    }

    public class SQL_SELb800Parameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// If this is left at the int default of 0, the query matches only entries of competitor
        /// number 0.
        /// </summary>
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SELb800Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SELb800 ExecuteSQL_SELb800(SQL_SELb800Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb800(parameters));
        }
    }
}
