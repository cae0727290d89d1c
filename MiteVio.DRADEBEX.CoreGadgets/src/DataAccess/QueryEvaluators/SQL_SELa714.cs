/*
 * Lists the laps defined for the SYUMOKUNO of one KYOGINO of one TAIKAINO, in SL.ID order, each
 * with the LAPMEI, LAPKANA and KUBUNFLG of its TBL_LAP_MASTER row.
 * PrintForPrinting.ExecuteSQL_SELa714 builds the evaluator and returns what
 * DataAccessClient.Evaluate gives back.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 競技の種目のラップ (ID 順) とラップマスタの名前、区分
    /// </summary>
    public class SQL_SELa714 : QueryEvaluator<SQL_SELa714Parameters, SQL_SELa714Unit>
    {
        public SQL_SELa714()
        {
        }

        public SQL_SELa714(SQL_SELa714Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // Unlike SQL_SELa710, the list always comes from the KYOGI's own SYUMOKUNO, since
                // there is no SUBNO. An event with no SYUMOKU_LAP rows gives no rows; a lap
                // missing from the master still gives a row, with null name columns.
                return "select SL.LAPNO, SL.ID, LM.LAPMEI, LM.LAPKANA, LM.KUBUNFLG"
                    + " from TBL_KYOGI K join TBL_SYUMOKU_LAP SL on SL.SYUMOKUNO = K.SYUMOKUNO"
                    + " left join TBL_LAP_MASTER LM on LM.LAPNO = SL.LAPNO"
                    + " where K.TAIKAINO = @TAIKAINO and K.KYOGINO = @KYOGINO order by SL.ID";
            }
        }
    }

    public class SQL_SELa714Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
    }

    public class SQL_SELa714Unit
    {
        public int LAPNO { get; set; }
        public int ID { get; set; }
        public string LAPMEI { get; set; }
        public string LAPKANA { get; set; }
        public int KUBUNFLG { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class PrintForPrinting
    {
        public static SQL_SELa714 ExecuteSQL_SELa714(SQL_SELa714Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SELa714(parameters));
        }
    }
}
