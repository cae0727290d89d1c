/*
 * Lists the per-SYOZOKU totals of one TAIKOSENNO in one tournament: JYUNI, TOKUTEN, BONUS and
 * SANKATOKUTEN from TBL_TAIKOU_SYUKEI, plus the affiliation and SYOZOKUTI names.
 * Display.ExecuteSQL_SEL111a passes a new evaluator to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 対抗戦 (TAIKOSENNO) の所属ごとの集計と所属・所属地 (順位の順)
    /// </summary>
    public class SQL_SEL111a : QueryEvaluator<SQL_SEL111aParameters, SQL_SEL111aUnit>
    {
        public SQL_SEL111a()
        {
        }

        public SQL_SEL111a(SQL_SEL111aParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // nulls last puts unranked rows after ranked ones, and SYOZOKUNO orders both ties
                // and the unranked group, so JYUNI values 2, null, 1 come back as 1, 2, null. Both
                // joins are left joins, and TBL_SYOZOKUTI is reached through Z. When no
                // TBL_SYOZOKU row matches, SYOZOKUMEI, SYOZOKUTINO and SYOZOKUTIMEI are therefore
                // all null. TBL_SYOZOKUTI is matched on SYOZOKUTINO alone, without TAIKAINO.
                return "select S.JYUNI, S.TOKUTEN, S.BONUS, S.SANKATOKUTEN, S.SYOZOKUNO, Z.SYOZOKUMEI, Z.SYOZOKUTINO, T.SYOZOKUTIMEI"
                    + " from TBL_TAIKOU_SYUKEI S"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where S.TAIKAINO = @TAIKAINO and S.TAIKOSENNO = @TAIKOSENNO"
                    + " order by S.JYUNI nulls last, S.SYOZOKUNO";
            }
        }
    }

    public class SQL_SEL111aParameters
    {
        public int TAIKAINO { get; set; }
        public int TAIKOSENNO { get; set; }
    }

    public class SQL_SEL111aUnit
    {
        public int JYUNI { get; set; }
        public decimal TOKUTEN { get; set; }
        public decimal BONUS { get; set; }
        public decimal SANKATOKUTEN { get; set; }
        public int SYOZOKUNO { get; set; }
        public string SYOZOKUMEI { get; set; }
        public int SYOZOKUTINO { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Display
    {
        public static SQL_SEL111a ExecuteSQL_SEL111a(SQL_SEL111aParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL111a(parameters));
        }
    }
}
