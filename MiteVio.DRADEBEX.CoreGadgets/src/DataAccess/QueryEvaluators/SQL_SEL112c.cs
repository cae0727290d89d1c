/*
 * Returns both SYOZOKUKANA and SYOZOKUTIKANA for one competitor in a single read, combining what
 * SQL_SEL1125 and SQL_SEL1126 fetch separately.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の所属と所属地のカナ名
    /// </summary>
    public class SQL_SEL112c : QueryEvaluator<SQL_SEL112cParameters, SQL_SEL112cUnit>
    {
        public SQL_SEL112c()
        {
        }

        public SQL_SEL112c(SQL_SEL112cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left joins keep the row whenever the competitor exists. With no SYOZOKU
                // match both names are null; with a SYOZOKU row but no SYOZOKUTI row only
                // SYOZOKUTIKANA is null. An unknown KYOGISYANO still yields no rows, because
                // TBL_KYOGISYA drives the query.
                return "select Z.SYOZOKUKANA, T.SYOZOKUTIKANA from TBL_KYOGISYA K"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_SEL112cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SEL112cUnit
    {
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKUTIKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL112c ExecuteSQL_SEL112c(SQL_SEL112cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL112c(parameters));
        }
    }
}
