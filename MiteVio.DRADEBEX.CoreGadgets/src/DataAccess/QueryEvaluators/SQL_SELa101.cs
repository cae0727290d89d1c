/*
 * Lists the TBL_KYOGISYA rows of one SYOZOKUNO1 in a TAIKAINO, each joined with its
 * TBL_KYOGISYA_SANKAKYOGI rows. For each such row it adds the TBL_KYOGI and TBL_SYUMOKU_MASTER
 * details plus the SYOZOKU and SYOZOKUTI names. Every join hangs off TBL_KYOGISYA as a left join,
 * so a KY row is kept even without entries or names. SQL_SELa101Parameters supplies TAIKAINO and
 * SYOZOKUNO, and SQL_SELa101Unit lists the columns.
 * PrintForCompetitionManagement.ExecuteSQL_SELa101 runs the query through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属の競技者とその参加競技 (競技者ごとに参加競技の数だけの行。参加競技のない競技者は1行。参加記録のないときは 0) (帳票 C040401 競技者一覧(所属別))
    /// </summary>
    public class SQL_SELa101 : QueryEvaluator<SQL_SELa101Parameters, SQL_SELa101Unit>
    {
        public SQL_SELa101()
        {
        }

        public SQL_SELa101(SQL_SELa101Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // coalesce turns a missing KIROKU into 0, whether there is no entry row or the
                // entry has no KIROKU. The filter coalesce(KYOGISYAFLG, 0) = 0 keeps rows whose
                // flag is 0 or null and drops flag 1, which is the set SQL_SELa103 selects
                // instead. The filter tests only KY columns, so a missing left-joined row never
                // removes a KY row. ST is reached through SZ, so it is null whenever SZ is.
                // Because KYOGISYANO follows NUMBER1 and NUMBER2 in the sort, the rows of each KY
                // row stay together, ordered by KYOGINO.
                return "select KY.TAIKAINO, KY.KYOGISYANO, KY.NUMBER1, KY.NUMBER2, KY.KYOGISYAMEI, KY.KYOGISYAKANA, KY.KYOGISYARYAKU, KY.KYOGISYASEISIKI,"
                    + " KY.SEIBETU, KY.GAKUNEN, KY.SEINEN, KY.KOJINSYOZOKUTIMEI, KY.RIKUREN, SZ.SYOZOKUMEI, ST.SYOZOKUTIMEI,"
                    + " S.KYOGINO, K.KYOGIMEI, M.SYUMOKUMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN, coalesce(S.KIROKU, 0) as KIROKU, S.KIROKUFLG, S.OPENFLG"
                    + " from TBL_KYOGISYA KY"
                    + " left join TBL_SYOZOKU SZ on SZ.TAIKAINO = KY.TAIKAINO and SZ.SYOZOKUNO = KY.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ST on ST.SYOZOKUTINO = SZ.SYOZOKUTINO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI S on S.TAIKAINO = KY.TAIKAINO and S.KYOGISYANO = KY.KYOGISYANO"
                    + " left join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " where KY.TAIKAINO = @TAIKAINO and KY.SYOZOKUNO1 = @SYOZOKUNO and coalesce(KY.KYOGISYAFLG, 0) = 0"
                    + " order by KY.NUMBER1, KY.NUMBER2, KY.KYOGISYANO, S.KYOGINO";
            }
        }
    }

    public class SQL_SELa101Parameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// Compared with KY.SYOZOKUNO1, not with SYOZOKUNO2.
        /// </summary>
        public int SYOZOKUNO { get; set; }
    }

    public class SQL_SELa101Unit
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
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        /// <summary>
        /// Through the coalesce, this is 0 rather than null when no entry or KIROKU exists.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int OPENFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        public static SQL_SELa101 ExecuteSQL_SELa101(SQL_SELa101Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa101(parameters));
        }
    }
}
