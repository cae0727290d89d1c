/*
 * Lists each TBL_SYOZOKU row of one TAIKAINO with its SYOZOKUTIMEI and six athlete counts, in
 * SYOZOKUNO order. CompetitionManagement.ExecuteSQL_SEL0205 builds the evaluator and hands it to
 * DataAccessClient.Evaluate. Athletes are counted under the SYOZOKUNO1 they carry.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属の一覧と、所属の競技者数 (個人 KYOGISYAFLG 0・チーム 1 ごとに男子・女子・計)。所属コード順
    /// </summary>
    public class SQL_SEL0205 : QueryEvaluator<SQL_SEL0205Parameters, SQL_SEL0205Unit>
    {
        public SQL_SEL0205()
        {
        }

        public SQL_SEL0205(SQL_SEL0205Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Each count runs over a case that yields 1 or null, so only matching rows are
                // counted. Example: KYOGISYAFLG 0 rows of SEIBETU 1, 1 and 2 plus one KYOGISYAFLG
                // 1 row of SEIBETU 1 give KOJIN 2/1/3 and TEAM 1/0/1. The GOKEI counts ignore
                // SEIBETU, so another SEIBETU raises GOKEI alone. The left joins keep a SYOZOKU
                // with no TBL_KYOGISYA rows, giving six zeros. A SYOZOKU whose SYOZOKUTINO matches
                // no TBL_SYOZOKUTI row gets a null SYOZOKUTIMEI.
                return "select Z.SYOZOKUNO, Z.SYOZOKUMEI, Z.SYOZOKUKANA, Z.SYOZOKUSEISIKI, Z.SYOZOKURYAKU, T.SYOZOKUTIMEI,"
                    + " count(case when Y.KYOGISYAFLG = 0 and Y.SEIBETU = 1 then 1 end) as KOJIN_DANSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 0 and Y.SEIBETU = 2 then 1 end) as KOJIN_JOSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 0 then 1 end) as KOJIN_GOKEI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 1 and Y.SEIBETU = 1 then 1 end) as TEAM_DANSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 1 and Y.SEIBETU = 2 then 1 end) as TEAM_JOSHI_CNT,"
                    + " count(case when Y.KYOGISYAFLG = 1 then 1 end) as TEAM_GOKEI_CNT"
                    + " from TBL_SYOZOKU Z"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " left join TBL_KYOGISYA Y on Y.TAIKAINO = Z.TAIKAINO and Y.SYOZOKUNO1 = Z.SYOZOKUNO"
                    + " where Z.TAIKAINO = @TAIKAINO"
                    + " group by Z.SYOZOKUNO, Z.SYOZOKUMEI, Z.SYOZOKUKANA, Z.SYOZOKUSEISIKI, Z.SYOZOKURYAKU, T.SYOZOKUTIMEI"
                    + " order by Z.SYOZOKUNO";
            }
        }
    }

    public class SQL_SEL0205Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0205Unit
    {
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKUSEISIKI { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public int KOJIN_DANSHI_CNT { get; set; }
        public int KOJIN_JOSHI_CNT { get; set; }
        public int KOJIN_GOKEI_CNT { get; set; }
        public int TEAM_DANSHI_CNT { get; set; }
        public int TEAM_JOSHI_CNT { get; set; }
        public int TEAM_GOKEI_CNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SEL0205 ExecuteSQL_SEL0205(SQL_SEL0205Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0205(parameters));
        }
    }
}
