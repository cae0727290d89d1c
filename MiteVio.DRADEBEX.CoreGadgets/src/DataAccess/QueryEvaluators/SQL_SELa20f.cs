/*
 * Reads each occupied lane of round ROUNDNO_BEFORE of one event and sub number. Each row carries
 * the result recorded for that lane, if any, and the OPENFLG of the competitor's entry. TBL_LANE
 * drives the rows and both other tables are left joined, so a lane without a result or entry still
 * appears, with nulls in those columns.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 前のラウンド ROUNDNO_BEFORE の競技者ごとの組、レーンと結果 (KIROKUFLG = 結果の EXTEND2、OPENFLG は参加競技の)
    /// </summary>
    public class SQL_SELa20f : QueryEvaluator<SQL_SELa20fParameters, SQL_SELa20fUnit>
    {
        public SQL_SELa20f()
        {
        }

        public SQL_SELa20f(SQL_SELa20fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The result is matched on the full lane key, group and lane included, so it
                // belongs to that lane of that round. EXTEND2 and EXTEND1 are renamed KIROKUFLG
                // and KAZE. The entry table is matched on tournament, event and competitor only.
                // Lanes with a null KYOGISYANO are left out, and rows come by KUMINO then LANE.
                return "select L.KYOGISYANO, L.KUMINO, L.LANE, L.SYUKKETU, R.KIROKU, R.EXTEND2 as KIROKUFLG, R.JYUNI, R.RANK, R.PLUS,"
                    + " R.RCOMMENT, R.EXTEND1 as KAZE, E.OPENFLG"
                    + " from TBL_LANE L"
                    + " left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO"
                    + " and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " left join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO_BEFORE"
                    + " and L.KYOGISYANO is not null"
                    + " order by L.KUMINO, L.LANE";
            }
        }
    }

    public class SQL_SELa20fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO_BEFORE { get; set; }
    }

    public class SQL_SELa20fUnit
    {
        public int KYOGISYANO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public decimal KIROKU { get; set; }
        /// <summary>
        /// Text alias of the result's EXTEND2 column.
        /// </summary>
        public string KIROKUFLG { get; set; }
        public int JYUNI { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
        public int OPENFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForProgramOrganization
    {
        /// <summary>
        /// Hands a new SQL_SELa20f to DataAccessClient.Evaluate and returns the result.
        /// </summary>
        public static SQL_SELa20f ExecuteSQL_SELa20f(SQL_SELa20fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa20f(parameters));
        }
    }
}
