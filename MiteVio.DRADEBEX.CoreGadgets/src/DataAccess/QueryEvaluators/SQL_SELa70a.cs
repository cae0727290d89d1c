/*
 * Fetches, for one KYOGINO of one TAIKAINO, the SYUMOKUKUBUN from SYUMOKU_MASTER and the
 * SINPAN_KONSEI from TBL_TAIKAI. SQL_SELa70aParameters holds the values for @TAIKAINO and
 * @KYOGINO, and PrintForPrinting.ExecuteSQL_SELa70a builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目区分と、大会の混成の審判長
    /// </summary>
    public class SQL_SELa70a : QueryEvaluator<SQL_SELa70aParameters, SQL_SELa70aUnit>
    {
        public SQL_SELa70a()
        {
        }

        public SQL_SELa70a(SQL_SELa70aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join gives no row when the KYOGI's SYUMOKUNO has no master row; the
                // left join keeps the row, with a null SINPAN_KONSEI, when TBL_TAIKAI has no
                // match.
                return "select K.KYOGINO, M.SYUMOKUKUBUN, T.SINPAN_KONSEI"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_TAIKAI T on T.TAIKAINO = K.TAIKAINO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELa70aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa70aUnit
    {
        public int KYOGINO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public string SINPAN_KONSEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa70a ExecuteSQL_SELa70a(SQL_SELa70aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa70a(parameters));
        }
    }
}
