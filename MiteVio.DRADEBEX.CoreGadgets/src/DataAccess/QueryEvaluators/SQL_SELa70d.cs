/*
 * Runs the statement in SQL_SELa708.Sql with the TAIKAINO, KYOGINO and SUBNO of
 * SQL_SELa70dParameters; PrintForPrinting.ExecuteSQL_SELa70d wraps the optional parameters in a
 * new evaluator and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 走高跳の競技者一覧 (プログラム・リザルト)
    /// </summary>
    public class SQL_SELa70d : QueryEvaluator<SQL_SELa70dParameters, SQL_SELa70dUnit>
    {
        public SQL_SELa70d()
        {
        }

        public SQL_SELa70d(SQL_SELa70dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // This is the same constant that SQL_SELa70b, SQL_SELa70f and SQL_SELa711 return,
                // so a change to it reaches all four evaluators.
                return SQL_SELa708.Sql;
            }
        }
    }

    public class SQL_SELa70dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa70dUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa70d ExecuteSQL_SELa70d(SQL_SELa70dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa70d(parameters));
        }
    }
}
