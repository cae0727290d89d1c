/*
 * Fetches the lap rows of all historical records of one TAIKAINO from TBL_REKIDAI_LAP. The sort
 * key is REKIDAINO, then ID, then LAPNO, which differs from the select order, so every lap of one
 * ID under a record arrives together in lap order. For example, REKIDAINO 1/ID 1/LAPNO 2 comes
 * before REKIDAINO 1/ID 2/LAPNO 1.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の歴代記録のラップ (列順は歴代記録ラップ CSV の並び、記録は4列目)
    /// </summary>
    public class SQL_SELf10c : QueryEvaluator<SQL_SELf10cParameters, SQL_SELf10cUnit>
    {
        public SQL_SELf10c()
        {
        }

        public SQL_SELf10c(SQL_SELf10cParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select REKIDAINO, LAPNO, ID, KIROKU, SOKUTEI from TBL_REKIDAI_LAP where TAIKAINO = @TAIKAINO order by REKIDAINO, ID, LAPNO";
            }
        }
    }

    public class SQL_SELf10cParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf10cUnit
    {
        public int REKIDAINO { get; set; }
        public int LAPNO { get; set; }
        public int ID { get; set; }
        public decimal KIROKU { get; set; }
        public int SOKUTEI { get; set; }
    }
}
