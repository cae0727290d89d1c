/*
 * Returns the row for one competition, optionally narrowed to one component event. It gives the
 * display name, the event class to use, the competition's and the component's record classes, the
 * component count, and the component's position. PrintForProgramOrganization.ExecuteSQL_SELb809
 * evaluates it through DataAccessClient.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名、種目区分と記録区分 (混成競技の構成種目 SYUMOKUNO_SUB: 種目区分はその種目、UCHIWAKEKIROKUKUBUN はその記録区分、ID は何番目の種目か)
    /// </summary>
    public class SQL_SELb809 : QueryEvaluator<SQL_SELb809Parameters, SQL_SELb809Unit>
    {
        public SQL_SELb809()
        {
        }

        public SQL_SELb809(SQL_SELb809Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Two things switch to the component only when the competition's own SYUMOKUKUBUN
                // equals @SYUMOKUKUBUN_KON and @SYUMOKUNO_SUB exists in TBL_SYUMOKU_MASTER: the
                // name gains a space plus the component's SYUMOKUMEI, and SYUMOKUKUBUN becomes the
                // component's. For example, KYOGIMEI 'A' and component name 'B' give 'A B', and
                // otherwise just 'A'. UCHIWAKEKIROKUKUBUN takes the component's class whenever the
                // component is found, even if the class test fails. ID is NULL unless
                // @SYUMOKUNO_SUB is listed under this event in TBL_KONSEI_MASTER.
                return "select K.KYOGINO, K.KYOGIMEI || case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then ' ' || S.SYUMOKUMEI else '' end as KYOGIMEI,"
                    + " case when M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and S.SYUMOKUNO is not null then S.SYUMOKUKUBUN else M.SYUMOKUKUBUN end as SYUMOKUKUBUN,"
                    + " M.KIROKUKUBUN, coalesce(S.KIROKUKUBUN, M.KIROKUKUBUN) as UCHIWAKEKIROKUKUBUN,"
                    + " M.KONSEISYUMOKUSUU, KM.ID"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER S on S.SYUMOKUNO = @SYUMOKUNO_SUB"
                    + " left join TBL_KONSEI_MASTER KM on KM.SYUMOKUNO = K.SYUMOKUNO and KM.KONSEINO = @SYUMOKUNO_SUB"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELb809Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO_SUB { get; set; }
        /// <summary>
        /// This is compared with the competition's SYUMOKUKUBUN to decide whether the component
        /// columns replace the competition's own.
        /// </summary>
        public int SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELb809Unit
    {
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int UCHIWAKEKIROKUKUBUN { get; set; }
        public int KONSEISYUMOKUSUU { get; set; }
        public int ID { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        public static SQL_SELb809 ExecuteSQL_SELb809(SQL_SELb809Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb809(parameters));
        }
    }
}
