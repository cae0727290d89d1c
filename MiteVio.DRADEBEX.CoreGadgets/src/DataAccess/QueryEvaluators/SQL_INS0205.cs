/*
 * Inserts one TBL_KYOGISYA_SANKAKYOGI row keyed by TAIKAINO, KYOGINO and KYOGISYANO, the table
 * SQL_DEL150d clears per KYOGINO. CompetitionManagement.ExecuteSQL_INS0205 runs it and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 参加競技を登録する (簡易データ取込)
    /// </summary>
    public class SQL_INS0205 : QueryEvaluator<SQL_INS0205Parameters, SQL_INS0205Unit>
    {
        public SQL_INS0205()
        {
        }

        public SQL_INS0205(SQL_INS0205Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Columns and placeholders pair up by position, six of each.
                return "insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG)"
                    + " values (@TAIKAINO, @KYOGINO, @KYOGISYANO, @KIROKU, @KIROKUFLG, @OPENFLG)";
            }
        }
    }

    public class SQL_INS0205Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// A nullable decimal, the only property here that can hold no value; the other five are
        /// ints that default to 0.
        /// </summary>
        public decimal? KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
    }

    public class SQL_INS0205Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static int ExecuteSQL_INS0205(SQL_INS0205Parameters parameters = null)
        {
            // The count comes from AffectedRows; the insert of one values row affects one row when
            // it succeeds.
            return DataAccessClient.Evaluate(new SQL_INS0205(parameters)).AffectedRows;
        }
    }
}
