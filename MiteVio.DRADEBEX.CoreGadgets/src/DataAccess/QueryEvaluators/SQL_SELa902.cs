/*
 * Returns SQL_SELa201.Sql as the command text of an evaluator keyed by TAIKAINO alone. Its unit
 * class has the string fields TAIKAIMEI, SYOSAI, KIROKU_SYUNIN and SOUMU.
 * PrintForTimeraceTotal.ExecuteSQL_SELa902 wraps construction and the DataAccessClient.Evaluate
 * call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、記録主任と審判長 (タイムレース総合の見出し)
    /// </summary>
    public class SQL_SELa902 : QueryEvaluator<SQL_SELa902Parameters, SQL_SELa902Unit>
    {
        public SQL_SELa902()
        {
        }

        public SQL_SELa902(SQL_SELa902Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: an edit to SQL_SELa201.Sql changes this query together with
                // SQL_SELa802 and SQL_SELaa01.
                return SQL_SELa201.Sql;
            }
        }
    }

    public class SQL_SELa902Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Has the same four fields as SQL_SELaa01Unit; SQL_SELa802Unit has SINPAN_KONSEI in the place
    /// of SOUMU.
    /// </summary>
    public class SQL_SELa902Unit
    {
        public string TAIKAIMEI { get; set; }
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SOUMU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForTimeraceTotal
    {
        public static SQL_SELa902 ExecuteSQL_SELa902(SQL_SELa902Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa902(parameters));
        }
    }
}
