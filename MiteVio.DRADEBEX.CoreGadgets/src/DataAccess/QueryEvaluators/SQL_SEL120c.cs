/*
 * Finds the competitors entered in one event of one meet who have no lane row anywhere in that
 * event, returning each with profile, affiliation, entry record and English fields. The entry
 * table drives the query, the competitor table is inner-joined, and the extension and affiliation
 * tables are left-joined. MixedTotal.ExecuteSQL_SEL120c builds the evaluator and hands it to
 * DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技に参加するが、まだどの組 (レーン) にも入っていない競技者
    /// </summary>
    public class SQL_SEL120c : QueryEvaluator<SQL_SEL120cParameters, SQL_SEL120cUnit>
    {
        public SQL_SEL120c()
        {
        }

        public SQL_SEL120c(SQL_SEL120cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The not exists test matches lanes on meet, event and competitor only, not on
                // sub-event or round, so a single lane row in any round or sub-event removes the
                // competitor from the list. Rows sort by NUMBER1, then NUMBER2, then competitor
                // number, so two competitors with equal NUMBER1 and NUMBER2 come out in
                // competitor-number order. A competitor without an affiliation row still appears,
                // with null affiliation names.
                return "select E.KYOGISYANO, K.NUMBER1, K.NUMBER2, K.KYOGISYAMEI, K.KYOGISYAKANA, K.GAKUNEN, K.SEINEN, K.KOJINSYOZOKUTIMEI,"
                    + " Z.SYOZOKUMEI, E.KIROKU, E.OPENFLG, KX.KYOGISYAMEI_E, KX.COUNTRY, ZX.SYOZOKUMEI_E"
                    + " from TBL_KYOGISYA_SANKAKYOGI E"
                    + " join TBL_KYOGISYA K on K.TAIKAINO = E.TAIKAINO and K.KYOGISYANO = E.KYOGISYANO"
                    + " left join TBL_KYOGISYA_EX KX on KX.TAIKAINO = K.TAIKAINO and KX.KYOGISYANO = K.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = K.TAIKAINO and Z.SYOZOKUNO = K.SYOZOKUNO1"
                    + " left join TBL_SYOZOKU_EX ZX on ZX.TAIKAINO = Z.TAIKAINO and ZX.SYOZOKUNO = Z.SYOZOKUNO"
                    + " where E.TAIKAINO = @TAIKAINO and E.KYOGINO = @KYOGINO"
                    + " and not exists (select 1 from TBL_LANE L where L.TAIKAINO = E.TAIKAINO and L.KYOGINO = E.KYOGINO and L.KYOGISYANO = E.KYOGISYANO)"
                    + " order by K.NUMBER1, K.NUMBER2, E.KYOGISYANO";
            }
        }
    }

    public class SQL_SEL120cParameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    /// <summary>
    /// Has the same columns as SQL_SEL1205Unit without the totals fields JYUNI, TOKUTEN, TOKUTENFLG
    /// and RCOMMENT.
    /// </summary>
    public class SQL_SEL120cUnit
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
        /// Wraps the optional parameters in a new SQL_SEL120c and returns the result of
        /// DataAccessClient.Evaluate.
        /// </summary>
        public static SQL_SEL120c ExecuteSQL_SEL120c(SQL_SEL120cParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL120c(parameters));
        }
    }
}
