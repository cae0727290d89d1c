/*
 * Reads SYOZOKUKANA straight from TBL_SYOZOKU by TAIKAINO and SYOZOKUNO, without going through a
 * competitor as SQL_SEL1125 does.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属のカナ名
    /// </summary>
    public class SQL_SEL1127 : QueryEvaluator<SQL_SEL1127Parameters, SQL_SEL1127Unit>
    {
        public SQL_SEL1127()
        {
        }

        public SQL_SEL1127(SQL_SEL1127Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select SYOZOKUKANA from TBL_SYOZOKU where TAIKAINO = @TAIKAINO and SYOZOKUNO = @SYOZOKUNO";
            }
        }
    }

    public class SQL_SEL1127Parameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// Compared directly with SYOZOKUNO. Passing a KYOGISYA's SYOZOKUNO1 value here gives the
        /// same name that SQL_SEL1125 reads for that competitor.
        /// </summary>
        public int SYOZOKUNO { get; set; }
    }

    public class SQL_SEL1127Unit
    {
        public string SYOZOKUKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1127 ExecuteSQL_SEL1127(SQL_SEL1127Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1127(parameters));
        }
    }
}
