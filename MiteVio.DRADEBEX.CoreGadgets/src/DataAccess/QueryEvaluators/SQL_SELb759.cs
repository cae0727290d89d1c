/*
 * Lists the events of one meet. The constant Sql is read into SQL_SELb759Unit rows through
 * QueryEvaluator. Sql is internal and is also returned by SQL_SELb763, so both evaluators read the
 * same columns. CompetitionManagement.ExecuteSQL_SELb759 builds the evaluator and returns the
 * result of DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技の一覧 (簡易データ入力用シートの競技リスト)。競技の行 (混成は KONSEI_OYA_FLAG = 1) と、混成の内訳種目の行 (KONSEI_KO_FLAG = 1、競技名 = 競技名 + 内訳種目名、UCHIWAKE_SYUMOKUNO = 内訳の種目番号、区分は内訳種目のもの)、競技・内訳の順。シートには先頭の7列を書く (帳票 C040901)
    /// </summary>
    public class SQL_SELb759 : QueryEvaluator<SQL_SELb759Parameters, SQL_SELb759Unit>
    {
        public SQL_SELb759()
        {
        }

        public SQL_SELb759(SQL_SELb759Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The first branch gives every event one row with ID 0. Its KONSEI_OYA_FLAG is set when
        /// any TBL_KONSEI_MASTER row lists the event's type. The second branch joins those master
        /// rows to add one row per component, carrying the component's name, categories and ID.
        /// Ordering by KYOGINO then ID puts each event row before components whose IDs are above 0.
        /// Because M is a left join, an event whose type is missing from the master still appears,
        /// with null categories. Component rows use inner joins and drop such cases.
        /// </summary>
        internal const string Sql = "select X.KYOGIMEI, X.KYOGINO, X.KYOGISEISIKI, X.SEIBETSUKB, X.SYUBETUNO, X.SYUMOKUKUBUN, X.KIROKUKUBUN,"
            + " X.UCHIWAKE_SYUMOKUNO, X.KONSEI_OYA_FLAG, X.KONSEI_KO_FLAG"
            + " from (select K.KYOGIMEI, K.KYOGINO, K.KYOGISEISIKI, K.SEIBETUNO as SEIBETSUKB, K.SYUBETUNO, M.SYUMOKUKUBUN, M.KIROKUKUBUN,"
            + " 0 as UCHIWAKE_SYUMOKUNO,"
            + " case when exists (select 1 from TBL_KONSEI_MASTER C0 where C0.SYUMOKUNO = K.SYUMOKUNO) then 1 else 0 end as KONSEI_OYA_FLAG,"
            + " 0 as KONSEI_KO_FLAG, 0 as ID"
            + " from TBL_KYOGI K"
            + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
            + " where K.TAIKAINO = @TAIKAINO"
            + " union all"
            + " select K.KYOGIMEI || ' ' || P.SYUMOKUMEI, K.KYOGINO, K.KYOGISEISIKI || ' ' || P.SYUMOKUMEI, K.SEIBETUNO, K.SYUBETUNO, P.SYUMOKUKUBUN, P.KIROKUKUBUN,"
            + " P.SYUMOKUNO, 0, 1, C.ID"
            + " from TBL_KYOGI K"
            + " join TBL_KONSEI_MASTER C on C.SYUMOKUNO = K.SYUMOKUNO"
            + " join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = C.KONSEINO"
            + " where K.TAIKAINO = @TAIKAINO) X"
            + " order by X.KYOGINO, X.ID";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELb759Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb759Unit
    {
        public string KYOGIMEI { get; set; }
        public int KYOGINO { get; set; }
        /// <summary>
        /// Each ...Specified flag pairs with the int before it; the SQL selects no column for these
        /// flags.
        /// </summary>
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
        /// 0 on event rows, otherwise the component's event type number.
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
        public static SQL_SELb759 ExecuteSQL_SELb759(SQL_SELb759Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb759(parameters));
        }
    }
}
