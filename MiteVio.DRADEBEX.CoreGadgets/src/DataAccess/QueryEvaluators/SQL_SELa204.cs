/*
 * Reads ROUNDMEI, KUMISUU, TYAKUDORI, PLUS and TUKAKIROKU of the round named by tournament, event,
 * sub number and round number. ExecuteSQL_SELa204 wraps the parameters in the evaluator and
 * returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの名前、組数、着取り、プラス、通過記録
    /// </summary>
    public class SQL_SELa204 : QueryEvaluator<SQL_SELa204Parameters, SQL_SELa204Unit>
    {
        public SQL_SELa204()
        {
        }

        public SQL_SELa204(SQL_SELa204Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // TYAKUDORI and PLUS are not wrapped in coalesce here, unlike SQL_SELa202, so the
                // query does not turn a null into 0. With no order by, several matching rows would
                // come back in no set order.
                return "select ROUNDMEI, KUMISUU, TYAKUDORI, PLUS, TUKAKIROKU"
                    + " from TBL_ROUND where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO";
            }
        }
    }

    public class SQL_SELa204Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        /// <summary>
        /// One of the four keys, each filling the placeholder of the same name in the where clause.
        /// </summary>
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELa204Unit
    {
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public decimal TUKAKIROKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        public static SQL_SELa204 ExecuteSQL_SELa204(SQL_SELa204Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa204(parameters));
        }
    }
}
