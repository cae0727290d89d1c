/*
 * Runs the statement in SQL_SELa708.Sql with the TAIKAINO, KYOGINO and SUBNO of
 * SQL_SELa70fParameters; PrintForPrinting.ExecuteSQL_SELa70f builds the evaluator from optional
 * parameters and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 道路競技の競技者一覧
    /// </summary>
    public class SQL_SELa70f : QueryEvaluator<SQL_SELa70fParameters, SQL_SELa70fUnit>
    {
        public SQL_SELa70f()
        {
        }

        public SQL_SELa70f(SQL_SELa70fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SQL_SELa70b, SQL_SELa70d and SQL_SELa711 return this same constant, so any edit
                // to it changes their queries as well.
                return SQL_SELa708.Sql;
            }
        }
    }

    public class SQL_SELa70fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa70fUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa70f ExecuteSQL_SELa70f(SQL_SELa70fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa70f(parameters));
        }
    }
}
