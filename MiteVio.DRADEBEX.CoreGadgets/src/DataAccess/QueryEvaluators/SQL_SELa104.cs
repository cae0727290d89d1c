/*
 * Builds the member list of one team in a meet: each TBL_TEAM row for the given meet and team
 * number is joined to the competitor table for that member's details, then to the affiliation and
 * affiliation-region tables for their names. The caller fills SQL_SELa104Parameters and calls
 * ExecuteSQL_SELa104, which returns the evaluator typed on SQL_SELa104Unit for its rows.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// チーム (TEAMNO = チームの競技者番号) のメンバー、メンバーの順 (帳票 C040501、C040502)
    /// </summary>
    public class SQL_SELa104 : QueryEvaluator<SQL_SELa104Parameters, SQL_SELa104Unit>
    {
        public SQL_SELa104()
        {
        }

        public SQL_SELa104(SQL_SELa104Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops any team row whose member has no competitor row in the same
                // meet. The two left joins keep members without an affiliation, and those members
                // get null SYOZOKUMEI. The region table is reached only through SZ and is matched
                // on its number alone, without the meet, so a member with no affiliation also has
                // a null SYOZOKUTIMEI. Ordering by T.ID lists the members in their order within
                // the team.
                return "select T.TEAMNO, T.ID, KY.TAIKAINO, KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI,"
                    + " KY.SEIBETU, KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI"
                    + " from TBL_TEAM T"
                    + " join TBL_KYOGISYA KY on KY.TAIKAINO = T.TAIKAINO and KY.KYOGISYANO = T.KYOGISYANO"
                    + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " where T.TAIKAINO = @TAIKAINO and T.TEAMNO = @TEAMNO"
                    + " order by T.ID";
            }
        }
    }

    public class SQL_SELa104Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int TEAMNO { get; set; }
    }

    public class SQL_SELa104Unit
    {
        public int TEAMNO { get; set; }
        public int ID { get; set; }
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// NUMBER1 is held as a string and NUMBER2 as an int, so the two number parts are typed
        /// differently.
        /// </summary>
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
        /// Hands a new evaluator to DataAccessClient.Evaluate and returns what it gives back; when
        /// called with no argument, null is passed to the constructor.
        /// </summary>
        public static SQL_SELa104 ExecuteSQL_SELa104(SQL_SELa104Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa104(parameters));
        }
    }
}
