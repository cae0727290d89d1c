/*
 * Inserts one TBL_SYOZOKU_EX row for a TAIKAINO and SYOZOKUNO, with one text field and nine EXTEND
 * values in the same EXTEND layout SQL_INS020d uses. CompetitionManagement.ExecuteSQL_INS020e runs
 * it and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属拡張 (英語名) を登録する (簡易データ取込)
    /// </summary>
    public class SQL_INS020e : QueryEvaluator<SQL_INS020eParameters, SQL_INS020eUnit>
    {
        public SQL_INS020e()
        {
        }

        public SQL_INS020e(SQL_INS020eParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The six int values EXTEND1 to EXTEND6 are cast to varchar on insert, so 7
                // becomes '7'; the three string ones pass through.
                return "insert into TBL_SYOZOKU_EX (TAIKAINO, SYOZOKUNO, SYOZOKUMEI_E, EXTEND1, EXTEND2, EXTEND3, EXTEND4, EXTEND5, EXTEND6, EXTEND7, EXTEND8, EXTEND9)"
                    + " values (@TAIKAINO, @SYOZOKUNO, @SYOZOKUMEI_E, cast(@EXTEND1 as varchar), cast(@EXTEND2 as varchar), cast(@EXTEND3 as varchar), cast(@EXTEND4 as varchar), cast(@EXTEND5 as varchar), cast(@EXTEND6 as varchar), @EXTEND7, @EXTEND8, @EXTEND9)";
            }
        }
    }

    public class SQL_INS020eParameters
    {
        public int TAIKAINO { get; set; }
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI_E { get; set; }
        /// <summary>
        /// Left unset, each of these is 0 and is written as '0'.
        /// </summary>
        public int EXTEND1 { get; set; }
        public int EXTEND2 { get; set; }
        public int EXTEND3 { get; set; }
        public int EXTEND4 { get; set; }
        public int EXTEND5 { get; set; }
        public int EXTEND6 { get; set; }
        /// <summary>
        /// Strings; unset they stay null.
        /// </summary>
        public string EXTEND7 { get; set; }
        public string EXTEND8 { get; set; }
        public string EXTEND9 { get; set; }
    }

    /// <summary>
    /// Empty row type; the insert returns no columns.
    /// </summary>
    public class SQL_INS020eUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        /// <summary>
        /// Omitting the argument passes null to the evaluator constructor.
        /// </summary>
        public static int ExecuteSQL_INS020e(SQL_INS020eParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS020e(parameters)).AffectedRows;
        }
    }
}
