/*
 * Inserts a single TBL_TAIKOU_KYOGI row holding TAIKAINO, TAIKOSENNO and KYOGINO.
 * SQL_INS1504Parameters carries exactly the three values the statement names.
 * CombineEvents.ExecuteSQL_INS1504 runs it through DataAccessClient.Evaluate and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 対抗戦の集計対象に競技を加える
    /// </summary>
    public class SQL_INS1504 : QueryEvaluator<SQL_INS1504Parameters, SQL_INS1504Unit>
    {
        public SQL_INS1504()
        {
        }

        public SQL_INS1504(SQL_INS1504Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_TAIKOU_KYOGI (TAIKAINO, TAIKOSENNO, KYOGINO) values (@TAIKAINO, @TAIKOSENNO, @KYOGINO)";
            }
        }
    }

    public class SQL_INS1504Parameters
    {
        public int TAIKAINO { get; set; }
        public int TAIKOSENNO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_INS1504Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        /// <summary>
        /// Unlike the insert-select statements beside it in CombineEvents, this one inserts from
        /// the given values alone rather than copying existing rows.
        /// </summary>
        public static int ExecuteSQL_INS1504(SQL_INS1504Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS1504(parameters)).AffectedRows;
        }
    }
}
