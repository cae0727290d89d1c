/*
 * Lists the running order of the team in one lane of one kumi, one row per TBL_ORDER entry, with
 * each runner's numbers, names and affiliation short name. Six parameters pin down the lane.
 * Display.ExecuteSQL_SEL1116 hands a new evaluator to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組・レーンのチームの走順と走者
    /// </summary>
    public class SQL_SEL1116 : QueryEvaluator<SQL_SEL1116Parameters, SQL_SEL1116Unit>
    {
        public SQL_SEL1116()
        {
        }

        public SQL_SEL1116(SQL_SEL1116Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join on TBL_KYOGISYA drops order entries whose KYOGISYANO has no
                // competitor row, so SOUJUN can show a gap, such as 1, 2, 4. The left join on
                // TBL_SYOZOKU keeps runners whose SYOZOKUNO1 matches nothing and leaves
                // SYOZOKURYAKU null for them. Rows come back in ascending SOUJUN.
                return "select O.SOUJUN, K.NUMBER1, K.NUMBER2, K.KYOGISYAKANA, K.KYOGISYARYAKU, K.KYOGISYAMEI, Z.SYOZOKURYAKU, K.KOJINSYOZOKUTIMEI"
                    + " from TBL_ORDER O"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = O.TAIKAINO and K.KYOGISYANO = O.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO and O.ROUNDNO = @ROUNDNO and O.KUMINO = @KUMINO and O.LANE = @LANE"
                    + " order by O.SOUJUN";
            }
        }
    }

    public class SQL_SEL1116Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    public class SQL_SEL1116Unit
    {
        public int SOUJUN { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1116 ExecuteSQL_SEL1116(SQL_SEL1116Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1116(parameters));
        }
    }
}
