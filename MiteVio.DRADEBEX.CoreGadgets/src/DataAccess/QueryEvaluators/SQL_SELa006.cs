/*
 * Lists every row of TBL_SYUBETU_MASTER ordered by SYUBETUNO, through
 * PrintForMasterMaintenance.ExecuteSQL_SELa006.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種別マスタの一覧 (帳票 C020201)
    /// </summary>
    public class SQL_SELa006 : QueryEvaluator<SQL_SELa006Parameters, SQL_SELa006Unit>
    {
        public SQL_SELa006()
        {
        }

        public SQL_SELa006(SQL_SELa006Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // With no filter and no joins, each master row gives one output row with PRINTNO,
                // SYUBETUNO, SYUBETUMEI and SYUBETUKANA. An empty table gives an empty result.
                return "select PRINTNO, SYUBETUNO, SYUBETUMEI, SYUBETUKANA from TBL_SYUBETU_MASTER order by SYUBETUNO";
            }
        }
    }

    /// <summary>
    /// The query has no @ placeholders, so this type carries no values.
    /// </summary>
    public class SQL_SELa006Parameters
    {
    }

    public class SQL_SELa006Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        public static SQL_SELa006 ExecuteSQL_SELa006(SQL_SELa006Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa006(parameters));
        }
    }
}
