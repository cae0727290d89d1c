/*
 * Reads the TBL_RESSIGI rows of one round for every KUMINO, each tagged with the KYOGISYANO found
 * in TBL_LANE for the same KUMINO and LANE. The query is exposed as Debug.ExecuteSQL_SELff05. The
 * parameters class feeds the four @ placeholders, and the unit class names its properties after
 * the columns.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドの試技とレーンの競技者 (デバッグ用)
    /// </summary>
    public class SQL_SELff05 : QueryEvaluator<SQL_SELff05Parameters, SQL_SELff05Unit>
    {
        public SQL_SELff05()
        {
        }

        public SQL_SELff05(SQL_SELff05Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The left join leaves KYOGISYANO_L null where no TBL_LANE row matches on the six
                // key columns. The alias gives the column the name of the SQL_SELff05Unit
                // property. Sorting by KUMINO, LANE and SIGINO lists each lane's SIGINO values in
                // order, lane by lane, e.g. KUMINO 1 LANE 1 SIGINO 1, 2 before KUMINO 1 LANE 2.
                return "select S.TAIKAINO, S.KYOGINO, S.SUBNO, S.ROUNDNO, S.KUMINO, S.LANE, S.SIGINO, L.KYOGISYANO as KYOGISYANO_L, S.KIROKU,"
                    + " S.EXTEND1, S.EXTEND2, S.EXTEND3 from TBL_RESSIGI S"
                    + " left join TBL_LANE L on L.TAIKAINO = S.TAIKAINO and L.KYOGINO = S.KYOGINO and L.SUBNO = S.SUBNO and L.ROUNDNO = S.ROUNDNO"
                    + " and L.KUMINO = S.KUMINO and L.LANE = S.LANE"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO and S.SUBNO = @SUBNO and S.ROUNDNO = @ROUNDNO"
                    + " order by S.KUMINO, S.LANE, S.SIGINO";
            }
        }
    }

    public class SQL_SELff05Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
    }

    public class SQL_SELff05Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SIGINO { get; set; }
        public int KYOGISYANO_L { get; set; }
        public decimal KIROKU { get; set; }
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
        /// Returns the evaluator object from DataAccessClient.Evaluate; an omitted argument reaches
        /// the constructor as null.
        /// </summary>
        public static SQL_SELff05 ExecuteSQL_SELff05(SQL_SELff05Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELff05(parameters));
        }
    }
}
