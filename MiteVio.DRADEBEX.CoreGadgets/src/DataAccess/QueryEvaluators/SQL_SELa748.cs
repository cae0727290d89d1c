/*
 * Reads the rows of one KUMINO in a TBL_RESULT round, ordered by LANE. Each row carries EXTEND2 as
 * raw text, EXTEND1, and integer views of EXTEND2 and EXTEND5. SQL_SELa748Parameters holds the
 * five values the where clause filters on. PrintForPrinting.ExecuteSQL_SELa748 wraps construction
 * and the DataAccessClient.Evaluate call.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 最終トップ 8 選手の試技順 (SHIGI4・5 = 3 回目までの順 EXTEND2、SHIGI6 = 5 回目までの順 EXTEND5)
    /// </summary>
    public class SQL_SELa748 : QueryEvaluator<SQL_SELa748Parameters, SQL_SELa748Unit>
    {
        public SQL_SELa748()
        {
        }

        public SQL_SELa748(SQL_SELa748Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // EXTEND2 is cast to integer only when it matches ^[0-9]+$, so any value with a
                // sign, space or letter gives null instead of a cast error. Example: '3' gives 3
                // in both SHIGI4 and SHIGI5, while 'A3' or '-3' gives null. SHIGI6 applies the
                // same test to EXTEND5. SHIGI2 and SHIGI3 are always null. SIGIJYUN is EXTEND2
                // unchanged.
                return "select LANE, EXTEND2 as SIGIJYUN, EXTEND1, null::integer as SHIGI2, null::integer as SHIGI3,"
                    + " case when EXTEND2 ~ '^[0-9]+$' then EXTEND2::integer end as SHIGI4,"
                    + " case when EXTEND2 ~ '^[0-9]+$' then EXTEND2::integer end as SHIGI5,"
                    + " case when EXTEND5 ~ '^[0-9]+$' then EXTEND5::integer end as SHIGI6"
                    + " from TBL_RESULT"
                    + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO"
                    + " order by LANE";
            }
        }
    }

    /// <summary>
    /// All five values must match for a row to be returned; each is an int, so one left unset is 0
    /// and filters on 0.
    /// </summary>
    public class SQL_SELa748Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
    }

    public class SQL_SELa748Unit
    {
        public int LANE { get; set; }
        public string SIGIJYUN { get; set; }
        public string EXTEND1 { get; set; }
        public int SHIGI2 { get; set; }
        public int SHIGI3 { get; set; }
        public int SHIGI4 { get; set; }
        public int SHIGI5 { get; set; }
        public int SHIGI6 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        /// <summary>
        /// The optional parameters object is passed straight into the evaluator's constructor.
        /// </summary>
        public static SQL_SELa748 ExecuteSQL_SELa748(SQL_SELa748Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa748(parameters));
        }
    }
}
