/*
 * Reads the all-time records of one competition that carry a given comment abbreviation, each with
 * its lap splits. It returns one row per record and lap, ordered by lap ID, lap number and record
 * number. The wrapper below runs the query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の区間ごとの歴代記録のうち、コメント (略称 COMMENTRYAKU、大会記録は GR) のもの
    /// </summary>
    public class SQL_SELa741 : QueryEvaluator<SQL_SELa741Parameters, SQL_SELa741Unit>
    {
        public SQL_SELa741()
        {
        }

        public SQL_SELa741(SQL_SELa741Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join to the comment master keeps only records whose COMMENTRYAKU
                // matches, so records without a comment never appear. There is no sub-number
                // filter, so records of every SABUNO are included.
                return "select RL.LAPNO, RL.ID, RL.KIROKU, RL.SOKUTEI, R.REKIDAINO, R.SENSYUMEI"
                    + " from TBL_REKIDAI R join TBL_REKIDAI_LAP RL on RL.TAIKAINO = R.TAIKAINO and RL.REKIDAINO = R.REKIDAINO"
                    + " join TBL_COMMENT_MASTER C on C.COMMENTNO = R.COMMENTNO"
                    + " where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and C.COMMENTRYAKU = @COMMENTRYAKU"
                    + " order by RL.ID, RL.LAPNO, R.REKIDAINO";
            }
        }
    }

    public class SQL_SELa741Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public string COMMENTRYAKU { get; set; }
    }

    public class SQL_SELa741Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa741 ExecuteSQL_SELa741(SQL_SELa741Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa741(parameters));
        }
    }
}
