/*
 * Declares a single-row insert into TBL_LAP_MASTER of LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO
 * and BIKOU. SQL_INSf105Parameters holds one property per placeholder.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラップマスタを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf105 : QueryEvaluator<SQL_INSf105Parameters, SQL_INSf105Unit>
    {
        public SQL_INSf105()
        {
        }

        public SQL_INSf105(SQL_INSf105Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "insert into TBL_LAP_MASTER (LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO, BIKOU)"
                    + " values (@LAPNO, @LAPMEI, @LAPKANA, @KUBUNFLG, @PRINTNO, @BIKOU)";
            }
        }
    }

    public class SQL_INSf105Parameters
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public string LAPKANA { get; set; }
        /// <summary>
        /// KUBUNFLG and PRINTNO are ints and hold 0 when unset, whereas LAPMEI, LAPKANA and BIKOU
        /// may be null.
        /// </summary>
        public int KUBUNFLG { get; set; }
        public int PRINTNO { get; set; }
        public string BIKOU { get; set; }
    }

    public class SQL_INSf105Unit
    {
    }
}
