/*
 * Runs SQL_SELa70c's internal Sql constant with the TAIKAINO, KYOGINO and SUBNO of
 * SQL_SELa712Parameters, giving the same rows as SQL_SELa70c: one per registered member of the
 * team in each occupied lane. PrintForPrinting.ExecuteSQL_SELa712 builds the evaluator and returns
 * what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 駅伝の各チームの登録走者
    /// </summary>
    public class SQL_SELa712 : QueryEvaluator<SQL_SELa712Parameters, SQL_SELa712Unit>
    {
        public SQL_SELa712()
        {
        }

        public SQL_SELa712(SQL_SELa712Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Any change to SQL_SELa70c.Sql changes this query as well.
                return SQL_SELa70c.Sql;
            }
        }
    }

    public class SQL_SELa712Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa712Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa712 ExecuteSQL_SELa712(SQL_SELa712Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa712(parameters));
        }
    }
}
