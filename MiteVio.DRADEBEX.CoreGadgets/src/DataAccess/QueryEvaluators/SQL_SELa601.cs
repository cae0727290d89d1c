/*
 * Lists every wind-measurement assignment of one tournament for the anemometry printout. Each row
 * carries the event name, round name, heat name and the round's EXTEND1 value, ordered by event,
 * sub number, round and heat. ExecuteSQL_SELa601 wraps the parameters and returns the evaluated
 * query.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 風力測定の割当 (組ごとの風力計、EXTEND1 = ラウンドの組名の表示 1 なら組名)
    /// </summary>
    public class SQL_SELa601 : QueryEvaluator<SQL_SELa601Parameters, SQL_SELa601Unit>
    {
        public SQL_SELa601()
        {
        }

        public SQL_SELa601(SQL_SELa601Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Only the event join is inner, so an assignment whose event row is missing is
                // dropped. An assignment with no round, round-extension or heat row is kept, with
                // ROUNDMEI, EXTEND1 or KUMIMEI null. Heat rows match on all five key columns, so
                // KUMIMEI belongs to that exact heat.
                return "select F.KYOGINO, F.SUBNO, F.ROUNDNO, F.KUMINO, K.KYOGIMEI, R.ROUNDMEI, U.KUMIMEI, RX.EXTEND1, F.FURYOKU"
                    + " from TBL_FURYOKU F join TBL_KYOGI K on K.TAIKAINO = F.TAIKAINO and K.KYOGINO = F.KYOGINO"
                    + " left join TBL_ROUND R on R.TAIKAINO = F.TAIKAINO and R.KYOGINO = F.KYOGINO and R.SUBNO = F.SUBNO and R.ROUNDNO = F.ROUNDNO"
                    + " left join TBL_ROUND_EX RX on RX.TAIKAINO = F.TAIKAINO and RX.KYOGINO = F.KYOGINO and RX.SUBNO = F.SUBNO and RX.ROUNDNO = F.ROUNDNO"
                    + " left join TBL_KUMI U on U.TAIKAINO = F.TAIKAINO and U.KYOGINO = F.KYOGINO and U.SUBNO = F.SUBNO and U.ROUNDNO = F.ROUNDNO and U.KUMINO = F.KUMINO"
                    + " where F.TAIKAINO = @TAIKAINO"
                    + " order by F.KYOGINO, F.SUBNO, F.ROUNDNO, F.KUMINO";
            }
        }
    }

    public class SQL_SELa601Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELa601Unit
    {
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public string KYOGIMEI { get; set; }
        public string ROUNDMEI { get; set; }
        public string KUMIMEI { get; set; }
        public string EXTEND1 { get; set; }
        public decimal FURYOKU { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForAnemometry
    {
        public static SQL_SELa601 ExecuteSQL_SELa601(SQL_SELa601Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa601(parameters));
        }
    }
}
