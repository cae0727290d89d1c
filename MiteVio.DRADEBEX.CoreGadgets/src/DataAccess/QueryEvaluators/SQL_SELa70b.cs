/*
 * Runs the statement in SQL_SELa708.Sql with the TAIKAINO, KYOGINO and SUBNO held by
 * SQL_SELa70bParameters; PrintForPrinting.ExecuteSQL_SELa70b builds the evaluator from optional
 * parameters and returns the result of DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技のチーム一覧
    /// </summary>
    public class SQL_SELa70b : QueryEvaluator<SQL_SELa70bParameters, SQL_SELa70bUnit>
    {
        public SQL_SELa70b()
        {
        }

        public SQL_SELa70b(SQL_SELa70bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The text is shared: SQL_SELa70d, SQL_SELa70f and SQL_SELa711 return the same
                // constant, so editing it changes all four.
                return SQL_SELa708.Sql;
            }
        }
    }

    public class SQL_SELa70bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa70bUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa70b ExecuteSQL_SELa70b(SQL_SELa70bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa70b(parameters));
        }
    }
}
