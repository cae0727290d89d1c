/*
 * Reads every occupied lane of one event and sub number, across all rounds and heats, for the
 * program and result printouts. Each lane comes with competitor, affiliation, entry-mark and
 * result data. CommandText returns the internal Sql constant, and ExecuteSQL_SELa708 wraps the
 * parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// トラック競技の競技者一覧 (プログラム・リザルト)
    /// </summary>
    public class SQL_SELa708 : QueryEvaluator<SQL_SELa708Parameters, SQL_SELa708Unit>
    {
        public SQL_SELa708()
        {
        }

        public SQL_SELa708(SQL_SELa708Parameters parameters)
            : base(parameters)
        {
        }

        // One row per occupied lane of the event: the round and heat, the competitor with affiliation,
        // the entry mark (SANKAKYOGI_*), the remark marks (EXTEND7 lane infringements, EXTEND8 yellow card)
        // and the result (KAZE = wind, TOKUTEN = points, TUUKA = advancing comment no.).
        internal const string Sql = "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, L.KUMINO, L.LANE, L.KYOGISYANO, L.SYUKKETU, "
            + "RD.KUMISUU, RD.TYAKUDORI, RD.PLUS, RD.TUKAKIROKU, KM.KYOGIFLG, "
            + "Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA, Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, YE.KYOGISYAMEI_E, YE.COUNTRY, "
            + "Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI, RD.ROUNDMEI, "
            + "S.KIROKU as SANKAKYOGI_KIROKU, S.KIROKUFLG as SANKAKYOGI_KIROKUFLG, S.KIROKUFLG, coalesce(S.OPENFLG, 0) as OPENFLG, "
            + "YE.EXTEND7, YE.EXTEND8, "
            + "R.KIROKU, R.JYUNI, R.RCOMMENT, R.EXTEND1 as KAZE, R.EXTEND3 as TOKUTEN, R.EXTEND5, R.PLUS as TUUKA "
            + "from TBL_LANE L "
            + "join TBL_ROUND RD on RD.TAIKAINO = L.TAIKAINO and RD.KYOGINO = L.KYOGINO and RD.SUBNO = L.SUBNO and RD.ROUNDNO = L.ROUNDNO "
            + "left join TBL_KUMI KM on KM.TAIKAINO = L.TAIKAINO and KM.KYOGINO = L.KYOGINO and KM.SUBNO = L.SUBNO and KM.ROUNDNO = L.ROUNDNO and KM.KUMINO = L.KUMINO "
            + "left join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO "
            + "left join TBL_KYOGISYA_EX YE on YE.TAIKAINO = L.TAIKAINO and YE.KYOGISYANO = L.KYOGISYANO "
            + "left join TBL_SYOZOKU Z on Z.TAIKAINO = L.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1 "
            + "left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO "
            + "left join TBL_KYOGISYA_SANKAKYOGI S on S.TAIKAINO = L.TAIKAINO and S.KYOGINO = L.KYOGINO and S.KYOGISYANO = L.KYOGISYANO "
            + "left join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.SUBNO = L.SUBNO and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE "
            + "where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.KYOGISYANO is not null "
            + "order by L.ROUNDNO, L.KUMINO, L.LANE";

        /// <summary>
        /// Lanes with a null KYOGISYANO are dropped, and only the round join is inner. So every
        /// competitor lane of an existing round appears even with no result, heat, entry or
        /// affiliation row. Those columns are then null, except OPENFLG, which coalesce turns into
        /// 0. The affiliation comes from Y.SYOZOKUNO1 alone, and ZT matches on SYOZOKUTINO without
        /// TAIKAINO. S.KIROKUFLG is read both as SANKAKYOGI_KIROKUFLG and as KIROKUFLG. Rows sort
        /// by round, then heat, then lane.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    /// <summary>
    /// No ROUNDNO is bound, so one call returns every round of the sub number.
    /// </summary>
    public class SQL_SELa708Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa708Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa708 ExecuteSQL_SELa708(SQL_SELa708Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa708(parameters));
        }
    }
}
