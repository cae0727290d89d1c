/*
 * Counts, for one TAIKAINO and KYOGINO, the TBL_KYOGISYA_SANKAKYOGI entries that join to a
 * TBL_KYOGISYA row, and the distinct SYOZOKUNO1 values among them.
 * CompetitionManagement.ExecuteSQL_SEL024b runs it through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の参加者数 (COUNT) と所属数 (SYOZOKU_COUNT)
    /// </summary>
    public class SQL_SEL024b : QueryEvaluator<SQL_SEL024bParameters, SQL_SEL024bUnit>
    {
        public SQL_SEL024b()
        {
        }

        public SQL_SEL024b(SQL_SEL024bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // With no group by, exactly one row comes back even when nothing matches, giving 0
                // and 0. count(distinct) skips nulls: SYOZOKUNO1 values 10, 10, 12 and null give
                // COUNT 4 and SYOZOKU_COUNT 2. The ::integer casts make both counts integers to
                // suit the int properties.
                return "select count(*)::integer as COUNT, count(distinct S.SYOZOKUNO1)::integer as SYOZOKU_COUNT"
                    + " from TBL_KYOGISYA_SANKAKYOGI E join TBL_KYOGISYA S on S.TAIKAINO = E.TAIKAINO and S.KYOGISYANO = E.KYOGISYANO"
                    + " where E.TAIKAINO = @TAIKAINO and E.KYOGINO = @KYOGINO";
            }
        }
    }

    public class SQL_SEL024bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SEL024bUnit
    {
        public int COUNT { get; set; }
        public int SYOZOKU_COUNT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CompetitionManagement
    {
        public static SQL_SEL024b ExecuteSQL_SEL024b(SQL_SEL024bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL024b(parameters));
        }
    }
}
