using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 記録コメントマスタ (帳票のコメント略称と凡例)
    /// </summary>
    public class SQL_SELa713 : QueryEvaluator<SQL_SELa713Parameters, SQL_SELa713Unit>
    {
        public SQL_SELa713()
        {
        }

        public SQL_SELa713(SQL_SELa713Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Print order (rows without one first): the last row's PRINTNO is the base the
                // reports number the advancing marks after. No MYATTA column: CommentCollection.
                // GetCommentTable adds it and would fail on a second one.
                return "select COMMENTNO, COMMENTRYAKU, COMMENTMEI, PRINTNO "
                    + "from TBL_COMMENT_MASTER order by PRINTNO nulls first, COMMENTNO";
            }
        }
    }

    public class SQL_SELa713Parameters
    {
    }

    public class SQL_SELa713Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa713 ExecuteSQL_SELa713(SQL_SELa713Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa713(parameters));
        }
    }
}
