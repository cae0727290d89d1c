/*
 * Reads every team member of one tournament, ordered by TEAMNO and then ID. Each row carries the
 * member's competitor details, affiliation name and the name of that affiliation's SYOZOKUTI. Rows
 * come from TBL_TEAM, so a team with no member rows does not appear. ExecuteSQL_SELa210 runs the
 * query through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会のチーム (TEAMNO) のメンバー (ID 順) と競技者の情報
    /// </summary>
    public class SQL_SELa210 : QueryEvaluator<SQL_SELa210Parameters, SQL_SELa210Unit>
    {
        public SQL_SELa210()
        {
        }

        public SQL_SELa210(SQL_SELa210Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The competitor join is inner, so a member row whose KYOGISYANO is missing from
                // TBL_KYOGISYA is dropped. Both affiliation joins are left joins, giving null
                // names when SYOZOKUNO1 or SYOZOKUTINO has no match. SYOZOKUMEI and SYOZOKUTIMEI
                // are also selected as SYOZOKU and SYOZOKUTI, so the same value is available under
                // either column name. TBL_SYOZOKUTI is joined on its number alone, without
                // TAIKAINO.
                return "select T.TEAMNO, T.ID, T.KYOGISYANO, Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA, Y.GAKUNEN, Y.SEINEN,"
                    + " Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, Z.SYOZOKUMEI as SYOZOKU, ZT.SYOZOKUTIMEI, ZT.SYOZOKUTIMEI as SYOZOKUTI"
                    + " from TBL_TEAM T join TBL_KYOGISYA Y on Y.TAIKAINO = T.TAIKAINO and Y.KYOGISYANO = T.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where T.TAIKAINO = @TAIKAINO"
                    + " order by T.TEAMNO, T.ID";
            }
        }
    }

    public class SQL_SELa210Parameters
    {
        /// <summary>
        /// The only filter, so every team of this tournament is returned.
        /// </summary>
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELa210Unit
    {
        public int TEAMNO { get; set; }
        public int ID { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Builds, evaluates and returns a SQL_SELa210 for the given parameters.
        /// </summary>
        public static SQL_SELa210 ExecuteSQL_SELa210(SQL_SELa210Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa210(parameters));
        }
    }
}
