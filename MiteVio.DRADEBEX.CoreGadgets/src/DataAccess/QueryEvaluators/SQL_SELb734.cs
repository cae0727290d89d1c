/*
 * Declares an evaluator for one TAIKAINO, KYOGINO and SUBNO that reuses the lane-list SQL of
 * SQL_SELb729, English-first names included. It is run through
 * PrintForPrinting.ExecuteSQL_SELb734.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技のチーム一覧 (英語)
    /// </summary>
    public class SQL_SELb734 : QueryEvaluator<SQL_SELb734Parameters, SQL_SELb734Unit>
    {
        public SQL_SELb734()
        {
        }

        public SQL_SELb734(SQL_SELb734Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returns SQL_SELb729.Sql itself, so both evaluators send the same SQL: one row
                // per occupied lane, ordered by ROUNDNO, KUMINO and LANE.
                return SQL_SELb729.Sql;
            }
        }
    }

    public class SQL_SELb734Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb734Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb734 ExecuteSQL_SELb734(SQL_SELb734Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb734(parameters));
        }
    }
}
