/*
 * Inserts one TBL_ROUND row from twenty values. The statement lives in the internal constant Sql,
 * which CommandText returns. ProgramOrganization.ExecuteSQL_INS0305 evaluates it and returns
 * AffectedRows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドを登録する (簡易データ取込の番組編成)。開始レーンは文字列で来る
    /// </summary>
    public class SQL_INS0305 : QueryEvaluator<SQL_INS0305Parameters, SQL_INS0305Unit>
    {
        public SQL_INS0305()
        {
        }

        public SQL_INS0305(SQL_INS0305Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// KAISILANE is the only value converted. Nullif turns an empty string into NULL, and the
        /// cast turns any other text into an integer, so '' gives NULL, '3' gives 3 and null stays
        /// NULL. A non-numeric string such as 'x' makes the cast fail and the insert raise an
        /// error.
        /// </summary>
        internal const string Sql = "insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, KUMINONINZUU, HIDUKE, KAISI, SYOSYU, TYAKUDORI, PLUS, BASYO,"
            + " TUKAKIROKU, KUMIWAKEFLG, ROLLCALLFLG, KYOGIFLG, HOST, KAISILANE, LANESUU)"
            + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @ROUNDMEI, @KUMISUU, @KUMINONINZUU, @HIDUKE, @KAISI, @SYOSYU, @TYAKUDORI, @PLUS, @BASYO,"
            + " @TUKAKIROKU, @KUMIWAKEFLG, @ROLLCALLFLG, @KYOGIFLG, @HOST, cast(nullif(@KAISILANE, '') as integer), @LANESUU)";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_INS0305Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        /// <summary>
        /// ROUNDMEI, HIDUKE, KAISI, SYOSYU, BASYO and HOST are strings inserted as given, with no
        /// conversion in SQL.
        /// </summary>
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        public int KUMINONINZUU { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public string BASYO { get; set; }
        /// <summary>
        /// A decimal that is not nullable, so it defaults to 0.
        /// </summary>
        public decimal TUKAKIROKU { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public int ROLLCALLFLG { get; set; }
        public int KYOGIFLG { get; set; }
        public string HOST { get; set; }
        /// <summary>
        /// A string, unlike LANESUU; blank text here is stored as NULL by the nullif in the
        /// statement.
        /// </summary>
        public string KAISILANE { get; set; }
        public int LANESUU { get; set; }
    }

    public class SQL_INS0305Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ProgramOrganization
    {
        public static int ExecuteSQL_INS0305(SQL_INS0305Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS0305(parameters)).AffectedRows;
        }
    }
}
