/*
 * Builds the detail lines of a SYUMOKU listing from TBL_SYUMOKU_MASTER as a union of three row
 * sets, so every master row appears at least once. The result is exposed through
 * PrintForMasterMaintenance.ExecuteSQL_SELa001.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目一覧の明細: 種目ごとにラップ (LAPMEI, ID = ラップの順) か混成の構成種目 (KSYUMOKU, KONSEIID = 構成の順) を1行ずつ、どちらもない種目は1行 (帳票 C020101)
    /// </summary>
    public class SQL_SELa001 : QueryEvaluator<SQL_SELa001Parameters, SQL_SELa001Unit>
    {
        public SQL_SELa001()
        {
        }

        public SQL_SELa001(SQL_SELa001Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The first set gives one row per TBL_SYUMOKU_LAP row, so it covers only items
                // with laps; LAPMEI is null when a LAPNO has no TBL_LAP_MASTER row. The second set
                // gives one row per TBL_KONSEI_MASTER row, but only for items with no laps, so an
                // item that has both shows its laps only. The third set adds a single all-null
                // detail row for items with neither. The null casts give those columns a type to
                // match across the union. Sorting is by position, where 2, 10 and 11 are
                // SYUMOKUNO, ID and KONSEIID, so inserting a column before the eleventh shifts the
                // sort.
                return "select M.PRINTNO, M.SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKANA, M.KIROKUKUBUN, M.SYUMOKUKUBUN, M.KONSEIFLG,"
                    + " L.LAPMEI, cast(null as varchar) as KSYUMOKU, SL.ID, cast(null as integer) as KONSEIID"
                    + " from TBL_SYUMOKU_MASTER M"
                    + " join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = M.SYUMOKUNO"
                    + " left join TBL_LAP_MASTER L on L.LAPNO = SL.LAPNO"
                    + " union all"
                    + " select M.PRINTNO, M.SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKANA, M.KIROKUKUBUN, M.SYUMOKUKUBUN, M.KONSEIFLG,"
                    + " cast(null as varchar), P.SYUMOKUMEI, cast(null as integer), K.ID"
                    + " from TBL_SYUMOKU_MASTER M"
                    + " join TBL_KONSEI_MASTER K on K.SYUMOKUNO = M.SYUMOKUNO"
                    + " left join TBL_SYUMOKU_MASTER P on P.SYUMOKUNO = K.KONSEINO"
                    + " where not exists (select 1 from TBL_SYUMOKU_LAP X where X.SYUMOKUNO = M.SYUMOKUNO)"
                    + " union all"
                    + " select M.PRINTNO, M.SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKANA, M.KIROKUKUBUN, M.SYUMOKUKUBUN, M.KONSEIFLG,"
                    + " cast(null as varchar), cast(null as varchar), cast(null as integer), cast(null as integer)"
                    + " from TBL_SYUMOKU_MASTER M"
                    + " where not exists (select 1 from TBL_SYUMOKU_LAP X where X.SYUMOKUNO = M.SYUMOKUNO)"
                    + " and not exists (select 1 from TBL_KONSEI_MASTER X where X.SYUMOKUNO = M.SYUMOKUNO)"
                    + " order by 2, 10, 11";
            }
        }
    }

    public class SQL_SELa001Parameters
    {
    }

    public class SQL_SELa001Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForMasterMaintenance
    {
        public static SQL_SELa001 ExecuteSQL_SELa001(SQL_SELa001Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa001(parameters));
        }
    }
}
