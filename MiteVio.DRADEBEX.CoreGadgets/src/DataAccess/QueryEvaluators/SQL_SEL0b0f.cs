/*
 * Reads the JYUNI 1 to 8 rows of TBL_TAIKOU_SYUKEI for one TAIKAINO, grouped by TAIKOSENNO. Each
 * row carries the TBL_TAIKOU SYUKEIMEI, the TBL_SYOZOKU name and TOKUTEN, and
 * Finals.ExecuteSQL_SEL0b0f runs the evaluator through DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 対抗戦ごとの1-8位の所属と得点 (対抗戦番号、順位の順)
    /// </summary>
    public class SQL_SEL0b0f : QueryEvaluator<SQL_SEL0b0fParameters, SQL_SEL0b0fUnit>
    {
        public SQL_SEL0b0f()
        {
        }

        public SQL_SEL0b0f(SQL_SEL0b0fParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // A tally row without a matching TBL_TAIKOU row is dropped, while a missing
                // TBL_SYOZOKU row only turns SYOZOKU into ''. A NULL TOKUTEN becomes 0. Ties in
                // JYUNI fall back to SYOZOKUNO, so two rows that both have JYUNI 3 list the lower
                // SYOZOKUNO first.
                return "select U.TAIKOSENNO, coalesce(U.SYUKEIMEI, '') as SYUKEIMEI, S.SYOZOKUNO, S.JYUNI, coalesce(Z.SYOZOKUMEI, '') as SYOZOKU, coalesce(S.TOKUTEN, 0) as TOKUTEN"
                    + " from TBL_TAIKOU_SYUKEI S"
                    + " join TBL_TAIKOU U on U.TAIKAINO = S.TAIKAINO and U.TAIKOSENNO = S.TAIKOSENNO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO"
                    + " where S.TAIKAINO = @TAIKAINO and S.JYUNI between 1 and 8"
                    + " order by U.TAIKOSENNO, S.JYUNI, S.SYOZOKUNO";
            }
        }
    }

    public class SQL_SEL0b0fParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0b0fUnit
    {
        public int TAIKOSENNO { get; set; }
        public string SYUKEIMEI { get; set; }
        public int SYOZOKUNO { get; set; }
        public int JYUNI { get; set; }
        public string SYOZOKU { get; set; }
        /// <summary>
        /// This is a decimal, whereas SQL_SEL0b0gUnit and SQL_SEL0b11Unit read their TOKUTEN as
        /// int.
        /// </summary>
        public decimal TOKUTEN { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b0f ExecuteSQL_SEL0b0f(SQL_SEL0b0fParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b0f(parameters));
        }
    }
}
