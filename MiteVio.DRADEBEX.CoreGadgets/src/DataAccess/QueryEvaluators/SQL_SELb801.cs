/*
 * For one competitor's entry in one competition, expands the competition's event through
 * TBL_KONSEI_MASTER into its components. Each component row gets its SYUMOKUKUBUN and KIROKUKUBUN
 * from TBL_SYUMOKU_MASTER and the KIROKU and KIROKUFLG of the entry.
 * CompetitionManagement.ExecuteSQL_SELb801 evaluates it.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の構成種目 (SYUMOKUNO) ごとの、競技者の参加競技の記録と測定区分、種目の区分
    /// </summary>
    public class SQL_SELb801 : QueryEvaluator<SQL_SELb801Parameters, SQL_SELb801Unit>
    {
        public SQL_SELb801()
        {
        }

        public SQL_SELb801(SQL_SELb801Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KIROKU and KIROKUFLG come from the entry row for @KYOGINO itself, so every
                // component row of that entry repeats them. For example, an event with 3 component
                // rows gives 3 rows, each with its own KONSEINO as SYUMOKUNO and one shared
                // record. All joins are inner, so an event without component rows, or a component
                // missing from the master, yields nothing. Rows follow KM.ID.
                return "select KM.KONSEINO as SYUMOKUNO, PM.SYUMOKUKUBUN, PM.KIROKUKUBUN, E.KIROKU, E.KIROKUFLG"
                    + " from TBL_KYOGISYA_SANKAKYOGI E"
                    + " join TBL_KYOGI K on K.TAIKAINO = E.TAIKAINO and K.KYOGINO = E.KYOGINO"
                    + " join TBL_KONSEI_MASTER KM on KM.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_SYUMOKU_MASTER PM on PM.SYUMOKUNO = KM.KONSEINO"
                    + " where E.TAIKAINO = @TAIKAINO and E.KYOGINO = @KYOGINO and E.KYOGISYANO = @KYOGISYANO"
                    + " order by KM.ID";
            }
        }
    }

    public class SQL_SELb801Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SELb801Unit
    {
        public int SYUMOKUNO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SELb801 ExecuteSQL_SELb801(SQL_SELb801Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb801(parameters));
        }
    }
}
