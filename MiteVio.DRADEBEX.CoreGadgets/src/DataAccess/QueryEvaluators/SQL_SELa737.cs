/*
 * Reads the EXTEND2 of the result for one lane of one heat and returns it with the lane number.
 * The lane is identified by meet, competition, sub-number, round, heat and lane.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 組のレーンの成績の EXTEND2 (記録の測定区分)
    /// </summary>
    public class SQL_SELa737 : QueryEvaluator<SQL_SELa737Parameters, SQL_SELa737Unit>
    {
        public SQL_SELa737()
        {
        }

        public SQL_SELa737(SQL_SELa737Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // The inner join needs both a TBL_LANE row and a TBL_RESULT row for the same six
                // keys. If either row is absent the result is empty, so an empty result does not
                // show which table lacks the row.
                return "select D.LANE, D.EXTEND2"
                    + " from TBL_LANE L join TBL_RESULT D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO"
                    + " and D.ROUNDNO = L.ROUNDNO and D.KUMINO = L.KUMINO and D.LANE = L.LANE"
                    + " where L.TAIKAINO = @TAIKAINO and L.KYOGINO = @KYOGINO and L.SUBNO = @SUBNO and L.ROUNDNO = @ROUNDNO and L.KUMINO = @KUMINO and L.LANE = @LANE";
            }
        }
    }

    public class SQL_SELa737Parameters
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        public int KUMINO { get; set; }
        public int LANE { get; set; }
    }

    /// <summary>
    /// LANE repeats the lane that was asked for; EXTEND2 is read as text.
    /// </summary>
    public class SQL_SELa737Unit
    {
        public int LANE { get; set; }
        public string EXTEND2 { get; set; }
    }
}
