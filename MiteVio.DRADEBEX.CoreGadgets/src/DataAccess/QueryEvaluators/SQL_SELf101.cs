/*
 * Reads every row of TBL_SYUMOKU_MASTER with nine of its columns, ordered by PRINTNO and then
 * SYUMOKUNO. SQL_SELf101Parameters is empty because the SQL has no placeholders.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目マスタの全件 (列順は種目マスタ CSV の並び)
    /// </summary>
    public class SQL_SELf101 : QueryEvaluator<SQL_SELf101Parameters, SQL_SELf101Unit>
    {
        public SQL_SELf101()
        {
        }

        public SQL_SELf101(SQL_SELf101Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SYUMOKUNO breaks ties between rows that share a PRINTNO. The select list follows
                // the CSV column order named in the summary, so adding or moving a column shifts
                // that layout.
                return "select SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KONSEISYUMOKUSUU, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO, BIKOU"
                    + " from TBL_SYUMOKU_MASTER order by PRINTNO, SYUMOKUNO";
            }
        }
    }

    public class SQL_SELf101Parameters
    {
    }

    public class SQL_SELf101Unit
    {
        public int SYUMOKUNO { get; set; }
        public string SYUMOKUMEI { get; set; }
        public string SYUMOKUKANA { get; set; }
        public int KONSEIFLG { get; set; }
        public int KONSEISYUMOKUSUU { get; set; }
        public int KIROKUKUBUN { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int PRINTNO { get; set; }
        public string BIKOU { get; set; }
    }
}
