/*
 * Lists the competitors placed in lanes of one round who have a given SYUKKETU value, whatever
 * their open-entry flag. The select list and joins are the same as SQL_SEL1114's. Only its OPENFLG
 * condition is absent, and OPENFLG comes back as a column instead. Display.ExecuteSQL_SEL1115
 * passes a new evaluator built from the five parameters to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// タイムレースのラウンドの出欠 (SYUKKETU) の競技者と、その総合順位・記録 (競技ごとの集計) と走った組・着順・レーン
    /// </summary>
    public class SQL_SEL1115 : QueryEvaluator<SQL_SEL1115Parameters, SQL_SEL1115Unit>
    {
        public SQL_SEL1115()
        {
        }

        public SQL_SEL1115(SQL_SEL1115Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // OPENFLG is 0 for competitors with no TBL_KYOGISYA_SANKAKYOGI row, so every row
                // carries a flag value. KIROKU takes TR.KIROKU, then R.KIROKU, then 0. For a
                // runner with TR.KIROKU 11.40 and R.KIROKU 11.52 the result is 11.40, while
                // PRESYUKEIJYUNI still shows the finish from R. KAZE is R.EXTEND1, or '' when
                // there is no result row.
                return "select coalesce(TR.JYUNI, 0) as JYUNI, coalesce(Q.OPENFLG, 0) as OPENFLG, K.KYOGISYANO, K.NUMBER1, K.NUMBER2, K.KYOGISYAKANA, K.KYOGISYAMEI,"
                    + " Z.SYOZOKUMEI, K.KOJINSYOZOKUTIMEI, coalesce(TR.KIROKU, R.KIROKU, 0) as KIROKU, M.KIROKUKUBUN, coalesce(R.EXTEND1, '') as KAZE, L.SYUKKETU,"
                    + " coalesce(TR.RCOMMENT, R.RCOMMENT, '') as COMMENT, L.KUMINO as PRESYUKEIKUMI, coalesce(R.JYUNI, 0) as PRESYUKEIJYUNI, L.LANE as PRESYUKEILANE"
                    + " from TBL_LANE L"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI Q on Q.TAIKAINO = L.TAIKAINO and Q.KYOGINO = L.KYOGINO and Q.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " left join TBL_TIMERACE TR on TR.TAIKAINO = L.TAIKAINO and TR.SYUKEINO = 0 and TR.KYOGINO = L.KYOGINO and TR.SENSYUNO = L.KYOGISYANO"
                    + " join TBL_KYOGI G on G.TAIKAINO = L.TAIKAINO and G.KYOGINO = L.KYOGINO"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = G.SYUMOKUNO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.SYUKKETU = @SYUKKETU";
            }
        }
    }

    public class SQL_SEL1115Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int SYUKKETU { get; set; }
    }

    public class SQL_SEL1115Unit
    {
        public int JYUNI { get; set; }
        public int OPENFLG { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUKUBUN { get; set; }
        public string KAZE { get; set; }
        public int SYUKKETU { get; set; }
        public string COMMENT { get; set; }
        public int PRESYUKEIKUMI { get; set; }
        public int PRESYUKEIJYUNI { get; set; }
        public int PRESYUKEILANE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1115 ExecuteSQL_SEL1115(SQL_SEL1115Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1115(parameters));
        }
    }
}
