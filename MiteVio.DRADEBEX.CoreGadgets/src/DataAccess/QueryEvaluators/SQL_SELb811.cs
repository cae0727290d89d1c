/*
 * For one competition, lists each entrant's record for every component of the competition's event.
 * It keeps only components for which the entrant entered a competition of that component's event
 * and has a non-NULL KIROKU there. It filters the same derived table X that SQL_SELb810 left-joins
 * to competitors. PrintForCompetitionManagement.ExecuteSQL_SELb811 evaluates it.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の参加者の内訳種目ごとの資格記録 (本大会のその種目の参加記録があるものだけ) (帳票 C040402 の混成内訳シート)
    /// </summary>
    public class SQL_SELb811 : QueryEvaluator<SQL_SELb811Parameters, SQL_SELb811Unit>
    {
        public SQL_SELb811()
        {
        }

        public SQL_SELb811(SQL_SELb811Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The outer filter keeps entries in @KYOGINO. X.KIROKU is not null drops
                // components whose lateral lookup found no entry or found one with a NULL record.
                // Each record comes from the entrant's entry with the lowest KYOGINO among
                // competitions of that component's event. For example, component IDs 1 and 2 with
                // entrants 7 and 4 come out as (1,4), (1,7), (2,4), (2,7) when all have records.
                return "select X.SYUMOKUNO, X.KYOGISYANO, X.KIROKU, X.KIROKUFLG"
                    + " from (select S.TAIKAINO, S.KYOGISYANO, S.KYOGINO, K.KYOGIMEI, S.OPENFLG, C.ID, P.SYUMOKUNO, P.SYUMOKUMEI,"
                    + " P.SYUMOKUKUBUN, P.KIROKUKUBUN, E.KIROKU, E.KIROKUFLG"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
                    + " left join lateral (select E1.KIROKU, E1.KIROKUFLG from TBL_KYOGISYA_SANKAKYOGI E1"
                    + " join TBL_KYOGI K1 on K1.TAIKAINO = E1.TAIKAINO and K1.KYOGINO = E1.KYOGINO"
                    + " where E1.TAIKAINO = S.TAIKAINO and E1.KYOGISYANO = S.KYOGISYANO and K1.SYUMOKUNO = C.KONSEINO"
                    + " order by E1.KYOGINO limit 1) E on true) X"
                    + " where X.TAIKAINO = @TAIKAINO and X.KYOGINO = @KYOGINO and X.KIROKU is not null"
                    + " order by X.ID, X.KYOGISYANO";
            }
        }
    }

    public class SQL_SELb811Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELb811Unit
    {
        public int SYUMOKUNO { get; set; }
        /// <summary>
        /// Only this column ties the row to a competitor, so callers match it back to a list such
        /// as SQL_SELb810 returns.
        /// </summary>
        public int KYOGISYANO { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        public static SQL_SELb811 ExecuteSQL_SELb811(SQL_SELb811Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb811(parameters));
        }
    }
}
