/*
 * Reads the tournament row of one TAIKAINO: its name, SYOSAI, KIROKU_SYUNIN and the SINPAN columns
 * for each event kind.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、記録主任、種目区分ごとの審判長
    /// </summary>
    public class SQL_SELa302 : QueryEvaluator<SQL_SELa302Parameters, SQL_SELa302Unit>
    {
        public SQL_SELa302()
        {
        }

        public SQL_SELa302(SQL_SELa302Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only TAIKAINO filters the row, and no other table is joined.
                return "select TAIKAINO, TAIKAIMEI, SYOSAI, KIROKU_SYUNIN, SINPAN_TRACK, SINPAN_JUMP, SINPAN_THROW, SINPAN_KONSEI,"
                    + " SINPAN_KYOSO, SINPAN_KYOHO, SINPAN_SYOSYUJO"
                    + " from TBL_TAIKAI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SELa302Parameters
    {
        public int TAIKAINO { get; set; }
    }

    /// <summary>
    /// Names TAIKAINO, TAIKAIMEI, SYOSAI, KIROKU_SYUNIN and SINPAN_SYOSYUJO of the selected
    /// columns.
    /// </summary>
    public class SQL_SELa302Unit
    {
        public int TAIKAINO { get; set; }
        public string TAIKAIMEI { get; set; }
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SINPAN_SYOSYUJO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Returns the result of evaluating a new SQL_SELa302.
        /// </summary>
        public static SQL_SELa302 ExecuteSQL_SELa302(SQL_SELa302Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa302(parameters));
        }
    }
}
