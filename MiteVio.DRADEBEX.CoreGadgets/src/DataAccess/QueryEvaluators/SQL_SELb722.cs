/*
 * Lists each KYOGISYANO in TBL_KYOGISYA_SANKAKYOGI_EX for one TAIKAINO and KYOGINO, with its
 * PERSONALBESTKIROKU and SEASONBESTKIROKU and their flags, sorted by KYOGISYANO.
 * ResultRegistration.ExecuteSQL_SELb722 wraps the parameters in a new evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加者の自己ベスト・シーズンベスト (参加競技拡張)、競技者番号の順
    /// </summary>
    public class SQL_SELb722 : QueryEvaluator<SQL_SELb722Parameters, SQL_SELb722Unit>
    {
        public SQL_SELb722()
        {
        }

        public SQL_SELb722(SQL_SELb722Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // No join is made, so a KYOGISYANO with no row in this table is absent from the
                // result rather than returned with nulls.
                return "select KYOGISYANO, PERSONALBESTKIROKU, KIROKUFLG_PB, SEASONBESTKIROKU, KIROKUFLG_SB"
                    + " from TBL_KYOGISYA_SANKAKYOGI_EX"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO"
                    + " order by KYOGISYANO";
            }
        }
    }

    public class SQL_SELb722Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// The five properties have the same names as the five selected columns, and each KIROKU value
    /// is followed by its KIROKUFLG partner (_PB, _SB).
    /// </summary>
    public class SQL_SELb722Unit
    {
        public int KYOGISYANO { get; set; }
        public decimal PERSONALBESTKIROKU { get; set; }
        public int KIROKUFLG_PB { get; set; }
        public decimal SEASONBESTKIROKU { get; set; }
        public int KIROKUFLG_SB { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static SQL_SELb722 ExecuteSQL_SELb722(SQL_SELb722Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb722(parameters));
        }
    }
}
