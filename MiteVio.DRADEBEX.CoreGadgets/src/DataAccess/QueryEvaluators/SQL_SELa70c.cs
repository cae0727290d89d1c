/*
 * Lists the team in each occupied lane of one TAIKAINO, KYOGINO and SUBNO together with its
 * registered members, one row per member, ordered by ROUNDNO, KUMINO, LANE and then T.ID. The
 * statement is held in the internal constant Sql. CommandText returns it, and so does SQL_SELa712,
 * so both evaluators run the same statement. PrintForPrinting.ExecuteSQL_SELa70c builds the
 * evaluator and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技の各レーンのチームの登録走者
    /// </summary>
    public class SQL_SELa70c : QueryEvaluator<SQL_SELa70cParameters, SQL_SELa70cUnit>
    {
        public SQL_SELa70c()
        {
        }

        public SQL_SELa70c(SQL_SELa70cParameters parameters)
            : base(parameters)
        {
        }

        // The registered members (TBL_TEAM, TEAMID = their order) of the team in each lane, with the leg
        // they run (SOUJUN) when the order is set; a lane whose team has no members gives one row with no TEAMID.
        internal const string Sql = "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, L.LANE, L.KYOGISYANO as TEAMNO, "
            + "T.ID as TEAMID, O.SOUJUN, M.KYOGISYANO, M.NUMBER1, M.NUMBER2, M.KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN, M.KOJINSYOZOKUTIMEI, ME.KYOGISYAMEI_E, "
            + "Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI "
            + "from TBL_LANE L "
            + "left join TBL_TEAM T on T.TAIKAINO = L.TAIKAINO and T.TEAMNO = L.KYOGISYANO "
            + "left join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.SUBNO = L.SUBNO and O.ROUNDNO = L.ROUNDNO and O.KUMINO = L.KUMINO and O.LANE = L.LANE and O.KYOGISYANO = T.KYOGISYANO "
            + "left join TBL_KYOGISYA M on M.TAIKAINO = L.TAIKAINO and M.KYOGISYANO = T.KYOGISYANO "
            + "left join TBL_KYOGISYA_EX ME on ME.TAIKAINO = M.TAIKAINO and ME.KYOGISYANO = M.KYOGISYANO "
            + "left join TBL_SYOZOKU Z on Z.TAIKAINO = M.TAIKAINO and Z.SYOZOKUNO = M.SYOZOKUNO1 "
            + "left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO "
            + "where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.KYOGISYANO is not null "
            + "order by L.ROUNDNO, L.KUMINO, L.LANE, T.ID";

        /// <summary>
        /// TBL_ORDER is matched on the lane keys and on each member's KYOGISYANO, so members
        /// outside the order still appear: a team of four with two in the order gives four rows,
        /// two of them with a null SOUJUN. TBL_SYOZOKUTI is joined on SYOZOKUTINO alone.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SELa70cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa70cUnit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa70c ExecuteSQL_SELa70c(SQL_SELa70cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa70c(parameters));
        }
    }
}
