/*
 * Supplies the heading of the roll-call printout for one tournament from the text in
 * SQL_SELa201.Sql, the same text that SQL_SELa402 and SQL_SELa602 return. ExecuteSQL_SELa504 wraps
 * the parameters and returns the evaluated query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の詳細、記録主任、招集所と審判長 (招集の帳票の見出し)
    /// </summary>
    public class SQL_SELa504 : QueryEvaluator<SQL_SELa504Parameters, SQL_SELa504Unit>
    {
        public SQL_SELa504()
        {
        }

        public SQL_SELa504(SQL_SELa504Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // This unit reads more of that shared result than the other two: it adds
                // TAIKAIMEI, SINPAN_SYOSYUJO and the other SINPAN_ fields. A change to
                // SQL_SELa201.Sql therefore reaches all three printouts.
                return SQL_SELa201.Sql;
            }
        }
    }

    public class SQL_SELa504Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELa504Unit
    {
        public string SYOSAI { get; set; }
        public string KIROKU_SYUNIN { get; set; }
        public string SINPAN_SYOSYUJO { get; set; }
        public string SINPAN_KYOSO { get; set; }
        public string SINPAN_KYOHO { get; set; }
        public string SINPAN_KONSEI { get; set; }
        public string SINPAN_THROW { get; set; }
        public string SINPAN_JUMP { get; set; }
        public string SINPAN_TRACK { get; set; }
        public string TAIKAIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForRollCall
    {
        public static SQL_SELa504 ExecuteSQL_SELa504(SQL_SELa504Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa504(parameters));
        }
    }
}
