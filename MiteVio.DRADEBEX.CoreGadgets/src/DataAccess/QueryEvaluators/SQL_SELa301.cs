/*
 * Reads the display name and the SYUMOKUKUBUN and KIROKUKUBUN of one event for the results
 * registration print. For a combined event, the part named by SYUMOKUNO_SUB supplies the kinds and
 * its SYUMOKUMEI is appended to the name.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名と種目区分・記録区分 (混成競技 SYUMOKUKUBUN_KON では内訳種目 SYUMOKUNO_SUB の区分と名称)
    /// </summary>
    public class SQL_SELa301 : QueryEvaluator<SQL_SELa301Parameters, SQL_SELa301Unit>
    {
        public SQL_SELa301()
        {
        }

        public SQL_SELa301(SQL_SELa301Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The parts of a combined event are rounds whose SUBNO is the part's SYUMOKUNO.
                return "select case when P.SYUMOKUNO is null then K.KYOGIMEI else K.KYOGIMEI || ' ' || P.SYUMOKUMEI end as KYOGIMEI,"
                    + " coalesce(P.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SYUMOKUKUBUN, coalesce(P.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER P on M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and P.SYUMOKUNO = @SYUMOKUNO_SUB"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELa301Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO_SUB { get; set; }
        /// <summary>
        /// Nullable. A null makes the equality test unknown, so no P row is joined.
        /// </summary>
        public int? SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELa301Unit
    {
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Builds, evaluates and returns a SQL_SELa301.
        /// </summary>
        public static SQL_SELa301 ExecuteSQL_SELa301(SQL_SELa301Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa301(parameters));
        }
    }
}
