/*
 * Lists the individual competitors of one meet with their affiliation and region names for the
 * full competitor list. SQL_SELa10d takes the KYOGISYANO of each row to read that competitor's
 * entered events.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技者 (チームを除く)、ナンバー・競技者番号の順 (帳票 C040601 競技者一覧(全情報))
    /// </summary>
    public class SQL_SELa10c : QueryEvaluator<SQL_SELa10cParameters, SQL_SELa10cUnit>
    {
        public SQL_SELa10c()
        {
        }

        public SQL_SELa10c(SQL_SELa10cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // coalesce treats a null KYOGISYAFLG as 0, so only rows whose flag is 0 or null
                // are kept. This is the same test SQL_SELa10a uses for its individual counts, and
                // rows with flag 1 (teams) are excluded. Rows are sorted by NUMBER1, then NUMBER2,
                // with KYOGISYANO last so that competitors sharing both number parts still come
                // out in a repeatable order. The affiliation and region are left joins, so missing
                // names come back null.
                return "select KY.TAIKAINO, KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI,"
                    + " KY.SEIBETU, KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI"
                    + " from TBL_KYOGISYA KY"
                    + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " where KY.TAIKAINO = @TAIKAINO and coalesce(KY.KYOGISYAFLG, 0) = 0"
                    + " order by KY.NUMBER1, KY.NUMBER2, KY.KYOGISYANO";
            }
        }
    }

    /// <summary>
    /// The only filter value is the meet number.
    /// </summary>
    public class SQL_SELa10cParameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Declares the same competitor and affiliation columns as SQL_SELa104Unit, without the team
    /// columns.
    /// </summary>
    public class SQL_SELa10cUnit
    {
        public int TAIKAINO { get; set; }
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
        /// Evaluates a new SQL_SELa10c through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa10c ExecuteSQL_SELa10c(SQL_SELa10cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa10c(parameters));
        }
    }
}
