/*
 * Lists every event of one meet with its discipline, category, entry-standard marks and number of
 * entrants, in event-number order. An event whose discipline or category master is missing still
 * appears, because both masters are left joins.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技一覧と参加者数 (SANKANINZU)、競技番号の順。参加標準記録のない競技は 0 (帳票 C040101 競技一覧)
    /// </summary>
    public class SQL_SELa107 : QueryEvaluator<SQL_SELa107Parameters, SQL_SELa107Unit>
    {
        public SQL_SELa107()
        {
        }

        public SQL_SELa107(SQL_SELa107Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SANKANINZU comes from a correlated count(*) per event instead of a join with
                // group by, so each event yields exactly one row. An event with no entries gets 0,
                // and one with three entry rows gets 3. The flag columns KIROKUFLGA and KIROKUFLGB
                // are coalesced to 0 in the same way as the marks.
                return "select K.KYOGINO, K.KYOGIMEI, K.KYOGIKANA, K.KYOGISEISIKI, M.KIROKUKUBUN, M.SYUMOKUKUBUN, K.SEIBETUNO,"
                    + " K.SYUBETUNO, SB.SYUBETUMEI, coalesce(K.KIROKUA, 0) as KIROKUA, coalesce(K.KIROKUB, 0) as KIROKUB,"
                    + " coalesce(K.KIROKUFLGA, 0) as KIROKUFLGA, coalesce(K.KIROKUFLGB, 0) as KIROKUFLGB,"
                    + " (select count(*) from TBL_KYOGISYA_SANKAKYOGI S where S.TAIKAINO = K.TAIKAINO and S.KYOGINO = K.KYOGINO) as SANKANINZU"
                    + " from TBL_KYOGI K"
                    + " left join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER SB on SB.SYUBETUNO = K.SYUBETUNO"
                    + " where K.TAIKAINO = @TAIKAINO"
                    + " order by K.KYOGINO";
            }
        }
    }

    public class SQL_SELa107Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Declares only the event number, the event name and the entrant count.
    /// </summary>
    public class SQL_SELa107Unit
    {
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SANKANINZU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa107 through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa107 ExecuteSQL_SELa107(SQL_SELa107Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa107(parameters));
        }
    }
}
