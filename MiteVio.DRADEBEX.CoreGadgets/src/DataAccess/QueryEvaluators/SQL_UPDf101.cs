/*
 * Updates TBL_SYUMOKU_MASTER by SYUMOKUNO, rewriting SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG,
 * KONSEISYUMOKUSUU, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO and BIKOU in one statement. Unlike the
 * ResultRegistration and CombineEvents evaluators, this file defines no static Execute wrapper, so
 * callers build and evaluate it themselves.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 種目マスタを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf101 : QueryEvaluator<SQL_UPDf101Parameters, SQL_UPDf101Unit>
    {
        public SQL_UPDf101()
        {
        }

        public SQL_UPDf101(SQL_UPDf101Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Every listed column is written, so a blank BIKOU in the parameters replaces the
                // stored text; SYUMOKUNO itself is only matched, never changed.
                return "update TBL_SYUMOKU_MASTER set SYUMOKUMEI = @SYUMOKUMEI, SYUMOKUKANA = @SYUMOKUKANA, KONSEIFLG = @KONSEIFLG, KONSEISYUMOKUSUU = @KONSEISYUMOKUSUU, KIROKUKUBUN = @KIROKUKUBUN, SYUMOKUKUBUN = @SYUMOKUKUBUN, PRINTNO = @PRINTNO, BIKOU = @BIKOU"
                    + " where SYUMOKUNO = @SYUMOKUNO";
            }
        }
    }

    public class SQL_UPDf101Parameters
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

    public class SQL_UPDf101Unit
    {
    }
}
