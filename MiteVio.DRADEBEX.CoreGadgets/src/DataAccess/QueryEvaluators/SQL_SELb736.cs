/*
 * Lists the TBL_TEAM members registered to the team in each occupied lane of one TAIKAINO, KYOGINO
 * and SUBNO, with English-first athlete and affiliation names. Each member also gets the SOUJUN
 * they run when TBL_ORDER has them. This is the reverse of SQL_SELb735: members come from TBL_TEAM
 * instead of from the order. PrintForPrinting.ExecuteSQL_SELb736 runs it through
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技の各レーンのチームの登録走者 (英語)
    /// </summary>
    public class SQL_SELb736 : QueryEvaluator<SQL_SELb736Parameters, SQL_SELb736Unit>
    {
        public SQL_SELb736()
        {
        }

        public SQL_SELb736(SQL_SELb736Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// T joins on TAIKAINO and team number only, so the member list does not depend on KYOGINO,
        /// SUBNO or the lane. O then requires the same lane and that member, so a member outside
        /// the order gets SOUJUN null. For example, six registered members with four in the order
        /// give six rows sorted by T.ID, two of them with SOUJUN null.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                // The registered members (TBL_TEAM, TEAMID = their order) of the team in each lane, with the leg
                // they run (SOUJUN) when the order is set; a lane whose team has no members gives one row with no TEAMID.
                return "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, L.LANE, L.KYOGISYANO as TEAMNO, "
                    + "T.ID as TEAMID, O.SOUJUN, M.KYOGISYANO, M.NUMBER1, M.NUMBER2, coalesce(ME.KYOGISYAMEI_E, M.KYOGISYAMEI) as KYOGISYAMEI, M.KYOGISYAKANA, M.GAKUNEN, M.SEINEN, "
                    + "coalesce(ME.KOJINSYOZOKUTIMEI_E, M.KOJINSYOZOKUTIMEI) as KOJINSYOZOKUTIMEI, ME.KYOGISYAMEI_E, "
                    + "coalesce(ZE.SYOZOKUMEI_E, Z.SYOZOKUMEI) as SYOZOKUMEI, coalesce(ZT.SYOZOKUTIMEI_E, ZT.SYOZOKUTIMEI) as SYOZOKUTIMEI "
                    + "from TBL_LANE L "
                    + "left join TBL_TEAM T on T.TAIKAINO = L.TAIKAINO and T.TEAMNO = L.KYOGISYANO "
                    + "left join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.SUBNO = L.SUBNO and O.ROUNDNO = L.ROUNDNO and O.KUMINO = L.KUMINO and O.LANE = L.LANE and O.KYOGISYANO = T.KYOGISYANO "
                    + "left join TBL_KYOGISYA M on M.TAIKAINO = L.TAIKAINO and M.KYOGISYANO = T.KYOGISYANO "
                    + "left join TBL_KYOGISYA_EX ME on ME.TAIKAINO = M.TAIKAINO and ME.KYOGISYANO = M.KYOGISYANO "
                    + "left join TBL_SYOZOKU Z on Z.TAIKAINO = M.TAIKAINO and Z.SYOZOKUNO = M.SYOZOKUNO1 "
                    + "left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO "
                    + "left join TBL_SYOZOKU_EX ZE on ZE.TAIKAINO = M.TAIKAINO and ZE.SYOZOKUNO = M.SYOZOKUNO1 "
                    + "where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.KYOGISYANO is not null "
                    + "order by L.ROUNDNO, L.KUMINO, L.LANE, T.ID";
            }
        }
    }

    /// <summary>
    /// The three values filter TBL_LANE. KYOGINO and SUBNO also key the TBL_ORDER match, but not
    /// the TBL_TEAM one.
    /// </summary>
    public class SQL_SELb736Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb736Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb736 ExecuteSQL_SELb736(SQL_SELb736Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb736(parameters));
        }
    }
}
