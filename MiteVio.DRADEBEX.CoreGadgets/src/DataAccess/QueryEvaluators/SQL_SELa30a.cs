/*
 * Looks up the event-type code of one event by joining the event to the event-master row that has
 * its SYUMOKUNO. ExecuteSQL_SELa30a wraps the parameters in the evaluator, passes it to
 * DataAccessClient.Evaluate and returns the result.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目区分 (記録なし NM の判定に使う)
    /// </summary>
    public class SQL_SELa30a : QueryEvaluator<SQL_SELa30aParameters, SQL_SELa30aUnit>
    {
        public SQL_SELa30a()
        {
        }

        public SQL_SELa30a(SQL_SELa30aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The join is inner, so an unknown event number gives no result, and so does an
                // event whose SYUMOKUNO has no master row.
                return "select M.SYUMOKUKUBUN from TBL_KYOGI K join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SELa30aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa30aUnit
    {
        public int SYUMOKUKUBUN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        public static SQL_SELa30a ExecuteSQL_SELa30a(SQL_SELa30aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa30a(parameters));
        }
    }
}
