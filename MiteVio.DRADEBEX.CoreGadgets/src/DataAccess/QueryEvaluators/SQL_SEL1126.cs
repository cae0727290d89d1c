/*
 * Finds SYOZOKUTIKANA for one competitor by chaining TBL_KYOGISYA, TBL_SYOZOKU on SYOZOKUNO1, and
 * TBL_SYOZOKUTI on SYOZOKUTINO.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者の所属地のカナ名
    /// </summary>
    public class SQL_SEL1126 : QueryEvaluator<SQL_SEL1126Parameters, SQL_SEL1126Unit>
    {
        public SQL_SEL1126()
        {
        }

        public SQL_SEL1126(SQL_SEL1126Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Either inner join failing removes the row. An empty result can therefore mean an
                // unknown competitor, an unmatched SYOZOKUNO1 or an unmatched SYOZOKUTINO.
                // TBL_SYOZOKUTI is matched by SYOZOKUTINO alone, without TAIKAINO.
                return "select T.SYOZOKUTIKANA from TBL_KYOGISYA K"
                    + " join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_SEL1126Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SEL1126Unit
    {
        public string SYOZOKUTIKANA { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL1126 ExecuteSQL_SEL1126(SQL_SEL1126Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1126(parameters));
        }
    }
}
