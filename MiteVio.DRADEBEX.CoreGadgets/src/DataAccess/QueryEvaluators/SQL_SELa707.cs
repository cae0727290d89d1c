/*
 * Lists the laps of one event's type with each lap's master name, kana, class flag and note,
 * ordered by lap ID. ExecuteSQL_SELa707 wraps the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 道路競技の種目のラップ (通過地点)
    /// </summary>
    public class SQL_SELa707 : QueryEvaluator<SQL_SELa707Parameters, SQL_SELa707Unit>
    {
        public SQL_SELa707()
        {
        }

        public SQL_SELa707(SQL_SELa707Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both joins are inner, so a lap with no TBL_LAP_MASTER row is left out, and so is
                // an event whose SYUMOKUNO has no lap rows. SL.ID is selected twice, as ID and as
                // LAPID, which gives one value under two column names.
                return "select SL.LAPNO, SL.ID, SL.ID as LAPID, LM.LAPMEI, LM.LAPKANA, LM.KUBUNFLG, LM.BIKOU "
                    + "from TBL_KYOGI K join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = K.SYUMOKUNO "
                    + "join TBL_LAP_MASTER LM on LM.LAPNO = SL.LAPNO "
                    + "where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO order by SL.ID";
            }
        }
    }

    public class SQL_SELa707Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa707Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa707 ExecuteSQL_SELa707(SQL_SELa707Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa707(parameters));
        }
    }
}
