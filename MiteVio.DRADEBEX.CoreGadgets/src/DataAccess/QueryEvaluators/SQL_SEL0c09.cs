/*
 * Reads SINPAN_KONSEI of the TBL_TAIKAI row for one TAIKAINO and echoes TAIKAINO back.
 * Printing.ExecuteSQL_SEL0c09 builds the evaluator and hands it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の混成競技の審判長
    /// </summary>
    public class SQL_SEL0c09 : QueryEvaluator<SQL_SEL0c09Parameters, SQL_SEL0c09Unit>
    {
        public SQL_SEL0c09()
        {
        }

        public SQL_SEL0c09(SQL_SEL0c09Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // An unknown TAIKAINO yields no row. SINPAN_KONSEI is not coalesced, so it comes
                // back as stored, null included.
                return "select TAIKAINO, SINPAN_KONSEI from TBL_TAIKAI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SEL0c09Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0c09Unit
    {
        public int TAIKAINO { get; set; }
        public string SINPAN_KONSEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c09 ExecuteSQL_SEL0c09(SQL_SEL0c09Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c09(parameters));
        }
    }
}
