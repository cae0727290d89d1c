/*
 * Returns SQL_SELa201.Sql as the command text of an evaluator keyed by TAIKAINO alone. Its unit
 * class has the string fields TAIKAIMEI, SYOSAI, KIROKU_SYUNIN and SOUMU.
 * PrintForOppositionTotal.ExecuteSQL_SELaa01 wraps construction and the DataAccessClient.Evaluate
 * call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、記録主任と審判長 (対抗戦の帳票の見出し)
    /// </summary>
    public class SQL_SELaa01 : QueryEvaluator<SQL_SELaa01Parameters, SQL_SELaa01Unit>
    {
        public SQL_SELaa01()
        {
        }

        public SQL_SELaa01(SQL_SELaa01Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: an edit to SQL_SELa201.Sql changes this query together with
                // SQL_SELa802 and SQL_SELa902.
                return SQL_SELa201.Sql;
            }
        }
    }

    public class SQL_SELaa01Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Has the same four fields as SQL_SELa902Unit; SQL_SELa802Unit has SINPAN_KONSEI in the place
    /// of SOUMU.
    /// </summary>
    public class SQL_SELaa01Unit
    {
        public string TAIKAIMEI { get; set; }
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SOUMU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForOppositionTotal
    {
        public static SQL_SELaa01 ExecuteSQL_SELaa01(SQL_SELaa01Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELaa01(parameters));
        }
    }
}
