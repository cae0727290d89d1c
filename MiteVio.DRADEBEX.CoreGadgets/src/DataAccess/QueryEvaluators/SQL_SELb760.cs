/*
 * Reads every row of TBL_SYOZOKUTI into SQL_SELb760Unit, with no filter and an empty parameter
 * class, through an evaluator built by CompetitionManagement.ExecuteSQL_SELb760.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタの全件、印刷順 (簡易データ入力用シートの所属地リストは先頭の2列)
    /// </summary>
    public class SQL_SELb760 : QueryEvaluator<SQL_SELb760Parameters, SQL_SELb760Unit>
    {
        public SQL_SELb760()
        {
        }

        public SQL_SELb760(SQL_SELb760Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sorts by PRINTNO, and rows that tie on PRINTNO fall back to SYOZOKUTINO order.
                // The query binds no parameters, so SQL_SELb760Parameters has no effect on the
                // result.
                return "select SYOZOKUTIMEI, SYOZOKUTINO, SYOZOKUTIKANA, PRINTNO"
                    + " from TBL_SYOZOKUTI"
                    + " order by PRINTNO, SYOZOKUTINO";
            }
        }
    }

    public class SQL_SELb760Parameters
    {
    }

    public class SQL_SELb760Unit
    {
        public string SYOZOKUTIMEI { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SELb760 ExecuteSQL_SELb760(SQL_SELb760Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb760(parameters));
        }
    }
}
