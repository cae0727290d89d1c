/*
 * Runs the SQL_SELa209.Sql text with TAIKAINO, KYOGINO and SABUNO as parameters, using
 * SQL_SELa803Unit as the unit type. That unit has ten fields, including the decimal KIROKU and the
 * string HIDUKE. PrintForMixedTotal.ExecuteSQL_SELa803 builds the evaluator and passes it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技 (KYOGINO、サブ SABUNO) の歴代記録と記録名
    /// </summary>
    public class SQL_SELa803 : QueryEvaluator<SQL_SELa803Parameters, SQL_SELa803Unit>
    {
        public SQL_SELa803()
        {
        }

        public SQL_SELa803(SQL_SELa803Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: SQL_SELa903 returns the same constant, so a change to
                // SQL_SELa209.Sql affects both.
                return SQL_SELa209.Sql;
            }
        }
    }

    /// <summary>
    /// Carries the three values for the shared SQL; each is an int, so one left unset is 0.
    /// </summary>
    public class SQL_SELa803Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SABUNO { get; set; }
    }

    /// <summary>
    /// Its fields match SQL_SELa903Unit one for one, so a column added to SQL_SELa209.Sql may need
    /// adding to both classes.
    /// </summary>
    public class SQL_SELa803Unit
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
    public static partial class PrintForMixedTotal
    {
        /// <summary>
        /// The optional parameters object is passed straight into the evaluator's constructor.
        /// </summary>
        public static SQL_SELa803 ExecuteSQL_SELa803(SQL_SELa803Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa803(parameters));
        }
    }
}
