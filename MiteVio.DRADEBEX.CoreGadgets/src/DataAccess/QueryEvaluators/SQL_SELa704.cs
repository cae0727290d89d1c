/*
 * Reads the tournament row of one tournament for the printout heading. ExecuteSQL_SELa704 wraps
 * the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会情報 (帳票の見出し: 詳細・審判長・記録主任)
    /// </summary>
    public class SQL_SELa704 : QueryEvaluator<SQL_SELa704Parameters, SQL_SELa704Unit>
    {
        public SQL_SELa704()
        {
        }

        public SQL_SELa704(SQL_SELa704Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The select lists fifteen columns, and the unit carries four of them: TAIKAIMEI,
                // SYOSAI, KIROKU_SYUNIN and SINPAN_SYOSYUJO. An unknown TAIKAINO gives no row.
                return "select TAIKAINO, TAIKAIMEI, KAISI, SYURYO, SYOSAI, KYOGIJOUMEI, SOUMU, KIROKU_SYUNIN, "
                    + "SINPAN_TRACK, SINPAN_JUMP, SINPAN_THROW, SINPAN_KONSEI, SINPAN_KYOSO, SINPAN_KYOHO, SINPAN_SYOSYUJO "
                    + "from TBL_TAIKAI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SELa704Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELa704Unit
    {
        public string TAIKAIMEI { get; set; }
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SINPAN_SYOSYUJO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa704 ExecuteSQL_SELa704(SQL_SELa704Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa704(parameters));
        }
    }
}
