/*
 * Fetches the BIKOU text of the TBL_SYUMOKU_MASTER row that the TBL_KYOGI row for one TAIKAINO and
 * KYOGINO points to through SYUMOKUNO. ResultRegistration.ExecuteSQL_SELb724 runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目マスタの備考 (混成: 限界値;参考点;FS参考記録フラグ)
    /// </summary>
    public class SQL_SELb724 : QueryEvaluator<SQL_SELb724Parameters, SQL_SELb724Unit>
    {
        public SQL_SELb724()
        {
        }

        public SQL_SELb724(SQL_SELb724Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // This is an inner join: when the TBL_KYOGI row is missing, or its SYUMOKUNO
                // matches no master row, the result is empty rather than a row with a null BIKOU.
                return "select M.BIKOU from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELb724Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb724Unit
    {
        public string BIKOU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static SQL_SELb724 ExecuteSQL_SELb724(SQL_SELb724Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb724(parameters));
        }
    }
}
