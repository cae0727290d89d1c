/*
 * Reads the header data of one meet from TBL_TAIKAI, including its details and the officials'
 * names, for the program-organization reports. The SQL sits in the internal constant Sql, which
 * other code in the assembly can read directly, as SQL_SELa106 does with SQL_SELa105.Sql.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、総務、記録主任と審判長 (番組編成の帳票の見出し、大会日程表)
    /// </summary>
    public class SQL_SELa201 : QueryEvaluator<SQL_SELa201Parameters, SQL_SELa201Unit>
    {
        public SQL_SELa201()
        {
        }

        public SQL_SELa201(SQL_SELa201Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The only condition is the meet number. A meet number not present in TBL_TAIKAI yields no
        /// rows.
        /// </summary>
        internal const string Sql = "select TAIKAINO, TAIKAIMEI, SYOSAI, SOUMU, KIROKU_SYUNIN, SINPAN_TRACK, SINPAN_JUMP, SINPAN_THROW, SINPAN_KONSEI,"
            + " SINPAN_KYOSO, SINPAN_KYOHO, SINPAN_SYOSYUJO"
            + " from TBL_TAIKAI where TAIKAINO = @TAIKAINO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa201Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Declares only the detail text and two officials' names out of the selected columns.
    /// </summary>
    public class SQL_SELa201Unit
    {
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SOUMU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Exposed through PrintForProgramOrganization rather than PrintForCompetitionManagement.
        /// It evaluates a new SQL_SELa201, and when called with no argument, null is passed to the
        /// constructor.
        /// </summary>
        public static SQL_SELa201 ExecuteSQL_SELa201(SQL_SELa201Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa201(parameters));
        }
    }
}
