/*
 * Inserts one row into TBL_ROUND_EX with TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI_E and nine
 * EXTEND columns. SQL_INS0310 holds the statement and SQL_INS0310Parameters holds the values.
 * ProgramOrganization.ExecuteSQL_INS0310 builds the evaluator, runs it through
 * DataAccessClient.Evaluate and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンド拡張 (英語名) を登録する (簡易データ取込の番組編成)
    /// </summary>
    public class SQL_INS0310 : QueryEvaluator<SQL_INS0310Parameters, SQL_INS0310Unit>
    {
        public SQL_INS0310()
        {
        }

        public SQL_INS0310(SQL_INS0310Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // As in SQL_INS030f, EXTEND1 to EXTEND6 are int values cast to varchar in SQL, so
                // 7 becomes '7'. EXTEND7 to EXTEND9 are passed as strings unchanged.
                return "insert into TBL_ROUND_EX (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI_E, EXTEND1, EXTEND2, EXTEND3, EXTEND4, EXTEND5, EXTEND6, EXTEND7, EXTEND8, EXTEND9)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @ROUNDMEI_E, cast(@EXTEND1 as varchar), cast(@EXTEND2 as varchar), cast(@EXTEND3 as varchar), cast(@EXTEND4 as varchar), cast(@EXTEND5 as varchar), cast(@EXTEND6 as varchar), @EXTEND7, @EXTEND8, @EXTEND9)";
            }
        }
    }

    public class SQL_INS0310Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI_E { get; set; }
        /// <summary>
        /// Any of these ints left unset is 0, and the cast stores it as '0'.
        /// </summary>
        public int EXTEND1 { get; set; }
        public int EXTEND2 { get; set; }
        public int EXTEND3 { get; set; }
        public int EXTEND4 { get; set; }
        public int EXTEND5 { get; set; }
        public int EXTEND6 { get; set; }
        public string EXTEND7 { get; set; }
        public string EXTEND8 { get; set; }
        public string EXTEND9 { get; set; }
    }

    public class SQL_INS0310Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        public static int ExecuteSQL_INS0310(SQL_INS0310Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS0310(parameters)).AffectedRows;
        }
    }
}
