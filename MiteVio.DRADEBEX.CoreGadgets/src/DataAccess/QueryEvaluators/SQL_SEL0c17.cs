/*
 * Lists the TBL_LANE rows of one round, for a single heat or for every heat. Each row comes with
 * the competitor, the first affiliation, KIROKUFLG from TBL_KYOGISYA_SANKAKYOGI, and any
 * TBL_RESULT for the lane. Printing.ExecuteSQL_SEL0c17 evaluates the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの組 (KUMINO、NULL なら全組) のレーンの競技者と成績 (結果速報 CSV)。成績のあるレーンと欠場 (SYUKKETU) のレーン。
    /// 記録方法 KIROKUFLG は参加競技の。組・順位 (順位のないものは後)・レーンの順
    /// </summary>
    public class SQL_SEL0c17 : QueryEvaluator<SQL_SEL0c17Parameters, SQL_SEL0c17Unit>
    {
        public SQL_SEL0c17()
        {
        }

        public SQL_SEL0c17(SQL_SEL0c17Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // When @KUMINO is null, the cast(... as integer) is null test passes and every
                // heat is selected; with a number, only that heat matches. A lane is kept if it
                // has a result row or if its SYUKKETU equals @SYUKKETU. The sort expression yields
                // JYUNI only when it is above 0, so a rank of 0 or a missing rank becomes null and
                // follows the ranked lanes, ordered by lane. Example: lanes 3 (JYUNI 2), 5 (JYUNI
                // 1) and 4 (JYUNI 0) sort as 5, 3, 4.
                return "select L.KUMINO, L.LANE, L.SYUKKETU, Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Z.SYOZOKUMEI, E.KIROKUFLG,"
                    + " D.KIROKU, D.JYUNI, D.RCOMMENT, D.EXTEND1"
                    + " from TBL_LANE L"
                    + " left join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO"
                    + " and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO"
                    + " and (cast(@KUMINO as integer) is null or L.KUMINO = @KUMINO) and (D.LANE is not null or L.SYUKKETU = @SYUKKETU)"
                    + " order by L.KUMINO, case when D.JYUNI > 0 then D.JYUNI end, L.LANE";
            }
        }
    }

    public class SQL_SEL0c17Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int SYUKKETU { get; set; }
    }

    public class SQL_SEL0c17Unit
    {
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public int KIROKUFLG { get; set; }
        /// <summary>
        /// This column is null when the lane was kept only through SYUKKETU and has no TBL_RESULT
        /// row.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SEL0c17 ExecuteSQL_SEL0c17(SQL_SEL0c17Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0c17(parameters));
        }
    }
}
