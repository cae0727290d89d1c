/*
 * Reads one competitor's TBL_TIMERACE row (SENSYUNO, JYUNI, KIROKU) for a given TAIKAINO and
 * KYOGINO, limited to SYUKEINO 0. It adds SYOZOKUNO1 from TBL_KYOGISYA and SYOZOKUTINO from
 * TBL_SYOZOKU. PrintForPrinting.ExecuteSQL_SELb711 builds the evaluator and runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// タイムレースの総合順位 (競技ごとの集計)
    /// </summary>
    public class SQL_SELb711 : QueryEvaluator<SQL_SELb711Parameters, SQL_SELb711Unit>
    {
        public SQL_SELb711()
        {
        }

        public SQL_SELb711(SQL_SELb711Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both joins are left joins, so the TBL_TIMERACE row still comes back without a
                // matching TBL_KYOGISYA row, with SYOZOKUNO and SYOZOKUTINO null. TBL_SYOZOKU is
                // reached through S.SYOZOKUNO1, so it is null whenever S is. SYUKEINO 0 is a
                // literal in the text, not a parameter.
                return "select R.SENSYUNO, R.JYUNI, R.KIROKU, S.SYOZOKUNO1 as SYOZOKUNO, Z.SYOZOKUTINO"
                    + " from TBL_TIMERACE R left join TBL_KYOGISYA S on S.TAIKAINO = R.TAIKAINO and S.KYOGISYANO = R.SENSYUNO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " where R.TAIKAINO = @TAIKAINO and R.SYUKEINO = 0 and R.KYOGINO = @KYOGINO and R.SENSYUNO = @SENSYUNO";
            }
        }
    }

    /// <summary>
    /// The three ints are all equality filters; SENSYUNO is compared with R.SENSYUNO, which is also
    /// the key into TBL_KYOGISYA.KYOGISYANO.
    /// </summary>
    public class SQL_SELb711Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SENSYUNO { get; set; }
    }

    public class SQL_SELb711Unit
    {
        public int SENSYUNO { get; set; }
        public int JYUNI { get; set; }
        public decimal KIROKU { get; set; }
        public int SYOZOKUNO { get; set; }
        public int SYOZOKUTINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb711 ExecuteSQL_SELb711(SQL_SELb711Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb711(parameters));
        }
    }
}
