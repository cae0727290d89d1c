/*
 * Lists the competitor numbers placed in lanes for one sub-event of one event in one meet, ordered
 * by round, heat and lane. The @SYUMOKUNO value is matched against the SUBNO column, and
 * SQL_SEL1208Unit holds only the competitor number.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の構成種目 (SUBNO = SYUMOKUNO) でレーンに入っている競技者
    /// </summary>
    public class SQL_SEL1208 : QueryEvaluator<SQL_SEL1208Parameters, SQL_SEL1208Unit>
    {
        public SQL_SEL1208()
        {
        }

        public SQL_SEL1208(SQL_SEL1208Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Empty lanes with a null KYOGISYANO are filtered out. There is no distinct, so a
                // competitor with lanes in two rounds appears once per lane, round 1 first.
                return "select L.KYOGISYANO from TBL_LANE L"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SYUMOKUNO and L.KYOGISYANO is not null"
                    + " order by L.ROUNDNO, L.KUMINO, L.LANE";
            }
        }
    }

    public class SQL_SEL1208Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SYUMOKUNO { get; set; }
    }

    public class SQL_SEL1208Unit
    {
        public int KYOGISYANO { get; set; }
    }
}
