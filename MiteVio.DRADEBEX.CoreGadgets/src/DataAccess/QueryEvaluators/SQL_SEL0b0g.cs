/*
 * Lists the JYUNI 1 to 8 rows of TBL_KONSEI_SYUKEI for one TAIKAINO and one TBL_KYOGI SEIBETUNO,
 * ordered by KYOGINO, then JYUNI, then KYOGISYANO. Each row carries the KYOGIMEI, SYUMOKUMEI,
 * TBL_KYOGISYA fields and TBL_SYOZOKU names. Finals.ExecuteSQL_SEL0b0g wraps a parameter object in
 * the evaluator and passes it to DataAccessClient.Evaluate. Each row comes back as a
 * SQL_SEL0b0gUnit whose properties share the query's column aliases.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 混成の1-8位 (性別 SEIBETUNO)、大会の競技順
    /// </summary>
    public class SQL_SEL0b0g : QueryEvaluator<SQL_SEL0b0gParameters, SQL_SEL0b0gUnit>
    {
        public SQL_SEL0b0g()
        {
        }

        public SQL_SEL0b0g(SQL_SEL0b0gParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // SEIBETUNO is read from the joined TBL_KYOGI row, not from the tally table. The
                // inner joins drop any tally row whose TBL_KYOGI, TBL_SYUMOKU_MASTER or
                // TBL_KYOGISYA row is missing. A missing TBL_SYOZOKU or TBL_SYOZOKUTI row only
                // blanks fields: SYOZOKUMEI becomes '', but SYOZOKUTIMEI stays NULL. A NULL
                // TOKUTEN becomes 0. Ties on JYUNI fall back to KYOGISYANO, so two rows that share
                // JYUNI 4 list the lower KYOGISYANO first.
                return "select S.KYOGINO, S.KYOGISYANO, coalesce(K.KYOGIMEI, '') as KYOGIMEI, coalesce(M.SYUMOKUMEI, '') as SYUMOKUMEI, K.SYUBETUNO,"
                    + " S.JYUNI, coalesce(S.TOKUTEN, 0) as TOKUTEN, coalesce(S.RCOMMENT, '') as RCOMMENT,"
                    + " coalesce(Y.KYOGISYAMEI, '') as KYOGISYAMEI, coalesce(Y.GAKUNEN, '') as GAKUNEN, coalesce(Y.SEINEN, '') as SEINEN,"
                    + " coalesce(Y.KOJINSYOZOKUTIMEI, '') as KOJINSYOZOKUTIMEI, coalesce(Z.SYOZOKUMEI, '') as SYOZOKUMEI, T.SYOZOKUTIMEI"
                    + " from TBL_KONSEI_SYUKEI S"
                    + " join TBL_KYOGI K on K.TAIKAINO = S.TAIKAINO and K.KYOGINO = S.KYOGINO"
                    + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_SYUBETU_MASTER B on B.SYUBETUNO = K.SYUBETUNO"
                    + " join TBL_KYOGISYA Y on Y.TAIKAINO = S.TAIKAINO and Y.KYOGISYANO = S.KYOGISYANO"
                    + " left join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                    + " left join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where S.TAIKAINO = @TAIKAINO and K.SEIBETUNO = @SEIBETUNO and S.JYUNI between 1 and 8"
                    + " order by S.KYOGINO, S.JYUNI, S.KYOGISYANO";
            }
        }
    }

    public class SQL_SEL0b0gParameters
    {
        public int TAIKAINO { get; set; }
        public int SEIBETUNO { get; set; }
    }

    public class SQL_SEL0b0gUnit
    {
        public int KYOGINO { get; set; }
        public int KYOGISYANO { get; set; }
        public string KYOGIMEI { get; set; }
        public string SYUMOKUMEI { get; set; }
        public int SYUBETUNO { get; set; }
        public int JYUNI { get; set; }
        /// <summary>
        /// This is an int, whereas SQL_SEL0b0fUnit reads its TOKUTEN as decimal; the coalesce turns
        /// a NULL score into 0.
        /// </summary>
        public int TOKUTEN { get; set; }
        public string RCOMMENT { get; set; }
        public string KYOGISYAMEI { get; set; }
        public string GAKUNEN { get; set; }
        public string SEINEN { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string SYOZOKUTIMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b0g ExecuteSQL_SEL0b0g(SQL_SEL0b0gParameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b0g(parameters));
        }
    }
}
