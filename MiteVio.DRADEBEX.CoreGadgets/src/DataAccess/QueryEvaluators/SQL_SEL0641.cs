/*
 * Lists the KYOGINO and SUBNO pairs grouped under combined event GATTAINO, with each event's name,
 * ordered by KYOGINO, then SUBNO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 合体競技 (GATTAINO) にまとめた元の競技 (KYOGINO、SUBNO) とその競技名
    /// </summary>
    public class SQL_SEL0641 : QueryEvaluator<SQL_SEL0641Parameters, SQL_SEL0641Unit>
    {
        public SQL_SEL0641()
        {
        }

        public SQL_SEL0641(SQL_SEL0641Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join to TBL_KYOGI drops pairs whose event has no TBL_KYOGI row.
                // distinct leaves one row per KYOGINO, SUBNO and name, so the same KYOGINO still
                // appears once for each SUBNO.
                return "select distinct G.KYOGINO, G.SUBNO, K.KYOGIMEI"
                    + " from TBL_GATTAI G"
                    + " join TBL_KYOGI K on K.TAIKAINO = G.TAIKAINO and K.KYOGINO = G.KYOGINO"
                    + " where G.TAIKAINO = @TAIKAINO and G.GATTAINO = @GATTAINO"
                    + " order by G.KYOGINO, G.SUBNO";
            }
        }
    }

    public class SQL_SEL0641Parameters
    {
        public int TAIKAINO { get; set; }
        public int GATTAINO { get; set; }
    }

    public class SQL_SEL0641Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public string KYOGIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        /// <summary>
        /// Builds an SQL_SEL0641 from the parameters and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL0641 ExecuteSQL_SEL0641(SQL_SEL0641Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0641(parameters));
        }
    }
}
