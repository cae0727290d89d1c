using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// タイムレースの組・レーンのチームの走者 (英語名つき)
    /// </summary>
    public class SQL_SELa747 : QueryEvaluator<SQL_SELa747Parameters, SQL_SELa747Unit>
    {
        public SQL_SELa747()
        {
        }

        public SQL_SELa747(SQL_SELa747Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The runners (in running order) of the team that ran in this heat and lane of the event's time race.
                return "select O.SOUJUN, M.KYOGISYANO, M.NUMBER1, M.NUMBER2, M.KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN, "
                    + "ME.KYOGISYAMEI_E "
                    + "from TBL_TIMERACE T "
                    + "join TBL_ORDER O on O.TAIKAINO = T.TAIKAINO and O.KYOGINO = T.KYOGINO and O.SUBNO = T.SUBNO and O.ROUNDNO = T.ROUNDNO "
                    + "and O.KUMINO = T.KUMINO and O.LANE = T.LANE "
                    + "join TBL_KYOGISYA M on M.TAIKAINO = O.TAIKAINO and M.KYOGISYANO = O.KYOGISYANO "
                    + "left join TBL_KYOGISYA_EX ME on ME.TAIKAINO = M.TAIKAINO and ME.KYOGISYANO = M.KYOGISYANO "
                    + "where T.TAIKAINO = @TAIKAINO and T.SYUKEINO = 0 and T.KYOGINO = @KYOGINO and T.KUMINO = @KUMINO and T.LANE = @LANE "
                    + "order by O.SOUJUN";
            }
        }
    }

    public class SQL_SELa747Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SELa747Unit
    {
        public int SOUJUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KYOGISYAMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa747 ExecuteSQL_SELa747(SQL_SELa747Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa747(parameters));
        }
    }
}
