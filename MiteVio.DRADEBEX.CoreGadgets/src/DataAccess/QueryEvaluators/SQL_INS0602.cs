/*
 * Inserts one row into TBL_RESSIGI holding a KIROKU value for a given TAIKAINO, KYOGINO, SUBNO,
 * ROUNDNO, KUMINO, LANE and SIGINO. ResultRegistration.ExecuteSQL_INS0602 wraps the evaluator in
 * one call and returns the AffectedRows reported by DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの試技を登録する
    /// </summary>
    public class SQL_INS0602 : QueryEvaluator<SQL_INS0602Parameters, SQL_INS0602Unit>
    {
        public SQL_INS0602()
        {
        }

        public SQL_INS0602(SQL_INS0602Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_INS030f, EXTEND1 to EXTEND3 are strings here and are inserted without
                // any cast.
                return "insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1, EXTEND2, EXTEND3)"
                    + " values (@TAIKAINO, @KYOGINO, @SUBNO, @ROUNDNO, @KUMINO, @LANE, @SIGINO, @KIROKU, @EXTEND1, @EXTEND2, @EXTEND3)";
            }
        }
    }

    public class SQL_INS0602Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        /// <summary>
        /// The declaration order differs from the column list, with SIGINO before LANE. The
        /// statement refers to values only by @ name, so rename a property and its placeholder
        /// together.
        /// </summary>
        public int SIGINO { get; set; }
        public int LANE { get; set; }
        public decimal KIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
    }

    public class SQL_INS0602Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class ResultRegistration
    {
        public static int ExecuteSQL_INS0602(SQL_INS0602Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_INS0602(parameters)).AffectedRows;
        }
    }
}
