/*
 * Reads the per-competitor totals of one combined event in one meet, together with each
 * competitor's profile, affiliation name, entry record and English name fields. SQL_SEL1205
 * supplies the SQL through CommandText, SQL_SEL1205Parameters carries the meet and event bind
 * values, and each result row has the shape of SQL_SEL1205Unit. MixedTotal.ExecuteSQL_SEL1205
 * builds the evaluator from the parameters and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の競技者ごとの集計 (順位・得点) と競技者の情報、順位の順
    /// </summary>
    public class SQL_SEL1205 : QueryEvaluator<SQL_SEL1205Parameters, SQL_SEL1205Unit>
    {
        public SQL_SEL1205()
        {
        }

        public SQL_SEL1205(SQL_SEL1205Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner joins keep only totals rows that also have an entry row and a
                // competitor row, while the left joins leave the English, country and affiliation
                // columns null when no row matches. Rows sort by rank with unranked rows last, and
                // ties are broken by competitor number. For example, ranks 2, 1, null, 1 on
                // competitors 7, 9, 3, 4 come out as 4, 9, 7, 3.
                return "select S.KYOGISYANO, S.JYUNI, S.TOKUTEN, S.TOKUTENFLG, S.RCOMMENT,"
                    + " K.NUMBER1, K.NUMBER2, K.KYOGISYAMEI, K.KYOGISYAKANA, K.GAKUNEN, K.SEINEN, K.KOJINSYOZOKUTIMEI,"
                    + " Z.SYOZOKUMEI, E.KIROKU, E.OPENFLG, KX.KYOGISYAMEI_E, KX.COUNTRY, ZX.SYOZOKUMEI_E"
                    + " from TBL_KONSEI_SYUKEI S"
                    + " join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = S.TAIKAINO and E.KYOGINO = S.KYOGINO and E.KYOGISYANO = S.KYOGISYANO"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = S.TAIKAINO and K.KYOGISYANO = S.KYOGISYANO"
                    + " left join TBL_KYOGISYA_EX KX on KX.TAIKAINO = K.TAIKAINO and KX.KYOGISYANO = K.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKU_EX ZX on ZX.TAIKAINO = Z.TAIKAINO and ZX.SYOZOKUNO = Z.SYOZOKUNO"
                    + " where S.TAIKAINO = @TAIKAINO and S.KYOGINO = @KYOGINO"
                    + " order by S.JYUNI nulls last, S.KYOGISYANO";
            }
        }
    }

    public class SQL_SEL1205Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// One result row, with property names matching the select-list column names.
    /// </summary>
    public class SQL_SEL1205Unit
    {
        public int KYOGISYANO { get; set; }
        public int JYUNI { get; set; }
        public int TOKUTEN { get; set; }
        public int TOKUTENFLG { get; set; }
        public string RCOMMENT { get; set; }
        public string NUMBER1 { get; set; }
        public int NUMBER2 { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string KYOGISYAKANA { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public decimal KIROKU { get; set; }
        public int OPENFLG { get; set; }
        public string KYOGISYAMEI_E { get; set; }
        public string COUNTRY { get; set; }
        public string SYOZOKUMEI_E { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class MixedTotal
    {
        /// <summary>
        /// Wraps the optional parameters, which default to null, in a new SQL_SEL1205 and returns
        /// what DataAccessClient.Evaluate gives back.
        /// </summary>
        public static SQL_SEL1205 ExecuteSQL_SEL1205(SQL_SEL1205Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL1205(parameters));
        }
    }
}
