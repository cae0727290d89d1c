/*
 * Fetches the TBL_TAIKAI row for one TAIKAINO, with its TAIKAIMEI, KAISI, SYURYO, KYOGIKAICODE,
 * KYOGIJOCODE and KYOGIJOUMEI columns. Finals.ExecuteSQL_SEL0b17 builds the evaluator from the
 * parameters and passes it to DataAccessClient.Evaluate.
 */
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    /// <summary>
    /// 大会の名称・期間・競技会/競技場
    /// </summary>
    public class SQL_SEL0b17 : QueryEvaluator<SQL_SEL0b17Parameters, SQL_SEL0b17Unit>
    {
        public SQL_SEL0b17()
        {
        }

        public SQL_SEL0b17(SQL_SEL0b17Parameters parameters)
            : base(parameters)
        {
        }

        protected override string CommandText
        {
            get
            {
                // There is no order by, so if several rows shared a TAIKAINO their order would be
                // unspecified. An unknown TAIKAINO returns nothing.
                return "select TAIKAINO, TAIKAIMEI, KAISI, SYURYO, KYOGIKAICODE, KYOGIJOCODE, KYOGIJOUMEI"
                    + " from TBL_TAIKAI where TAIKAINO = @TAIKAINO";
            }
        }
    }

    public class SQL_SEL0b17Parameters
    {
        public int TAIKAINO { get; set; }
    }

    public class SQL_SEL0b17Unit
    {
        public int TAIKAINO { get; set; }
        public string TAIKAIMEI { get; set; }
        /// <summary>
        /// KAISI and SYURYO are held as strings, so no date parsing happens in this class.
        /// </summary>
        public string KAISI { get; set; }
        public string SYURYO { get; set; }
        public int KYOGIKAICODE { get; set; }
        public int KYOGIJOCODE { get; set; }
        public string KYOGIJOUMEI { get; set; }
    }
}

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static partial class Finals
    {
        public static SQL_SEL0b17 ExecuteSQL_SEL0b17(SQL_SEL0b17Parameters parameters = null)
        {
            return DataAccessClient.Evaluate(new SQL_SEL0b17(parameters));
        }
    }
}
