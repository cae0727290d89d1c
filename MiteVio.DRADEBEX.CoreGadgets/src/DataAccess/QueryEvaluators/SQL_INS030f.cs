/*
 * Inserts one row into TBL_KYOGISYA_SANKAKYOGI_EX. SQL_INS030f supplies the statement text and
 * SQL_INS030fParameters carries the values for its @ placeholders.
 * CompetitionManagement.ExecuteSQL_INS030f builds the evaluator, hands it to
 * DataAccessClient.Evaluate and returns the AffectedRows of the result. The unit type is empty,
 * since a plain insert yields no rows to read back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 参加競技拡張 (自己ベスト・シーズンベスト) を登録する (簡易データ取込)
    /// </summary>
    public class SQL_INS030f : QueryEvaluator<SQL_INS030fParameters, SQL_INS030fUnit>
    {
        public SQL_INS030f()
        {
        }

        public SQL_INS030f(SQL_INS030fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // EXTEND1 to EXTEND6 arrive as int and the database casts them to varchar, so 12
                // is stored as the text '12'. EXTEND7 to EXTEND9 are already strings and go in
                // without a cast.
                return "insert into TBL_KYOGISYA_SANKAKYOGI_EX (TAIKAINO, KYOGINO, KYOGISYANO, PERSONALBESTKIROKU, KIROKUFLG_PB, SEASONBESTKIROKU, KIROKUFLG_SB, EXTEND1, EXTEND2, EXTEND3, EXTEND4, EXTEND5, EXTEND6, EXTEND7, EXTEND8, EXTEND9)"
                    + " values (@TAIKAINO, @KYOGINO, @KYOGISYANO, @PERSONALBESTKIROKU, @KIROKUFLG_PB, @SEASONBESTKIROKU, @KIROKUFLG_SB, cast(@EXTEND1 as varchar), cast(@EXTEND2 as varchar), cast(@EXTEND3 as varchar), cast(@EXTEND4 as varchar), cast(@EXTEND5 as varchar), cast(@EXTEND6 as varchar), @EXTEND7, @EXTEND8, @EXTEND9)";
            }
        }
    }

    public class SQL_INS030fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        public decimal PERSONALBESTKIROKU { get; set; }
        public int KIROKUFLG_PB { get; set; }
        public decimal SEASONBESTKIROKU { get; set; }
        public int KIROKUFLG_SB { get; set; }
        /// <summary>
        /// An unset int here keeps the C# default 0, which the cast stores as the text '0' rather
        /// than as an empty value.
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

    public class SQL_INS030fUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        /// <summary>
        /// The null default is passed straight to the constructor, and the method adds no checks of
        /// its own before evaluating.
        /// </summary>
        public static int ExecuteSQL_INS030f(SQL_INS030fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS030f(parameters)).AffectedRows;
        }
    }
}
