/*
 * Uses SQL_SELa708.Sql as its command text, with the parameters TAIKAINO, KYOGINO and SUBNO and an
 * empty unit class. Printing.ExecuteSQL_SELb716 constructs the evaluator and returns the result of
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// リレー競技のチーム一覧 (リザルト2列4組)
    /// </summary>
    public class SQL_SELb716 : QueryEvaluator<SQL_SELb716Parameters, SQL_SELb716Unit>
    {
        public SQL_SELb716()
        {
        }

        public SQL_SELb716(SQL_SELb716Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Shared text: an edit to SQL_SELa708.Sql changes this query and any other
                // evaluator that returns that constant.
                return SQL_SELa708.Sql;
            }
        }
    }

    /// <summary>
    /// All three values are ints; each is 0 when left unset.
    /// </summary>
    public class SQL_SELb716Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELb716Unit
    {
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        /// <summary>
        /// The optional parameters object is passed straight into the evaluator's constructor.
        /// </summary>
        public static SQL_SELb716 ExecuteSQL_SELb716(SQL_SELb716Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb716(parameters));
        }
    }
}
