/*
 * Provides an evaluator for the same rows as SQL_SELa71f. Its command text is that class's Sql
 * constant, and SQL_SELa720Unit repeats the column properties of SQL_SELa71fUnit one for one.
 * ExecuteSQL_SELa720 builds the evaluator from SQL_SELa720Parameters and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の全ラウンドのチームと成績 (リレーのランキングリスト)
    /// </summary>
    public class SQL_SELa720 : QueryEvaluator<SQL_SELa720Parameters, SQL_SELa720Unit>
    {
        public SQL_SELa720()
        {
        }

        public SQL_SELa720(SQL_SELa720Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Because the constant is shared, any edit to SQL_SELa71f.Sql changes these
                // results too. A column added or renamed there needs the matching property here in
                // SQL_SELa720Unit as well as in SQL_SELa71fUnit.
                return SQL_SELa71f.Sql;
            }
        }
    }

    /// <summary>
    /// The same three keys as SQL_SELa71fParameters, one for each placeholder in the shared query.
    /// </summary>
    public class SQL_SELa720Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa720Unit
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public string ROUNDMEI { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
        public int SYUKKETU { get; set; }
        public int KYOGISYANO { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int KIROKUFLG { get; set; }
        public int JYUNI { get; set; }
        public string KAZE { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa720 ExecuteSQL_SELa720(SQL_SELa720Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa720(parameters));
        }
    }
}
