/*
 * Reads COMMENTNO, COMMENTRYAKU and COMMENTIMI of every TBL_SINSYUTU_COMMENT_MASTER row in print
 * order. RollCall.ExecuteSQL_SEL0423 runs it through DataAccessClient.Evaluate. SQL_SEL0125 reads
 * the same table ordered by COMMENTNO only.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 備考記号 (進出コメントマスタ) の印刷順
    /// </summary>
    public class SQL_SEL0423 : QueryEvaluator<SQL_SEL0423Parameters, SQL_SEL0423Unit>
    {
        public SQL_SEL0423()
        {
        }

        public SQL_SEL0423(SQL_SEL0423Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // COMMENTNO breaks PRINTNO ties, so rows (PRINTNO 2, COMMENTNO 7) and (2, 4) come
                // back as 4 then 7.
                return "select COMMENTNO, COMMENTRYAKU, COMMENTIMI from TBL_SINSYUTU_COMMENT_MASTER order by PRINTNO, COMMENTNO";
            }
        }
    }

    public class SQL_SEL0423Parameters
    {
    }

    public class SQL_SEL0423Unit
    {
        public int COMMENTNO { get; set; }
        public string COMMENTRYAKU { get; set; }
        public string COMMENTIMI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class RollCall
    {
        public static SQL_SEL0423 ExecuteSQL_SEL0423(SQL_SEL0423Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0423(parameters));
        }
    }
}
