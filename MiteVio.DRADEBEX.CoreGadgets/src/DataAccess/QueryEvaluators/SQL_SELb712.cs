/*
 * Looks up one TBL_COMMENT_MASTER row by COMMENTNO, returning COMMENTNO, COMMENTRYAKU, COMMENTMEI,
 * BUNRUI and UTIWAKE. Printing.ExecuteSQL_SELb712 builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメント
    /// </summary>
    public class SQL_SELb712 : QueryEvaluator<SQL_SELb712Parameters, SQL_SELb712Unit>
    {
        public SQL_SELb712()
        {
        }

        public SQL_SELb712(SQL_SELb712Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Filters on COMMENTNO alone, so an unknown number yields no row.
                return "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE from TBL_COMMENT_MASTER where COMMENTNO = @COMMENTNO";
            }
        }
    }

    /// <summary>
    /// COMMENTNO is an int, so an instance left unset asks for comment 0.
    /// </summary>
    public class SQL_SELb712Parameters
    {
        public int COMMENTNO { get; set; }
    }

    /// <summary>
    /// BUNRUI is typed as a string and UTIWAKE as an int.
    /// </summary>
    public class SQL_SELb712Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public string BUNRUI { get; set; }
        public int UTIWAKE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SELb712 ExecuteSQL_SELb712(SQL_SELb712Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb712(parameters));
        }
    }
}
