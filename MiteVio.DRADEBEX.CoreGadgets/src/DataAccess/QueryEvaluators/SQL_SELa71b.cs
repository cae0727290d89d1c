/*
 * Reads the TBL_RESULT rows of one KUMINO of one round, ordered by LANE, giving each lane's
 * EXTEND2 under the name SIGIJYUN, along with its EXTEND1. PrintForPrinting.ExecuteSQL_SELa71b
 * builds the evaluator and returns what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組の成績の試技順 (SIGIJYUN = 3 回目までの上位 8 名の試技順、EXTEND2)
    /// </summary>
    public class SQL_SELa71b : QueryEvaluator<SQL_SELa71bParameters, SQL_SELa71bUnit>
    {
        public SQL_SELa71b()
        {
        }

        public SQL_SELa71b(SQL_SELa71bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // There is no join to TBL_LANE, so a lane without a result row is absent rather
                // than null. The alias gives EXTEND2 the name of the unit's SIGIJYUN property,
                // which is a string like EXTEND1.
                return "select LANE, EXTEND2 as SIGIJYUN, EXTEND1 from TBL_RESULT"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO"
                    + " order by LANE";
            }
        }
    }

    public class SQL_SELa71bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SELa71bUnit
    {
        public int LANE { get; set; }
        public string SIGIJYUN { get; set; }
        public string EXTEND1 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa71b ExecuteSQL_SELa71b(SQL_SELa71bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa71b(parameters));
        }
    }
}
