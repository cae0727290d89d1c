/*
 * Finds the competitors of one TAIKAINO whose TBL_KYOGISYA_EX row carries a non-empty EXTEND9 and
 * returns their identity columns, the SYOZOKUMEI of their SYOZOKUNO1 affiliation, that
 * affiliation's SYOZOKUTIMEI, and the raw EXTEND9 text. The class only holds SQL, and
 * Printing.ExecuteSQL_SELb799 evaluates it through DataAccessClient.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 抗議中の競技者 (EXTEND9 = "競技番号,内訳番号,ラウンド番号/…")
    /// </summary>
    public class SQL_SELb799 : QueryEvaluator<SQL_SELb799Parameters, SQL_SELb799Unit>
    {
        public SQL_SELb799()
        {
        }

        public SQL_SELb799(SQL_SELb799Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // One coalesce test excludes both NULL and empty EXTEND9. The inner join drops
                // extension rows with no TBL_KYOGISYA match. The two left joins keep competitors
                // whose affiliation or its SYOZOKUTINO is not found, and the names stay NULL.
                // TBL_SYOZOKUTI is matched on SYOZOKUTINO alone.
                return "select S.KYOGISYANO, S.NUMBER1, S.NUMBER2, S.KYOGISYAMEI, S.KYOGISYAFLG, S.SEINEN, S.GAKUNEN,"
                    + " S.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, T.SYOZOKUTIMEI, X.EXTEND9"
                    + " from TBL_KYOGISYA_EX X join TBL_KYOGISYA S on S.TAIKAINO = X.TAIKAINO and S.KYOGISYANO = X.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where X.TAIKAINO = @TAIKAINO and coalesce(X.EXTEND9, '') <> ''"
                    + " order by S.NUMBER1, S.NUMBER2, S.KYOGISYANO";
            }
        }
    }

    public class SQL_SELb799Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb799Unit
    {
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// NUMBER1 is a string, so the order by sorts it as text. For example, '10' comes before
        /// '9'.
        /// </summary>
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public int KYOGISYAFLG { get; set; }
        public string SEINEN { get; set; }
        public string GAKUNEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
        /// <summary>
        /// This is returned unparsed. This class does not split it into the numbers described in
        /// the summary.
        /// </summary>
        public string EXTEND9 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Printing
    {
        public static SQL_SELb799 ExecuteSQL_SELb799(SQL_SELb799Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb799(parameters));
        }
    }
}
