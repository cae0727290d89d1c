/*
 * Builds the printed title and the event-type and record-type codes of one event. When the event
 * is of the combined type, it uses the name and codes of a component event. ExecuteSQL_SELa703
 * wraps the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技名と種目区分・記録区分 (混成は SYUMOKUNO_SUB の種目)
    /// </summary>
    public class SQL_SELa703 : QueryEvaluator<SQL_SELa703Parameters, SQL_SELa703Unit>
    {
        public SQL_SELa703()
        {
        }

        public SQL_SELa703(SQL_SELa703Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A part of a combined event (SUBNO = the part's SYUMOKUNO) is titled and measured as that part.
                return "select K.KYOGIMEI || coalesce(' ' || P.SYUMOKUMEI, '') as KYOGIMEI, "
                    + "coalesce(P.SYUMOKUKUBUN, M.SYUMOKUKUBUN) as SYUMOKUKUBUN, coalesce(P.KIROKUKUBUN, M.KIROKUKUBUN) as KIROKUKUBUN "
                    + "from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO "
                    + "left join TBL_SYUMOKU_MASTER P on M.SYUMOKUKUBUN = @SYUMOKUKUBUN_KON and P.SYUMOKUNO = @SYUMOKUNO_SUB "
                    + "where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELa703Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO_SUB { get; set; }
        public int SYUMOKUKUBUN_KON { get; set; }
    }

    public class SQL_SELa703Unit
    {
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa703 ExecuteSQL_SELa703(SQL_SELa703Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa703(parameters));
        }
    }
}
