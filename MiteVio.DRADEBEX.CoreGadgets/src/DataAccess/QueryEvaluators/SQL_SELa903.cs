/*
 * Runs the SQL_SELa209.Sql text with TAIKAINO, KYOGINO and SABUNO as parameters, using
 * SQL_SELa903Unit as the unit type. That unit has ten fields, among them the decimal KIROKU and
 * the string HIDUKE. PrintForTimeraceTotal.ExecuteSQL_SELa903 constructs the evaluator and returns
 * DataAccessClient.Evaluate's result.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技 (KYOGINO、サブ SABUNO) の歴代記録と記録名 (タイムレース総合の見出し)
    /// </summary>
    public class SQL_SELa903 : QueryEvaluator<SQL_SELa903Parameters, SQL_SELa903Unit>
    {
        public SQL_SELa903()
        {
        }

        public SQL_SELa903(SQL_SELa903Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: SQL_SELa803 returns the same constant, so a change to
                // SQL_SELa209.Sql affects both.
                return SQL_SELa209.Sql;
            }
        }
    }

    /// <summary>
    /// Each of the three values is an int, so one left unset is sent to the shared SQL as 0.
    /// </summary>
    public class SQL_SELa903Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
    }

    /// <summary>
    /// Its fields match SQL_SELa803Unit one for one, so a column added to the shared SQL may need
    /// adding to both classes.
    /// </summary>
    public class SQL_SELa903Unit
    {
        public int REKIDAINO { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
        public int COMMENTNO { get; set; }
        public string COMMENTMEI { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string HIDUKE { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForTimeraceTotal
    {
        /// <summary>
        /// The optional parameters object is passed straight into the evaluator's constructor.
        /// </summary>
        public static SQL_SELa903 ExecuteSQL_SELa903(SQL_SELa903Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa903(parameters));
        }
    }
}
