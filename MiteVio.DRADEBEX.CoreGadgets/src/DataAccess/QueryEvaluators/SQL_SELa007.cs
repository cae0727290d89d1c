/*
 * Lists every row of TBL_COMMENT_MASTER ordered by COMMENTNO, through
 * PrintForMasterMaintenance.ExecuteSQL_SELa007.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// コメントマスタの一覧 (帳票 C020301)
    /// </summary>
    public class SQL_SELa007 : QueryEvaluator<SQL_SELa007Parameters, SQL_SELa007Unit>
    {
        public SQL_SELa007()
        {
        }

        public SQL_SELa007(SQL_SELa007Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // With no filter and no joins, each master row gives one row with PRINTNO,
                // COMMENTNO, BUNRUI, COMMENTRYAKU, COMMENTMEI and UTIWAKE. An empty table yields
                // nothing.
                return "select PRINTNO, COMMENTNO, BUNRUI, COMMENTRYAKU, COMMENTMEI, UTIWAKE from TBL_COMMENT_MASTER order by COMMENTNO";
            }
        }
    }

    /// <summary>
    /// This type is empty because the query has no @ placeholders.
    /// </summary>
    public class SQL_SELa007Parameters
    {
    }

    public class SQL_SELa007Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        /// <summary>
        /// Omitting the argument passes null into the constructor.
        /// </summary>
        public static SQL_SELa007 ExecuteSQL_SELa007(SQL_SELa007Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa007(parameters));
        }
    }
}
