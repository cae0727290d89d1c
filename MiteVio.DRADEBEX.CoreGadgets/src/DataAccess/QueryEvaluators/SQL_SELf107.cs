/*
 * Returns every TBL_LAP_MASTER row whatever its KUBUNFLG, ordered by PRINTNO and then LAPNO.
 * SQL_SELf11f selects the same columns in the same order but keeps only one KUBUNFLG value. The
 * empty parameters type matches this unfiltered query.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// ラップマスタの全件 (ラップ・中継所・関門)
    /// </summary>
    public class SQL_SELf107 : QueryEvaluator<SQL_SELf107Parameters, SQL_SELf107Unit>
    {
        public SQL_SELf107()
        {
        }

        public SQL_SELf107(SQL_SELf107Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO, BIKOU from TBL_LAP_MASTER order by PRINTNO, LAPNO";
            }
        }
    }

    public class SQL_SELf107Parameters
    {
    }

    public class SQL_SELf107Unit
    {
        public int LAPNO { get; set; }
        public string LAPMEI { get; set; }
        public string LAPKANA { get; set; }
        public int KUBUNFLG { get; set; }
        public int PRINTNO { get; set; }
        public string BIKOU { get; set; }
    }
}
