/*
 * Lists the laps defined for the SYUMOKUNO of one event, with each lap's master names, BIKOU and
 * the ID of its link row.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目のラップ (ラップマスタの名称、種目ラップの登録順 ID)
    /// </summary>
    public class SQL_SELa306 : QueryEvaluator<SQL_SELa306Parameters, SQL_SELa306Unit>
    {
        public SQL_SELa306()
        {
        }

        public SQL_SELa306(SQL_SELa306Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Both joins are inner, so there is no row for an event whose SYUMOKUNO has no
                // TBL_SYUMOKU_LAP rows, and none for a link whose LAPNO is missing from
                // TBL_LAP_MASTER. SQL_SELa213 counts the same link rows through a left join and
                // gives 0 for the first case. Rows come in S.ID order.
                return "select L.LAPNO, L.LAPMEI, L.LAPKANA, L.BIKOU, S.ID"
                    + " from TBL_KYOGI K"
                    + " join TBL_SYUMOKU_LAP S on S.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_LAP_MASTER L on L.LAPNO = S.LAPNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO"
                    + " order by S.ID";
            }
        }
    }

    public class SQL_SELa306Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa306Unit
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public string LAPKANA { get; set; }
        public string BIKOU { get; set; }
        public int ID { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Returns the result of evaluating a new SQL_SELa306.
        /// </summary>
        public static SQL_SELa306 ExecuteSQL_SELa306(SQL_SELa306Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa306(parameters));
        }
    }
}
