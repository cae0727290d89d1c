/*
 * Gathers, for one TAIKAINO and one SYOZOKUNO, every TBL_LANE entry whose competitor's SYOZOKUNO1
 * is that affiliation. Each row carries the affiliation and its TBL_SYOZOKUTI name, the event's
 * SYUMOKUKUBUN and KIROKUKUBUN, the heat name, the OPENFLG of the participation, and any
 * TBL_RESULT for the same lane. Rows are sorted by event, SUBNO, round, heat and lane. SQL_SEL0c13
 * runs the same text but filters on SYOZOKUTINO instead. Printing.ExecuteSQL_SEL0c12 evaluates the
 * query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属 (競技者の第 1 所属) の競技者・チームの各組の成績
    /// </summary>
    public class SQL_SEL0c12 : QueryEvaluator<SQL_SEL0c12Parameters, SQL_SEL0c12Unit>
    {
        public SQL_SEL0c12()
        {
        }

        public SQL_SEL0c12(SQL_SEL0c12Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // REX_EXTEND1 is the round's TBL_ROUND_EX.EXTEND1 cast to integer only when the
                // whole string is an optional minus sign followed by digits. So '-3' gives -3,
                // while '3a' or '' give null instead of a cast error; the ~ match and the
                // ::integer cast are PostgreSQL syntax. The inner joins drop a lane whose
                // competitor, first affiliation or event row is missing. Every left-joined column
                // can be null.
                return "select Z.SYOZOKUNO, Z.SYOZOKUMEI, Z.SYOZOKUTINO, T.SYOZOKUTIMEI, L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, U.KUMIMEI,"
                    + " case when X.EXTEND1 ~ '^-?[0-9]+$' then X.EXTEND1::integer end as REX_EXTEND1, L.LANE, L.SYUKKETU,"
                    + " M.SYUMOKUKUBUN, M.KIROKUKUBUN, S.KYOGISYANO, S.KYOGISYAMEI, S.GAKUNEN, S.KYOGISYAFLG, E.OPENFLG,"
                    + " D.KIROKU, D.JYUNI, D.RANK, D.RCOMMENT, D.EXTEND1, D.EXTEND2, D.EXTEND3"
                    + " from TBL_LANE L join TBL_KYOGISYA S on S.TAIKAINO = L.TAIKAINO and S.KYOGISYANO = L.KYOGISYANO"
                    + " join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " join TBL_KYOGI K on K.TAIKAINO = L.TAIKAINO and K.KYOGINO = L.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_KUMI U on U.TAIKAINO = L.TAIKAINO and U.KYOGINO = L.KYOGINO and U.SUBNO = L.SUBNO and U.ROUNDNO = L.ROUNDNO and U.KUMINO = L.KUMINO"
                    + " left join TBL_ROUND_EX X on X.TAIKAINO = L.TAIKAINO and X.KYOGINO = L.KYOGINO and X.SUBNO = L.SUBNO and X.ROUNDNO = L.ROUNDNO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " where L.TAIKAINO = @TAIKAINO and Z.SYOZOKUNO = @SYOZOKUNO"
                    + " order by L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, L.LANE";
            }
        }
    }

    public class SQL_SEL0c12Parameters
    {
        public int TAIKAINO { get; set; }
        public int SYOZOKUNO { get; set; }
    }

    public class SQL_SEL0c12Unit
    {
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string KUMIMEI { get; set; }
        /// <summary>
        /// In the row this is null, not 0, when EXTEND1 is missing or is not a whole number.
        /// </summary>
        public int REX_EXTEND1 { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public int KYOGISYAFLG { get; set; }
        public int OPENFLG { get; set; }
        /// <summary>
        /// KIROKU through EXTEND3 come from TBL_RESULT and are null when the lane has no result
        /// row.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public int RANK { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c12 ExecuteSQL_SEL0c12(SQL_SEL0c12Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c12(parameters));
        }
    }
}
