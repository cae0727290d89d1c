/*
 * Lists the competitors in the lanes of one TAIKAINO, KYOGINO and SUBNO, in ROUNDNO, KUMINO and
 * LANE order, with SYUKKETU, name and number columns and affiliation.
 * PrintForPrinting.ExecuteSQL_SELa71a builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 記録用紙の競技者 (組・レーン順)
    /// </summary>
    public class SQL_SELa71a : QueryEvaluator<SQL_SELa71aParameters, SQL_SELa71aUnit>
    {
        public SQL_SELa71a()
        {
        }

        public SQL_SELa71a(SQL_SELa71aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join to TBL_KYOGISYA drops a lane whose KYOGISYANO is null or unknown,
                // doing the work of the is-not-null filter the other lane queries use. The SYOZOKU
                // and SYOZOKUTI joins are left joins, so missing affiliation gives nulls.
                return "select L.ROUNDNO, L.KUMINO, L.LANE, L.KYOGISYANO, L.SYUKKETU, Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA,"
                    + " Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI"
                    + " from TBL_LANE L join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = L.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO"
                    + " order by L.ROUNDNO, L.KUMINO, L.LANE";
            }
        }
    }

    public class SQL_SELa71aParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa71aUnit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa71a ExecuteSQL_SELa71a(SQL_SELa71aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa71a(parameters));
        }
    }
}
