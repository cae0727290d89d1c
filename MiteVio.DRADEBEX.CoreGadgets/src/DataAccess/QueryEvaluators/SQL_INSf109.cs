/*
 * Declares an insert whose text comes from elsewhere: CommandText returns SQL_INS0202.Sql. Any
 * change to that text changes what this class runs.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属を登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf109 : QueryEvaluator<SQL_INSf109Parameters, SQL_INSf109Unit>
    {
        public SQL_INSf109()
        {
        }

        public SQL_INSf109(SQL_INSf109Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return SQL_INS0202.Sql;
            }
        }
    }

    /// <summary>
    /// These seven properties are the values supplied for the placeholders in SQL_INS0202.Sql, so
    /// keep them in step with that text.
    /// </summary>
    public class SQL_INSf109Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYOZOKUNO { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUSEISIKI { get; set; }
    }

    public class SQL_INSf109Unit
    {
    }
}
