/*
 * Lists every row of TBL_SYOZOKUTI ordered by SYOZOKUTINO, through
 * PrintForMasterMaintenance.ExecuteSQL_SELa008.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタの一覧 (帳票 C020401)
    /// </summary>
    public class SQL_SELa008 : QueryEvaluator<SQL_SELa008Parameters, SQL_SELa008Unit>
    {
        public SQL_SELa008()
        {
        }

        public SQL_SELa008(SQL_SELa008Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Reads the whole table with no filter, one output row per table row, returning
                // PRINTNO, SYOZOKUTINO, SYOZOKUTIMEI and SYOZOKUTIKANA. An empty table yields
                // nothing.
                return "select PRINTNO, SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA from TBL_SYOZOKUTI order by SYOZOKUTINO";
            }
        }
    }

    /// <summary>
    /// This type is empty because the query has no @ placeholders.
    /// </summary>
    public class SQL_SELa008Parameters
    {
    }

    public class SQL_SELa008Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        /// <summary>
        /// Passes null when called without an argument.
        /// </summary>
        public static SQL_SELa008 ExecuteSQL_SELa008(SQL_SELa008Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa008(parameters));
        }
    }
}
