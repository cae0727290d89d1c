/*
 * Lists, for each occupied lane of one TAIKAINO, KYOGINO and SUBNO, the runners set in TBL_ORDER,
 * ordered by ROUNDNO, KUMINO, LANE and SOUJUN. Each row carries the runner's TEAMID, details and
 * affiliation. PrintForPrinting.ExecuteSQL_SELa71d builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技の各レーンの走者 (走順)
    /// </summary>
    public class SQL_SELa71d : QueryEvaluator<SQL_SELa71dParameters, SQL_SELa71dUnit>
    {
        public SQL_SELa71d()
        {
        }

        public SQL_SELa71d(SQL_SELa71dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            // Unlike SQL_SELa70c, rows start from TBL_ORDER, and TBL_TEAM only supplies TEAMID. A
            // team of six with four in the order gives four rows, SOUJUN 1 to 4, where SQL_SELa70c
            // gives six. A runner in the order who is not in TBL_TEAM for that TEAMNO still
            // appears, with a null TEAMID, since the competitor is joined on O.KYOGISYANO.
            get
            {
                // The runners of each lane's team in running order (SOUJUN); a lane with no order set gives one row
                // with no SOUJUN.
                return "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, L.LANE, L.KYOGISYANO as TEAMNO, "
                    + "T.ID as TEAMID, O.SOUJUN, M.KYOGISYANO, M.NUMBER1, M.NUMBER2, M.KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN, M.KOJINSYOZOKUTIMEI, ME.KYOGISYAMEI_E, "
                    + "Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI "
                    + "from TBL_LANE L "
                    + "left join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.SUBNO = L.SUBNO and O.ROUNDNO = L.ROUNDNO and O.KUMINO = L.KUMINO and O.LANE = L.LANE "
                    + "left join TBL_TEAM T on T.TAIKAINO = L.TAIKAINO and T.TEAMNO = L.KYOGISYANO and T.KYOGISYANO = O.KYOGISYANO "
                    + "left join TBL_KYOGISYA M on M.TAIKAINO = L.TAIKAINO and M.KYOGISYANO = O.KYOGISYANO "
                    + "left join TBL_KYOGISYA_EX ME on ME.TAIKAINO = M.TAIKAINO and ME.KYOGISYANO = M.KYOGISYANO "
                    + "left join TBL_SYOZOKU Z on Z.TAIKAINO = M.TAIKAINO and Z.SYOZOKUNO = M.SYOZOKUNO1 "
                    + "left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO "
                    + "where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.KYOGISYANO is not null "
                    + "order by L.ROUNDNO, L.KUMINO, L.LANE, O.SOUJUN";
            }
        }
    }

    public class SQL_SELa71dParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa71dUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        /// <summary>
        /// parameters defaults to null and is passed to the constructor unchanged.
        /// </summary>
        public static SQL_SELa71d ExecuteSQL_SELa71d(SQL_SELa71dParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa71d(parameters));
        }
    }
}
