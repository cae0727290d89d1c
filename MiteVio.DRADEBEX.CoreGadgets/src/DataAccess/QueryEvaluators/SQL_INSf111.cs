/*
 * Supplies the SQL text for inserting one row during programme CSV import. The statement comes
 * from SQL_INS0305.Sql rather than being held here. SQL_INSf111Parameters carries the row values,
 * and SQL_INSf111Unit has no members because an insert returns no rows to map.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラウンドを登録する (番組編成 CSV 取込)
    /// </summary>
    public class SQL_INSf111 : QueryEvaluator<SQL_INSf111Parameters, SQL_INSf111Unit>
    {
        public SQL_INSf111()
        {
        }

        public SQL_INSf111(SQL_INSf111Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Returns SQL_INS0305's statement unchanged, so any edit to that constant also
                // changes what this evaluator runs.
                return SQL_INS0305.Sql;
            }
        }
    }

    public class SQL_INSf111Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMISUU { get; set; }
        public int KUMINONINZUU { get; set; }
        public string HIDUKE { get; set; }
        public string KAISI { get; set; }
        public string SYOSYU { get; set; }
        public int TYAKUDORI { get; set; }
        public int PLUS { get; set; }
        public string BASYO { get; set; }
        /// <summary>
        /// TUKAKIROKU is nullable, unlike every other numeric parameter in this class.
        /// </summary>
        public decimal? TUKAKIROKU { get; set; }
        public int KUMIWAKEFLG { get; set; }
        public int ROLLCALLFLG { get; set; }
        public int KYOGIFLG { get; set; }
        public string HOST { get; set; }
        public string KAISILANE { get; set; }
        public int LANESUU { get; set; }
    }

    public class SQL_INSf111Unit
    {
    }
}
