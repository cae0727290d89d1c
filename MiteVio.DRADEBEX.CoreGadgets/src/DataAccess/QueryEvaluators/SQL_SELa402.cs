/*
 * Supplies the heading data of the condition list for one tournament from the query text in
 * SQL_SELa201.Sql, which SQL_SELa504 and SQL_SELa602 also return. ExecuteSQL_SELa402 runs it
 * through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、総務、記録主任と審判長 (コンディションリストの見出し)
    /// </summary>
    public class SQL_SELa402 : QueryEvaluator<SQL_SELa402Parameters, SQL_SELa402Unit>
    {
        public SQL_SELa402()
        {
        }

        public SQL_SELa402(SQL_SELa402Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Because the text is shared, editing SQL_SELa201.Sql changes this query and the
                // other headings at once. This unit keeps only SYOSAI, KIROKU_SYUNIN and SOUMU.
                return SQL_SELa201.Sql;
            }
        }
    }

    public class SQL_SELa402Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELa402Unit
    {
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SOUMU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCondition
    {
        public static SQL_SELa402 ExecuteSQL_SELa402(SQL_SELa402Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa402(parameters));
        }
    }
}
