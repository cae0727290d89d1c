/*
 * Returns the TBL_KONSEI_SYUKEI totals for one TAIKAINO and KYOGINO, each joined to its athlete
 * and affiliation names, sorted from the highest TOKUTEN down. ExecuteSQL_SELa722 wraps
 * SQL_SELa722Parameters in the evaluator and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の総合得点の順 (競技者)
    /// </summary>
    public class SQL_SELa722 : QueryEvaluator<SQL_SELa722Parameters, SQL_SELa722Unit>
    {
        public SQL_SELa722()
        {
        }

        public SQL_SELa722(SQL_SELa722Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // JYUNI is read as stored, not computed here, so it need not agree with the row
                // order. Rows with equal TOKUTEN fall back to NUMBER1 and then NUMBER2: for totals
                // 7000, 7000 and 6800, the two 7000 rows come first, ordered by NUMBER1. In
                // PostgreSQL a descending sort puts a null TOKUTEN first. The athlete join is
                // inner, while the affiliation columns are null when their joins miss.
                return "select C.KYOGISYANO, S.NUMBER1, S.NUMBER2, S.KYOGISYAMEI, S.KYOGISYAKANA, S.GAKUNEN, S.SEINEN, S.KOJINSYOZOKUTIMEI,"
                    + " Z.SYOZOKUMEI, T.SYOZOKUTIMEI, C.TOKUTEN, C.TOKUTENFLG, C.JYUNI, C.RCOMMENT"
                    + " from TBL_KONSEI_SYUKEI C join TBL_KYOGISYA S on S.TAIKAINO = C.TAIKAINO and S.KYOGISYANO = C.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where C.TAIKAINO = @TAIKAINO and C.KYOGINO = @KYOGINO"
                    + " order by C.TOKUTEN desc, S.NUMBER1, S.NUMBER2";
            }
        }
    }

    /// <summary>
    /// Only two keys, because the query filters on TAIKAINO and KYOGINO alone and has no SUBNO
    /// placeholder.
    /// </summary>
    public class SQL_SELa722Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa722Unit
    {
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
        public int TOKUTEN { get; set; }
        public int TOKUTENFLG { get; set; }
        public int JYUNI { get; set; }
        public string RCOMMENT { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa722 ExecuteSQL_SELa722(SQL_SELa722Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa722(parameters));
        }
    }
}
