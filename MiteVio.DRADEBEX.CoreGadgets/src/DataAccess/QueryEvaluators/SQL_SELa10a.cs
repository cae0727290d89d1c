/*
 * Produces one row per affiliation of a meet, with counts of its linked competitors split into
 * individuals and teams and by the caller-supplied sex codes. Competitors are left joined, and
 * count(KY.KYOGISYANO) counts only non-null keys. An affiliation with nobody linked therefore
 * still appears, with every count 0.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属と、所属の競技者数・チーム数 (男子 @SEIBETU_DANSI / 女子 @SEIBETU_JYOSI / チーム全体)、所属番号の順 (帳票 C040301 所属一覧)
    /// </summary>
    public class SQL_SELa10a : QueryEvaluator<SQL_SELa10aParameters, SQL_SELa10aUnit>
    {
        public SQL_SELa10a()
        {
        }

        public SQL_SELa10a(SQL_SELa10aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The filter clauses separate rows by KYOGISYAFLG. A null or 0 flag counts as an
                // individual, exactly 1 counts as a team, and any other value is counted in none
                // of the five columns. TEAMALL ignores sex, so it exceeds TEAMDANSI plus TEAMJYOSI
                // when a team's SEIBETU matches neither code. For example, two male individuals,
                // one female team and one team of another code give KYOGISYADANSI 2, TEAMJYOSI 1
                // and TEAMALL 2. The group by lists every non-aggregated selected column.
                return "select SZ.SYOZOKUNO, SZ.SYOZOKUMEI, SZ.SYOZOKUKANA, SZ.SYOZOKUSEISIKI, SZ.SYOZOKURYAKU, ST.SYOZOKUTIMEI,"
                    + " count(KY.KYOGISYANO) filter (where coalesce(KY.KYOGISYAFLG, 0) = 0 and KY.SEIBETU = @SEIBETU_DANSI) as KYOGISYADANSI,"
                    + " count(KY.KYOGISYANO) filter (where coalesce(KY.KYOGISYAFLG, 0) = 0 and KY.SEIBETU = @SEIBETU_JYOSI) as KYOGISYAJYOSI,"
                    + " count(KY.KYOGISYANO) filter (where KY.KYOGISYAFLG = 1 and KY.SEIBETU = @SEIBETU_DANSI) as TEAMDANSI,"
                    + " count(KY.KYOGISYANO) filter (where KY.KYOGISYAFLG = 1 and KY.SEIBETU = @SEIBETU_JYOSI) as TEAMJYOSI,"
                    + " count(KY.KYOGISYANO) filter (where KY.KYOGISYAFLG = 1) as TEAMALL"
                    + " from TBL_SYOZOKU SZ"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " left join TBL_KYOGISYA KY on KY.TAIKAINO = SZ.TAIKAINO and KY.SYOZOKUNO1 = SZ.SYOZOKUNO"
                    + " where SZ.TAIKAINO = @TAIKAINO"
                    + " group by SZ.SYOZOKUNO, SZ.SYOZOKUMEI, SZ.SYOZOKUKANA, SZ.SYOZOKUSEISIKI, SZ.SYOZOKURYAKU, ST.SYOZOKUTIMEI"
                    + " order by SZ.SYOZOKUNO";
            }
        }
    }

    /// <summary>
    /// The sex codes are passed in rather than written into the SQL, so the counts follow whatever
    /// values the caller binds.
    /// </summary>
    public class SQL_SELa10aParameters
    {
        public int TAIKAINO { get; set; }
        public int SEIBETU_DANSI { get; set; }
        public int SEIBETU_JYOSI { get; set; }
    }

    /// <summary>
    /// Declares only the affiliation number and name out of the selected columns.
    /// </summary>
    public class SQL_SELa10aUnit
    {
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa10a through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa10a ExecuteSQL_SELa10a(SQL_SELa10aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa10a(parameters));
        }
    }
}
