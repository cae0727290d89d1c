/*
 * Inserts one TBL_TEAM row of TAIKAINO, TEAMNO, ID and KYOGISYANO. Core.ExecuteSQL_INSf110 wraps
 * the evaluator in one call, passes it to DataAccessClient.Evaluate and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// チームのメンバーを登録する
    /// </summary>
    public class SQL_INSf110 : QueryEvaluator<SQL_INSf110Parameters, SQL_INSf110Unit>
    {
        public SQL_INSf110()
        {
        }

        public SQL_INSf110(SQL_INSf110Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_TEAM (TAIKAINO, TEAMNO, ID, KYOGISYANO) values (@TAIKAINO, @TEAMNO, @ID, @KYOGISYANO)";
            }
        }
    }

    public class SQL_INSf110Parameters
    {
        public int TAIKAINO { get; set; }
        public int TEAMNO { get; set; }
        /// <summary>
        /// All four values are plain ints, so an unset ID or KYOGISYANO holds 0.
        /// </summary>
        public int ID { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_INSf110Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Core
    {
        /// <summary>
        /// Each call inserts from one set of values, so several ID values under one TEAMNO need one
        /// call each.
        /// </summary>
        public static int ExecuteSQL_INSf110(SQL_INSf110Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INSf110(parameters)).AffectedRows;
        }
    }
}
