/*
 * Reads the TBL_RESULT rows of one lane, given by meet, event, sub-event, round, heat and lane,
 * with the record, the rank fields, the comment, the reference record and the five EXTEND columns.
 * The SQL is kept in the internal constant Sql, which CommandText returns.
 * CombineEvents.ExecuteSQL_SEL1507 runs the query through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーンの結果
    /// </summary>
    public class SQL_SEL1507 : QueryEvaluator<SQL_SEL1507Parameters, SQL_SEL1507Unit>
    {
        public SQL_SEL1507()
        {
        }

        public SQL_SEL1507(SQL_SEL1507Parameters parameters)
            : base(parameters)
        {
        }

        /// <summary>
        /// There is no order by, so if several rows match the lane key their order is whatever the
        /// database returns; a lane with no result gives no rows. The EXTEND columns are read under
        /// their own names, whereas SQL_SEL1212 reads EXTEND1, EXTEND3 and EXTEND4 of the same
        /// table as KAZE, TOKUTEN and TOKUTENFLG.
        /// </summary>
        internal const string Sql = "select TAIKAINO, KIROKU, JYUNI, RANK, PLUS, RCOMMENT, SANKOKIROKU, EXTEND1, EXTEND2, EXTEND3, EXTEND4, EXTEND5 from TBL_RESULT"
            + " where TAIKAINO = @TAIKAINO and KYOGINO = @KYOGINO and SUBNO = @SUBNO and ROUNDNO = @ROUNDNO and KUMINO = @KUMINO and LANE = @LANE";

        protected override string CommandText
        {
            get
            {
                return Sql;
            }
        }
    }

    public class SQL_SEL1507Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    /// <summary>
    /// TAIKAINO is the only key column returned, so the caller must take the other lane keys from
    /// the parameters it passed.
    /// </summary>
    public class SQL_SEL1507Unit
    {
        public int TAIKAINO { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
        public string RCOMMENT { get; set; }
        public string SANKOKIROKU { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class CombineEvents
    {
        public static SQL_SEL1507 ExecuteSQL_SEL1507(SQL_SEL1507Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1507(parameters));
        }
    }
}
