/*
 * Lists the TBL_LAP_MASTER rows whose KUBUNFLG equals the given value, ordered by LAPNO, through
 * PrintForMasterMaintenance.ExecuteSQL_SELa003.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラップマスタの区分 (KUBUNFLG: ラップ・区間・関門) ごとの一覧 (帳票 C020102, C020103, C020104)
    /// </summary>
    public class SQL_SELa003 : QueryEvaluator<SQL_SELa003Parameters, SQL_SELa003Unit>
    {
        public SQL_SELa003()
        {
        }

        public SQL_SELa003(SQL_SELa003Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Each KUBUNFLG value needs its own call, and a value with no rows gives an empty
                // result.
                return "select PRINTNO, LAPNO, LAPMEI, LAPKANA, KUBUNFLG, BIKOU from TBL_LAP_MASTER"
                    + " where KUBUNFLG = @KUBUNFLG"
                    + " order by LAPNO";
            }
        }
    }

    public class SQL_SELa003Parameters
    {
        public int KUBUNFLG { get; set; }
    }

    public class SQL_SELa003Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        /// <summary>
        /// Called without arguments, it passes null instead of a KUBUNFLG.
        /// </summary>
        public static SQL_SELa003 ExecuteSQL_SELa003(SQL_SELa003Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa003(parameters));
        }
    }
}
