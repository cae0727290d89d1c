/*
 * Reads, for one round of one KYOGINO and SUBNO in a TAIKAINO, the TBL_LANE rows joined with
 * competitor, affiliation, entry, result, round and KUMI data, sorted by KUMINO then LANE.
 * SQL_SEL1120Parameters supplies the @ values, and each SQL_SEL1120Unit property mirrors one
 * select-list column. Display.ExecuteSQL_SEL1120 wraps the parameters in the evaluator and passes
 * it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組 (ISPURALROUND が "TRUE" ならラウンドの全部の組) のレーンの競技者とその結果 (結果のないレーンは記録 0)
    /// </summary>
    public class SQL_SEL1120 : QueryEvaluator<SQL_SEL1120Parameters, SQL_SEL1120Unit>
    {
        public SQL_SEL1120()
        {
        }

        public SQL_SEL1120(SQL_SEL1120Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner joins to TBL_KYOGISYA, TBL_ROUND and TBL_KUMI drop any lane whose
                // competitor, round or KUMI row is missing. The left joins only leave their own
                // columns null, and coalesce turns a missing OPENFLG or KIROKU into 0.
                // TBL_SYOZOKUTI is reached through Z, so a lane with no SYOZOKU row also gets a
                // null SYOZOKUTIMEI.
                return "select P.ROUNDMEI, L.KUMINO, L.LANE, L.KYOGISYANO, L.SYUKKETU, K.NUMBER1, K.NUMBER2, K.KYOGISYAKANA, K.KYOGISYARYAKU,"
                    + " K.KYOGISYAMEI, K.KOJINSYOZOKUTIMEI, Z.SYOZOKURYAKU, Z.SYOZOKUMEI, T.SYOZOKUTIMEI, coalesce(Q.OPENFLG, 0) as OPENFLG,"
                    + " coalesce(R.KIROKU, 0) as KIROKU, R.JYUNI, R.RANK, R.PLUS, R.RCOMMENT, R.EXTEND1, R.EXTEND2, R.EXTEND3, R.EXTEND5, U.KYOGIFLG"
                    + " from TBL_LANE L"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = L.TAIKAINO and K.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_KYOGISYA_SANKAKYOGI Q on Q.TAIKAINO = L.TAIKAINO and Q.KYOGINO = L.KYOGINO and Q.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " join TBL_ROUND P on P.TAIKAINO = L.TAIKAINO and P.KYOGINO = L.KYOGINO and P.SUBNO = L.SUBNO and P.ROUNDNO = L.ROUNDNO"
                    + " join TBL_KUMI U on U.TAIKAINO = L.TAIKAINO and U.KYOGINO = L.KYOGINO and U.SUBNO = L.SUBNO and U.ROUNDNO = L.ROUNDNO and U.KUMINO = L.KUMINO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO"
                    + " and (L.KUMINO = @KUMINO or @ISPURALROUND = 'TRUE')"
                    + " order by L.KUMINO, L.LANE";
            }
        }
    }

    public class SQL_SEL1120Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// With "TRUE" the KUMINO test passes for every lane of the round. With null, or a value
        /// such as "FALSE", only the given KUMINO is read. Example: KUMINO 2 with "TRUE" returns
        /// the lanes of every KUMI, KUMI 1 first, not just KUMI 2.
        /// </summary>
        public string ISPURALROUND { get; set; }
    }

    public class SQL_SEL1120Unit
    {
        public string ROUNDMEI { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO { get; set; }
        public int SYUKKETU { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public int OPENFLG { get; set; }
        /// <summary>
        /// Comes back as 0 for a lane without a TBL_RESULT row, so a 0 alone does not show whether
        /// a result exists.
        /// </summary>
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
        public string RCOMMENT { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND5 { get; set; }
        public int KYOGIFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        /// <summary>
        /// The null default is passed to the constructor unchanged.
        /// </summary>
        public static SQL_SEL1120 ExecuteSQL_SEL1120(SQL_SEL1120Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1120(parameters));
        }
    }
}
