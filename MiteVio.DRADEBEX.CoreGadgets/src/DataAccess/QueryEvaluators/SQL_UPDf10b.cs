/*
 * Overwrites fifteen columns of one TBL_KYOGISYA row, found by TAIKAINO and KYOGISYANO, from
 * SQL_UPDf10bParameters, whose properties match the @ names. Every listed column is written on
 * each call, so a caller that wants to keep a value must pass the current one. A key that matches
 * no row changes nothing.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技者・チームを更新する (CSV 取込)
    /// </summary>
    public class SQL_UPDf10b : QueryEvaluator<SQL_UPDf10bParameters, SQL_UPDf10bUnit>
    {
        public SQL_UPDf10b()
        {
        }

        public SQL_UPDf10b(SQL_UPDf10bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "update TBL_KYOGISYA set SYOZOKUNO1 = @SYOZOKUNO1, SYOZOKUNO2 = @SYOZOKUNO2, NUMBER1 = @NUMBER1, NUMBER2 = @NUMBER2, KYOGISYAMEI = @KYOGISYAMEI, KYOGISYAKANA = @KYOGISYAKANA, KYOGISYARYAKU = @KYOGISYARYAKU, KYOGISYASEISIKI = @KYOGISYASEISIKI, SEIBETU = @SEIBETU, GAKUNEN = @GAKUNEN, SEINEN = @SEINEN, GAPPI = @GAPPI, KOJINSYOZOKUTIMEI = @KOJINSYOZOKUTIMEI, RIKUREN = @RIKUREN, KYOGISYAFLG = @KYOGISYAFLG"
                    + " where TAIKAINO = @TAIKAINO and KYOGISYANO = @KYOGISYANO";
            }
        }
    }

    public class SQL_UPDf10bParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGISYANO { get; set; }
        public int SYOZOKUNO1 { get; set; }
        public int? SYOZOKUNO2 { get; set; }
        /// <summary>
        /// NUMBER1 is a string while NUMBER2 is a nullable int. The group results page in
        /// ExtraImageRecorder joins the two as text, so "A" and 5 show as A5.
        /// </summary>
        public string NUMBER1 { get; set; }
        public int? NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string KYOGISYARYAKU { get; set; }
        public string KYOGISYASEISIKI { get; set; }
        public int? SEIBETU { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string GAPPI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string RIKUREN { get; set; }
        public int KYOGISYAFLG { get; set; }
    }

    public class SQL_UPDf10bUnit
    {
    }
}
