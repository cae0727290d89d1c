/*
 * Reads the TBL_REKIDAI rows of one TAIKAINO in REKIDAINO order, carrying the competition number,
 * SABUNO, the record value and the holder's details. KIROKU is read as decimal, while HIDUKE stays
 * a string, so nothing is parsed here. SQL_SELf10c and SQL_SELf128 read per-REKIDAINO detail rows
 * for the same TAIKAINO.
 */
namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の歴代記録 (列順は歴代記録 CSV の並び、記録は4列目)
    /// </summary>
    public class SQL_SELf10b : QueryEvaluator<SQL_SELf10bParameters, SQL_SELf10bUnit>
    {
        public SQL_SELf10b()
        {
        }

        public SQL_SELf10b(SQL_SELf10bParameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                return "select REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, SYOZOKUMEI, HIDUKE, SOKUTEI, KOJINSYOZOKUTIMEI, COMMENTNO"
                    + " from TBL_REKIDAI where TAIKAINO = @TAIKAINO order by REKIDAINO";
            }
        }
    }

    public class SQL_SELf10bParameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SELf10bUnit
    {
        public int REKIDAINO { get; set; }
        public int KYOGINO { get; set; }
        /// <summary>
        /// SQL_SELf12f uses a nonzero SABUNO as the event number in place of the competition's
        /// SYUMOKUNO. A SABUNO of 0 falls back to the competition's SYUMOKUNO.
        /// </summary>
        public int SABUNO { get; set; }
        public decimal KIROKU { get; set; }
        public string SENSYUMEI { get; set; }
        public string SYOZOKUMEI { get; set; }
        public string HIDUKE { get; set; }
        public int SOKUTEI { get; set; }
        public string KOJINSYOZOKUTIMEI { get; set; }
        public int COMMENTNO { get; set; }
    }
}
