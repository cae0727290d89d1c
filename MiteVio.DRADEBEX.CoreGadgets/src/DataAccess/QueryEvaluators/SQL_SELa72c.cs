/*
 * Lists the TBL_ORDER entries of one TAIKAINO, KYOGINO and SUBNO with each athlete's bib, names,
 * GAKUNEN, SEINEN and affiliation, through ExecuteSQL_SELa72c and DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技のチームの走順の競技者
    /// </summary>
    public class SQL_SELa72c : QueryEvaluator<SQL_SELa72cParameters, SQL_SELa72cUnit>
    {
        public SQL_SELa72c()
        {
        }

        public SQL_SELa72c(SQL_SELa72cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // This is SQL_SELa721's query with bib, kana and affiliation columns added. The
                // athlete join is inner, so entries without a TBL_KYOGISYA row are dropped, while
                // SYOZOKUMEI and SYOZOKUTIMEI are null when the affiliation joins miss. Sorting by
                // ROUNDNO, KUMINO, LANE, SOUJUN keeps each lane's entries together in SOUJUN
                // order.
                return "select O.ROUNDNO, O.KUMINO, O.LANE, O.SOUJUN, O.KYOGISYANO, Y.NUMBER1, Y.NUMBER2, Y.KYOGISYAMEI, Y.KYOGISYAKANA,"
                    + " Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI"
                    + " from TBL_ORDER O join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = O.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where O.TAIKAINO = @TAIKAINO and O.KYOGINO = @KYOGINO and O.SUBNO = @SUBNO"
                    + " order by O.ROUNDNO, O.KUMINO, O.LANE, O.SOUJUN";
            }
        }
    }

    /// <summary>
    /// Keys bound to the three placeholders of the same names.
    /// </summary>
    public class SQL_SELa72cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa72cUnit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa72c ExecuteSQL_SELa72c(SQL_SELa72cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa72c(parameters));
        }
    }
}
