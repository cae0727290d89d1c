/*
 * Reads TBL_KYOGISYA rows for one TAIKAINO and one KYOGISYAFLG value, in KYOGISYANO order, so a
 * single call returns the rows of only one flag. Both placeholders come from
 * SQL_SELf10dParameters. The fourteen selected columns map by name onto SQL_SELf10dUnit.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の競技者 (KYOGISYAFLG 0) またはチーム (1) (列順は競技者 CSV の並び)
    /// </summary>
    public class SQL_SELf10d : QueryEvaluator<SQL_SELf10dParameters, SQL_SELf10dUnit>
    {
        public SQL_SELf10d()
        {
        }

        public SQL_SELf10d(SQL_SELf10dParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select KYOGISYANO, SYOZOKUNO1, SYOZOKUNO2, NUMBER1, NUMBER2, KYOGISYAMEI, KYOGISYAKANA, KYOGISYARYAKU, SEIBETU,"
                    + " GAKUNEN, SEINEN, GAPPI, KOJINSYOZOKUTIMEI, RIKUREN"
                    + " from TBL_KYOGISYA where TAIKAINO = @TAIKAINO and KYOGISYAFLG = @KYOGISYAFLG order by KYOGISYANO";
            }
        }
    }

    public class SQL_SELf10dParameters
    {
        public int TAIKAINO { get; set; }
        /// <summary>
        /// Compared for equality, so rows carrying any other flag value are left out. SQL_SELf113
        /// reads the numbers of both kinds in one pass.
        /// </summary>
        public int KYOGISYAFLG { get; set; }
    }

    public class SQL_SELf10dUnit
    {
        public int KYOGISYANO { get; set; }
        public int SYOZOKUNO1 { get; set; }
        public int SYOZOKUNO2 { get; set; }
        /// <summary>
        /// NUMBER1 is read as a string while NUMBER2 is an int, so the two number columns are not
        /// interchangeable.
        /// </summary>
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public int SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string GAPPI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
    }
}
