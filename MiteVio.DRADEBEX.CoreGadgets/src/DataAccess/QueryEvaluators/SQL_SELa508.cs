/*
 * Reads the heat count, starting lane, lane count and first round number of each round for one
 * event and sub number, using the text in SQL_SELa212.Sql. ExecuteSQL_SELa508 wraps the parameters
 * and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (サブ SUBNO) のラウンドの組数と開始レーン、レーン数 (FIRSTROUNDNO は最初のラウンド)
    /// </summary>
    public class SQL_SELa508 : QueryEvaluator<SQL_SELa508Parameters, SQL_SELa508Unit>
    {
        public SQL_SELa508()
        {
        }

        public SQL_SELa508(SQL_SELa508Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The text is shared, so a change to SQL_SELa212.Sql also changes this roll-call
                // query. The unit lists ROUNDNO, KUMISUU, KAISILANE, LANESUU and FIRSTROUNDNO for
                // its result.
                return SQL_SELa212.Sql;
            }
        }
    }

    public class SQL_SELa508Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa508Unit
    {
        public int ROUNDNO { get; set; }
        public int KUMISUU { get; set; }
        public int KAISILANE { get; set; }
        public int LANESUU { get; set; }
        public int FIRSTROUNDNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForRollCall
    {
        public static SQL_SELa508 ExecuteSQL_SELa508(SQL_SELa508Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa508(parameters));
        }
    }
}
