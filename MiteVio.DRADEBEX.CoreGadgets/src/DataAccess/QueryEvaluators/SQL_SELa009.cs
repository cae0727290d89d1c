/*
 * Lists every TBL_SYUMOKU_MASTER row with its master columns and a CNT of matching
 * TBL_KONSEI_MASTER rows, through PrintForMasterMaintenance.ExecuteSQL_SELa009.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目ごとの混成の構成種目数 (CNT、構成のない種目は 0) (帳票 C020101)
    /// </summary>
    public class SQL_SELa009 : QueryEvaluator<SQL_SELa009Parameters, SQL_SELa009Unit>
    {
        public SQL_SELa009()
        {
        }

        public SQL_SELa009(SQL_SELa009Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The correlated count runs for each master row and yields 0, not a missing row,
                // for items without entries. CNT counts every matching TBL_KONSEI_MASTER row even
                // for items that also have laps. SQL_SELa001 shows none of those rows for such
                // items, so CNT can exceed what that listing prints.
                return "select M.PRINTNO, M.SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKANA, M.KIROKUKUBUN, M.SYUMOKUKUBUN, M.KONSEIFLG,"
                    + " (select count(*) from TBL_KONSEI_MASTER K where K.SYUMOKUNO = M.SYUMOKUNO) as CNT"
                    + " from TBL_SYUMOKU_MASTER M"
                    + " order by M.SYUMOKUNO";
            }
        }
    }

    public class SQL_SELa009Parameters
    {
    }

    public class SQL_SELa009Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        public static SQL_SELa009 ExecuteSQL_SELa009(SQL_SELa009Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa009(parameters));
        }
    }
}
