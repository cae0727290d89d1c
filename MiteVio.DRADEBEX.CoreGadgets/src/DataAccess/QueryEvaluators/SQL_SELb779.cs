/*
 * Finds the competitors of one meet whose EXTEND7 in TBL_KYOGISYA_EX holds text, adds their
 * affiliation and affiliation-area names, and reads each into SQL_SELb779Unit.
 * PrintForPrinting.ExecuteSQL_SELb779 builds the evaluator and returns the result of
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// レーン侵害 1 回目の競技者 (EXTEND7 = "競技番号,ラウンド番号/…")
    /// </summary>
    public class SQL_SELb779 : QueryEvaluator<SQL_SELb779Parameters, SQL_SELb779Unit>
    {
        public SQL_SELb779()
        {
        }

        public SQL_SELb779(SQL_SELb779Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // coalesce turns a null EXTEND7 into '', so the single <> '' test excludes both
                // null and empty values. Affiliation and area are left joins, so a competitor
                // without them still appears, with null names. Sorting falls back to KYOGISYANO
                // when both number parts tie.
                return "select S.KYOGISYANO, S.NUMBER1, S.NUMBER2, S.KYOGISYAMEI, S.KYOGISYAFLG, S.SEINEN, S.GAKUNEN,"
                    + " S.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, T.SYOZOKUTIMEI, X.EXTEND7"
                    + " from TBL_KYOGISYA_EX X join TBL_KYOGISYA S on S.TAIKAINO = X.TAIKAINO and S.KYOGISYANO = X.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where X.TAIKAINO = @TAIKAINO and coalesce(X.EXTEND7, '') <> ''"
                    + " order by S.NUMBER1, S.NUMBER2, S.KYOGISYANO";
            }
        }
    }

    public class SQL_SELb779Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELb779Unit
    {
        public int KYOGISYANO { get; set; }
        /// <summary>
        /// Bib number parts are returned separately here, not concatenated.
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
        /// Returned as stored; the query neither splits nor checks its contents.
        /// </summary>
        public string EXTEND7 { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELb779 ExecuteSQL_SELb779(SQL_SELb779Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELb779(parameters));
        }
    }
}
