/*
 * Counts, for one TAIKAINO, the competitors of each TBL_SYOZOKUTI entry. Competitors are reached
 * through that meet's TBL_SYOZOKU rows and each competitor's SYOZOKUNO1. Each result row is one
 * SYOZOKUTINO with six counts, split by KYOGISYAFLG 0 or 1 and by SEIBETU 1 or 2, and rows are
 * ordered by SYOZOKUTINO. Printing.ExecuteSQL_SEL0c10 runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属の所属地 (個人所属地) の一覧と、所属地の競技者数 (個人・チームごとに男子・女子・計)。所属地コード順
    /// </summary>
    public class SQL_SEL0c10 : QueryEvaluator<SQL_SEL0c10Parameters, SQL_SEL0c10Unit>
    {
        public SQL_SEL0c10()
        {
        }

        public SQL_SEL0c10(SQL_SEL0c10Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A case without else yields null when its condition fails, and count() skips
                // nulls, so each column counts only the rows that match. The left join keeps a
                // SYOZOKUTINO whose affiliations have no competitors, with every count 0. The
                // inner join to TBL_SYOZOKU drops a SYOZOKUTINO that has no affiliation in this
                // meet. Example: two SEIBETU 1 and one SEIBETU 2 competitors with KYOGISYAFLG 0
                // give 2, 1 and 3. A SEIBETU other than 1 or 2 counts only toward the total.
                return "select T.SYOZOKUTINO, T.SYOZOKUTIMEI, T.SYOZOKUTIKANA,"
                    + " count(case when Y.KYOGISYAFLG = 0 and Y.SEIBETU = 1 then 1 end) as KOJIN_DANSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 0 and Y.SEIBETU = 2 then 1 end) as KOJIN_JYOSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 0 then 1 end) as KOJIN_GOKEI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 1 and Y.SEIBETU = 1 then 1 end) as TEAM_DANSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 1 and Y.SEIBETU = 2 then 1 end) as TEAM_JOSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 1 then 1 end) as TEAM_GOKEI_CNT"
                    + " from TBL_SYOZOKUTI T"
                    + " join TBL_SYOZOKU Z on Z.SYOZOKUTINO = T.SYOZOKUTINO and Z.TAIKAINO = @TAIKAINO"
                    + " left join TBL_KYOGISYA Y on Y.TAIKAINO = Z.TAIKAINO and Y.SYOZOKUNO1 = Z.SYOZOKUNO"
                    + " group by T.SYOZOKUTINO, T.SYOZOKUTIMEI, T.SYOZOKUTIKANA"
                    + " order by T.SYOZOKUTINO";
            }
        }
    }

    public class SQL_SEL0c10Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0c10Unit
    {
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public int KOJIN_DANSHI_CNT { get; set; }
        public int KOJIN_JYOSHI_CNT { get; set; }
        public int KOJIN_GOKEI_CNT { get; set; }
        public int TEAM_DANSHI_CNT { get; set; }
        public int TEAM_JOSHI_CNT { get; set; }
        public int TEAM_GOKEI_CNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c10 ExecuteSQL_SEL0c10(SQL_SEL0c10Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c10(parameters));
        }
    }
}
