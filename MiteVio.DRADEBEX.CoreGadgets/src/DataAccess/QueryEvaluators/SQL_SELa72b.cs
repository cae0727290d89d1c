/*
 * Lists every lane entry of one TAIKAINO, KYOGINO and SUBNO in ROUNDNO, KUMINO, LANE order, with
 * round settings, KYOGIFLG, the entrant's name and affiliation, and the entry record. The text is
 * an internal constant, visible to other classes in the assembly. ExecuteSQL_SELa72b runs it
 * through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 招集用紙の駅伝チーム (組・レーン順)
    /// </summary>
    public class SQL_SELa72b : QueryEvaluator<SQL_SELa72bParameters, SQL_SELa72bUnit>
    {
        public SQL_SELa72b()
        {
        }

        public SQL_SELa72b(SQL_SELa72bParameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// The joins to TBL_ROUND and TBL_KYOGISYA are inner, so a lane without either row is
        /// dropped. The KUMI, extension, affiliation and entry-record columns are null when their
        /// left joins miss, except OPENFLG, which coalesce turns to 0. The columns and joins up to
        /// EXTEND8 are the same as in SQL_SELa72a; that shared part is written out in both texts.
        /// </summary>
        internal const string Sql = "select L.TAIKAINO, L.KYOGINO, L.SUBNO, L.ROUNDNO, RD.ROUNDMEI, L.KUMINO, L.LANE, L.KYOGISYANO, L.SYUKKETU,"
            + " RD.KUMISUU, RD.TYAKUDORI, RD.PLUS, RD.TUKAKIROKU, KM.KYOGIFLG,"
            + " Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA, Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI,"
            + " S.KIROKU as SANKAKYOGI_KIROKU, S.KIROKUFLG as SANKAKYOGI_KIROKUFLG, coalesce(S.OPENFLG, 0) as OPENFLG, YE.EXTEND7, YE.EXTEND8"
            + " from TBL_LANE L"
            + " join TBL_ROUND RD on RD.TAIKAINO = L.TAIKAINO and RD.KYOGINO = L.KYOGINO and RD.SUBNO = L.SUBNO and RD.ROUNDNO = L.ROUNDNO"
            + " left join TBL_KUMI KM on KM.TAIKAINO = L.TAIKAINO and KM.KYOGINO = L.KYOGINO and KM.SUBNO = L.SUBNO and KM.ROUNDNO = L.ROUNDNO and KM.KUMINO = L.KUMINO"
            + " join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
            + " left join TBL_KYOGISYA_EX YE on YE.TAIKAINO = L.TAIKAINO and YE.KYOGISYANO = L.KYOGISYANO"
            + " left join TBL_SYOZOKU Z on Z.TAIKAINO = L.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
            + " left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
            + " left join TBL_KYOGISYA_SANKAKYOGI S on S.TAIKAINO = L.TAIKAINO and S.KYOGINO = L.KYOGINO and S.KYOGISYANO = L.KYOGISYANO"
            + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO"
            + " order by L.ROUNDNO, L.KUMINO, L.LANE";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    /// <summary>
    /// One property for each placeholder of the same name.
    /// </summary>
    public class SQL_SELa72bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa72bUnit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa72b ExecuteSQL_SELa72b(SQL_SELa72bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa72b(parameters));
        }
    }
}
