/*
 * Declares an evaluator for one TAIKAINO, KYOGINO and SUBNO whose SQL is SQL_SELa708.Sql. It is
 * run through PrintForPrinting.ExecuteSQL_SELb733 and DataAccessClient.Evaluate, and its unit
 * class declares no properties.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技のチーム一覧 (リザルト2列4組・タイムレース)
    /// </summary>
    public class SQL_SELb733 : QueryEvaluator<SQL_SELb733Parameters, SQL_SELb733Unit>
    {
        public SQL_SELb733()
        {
        }

        public SQL_SELb733(SQL_SELb733Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The command text is whatever SQL_SELa708.Sql holds, so editing that constant
                // changes this query too. The parameters class offers TAIKAINO, KYOGINO and SUBNO
                // to it.
                return SQL_SELa708.Sql;
            }
        }
    }

    public class SQL_SELb733Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb733Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb733 ExecuteSQL_SELb733(SQL_SELb733Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb733(parameters));
        }
    }
}
