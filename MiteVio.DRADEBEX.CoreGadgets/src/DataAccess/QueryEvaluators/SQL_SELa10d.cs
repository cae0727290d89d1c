/*
 * Lists the events one competitor entered in a meet, in event-number order, with each event's name
 * and its discipline's name, class and record type.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の参加競技、競技番号の順。SIKAKU_KIROKU / KIROKU_FLG は参加記録とその測定区分の別名 (帳票 C040601)
    /// </summary>
    public class SQL_SELa10d : QueryEvaluator<SQL_SELa10dParameters, SQL_SELa10dUnit>
    {
        public SQL_SELa10d()
        {
        }

        public SQL_SELa10d(SQL_SELa10dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KIROKU and KIROKUFLG are coalesced to 0, and the same expressions are selected
                // again under the second pair of names, so both pairs always carry equal values. A
                // null entry record gives 0 in both KIROKU and SIKAKU_KIROKU. ID is the literal 0
                // in every row. The event join is inner, so an entry without an event row is
                // dropped. The discipline join is left, so its columns may be null.
                return "select S.KYOGINO, K.KYOGIMEI, M.SYUMOKUMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN, coalesce(S.KIROKU, 0) as KIROKU, coalesce(S.KIROKUFLG, 0) as KIROKUFLG, S.OPENFLG,"
                    + " coalesce(S.KIROKU, 0) as SIKAKU_KIROKU, coalesce(S.KIROKUFLG, 0) as KIROKU_FLG, 0 as ID"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGISYANO = @KYOGISYANO"
                    + " order by S.KYOGINO";
            }
        }
    }

    public class SQL_SELa10dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    /// <summary>
    /// SIKAKU_KIROKU and KIROKU_FLG mirror KIROKU and KIROKUFLG row for row.
    /// </summary>
    public class SQL_SELa10dUnit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
        public decimal SIKAKU_KIROKU { get; set; }
        public int KIROKU_FLG { get; set; }
        public int ID { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa10d through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa10d ExecuteSQL_SELa10d(SQL_SELa10dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa10d(parameters));
        }
    }
}
