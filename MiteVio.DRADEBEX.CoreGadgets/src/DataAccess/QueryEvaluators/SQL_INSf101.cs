/*
 * Declares the insert for TBL_SYUMOKU_MASTER. SQL_INSf101 returns one fixed statement naming nine
 * columns, and SQL_INSf101Parameters carries a same-named property for each placeholder. The unit
 * type is empty, so the evaluator reads no rows back.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目マスタを登録する (CSV 取込。キーが既にあれば失敗する)
    /// </summary>
    public class SQL_INSf101 : QueryEvaluator<SQL_INSf101Parameters, SQL_INSf101Unit>
    {
        public SQL_INSf101()
        {
        }

        public SQL_INSf101(SQL_INSf101Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // KONSEIFLG, KONSEISYUMOKUSUU, KIROKUKUBUN, SYUMOKUKUBUN and PRINTNO are ints, so
                // any of them left unset holds 0. Only the three string fields can be null.
                return "insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KONSEISYUMOKUSUU, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO, BIKOU)"
                    + " values (@SYUMOKUNO, @SYUMOKUMEI, @SYUMOKUKANA, @KONSEIFLG, @KONSEISYUMOKUSUU, @KIROKUKUBUN, @SYUMOKUKUBUN, @PRINTNO, @BIKOU)";
            }
        }
    }

    public class SQL_INSf101Parameters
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

    public class SQL_INSf101Unit
    {
    }
}
