/*
 * Lists every TBL_SYUMOKU_MASTER row with its master columns and a CNT of matching TBL_SYUMOKU_LAP
 * rows, through PrintForMasterMaintenance.ExecuteSQL_SELa002.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目ごとのラップ数 (CNT、ラップのない種目は 0) (帳票 C020101)
    /// </summary>
    public class SQL_SELa002 : QueryEvaluator<SQL_SELa002Parameters, SQL_SELa002Unit>
    {
        public SQL_SELa002()
        {
        }

        public SQL_SELa002(SQL_SELa002Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The correlated count(*) runs for each master row and never returns null. An item
                // with no laps therefore shows 0 instead of being dropped, as it would be with an
                // inner join, and an item with three lap rows gets CNT 3. Items with a positive
                // CNT are exactly those that SQL_SELa001 lists through its lap set.
                return "select M.PRINTNO, M.SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKANA, M.KIROKUKUBUN, M.SYUMOKUKUBUN, M.KONSEIFLG,"
                    + " (select count(*) from TBL_SYUMOKU_LAP SL where SL.SYUMOKUNO = M.SYUMOKUNO) as CNT"
                    + " from TBL_SYUMOKU_MASTER M"
                    + " order by M.SYUMOKUNO";
            }
        }
    }

    public class SQL_SELa002Parameters
    {
    }

    public class SQL_SELa002Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        public static SQL_SELa002 ExecuteSQL_SELa002(SQL_SELa002Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa002(parameters));
        }
    }
}
