/*
 * Fetches the TBL_TAIKAI row for @TAIKAINO with its number, name, TAIKAIFLG and the KAISI and
 * SYURYO strings. MixedTotal.ExecuteSQL_SELf007 evaluates it via DataAccessClient.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会情報 (KAISI/SYURYO は yyyyMMdd)。列の並びは簡易データ入力用シートの大会欄が読む順 (帳票 C040901)
    /// </summary>
    public class SQL_SELf007 : QueryEvaluator<SQL_SELf007Parameters, SQL_SELf007Unit>
    {
        public SQL_SELf007()
        {
        }

        public SQL_SELf007(SQL_SELf007Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Keep the select list in this order, because the summary ties it to the order in
                // which a sheet reads the fields. An unknown TAIKAINO gives no rows.
                return "select TAIKAINO, TAIKAIMEI, TAIKAIFLG, KAISI, SYURYO"
                    + " from TBL_TAIKAI"
                    + " where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SELf007Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf007Unit
    {
        public int TAIKAINO { get; set; }
        public string TAIKAIMEI { get; set; }
        public int TAIKAIFLG { get; set; }
        /// <summary>
        /// No selected column feeds this, so the query itself never sets it.
        /// </summary>
        public bool TAIKAIFLGSpecified { get; set; }
        public string KAISI { get; set; }
        public string SYURYO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        public static SQL_SELf007 ExecuteSQL_SELf007(SQL_SELf007Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELf007(parameters));
        }
    }
}
