/*
 * Reads the TBL_RESULT rows of a whole round, every KUMINO, together with the KYOGISYANO from the
 * matching TBL_LANE row. The query is exposed through Debug.ExecuteSQL_SELff03.
 * SQL_SELff03Parameters feeds the four @ placeholders, and SQL_SELff03Unit carries one property
 * per selected column.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの結果とレーンの競技者 (デバッグ用)
    /// </summary>
    public class SQL_SELff03 : QueryEvaluator<SQL_SELff03Parameters, SQL_SELff03Unit>
    {
        public SQL_SELff03()
        {
        }

        public SQL_SELff03(SQL_SELff03Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left join on all six key columns keeps result rows that have no TBL_LANE
                // row, with KYOGISYANO_LA null for them. The alias renames L.KYOGISYANO so that it
                // matches the SQL_SELff03Unit property KYOGISYANO_LA rather than a plain
                // KYOGISYANO. Rows come sorted by KUMINO and then LANE.
                return "select R.TAIKAINO, R.KYOGINO, R.SUBNO, R.ROUNDNO, R.KUMINO, R.LANE, L.KYOGISYANO as KYOGISYANO_LA, R.KIROKU, R.JYUNI, R.RCOMMENT,"
                    + " R.SANKOKIROKU, R.RANK, R.PLUS, R.EXTEND1, R.EXTEND2, R.EXTEND3, R.EXTEND4, R.EXTEND5 from TBL_RESULT R"
                    + " left join TBL_LANE L on L.TAIKAINO = R.TAIKAINO and L.KYOGINO = R.KYOGINO and L.SUBNO = R.SUBNO and L.ROUNDNO = R.ROUNDNO"
                    + " and L.KUMINO = R.KUMINO and L.LANE = R.LANE"
                    + " where R.TAIKAINO = @TAIKAINO and R.KYOGINO = @KYOGINO and R.SUBNO = @SUBNO and R.ROUNDNO = @ROUNDNO"
                    + " order by R.KUMINO, R.LANE";
            }
        }
    }

    public class SQL_SELff03Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KYOGISYANO { get; set; }
    }

    public class SQL_SELff03Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int KYOGISYANO_LA { get; set; }
        public decimal KIROKU { get; set; }
        public int JYUNI { get; set; }
        public string RCOMMENT { get; set; }
        public string SANKOKIROKU { get; set; }
        public int RANK { get; set; }
        public int PLUS { get; set; }
        public string EXTEND1 { get; set; }
        public string EXTEND2 { get; set; }
        public string EXTEND3 { get; set; }
        public string EXTEND4 { get; set; }
        public string EXTEND5 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Debug
    {
        /// <summary>
        /// Hands the parameters object, possibly null, to the constructor and returns what
        /// DataAccessClient.Evaluate gives back.
        /// </summary>
        public static SQL_SELff03 ExecuteSQL_SELff03(SQL_SELff03Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff03(parameters));
        }
    }
}
