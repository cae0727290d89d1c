/*
 * Lists every member of the team entered in one lane, for the given meet keys, heat and lane, by
 * matching TBL_LANE.KYOGISYANO to TBL_TEAM.TEAMNO. For each member it adds the leg that member
 * ran, taken from TBL_ORDER for the same round, heat and lane. Members with no order row still
 * appear through the left join, with SOUJUN 0 and SANKAFLG 1. Printing.ExecuteSQL_SEL0c0d passes
 * the parameters to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンのチームの登録走者とそのラウンドの走順
    /// </summary>
    public class SQL_SEL0c0d : QueryEvaluator<SQL_SEL0c0dParameters, SQL_SEL0c0dUnit>
    {
        public SQL_SEL0c0d()
        {
        }

        public SQL_SEL0c0d(SQL_SEL0c0dParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Runners come first, sorted by SOUJUN, and non-runners follow because their null SOUJUN
        /// is placed last. T.ID orders the non-runners and breaks any ties. Example: members A (leg
        /// 2), B (no order row) and C (leg 1) come back as C, A, B.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                // SANKAFLG 0 = the member ran a leg (SOUJUN) in that round: the start list shows those who do
                // not run now as reserves with that leg; 1 = registered but did not run.
                return "select T.ID, coalesce(O.SOUJUN, 0) as SOUJUN, case when O.SOUJUN is null then 1 else 0 end as SANKAFLG, "
                    + "M.KYOGISYANO, M.NUMBER1, M.NUMBER2, M.KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN "
                    + "from TBL_LANE L join TBL_TEAM T on T.TAIKAINO = L.TAIKAINO and T.TEAMNO = L.KYOGISYANO "
                    + "join TBL_KYOGISYA M on M.TAIKAINO = T.TAIKAINO and M.KYOGISYANO = T.KYOGISYANO "
                    + "left join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.SUBNO = L.SUBNO and O.ROUNDNO = L.ROUNDNO "
                    + "and O.KUMINO = L.KUMINO and O.LANE = L.LANE and O.KYOGISYANO = T.KYOGISYANO "
                    + "where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO "
                    + "and L.KUMINO = @KUMINO and L.LANE = @LANE "
                    + "order by O.SOUJUN nulls last, T.ID";
            }
        }
    }

    public class SQL_SEL0c0dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL0c0dUnit
    {
        /// <summary>
        /// This is 0 when the member has no order row. Check SANKAFLG to tell that case apart from
        /// a 0 stored in TBL_ORDER.
        /// </summary>
        public int SOUJUN { get; set; }
        public int SANKAFLG { get; set; }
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
    public static partial class Printing
    {
        public static SQL_SEL0c0d ExecuteSQL_SEL0c0d(SQL_SEL0c0dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c0d(parameters));
        }
    }
}
