/*
 * Returns rows for the TBL_KUMI rows of one TAIKAINO, KYOGINO and SUBNO, ordered by ROUNDNO and
 * KUMINO, for a record sheet. Each row carries the KYOGIMEI, the round's ROUNDMEI and HIDUKE, and
 * the TBL_TAIKAI columns. PrintForPrinting.ExecuteSQL_SELa719 builds the evaluator and returns
 * what DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 記録用紙の大会・競技・組 (組ごとに 1 行)
    /// </summary>
    public class SQL_SELa719 : QueryEvaluator<SQL_SELa719Parameters, SQL_SELa719Unit>
    {
        public SQL_SELa719()
        {
        }

        public SQL_SELa719(SQL_SELa719Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // All three joins are inner, so a KUMI whose round, KYOGI or TAIKAI row is missing
                // gives no row. The TAIKAI columns, such as SINPAN_JUMP, repeat unchanged on every
                // row.
                return "select U.TAIKAINO, U.KYOGINO, U.SUBNO, U.ROUNDNO, U.KUMINO, K.KYOGIMEI, R.ROUNDMEI, R.HIDUKE,"
                    + " T.TAIKAIMEI, T.RIKUKYOMEI, T.RIKUKYOCODE, T.KYOGIKAICODE, T.SYUSAI, T.KYOGIJOUMEI, T.KYOGIJOCODE,"
                    + " T.SINPAN_JUMP, T.SINPAN_THROW, T.SINPAN_KONSEI, T.KIROKU_SYUNIN"
                    + " from TBL_KUMI U join TBL_ROUND R on R.TAIKAINO = U.TAIKAINO and R.KYOGINO = U.KYOGINO and R.SUBNO = U.SUBNO and R.ROUNDNO = U.ROUNDNO"
                    + " join TBL_KYOGI K on K.TAIKAINO = U.TAIKAINO and K.KYOGINO = U.KYOGINO"
                    + " join TBL_TAIKAI T on T.TAIKAINO = U.TAIKAINO"
                    + " where U.TAIKAINO = @TAIKAINO and U.KYOGINO = @KYOGINO and U.SUBNO = @SUBNO"
                    + " order by U.ROUNDNO, U.KUMINO";
            }
        }
    }

    public class SQL_SELa719Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
    }

    public class SQL_SELa719Unit
    {

    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa719 ExecuteSQL_SELa719(SQL_SELa719Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa719(parameters));
        }
    }
}
