/*
 * Lists the TBL_KONSEI_SYUKEI rows of one TAIKAINO that carry a non-empty RCOMMENT, with their
 * KYOGI, SYUMOKU, SYUBETU, KYOGISYA and SYOZOKU details. Finals.ExecuteSQL_SEL0b1b builds the
 * evaluator from the parameters and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成競技の総合の結果のうちコメント (RCOMMENT) のあるもの (新記録・タイ記録一覧)
    /// </summary>
    public class SQL_SEL0b1b : QueryEvaluator<SQL_SEL0b1bParameters, SQL_SEL0b1bUnit>
    {
        public SQL_SEL0b1b()
        {
        }

        public SQL_SEL0b1b(SQL_SEL0b1bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_SEL0b13, this query has no JYUNI range and no coalesce on the
                // selected columns. The left-joined SYUBETUMEI, SYOZOKUMEI and SYOZOKUTIMEI
                // therefore come back null when no row matches. Only RCOMMENT is guarded:
                // coalesce(S.RCOMMENT, '') <> '' drops both null and ''. K.SEIBETUNO is aliased
                // SEIBETU, but the order by still names the table column.
                return "select S.KYOGINO, S.KYOGISYANO, K.KYOGIMEI, M.SYUMOKUMEI, K.SEIBETUNO as SEIBETU, K.SYUBETUNO, B.SYUBETUMEI, S.JYUNI, S.TOKUTEN, S.RCOMMENT,"
                    + " Y.KYOGISYAMEI, Y.GAKUNEN, Y.SEINEN, Z.SYOZOKUMEI, T.SYOZOKUTIMEI"
                    + " from TBL_KONSEI_SYUKEI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO"
                    + " join TBL_KYOGISYA Y on Y.TAIKAINO = S.TAIKAINO and Y.KYOGISYANO = S.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where S.TAIKAINO = @TAIKAINO and coalesce(S.RCOMMENT, '') <> ''"
                    + " order by K.SEIBETUNO, K.SYUBETUNO, S.KYOGINO, S.JYUNI";
            }
        }
    }

    public class SQL_SEL0b1bParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0b1bUnit
    {
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SYUMOKUMEI { get; set; }
        /// <summary>
        /// Named SEIBETU rather than SEIBETUNO to match the alias in CommandText.
        /// </summary>
        public int SEIBETU { get; set; }
        public int SYUBETUNO { get; set; }
        public string SYUBETUMEI { get; set; }
        public int JYUNI { get; set; }
        public int TOKUTEN { get; set; }
        public string RCOMMENT { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b1b ExecuteSQL_SEL0b1b(SQL_SEL0b1bParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b1b(parameters));
        }
    }
}
