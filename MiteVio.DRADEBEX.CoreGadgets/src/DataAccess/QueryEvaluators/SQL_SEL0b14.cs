/*
 * Lists the KYOGINO values stored in TBL_TAIKOU_KYOGI for one TAIKAINO and TAIKOSENNO pair, in
 * ascending order. Finals.ExecuteSQL_SEL0b14 wraps the parameters in a new evaluator and hands it
 * to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 対抗戦 TAIKOSENNO の対象競技
    /// </summary>
    public class SQL_SEL0b14 : QueryEvaluator<SQL_SEL0b14Parameters, SQL_SEL0b14Unit>
    {
        public SQL_SEL0b14()
        {
        }

        public SQL_SEL0b14(SQL_SEL0b14Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A pair with no rows yields an empty result. The query has no distinct, so a
                // KYOGINO stored twice for the pair appears twice.
                return "select KYOGINO from TBL_TAIKOU_KYOGI where TAIKAINO = @TAIKAINO and TAIKOSENNO = @TAIKOSENNO order by KYOGINO";
            }
        }
    }

    public class SQL_SEL0b14Parameters
    {
        public int TAIKAINO { get; set; }
        public int TAIKOSENNO { get; set; }
    }

    public class SQL_SEL0b14Unit
    {
        public int KYOGINO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b14 ExecuteSQL_SEL0b14(SQL_SEL0b14Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b14(parameters));
        }
    }
}
