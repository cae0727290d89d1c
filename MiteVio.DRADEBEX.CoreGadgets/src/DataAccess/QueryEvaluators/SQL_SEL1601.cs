/*
 * Looks up SYUMOKUNO, SYUBETUNO and SEIBETUNO for one KYOGINO of a TAIKAINO in TBL_KYOGI. It is
 * reached through Press.ExecuteSQL_SEL1601, which builds the evaluator and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目NO、種別NO、性別NO (プレスファイル名)
    /// </summary>
    public class SQL_SEL1601 : QueryEvaluator<SQL_SEL1601Parameters, SQL_SEL1601Unit>
    {
        public SQL_SEL1601()
        {
        }

        public SQL_SEL1601(SQL_SEL1601Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The query has no aggregate, so an unknown KYOGINO gives an empty result rather
                // than a row of zeros, and callers have to handle that case.
                return "select SYUMOKUNO, SYUBETUNO, SEIBETUNO from TBL_KYOGI where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL1601Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL1601Unit
    {
        public int SYUMOKUNO { get; set; }
        public int SYUBETUNO { get; set; }
        public int SEIBETUNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Press
    {
        /// <summary>
        /// The parameters default to null when omitted.
        /// </summary>
        public static SQL_SEL1601 ExecuteSQL_SEL1601(SQL_SEL1601Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1601(parameters));
        }
    }
}
