/*
 * Inserts one TBL_KUMI row from fourteen values, keyed by TAIKAINO, KYOGINO, SUBNO, ROUNDNO and
 * KUMINO. The statement is the internal constant Sql, which CommandText returns.
 * ProgramOrganization.ExecuteSQL_INS0306 evaluates it and returns AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組を登録する (簡易データ取込の番組編成)
    /// </summary>
    public class SQL_INS0306 : QueryEvaluator<SQL_INS0306Parameters, SQL_INS0306Unit>
    {
        public SQL_INS0306()
        {
        }

        public SQL_INS0306(SQL_INS0306Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// Fourteen columns and fourteen placeholders are paired by position; unlike SQL_INS0305,
        /// no value is converted in SQL.
        /// </summary>
        internal const string Sql = "insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, ROLLCALLFLG, KYOGIFLG, HOST, STARTTIME, LAPFLG, KINOUFLG)"
            + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @KAISI, @SYOSYU, @BASYO, @ROLLCALLFLG, @KYOGIFLG, @HOST, @STARTTIME, @LAPFLG, @KINOUFLG)";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_INS0306Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// KAISI, SYOSYU, BASYO and HOST are strings inserted as given; unset they are null.
        /// </summary>
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public int ROLLCALLFLG { get; set; }
        public int KYOGIFLG { get; set; }
        public string HOST { get; set; }
        /// <summary>
        /// A decimal that is not nullable: left unset it is 0.
        /// </summary>
        public decimal STARTTIME { get; set; }
        public int LAPFLG { get; set; }
        public int KINOUFLG { get; set; }
    }

    /// <summary>
    /// Empty row type; the insert returns no columns.
    /// </summary>
    public class SQL_INS0306Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        /// <summary>
        /// Passes its argument, null included, to the evaluator unchanged.
        /// </summary>
        public static int ExecuteSQL_INS0306(SQL_INS0306Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS0306(parameters)).AffectedRows;
        }
    }
}
