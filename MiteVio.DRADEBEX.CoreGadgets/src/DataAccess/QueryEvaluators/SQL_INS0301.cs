/*
 * Inserts one TBL_LANE row that places a KYOGISYANO in a LANE of a KUMINO, ROUNDNO, SUBNO and
 * KYOGINO under a TAIKAINO. ProgramOrganization.ExecuteSQL_INS0301 evaluates it and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーン (組の競技者) を登録する (簡易データ取込の番組編成)
    /// </summary>
    public class SQL_INS0301 : QueryEvaluator<SQL_INS0301Parameters, SQL_INS0301Unit>
    {
        public SQL_INS0301()
        {
        }

        public SQL_INS0301(SQL_INS0301Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Eight columns are matched by position to eight placeholders; the six leading
                // ones are the same columns SQL_DELf106 filters on in TBL_RESSIGI.
                return "insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @LANE, @KYOGISYANO, @SYUKKETU)";
            }
        }
    }

    public class SQL_INS0301Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// An int like every other property, so all eight default to 0 when unset.
        /// </summary>
        public int SYUKKETU { get; set; }
    }

    public class SQL_INS0301Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        /// <summary>
        /// The insert of one values row affects one row when it succeeds.
        /// </summary>
        public static int ExecuteSQL_INS0301(SQL_INS0301Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS0301(parameters)).AffectedRows;
        }
    }
}
