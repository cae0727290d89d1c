/*
 * Looks up one TBL_COMMENT_MASTER row by COMMENTNO and returns its COMMENTRYAKU, COMMENTMEI and
 * BUNRUI. Finals.ExecuteSQL_SEL0b1a builds the evaluator and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタのコメント (名前と分類)
    /// </summary>
    public class SQL_SEL0b1a : QueryEvaluator<SQL_SEL0b1aParameters, SQL_SEL0b1aUnit>
    {
        public SQL_SEL0b1a()
        {
        }

        public SQL_SEL0b1a(SQL_SEL0b1aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // COMMENTNO is selected back, so each row names the key it came from. A number
                // with no master row yields an empty result.
                return "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI from TBL_COMMENT_MASTER where COMMENTNO = @COMMENTNO";
            }
        }
    }

    public class SQL_SEL0b1aParameters
    {
        public int COMMENTNO { get; set; }
    }

    public class SQL_SEL0b1aUnit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public string BUNRUI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b1a ExecuteSQL_SEL0b1a(SQL_SEL0b1aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b1a(parameters));
        }
    }
}
