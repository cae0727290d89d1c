/*
 * Lists the entrants of one event in a meet. Each entry row in TBL_KYOGISYA_SANKAKYOGI is joined
 * to its event, the event's discipline master, the competitor, and the competitor's affiliation
 * and region. The SQL text is kept in the internal constant Sql, which SQL_SELa106 also returns as
 * its command, so the two evaluators run identical SQL. Callers reach it through
 * ExecuteSQL_SELa105 with the meet and event numbers.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加者 (チーム)、競技者番号の順 (帳票 C040502 エントリーリスト(競技別) の1枚目)
    /// </summary>
    public class SQL_SELa105 : QueryEvaluator<SQL_SELa105Parameters, SQL_SELa105Unit>
    {
        public SQL_SELa105()
        {
        }

        public SQL_SELa105(SQL_SELa105Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The joins to the event and the competitor are inner joins, so an entry with either row
        /// missing is dropped. The joins to the discipline, affiliation and region are left joins,
        /// so those columns can come back null. coalesce turns a null entry record into 0, and
        /// KIROKUFLG and OPENFLG are returned as stored. Rows are ordered by competitor number. Any
        /// edit here also changes the command of SQL_SELa106.
        /// </summary>
        internal const string Sql = "select S.TAIKAINO, S.KYOGINO, K.KYOGIMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN, coalesce(S.KIROKU, 0) as KIROKU, S.KIROKUFLG, S.OPENFLG,"
            + " KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI, KY.SEIBETU,"
            + " KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI"
            + " from TBL_KYOGISYA_SANKAKYOGI S"
            + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
            + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
            + " join TBL_KYOGISYA KY on KY.TAIKAINO = S.TAIKAINO and KY.KYOGISYANO = S.KYOGISYANO"
            + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
            + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
            + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO"
            + " order by KY.KYOGISYANO";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa105Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa105Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        /// <summary>
        /// KIROKU is 0 for an entrant with no entry record, because the SQL coalesces a null value.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Returns the result of DataAccessClient.Evaluate for a new evaluator; when called with no
        /// argument, null is passed to the constructor.
        /// </summary>
        public static SQL_SELa105 ExecuteSQL_SELa105(SQL_SELa105Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa105(parameters));
        }
    }
}
