/*
 * Runs the query text held in SQL_SEL0607.Sql with this file's parameters and row shape, for the
 * results registration print.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、SABUNO) の歴代記録とそのコメント、コメントの印刷順
    /// </summary>
    public class SQL_SELa303 : QueryEvaluator<SQL_SELa303Parameters, SQL_SELa303Unit>
    {
        public SQL_SELa303()
        {
        }

        public SQL_SELa303(SQL_SELa303Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shares its text with SQL_SEL0607, so a change to that constant changes this
                // query too. Its placeholders must match the properties of SQL_SELa303Parameters.
                return SQL_SEL0607.Sql;
            }
        }
    }

    public class SQL_SELa303Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        /// <summary>
        /// Nullable, unlike the int SABUNO of SQL_SELa209Parameters.
        /// </summary>
        public int? SABUNO { get; set; }
    }

    public class SQL_SELa303Unit
    {
        public int REKIDAINO { get; set; }
        public decimal KIROKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string HIDUKE { get; set; }
        public int SOKUTEI { get; set; }
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTMEI { get; set; }
        public int PRINTNO { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForResultRegistration
    {
        /// <summary>
        /// Evaluates a new SQL_SELa303 for the given parameters and returns it.
        /// </summary>
        public static SQL_SELa303 ExecuteSQL_SELa303(SQL_SELa303Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa303(parameters));
        }
    }
}
