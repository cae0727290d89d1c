/*
 * Finds SYOZOKUKANA for one competitor by going from TBL_KYOGISYA through its SYOZOKUNO1 to
 * TBL_SYOZOKU within the same TAIKAINO, run through Display.ExecuteSQL_SEL1125.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の所属のカナ名
    /// </summary>
    public class SQL_SEL1125 : QueryEvaluator<SQL_SEL1125Parameters, SQL_SEL1125Unit>
    {
        public SQL_SEL1125()
        {
        }

        public SQL_SEL1125(SQL_SEL1125Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The join is inner, so a competitor whose SYOZOKUNO1 matches no SYOZOKU row
                // returns no rows at all. SQL_SEL112c uses a left join and returns a row with null
                // instead.
                return "select Z.SYOZOKUKANA from TBL_KYOGISYA K"
                    + " join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_SEL1125Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SEL1125Unit
    {
        public string SYOZOKUKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1125 ExecuteSQL_SEL1125(SQL_SEL1125Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1125(parameters));
        }
    }
}
