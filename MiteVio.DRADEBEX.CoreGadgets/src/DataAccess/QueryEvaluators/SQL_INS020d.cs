/*
 * Inserts one TBL_KYOGISYA_EX row for a TAIKAINO and KYOGISYANO, made of three text fields and
 * nine EXTEND values. CompetitionManagement.ExecuteSQL_INS020d evaluates it and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者拡張 (英語名、国籍) を登録する (簡易データ取込)
    /// </summary>
    public class SQL_INS020d : QueryEvaluator<SQL_INS020dParameters, SQL_INS020dUnit>
    {
        public SQL_INS020d()
        {
        }

        public SQL_INS020d(SQL_INS020dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // EXTEND1 to EXTEND6 arrive as ints and are cast to varchar in SQL, so an EXTEND1
                // of 12 is stored as the text '12'. EXTEND7 to EXTEND9 are already strings and go
                // in as given.
                return "insert into TBL_KYOGISYA_EX (TAIKAINO, KYOGISYANO, KYOGISYAMEI_E, KOJINSYOZOKUTIMEI_E, COUNTRY, EXTEND1, EXTEND2, EXTEND3, EXTEND4, EXTEND5, EXTEND6, EXTEND7, EXTEND8, EXTEND9)"
                    + " values (@TAIKAINO, @KYOGISYANO, @KYOGISYAMEI_E, @KOJINSYOZOKUTIMEI_E, @COUNTRY, cast(@EXTEND1 as varchar), cast(@EXTEND2 as varchar), cast(@EXTEND3 as varchar), cast(@EXTEND4 as varchar), cast(@EXTEND5 as varchar), cast(@EXTEND6 as varchar), @EXTEND7, @EXTEND8, @EXTEND9)";
            }
        }
    }

    public class SQL_INS020dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI_E { get; set; }
        public string KOJINSYOZOKUTIMEI_E { get; set; }
        public string COUNTRY { get; set; }
        /// <summary>
        /// These are ints, so an unset one is 0 and becomes the text '0' after the cast rather than
        /// a missing value.
        /// </summary>
        public int EXTEND1 { get; set; }
        public int EXTEND2 { get; set; }
        public int EXTEND3 { get; set; }
        public int EXTEND4 { get; set; }
        public int EXTEND5 { get; set; }
        public int EXTEND6 { get; set; }
        /// <summary>
        /// Strings, passed without a cast; unset they stay null.
        /// </summary>
        public string EXTEND7 { get; set; }
        public string EXTEND8 { get; set; }
        public string EXTEND9 { get; set; }
    }

    public class SQL_INS020dUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        /// <summary>
        /// Passes its argument unchanged to the evaluator and returns AffectedRows.
        /// </summary>
        public static int ExecuteSQL_INS020d(SQL_INS020dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS020d(parameters)).AffectedRows;
        }
    }
}
