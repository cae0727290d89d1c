/*
 * Selects the same columns in the same PRINTNO, LAPNO order as SQL_SELf107, but keeps only the
 * TBL_LAP_MASTER rows whose KUBUNFLG equals the parameter.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラップマスタの1区分 (列順はラップマスタ CSV の並び)
    /// </summary>
    public class SQL_SELf11f : QueryEvaluator<SQL_SELf11fParameters, SQL_SELf11fUnit>
    {
        public SQL_SELf11f()
        {
        }

        public SQL_SELf11f(SQL_SELf11fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO, BIKOU from TBL_LAP_MASTER where KUBUNFLG = @KUBUNFLG"
                    + " order by PRINTNO, LAPNO";
            }
        }
    }

    public class SQL_SELf11fParameters
    {
        /// <summary>
        /// Compared with =, so each call returns the rows of exactly one KUBUNFLG value.
        /// SQL_SELf107 returns every row.
        /// </summary>
        public int KUBUNFLG { get; set; }
    }

    public class SQL_SELf11fUnit
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public string LAPKANA { get; set; }
        public int KUBUNFLG { get; set; }
        public int PRINTNO { get; set; }
        public string BIKOU { get; set; }
    }
}
