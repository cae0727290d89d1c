/*
 * Supplies the SQL text for inserting one row during programme CSV import, reusing the statement
 * held in SQL_INS0306.Sql. SQL_INSf112Parameters holds the row values, and SQL_INSf112Unit stays
 * empty since the insert yields no rows.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組を登録する (番組編成 CSV 取込)
    /// </summary>
    public class SQL_INSf112 : QueryEvaluator<SQL_INSf112Parameters, SQL_INSf112Unit>
    {
        public SQL_INSf112()
        {
        }

        public SQL_INSf112(SQL_INSf112Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returns SQL_INS0306's statement unchanged, so edits to that constant alter this
                // insert too.
                return SQL_INS0306.Sql;
            }
        }
    }

    public class SQL_INSf112Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public string BASYO { get; set; }
        public int ROLLCALLFLG { get; set; }
        public int KYOGIFLG { get; set; }
        public string HOST { get; set; }
        /// <summary>
        /// STARTTIME is nullable, while every other numeric parameter here is a plain int.
        /// </summary>
        public decimal? STARTTIME { get; set; }
        public int LAPFLG { get; set; }
        public int KINOUFLG { get; set; }
    }

    public class SQL_INSf112Unit
    {
    }
}
