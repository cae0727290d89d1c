/*
 * Returns the KYOGISYANO of every TBL_KYOGISYA_SANKAKYOGI entry for one TAIKAINO and KYOGINO whose
 * TBL_KYOGISYA row has KYOGISYAFLG 1, in ascending order. CompetitionManagement.ExecuteSQL_SEL0218
 * runs it through DataAccessClient.Evaluate. The number of rows returned is the number of such
 * entries.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (リレー・駅伝) に参加するチーム、競技者番号の順 (帳票 C040101 の申込数)
    /// </summary>
    public class SQL_SEL0218 : QueryEvaluator<SQL_SEL0218Parameters, SQL_SEL0218Unit>
    {
        public SQL_SEL0218()
        {
        }

        public SQL_SEL0218(SQL_SEL0218Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join drops any entry with no matching TBL_KYOGISYA row, and the flag
                // filter drops flag 0 rows. Entries 3 (flag 1), 5 (flag 0) and 8 (flag 1)
                // therefore yield 3 and 8.
                return "select S.KYOGISYANO"
                    + " from TBL_KYOGISYA_SANKAKYOGI S"
                    + " join TBL_KYOGISYA KY on KY.TAIKAINO = S.TAIKAINO and KY.KYOGISYANO = S.KYOGISYANO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and KY.KYOGISYAFLG = 1"
                    + " order by S.KYOGISYANO";
            }
        }
    }

    public class SQL_SEL0218Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL0218Unit
    {
        public int KYOGISYANO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SEL0218 ExecuteSQL_SEL0218(SQL_SEL0218Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0218(parameters));
        }
    }
}
