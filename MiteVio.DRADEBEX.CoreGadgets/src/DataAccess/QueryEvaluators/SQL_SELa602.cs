/*
 * Supplies the heading of the wind-measurement assignment printout for one tournament from
 * SQL_SELa201.Sql, the text that SQL_SELa402 and SQL_SELa504 also return. ExecuteSQL_SELa602 wraps
 * the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、総務、記録主任と審判長 (風力測定割当情報の見出し)
    /// </summary>
    public class SQL_SELa602 : QueryEvaluator<SQL_SELa602Parameters, SQL_SELa602Unit>
    {
        public SQL_SELa602()
        {
        }

        public SQL_SELa602(SQL_SELa602Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The unit has the same three properties as SQL_SELa402Unit, so a change to the
                // shared text reaches both headings.
                return SQL_SELa201.Sql;
            }
        }
    }

    public class SQL_SELa602Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELa602Unit
    {
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SOUMU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForAnemometry
    {
        public static SQL_SELa602 ExecuteSQL_SELa602(SQL_SELa602Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa602(parameters));
        }
    }
}
