/*
 * Lists every event of a meet with its category name, sex number and entrant count. It uses the
 * same correlated count as SQL_SELa107 but sorts for grouping by category and then sex.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技と参加者数 (SANKANINZU)、種別 (印刷順)・性別・競技番号の順 (帳票 C040602 都道府県別一覧)
    /// </summary>
    public class SQL_SELa110 : QueryEvaluator<SQL_SELa110Parameters, SQL_SELa110Unit>
    {
        public SQL_SELa110()
        {
        }

        public SQL_SELa110(SQL_SELa110Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Sorting by SB.PRINTNO first puts categories in print order. For example, a
                // category with PRINTNO 1 comes before one with PRINTNO 2 whatever their
                // SYUBETUNO. K.SYUBETUNO comes next, which keeps categories with equal print
                // numbers apart. Then come sex and event number. An event with no entries still
                // appears, with SANKANINZU 0.
                return "select K.SYUBETUNO, SB.SYUBETUMEI, K.KYOGINO, K.KYOGIMEI, K.SEIBETUNO,"
                    + " (select count(*) from TBL_KYOGISYA_SANKAKYOGI S where S.TAIKAINO = K.TAIKAINO and S.KYOGINO = K.KYOGINO) as SANKANINZU"
                    + " from TBL_KYOGI K"
                    + " left join TBL_SYUBETU_MASTER SB on SB.SYUBETUNO = K.SYUBETUNO"
                    + " where K.TAIKAINO = @TAIKAINO"
                    + " order by SB.PRINTNO, K.SYUBETUNO, K.SEIBETUNO, K.KYOGINO";
            }
        }
    }

    public class SQL_SELa110Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Declares every selected column.
    /// </summary>
    public class SQL_SELa110Unit
    {
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public int KYOGINO { get; set; }
        public string KYOGIMEI { get; set; }
        public int SEIBETUNO { get; set; }
        public int SANKANINZU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa110 through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa110 ExecuteSQL_SELa110(SQL_SELa110Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa110(parameters));
        }
    }
}
