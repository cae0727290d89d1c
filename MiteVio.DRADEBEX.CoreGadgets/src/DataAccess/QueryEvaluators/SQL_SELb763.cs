/*
 * Wraps the same event-listing SQL as SQL_SELb759 in a separate evaluator. Its parameter and row
 * classes mirror SQL_SELb759's, property for property. CompetitionManagement.ExecuteSQL_SELb763
 * constructs it and returns the result of DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会 (更正モード)の競技の一覧 (簡易データ入力用シートの競技リスト)。競技の行 (混成は KONSEI_OYA_FLAG = 1) と、混成の内訳種目の行 (KONSEI_KO_FLAG = 1、競技名 = 競技名 + 内訳種目名、UCHIWAKE_SYUMOKUNO = 内訳の種目番号、区分は内訳種目のもの)、競技・内訳の順。シートには先頭の7列を書く (帳票 C040901)。通常モードの SELb759 と同じ
    /// </summary>
    public class SQL_SELb763 : QueryEvaluator<SQL_SELb763Parameters, SQL_SELb763Unit>
    {
        public SQL_SELb763()
        {
        }

        public SQL_SELb763(SQL_SELb763Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returns SQL_SELb759.Sql itself, so this query yields the same event rows and
                // component rows as that one. Any change to that constant changes both.
                return SQL_SELb759.Sql;
            }
        }
    }

    public class SQL_SELb763Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb763Unit
    {
        public string KYOGIMEI { get; set; }
        public int KYOGINO { get; set; }
        public bool KYOGINOSpecified { get; set; }
        public string KYOGISEISIKI { get; set; }
        public int SEIBETSUKB { get; set; }
        public bool SEIBETSUKBSpecified { get; set; }
        public int SYUBETUNO { get; set; }
        public bool SYUBETUNOSpecified { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public bool SYUMOKUKUBUNSpecified { get; set; }
        public int KIROKUKUBUN { get; set; }
        public bool KIROKUKUBUNSpecified { get; set; }
        /// <summary>
        /// Holds 0 on event rows and the component's event type number on component rows.
        /// </summary>
        public int UCHIWAKE_SYUMOKUNO { get; set; }
        public bool UCHIWAKE_SYUMOKUNOSpecified { get; set; }
        public int KONSEI_OYA_FLAG { get; set; }
        public bool KONSEI_OYA_FLAGSpecified { get; set; }
        public int KONSEI_KO_FLAG { get; set; }
        public bool KONSEI_KO_FLAGSpecified { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SELb763 ExecuteSQL_SELb763(SQL_SELb763Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb763(parameters));
        }
    }
}
