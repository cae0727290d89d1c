/*
 * Returns SQL_SELa201.Sql as the command text of an evaluator keyed by TAIKAINO alone. Its unit
 * class has four string fields. PrintForMixedTotal.ExecuteSQL_SELa802 wraps construction and the
 * DataAccessClient.Evaluate call. SQL_SELa902 and SQL_SELaa01 return the same SQL text.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、記録主任と審判長 (混成の総合の見出し)
    /// </summary>
    public class SQL_SELa802 : QueryEvaluator<SQL_SELa802Parameters, SQL_SELa802Unit>
    {
        public SQL_SELa802()
        {
        }

        public SQL_SELa802(SQL_SELa802Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: an edit to SQL_SELa201.Sql changes this query and every other
                // evaluator that returns that constant.
                return SQL_SELa201.Sql;
            }
        }
    }

    public class SQL_SELa802Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Names its fourth field SINPAN_KONSEI, while SQL_SELa902Unit and SQL_SELaa01Unit name theirs
    /// SOUMU, though all three run the same text.
    /// </summary>
    public class SQL_SELa802Unit
    {
        public string TAIKAIMEI { get; set; }
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SINPAN_KONSEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMixedTotal
    {
        public static SQL_SELa802 ExecuteSQL_SELa802(SQL_SELa802Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa802(parameters));
        }
    }
}
