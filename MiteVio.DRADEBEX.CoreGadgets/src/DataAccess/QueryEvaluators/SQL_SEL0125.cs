/*
 * Reads every TBL_SINSYUTU_COMMENT_MASTER row ordered by COMMENTNO.
 * MasterMaintenance.ExecuteSQL_SEL0125 runs it through DataAccessClient.Evaluate. SQL_SEL0423
 * reads the same table in PRINTNO order instead, so pick this one where number order is wanted.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 進出コメントマスタの一覧 (帳票 C020501、進出記号の判定)
    /// </summary>
    public class SQL_SEL0125 : QueryEvaluator<SQL_SEL0125Parameters, SQL_SEL0125Unit>
    {
        public SQL_SEL0125()
        {
        }

        public SQL_SEL0125(SQL_SEL0125Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sorting by COMMENTNO alone means rows come back in ascending COMMENTNO
                // regardless of their PRINTNO.
                return "select PRINTNO, COMMENTNO, COMMENTRYAKU, COMMENTIMI, BIKO from TBL_SINSYUTU_COMMENT_MASTER order by COMMENTNO";
            }
        }
    }

    public class SQL_SEL0125Parameters
    {
    }

    public class SQL_SEL0125Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTIMI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MasterMaintenance
    {
        /// <summary>
        /// Takes no query values; calling it with no argument passes null to the constructor.
        /// </summary>
        public static SQL_SEL0125 ExecuteSQL_SEL0125(SQL_SEL0125Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0125(parameters));
        }
    }
}
