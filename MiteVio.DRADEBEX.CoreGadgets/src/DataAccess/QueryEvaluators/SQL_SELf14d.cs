/*
 * Looks up one heat's KUMIMEI in TBL_KUMI by tournament, KYOGINO, SUBNO, ROUNDNO and KUMINO. It
 * also returns the EXTEND1 of the round's TBL_ROUND_EX row. Core.ExecuteSQL_SELf14d runs the query
 * in one call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の名前と、ラウンドで組名を使うか (TBL_ROUND_EX.EXTEND1 = '1') (CommonFunctions.GetKumiMei*)
    /// </summary>
    public class SQL_SELf14d : QueryEvaluator<SQL_SELf14dParameters, SQL_SELf14dUnit>
    {
        public SQL_SELf14d()
        {
        }

        public SQL_SELf14d(SQL_SELf14dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left join keeps the heat when the round has no TBL_ROUND_EX row, and EXTEND1
                // is then NULL. The extension row is matched on the four round columns only, not
                // KUMINO, so every heat of a round sees the same EXTEND1. If several TBL_ROUND_EX
                // rows match, the heat appears once per match, in no defined order.
                return "select K.KUMINO, K.KUMIMEI, E.EXTEND1"
                    + " from TBL_KUMI K left join TBL_ROUND_EX E on E.TAIKAINO = K.TAIKAINO and E.KYOGINO = K.KYOGINO"
                    + " and E.SUBNO = K.SUBNO and E.ROUNDNO = K.ROUNDNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO and K.SUBNO = @SUBNO and K.ROUNDNO = @ROUNDNO"
                    + " and K.KUMINO = @KUMINO";
            }
        }
    }

    public class SQL_SELf14dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SELf14dUnit
    {
        public int KUMINO { get; set; }
        public string KUMIMEI { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        public static SQL_SELf14d ExecuteSQL_SELf14d(SQL_SELf14dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf14d(parameters));
        }
    }
}
