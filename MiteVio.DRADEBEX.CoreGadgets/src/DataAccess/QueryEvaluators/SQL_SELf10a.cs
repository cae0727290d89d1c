/*
 * Lists the TBL_SYOZOKU rows of one TAIKAINO, ordered by SYOZOKUNO, with the six selected columns
 * mapped one to one onto SQL_SELf10aUnit. The only placeholder is @TAIKAINO, which matches the
 * single parameters property. A TAIKAINO that has no rows matches nothing.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の所属一覧 (列順は所属 CSV の並び)
    /// </summary>
    public class SQL_SELf10a : QueryEvaluator<SQL_SELf10aParameters, SQL_SELf10aUnit>
    {
        public SQL_SELf10a()
        {
        }

        public SQL_SELf10a(SQL_SELf10aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select SYOZOKUNO, SYOZOKUTINO, SYOZOKUMEI, SYOZOKUKANA, SYOZOKURYAKU, SYOZOKUSEISIKI"
                    + " from TBL_SYOZOKU where TAIKAINO = @TAIKAINO order by SYOZOKUNO";
            }
        }
    }

    public class SQL_SELf10aParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf10aUnit
    {
        public int SYOZOKUNO { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUKANA { get; set; }
        public string SYOZOKURYAKU { get; set; }
        public string SYOZOKUSEISIKI { get; set; }
    }
}
