/*
 * Lists the TBL_ORDER entries of one TAIKAINO, KYOGINO and SUBNO with each entry's KYOGISYAMEI,
 * GAKUNEN and SEINEN, through ExecuteSQL_SELa721 and DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の全ラウンドのチームの走順
    /// </summary>
    public class SQL_SELa721 : QueryEvaluator<SQL_SELa721Parameters, SQL_SELa721Unit>
    {
        public SQL_SELa721()
        {
        }

        public SQL_SELa721(SQL_SELa721Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The join to TBL_KYOGISYA is inner, so an order entry whose KYOGISYANO has no
                // athlete row is left out rather than returned with null names. Sorting by
                // ROUNDNO, KUMINO and LANE, then SOUJUN, keeps each lane's entries together in
                // SOUJUN order.
                return "select O.ROUNDNO, O.KUMINO, O.LANE, O.SOUJUN, O.KYOGISYANO, S.KYOGISYAMEI, S.GAKUNEN, S.SEINEN"
                    + " from TBL_ORDER O join TBL_KYOGISYA S on S.TAIKAINO = O.TAIKAINO and S.KYOGISYANO = O.KYOGISYANO"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO"
                    + " order by O.ROUNDNO, O.KUMINO, O.LANE, O.SOUJUN";
            }
        }
    }

    public class SQL_SELa721Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    /// <summary>
    /// Each property takes the selected column of the same name.
    /// </summary>
    public class SQL_SELa721Unit
    {
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa721 ExecuteSQL_SELa721(SQL_SELa721Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa721(parameters));
        }
    }
}
