/*
 * Ranks the entrants of one event. The inner query E builds one row per entrant, holding the open
 * flag, the record type and the record to rank by. The outer query turns that into RANKING with
 * rank(), and open entrants get a fixed value instead. Rows are returned by ranking and then
 * competitor number.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (SUBNO = 0) または混成の内訳種目 (SUBNO = 内訳の種目番号、本大会のその種目の参加記録) の参加者の参加記録による順位 (RANKING)。記録区分が秒・時分秒 (コード 1, 2, 5) なら記録の小さい順、ほかは大きい順、記録のない者はその後。オープン参加は帳票の「OP」の値 (記録あり 2147483644、なし 2147483646) (帳票 C040402/C040502)
    /// </summary>
    public class SQL_SELa111 : QueryEvaluator<SQL_SELa111Parameters, SQL_SELa111Unit>
    {
        public SQL_SELa111()
        {
        }

        public SQL_SELa111(SQL_SELa111Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All rows share one KIROKUKUBUN, because the discipline is taken from the same
                // event or from @SUBNO. Only one of the two CASE sort keys is therefore non-null.
                // If KIROKUKUBUN is null, both keys are null and every record ties. The boolean
                // keys sort false first, so non-open entrants come before open ones and open
                // entrants never push the others' ranks down. rank() gives ties the same number
                // and skips ahead: times 10.5, 10.5 and 10.7 rank 1, 1, 3. With a nonzero @SUBNO,
                // the record is taken from the entrant's lowest-numbered entry in an event of that
                // discipline, or null if there is none.
                return "select E.KYOGISYANO,"
                    + " case when E.OPENFLG <> 0 then case when coalesce(E.KIROKU, 0) > 0 then 2147483644 else 2147483646 end"
                    + " else rank() over (order by E.OPENFLG <> 0, coalesce(E.KIROKU, 0) <= 0,"
                    + " case when E.KIROKUKUBUN in (1, 2, 5) then E.KIROKU end, case when E.KIROKUKUBUN not in (1, 2, 5) then E.KIROKU end desc) end as RANKING"
                    + " from (select S.KYOGISYANO, coalesce(S.OPENFLG, 0) as OPENFLG, M.KIROKUKUBUN,"
                    + " case when @SUBNO = 0 then S.KIROKU else (select E1.KIROKU from TBL_KYOGISYA_SANKAKYOGI E1"
                    + " join TBL_KYOGI K1 on K1.TAIKAINO = E1.TAIKAINO and K1.KYOGINO = E1.KYOGINO"
                    + " where E1.TAIKAINO = S.TAIKAINO and E1.KYOGISYANO = S.KYOGISYANO and K1.SYUMOKUNO = @SUBNO"
                    + " order by E1.KYOGINO limit 1) end as KIROKU"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = case when @SUBNO = 0 then K.SYUMOKUNO else @SUBNO end"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO) E"
                    + " order by 2, 1";
            }
        }
    }

    /// <summary>
    /// SUBNO 0 ranks by the entry record of KYOGINO itself. Any other value is treated as a
    /// discipline number, as the SQL above uses it.
    /// </summary>
    public class SQL_SELa111Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    /// <summary>
    /// RANKING holds either the rank() result or the fixed value for open entrants.
    /// </summary>
    public class SQL_SELa111Unit
    {
        public int KYOGISYANO { get; set; }
        public int RANKING { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa111 through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa111 ExecuteSQL_SELa111(SQL_SELa111Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa111(parameters));
        }
    }
}
