/*
 * Selects the whole TBL_SYOZOKUTI table (number, name, kana and print number) with no condition,
 * so the parameters type has no members. Rows are sorted by PRINTNO and then SYOZOKUTINO, and
 * SQL_SELf106Unit mirrors the four selected columns by name, with both numbers as int.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 所属地マスタの全件 (列順は所属地マスタ CSV の並び)
    /// </summary>
    public class SQL_SELf106 : QueryEvaluator<SQL_SELf106Parameters, SQL_SELf106Unit>
    {
        public SQL_SELf106()
        {
        }

        public SQL_SELf106(SQL_SELf106Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA, PRINTNO from TBL_SYOZOKUTI order by PRINTNO, SYOZOKUTINO";
            }
        }
    }

    public class SQL_SELf106Parameters
    {
    }

    public class SQL_SELf106Unit
    {
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public string SYOZOKUTIKANA { get; set; }
        public int PRINTNO { get; set; }
    }
}
