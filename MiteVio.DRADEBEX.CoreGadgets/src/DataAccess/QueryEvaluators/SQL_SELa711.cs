/*
 * Runs the statement in SQL_SELa708.Sql with the TAIKAINO, KYOGINO and SUBNO of
 * SQL_SELa711Parameters; PrintForPrinting.ExecuteSQL_SELa711 builds the evaluator from optional
 * parameters and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 駅伝のチーム一覧
    /// </summary>
    public class SQL_SELa711 : QueryEvaluator<SQL_SELa711Parameters, SQL_SELa711Unit>
    {
        public SQL_SELa711()
        {
        }

        public SQL_SELa711(SQL_SELa711Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The constant is shared with SQL_SELa70b, SQL_SELa70d and SQL_SELa70f, so
                // changing it changes all four queries at once.
                return SQL_SELa708.Sql;
            }
        }
    }

    public class SQL_SELa711Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa711Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa711 ExecuteSQL_SELa711(SQL_SELa711Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa711(parameters));
        }
    }
}
