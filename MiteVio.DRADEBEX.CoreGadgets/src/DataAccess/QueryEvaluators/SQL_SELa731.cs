/*
 * Lists the laps defined for one event type (SYUMOKUNO), in lap ID order, each with its lap master
 * name, kana and KUBUNFLG. The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目のラップ (混成の構成種目)
    /// </summary>
    public class SQL_SELa731 : QueryEvaluator<SQL_SELa731Parameters, SQL_SELa731Unit>
    {
        public SQL_SELa731()
        {
        }

        public SQL_SELa731(SQL_SELa731Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SL.ID is returned twice, as ID and as LAPID. The inner join drops any lap whose
                // LAPNO has no row in TBL_LAP_MASTER.
                return "select SL.LAPNO, SL.ID, SL.ID as LAPID, LM.LAPMEI, LM.LAPKANA, LM.KUBUNFLG "
                    + "from TBL_SYUMOKU_LAP SL join TBL_LAP_MASTER LM on LM.LAPNO = SL.LAPNO "
                    + "where SL.SYUMOKUNO = @SYUMOKUNO order by SL.ID";
            }
        }
    }

    public class SQL_SELa731Parameters
    {
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SELa731Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        /// <summary>
        /// Omitted parameters reach the evaluator as null.
        /// </summary>
        public static SQL_SELa731 ExecuteSQL_SELa731(SQL_SELa731Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa731(parameters));
        }
    }
}
