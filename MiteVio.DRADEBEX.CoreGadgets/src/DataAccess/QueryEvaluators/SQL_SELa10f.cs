/*
 * For one event, returns each entrant's competitor number, personal region and competitor flag in
 * competitor-number order. It fetches no names or affiliations, only what is needed to tally
 * entrants by region.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加者の個人所属地と競技者フラグ (帳票 C040602 都道府県別一覧)
    /// </summary>
    public class SQL_SELa10f : QueryEvaluator<SQL_SELa10fParameters, SQL_SELa10fUnit>
    {
        public SQL_SELa10f()
        {
        }

        public SQL_SELa10f(SQL_SELa10fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join keeps only entries that have a competitor row in the same meet.
                // KYOGISYAFLG is selected as stored, so the caller can tell individual rows from
                // team rows.
                return "select KY.KYOGISYANO, KY.KOJINSYOZOKUTIMEI, KY.KYOGISYAFLG"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGISYA KY on KY.TAIKAINO = S.TAIKAINO and KY.KYOGISYANO = S.KYOGISYANO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO"
                    + " order by KY.KYOGISYANO";
            }
        }
    }

    public class SQL_SELa10fParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Declares exactly the three selected columns.
    /// </summary>
    public class SQL_SELa10fUnit
    {
        public int KYOGISYANO { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public int KYOGISYAFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForCompetitionManagement
    {
        /// <summary>
        /// Evaluates a new SQL_SELa10f through DataAccessClient; when called with no argument, null
        /// is passed to the constructor.
        /// </summary>
        public static SQL_SELa10f ExecuteSQL_SELa10f(SQL_SELa10fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa10f(parameters));
        }
    }
}
