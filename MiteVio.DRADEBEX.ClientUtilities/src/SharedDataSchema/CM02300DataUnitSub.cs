using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 試技1本 (CM02300DataUnit.SIGILIST の要素)。記録は cm か AttemptResult のコード (0 は未試技)
    /// </summary>
    public class CM02300DataUnitSub
    {
        public CM02300DataUnitSub()
        {
            this.KAZE = string.Empty;
        }

        public int SIGINO { get; set; }

        public decimal KIROKU { get; set; }

        /// <summary>
        /// 風 (長さの跳躍。ないときは空)
        /// </summary>
        public string KAZE { get; set; }

        public int KYOGISYANO { get; set; }

        /// <summary>
        /// 試技 (SQL_SEL062f) の1行を入れる
        /// </summary>
        public void SetData(SQL_SEL062fUnit unit)
        {
            this.SIGINO = unit.SIGINO;
            this.KIROKU = unit.KIROKU == decimal.MinValue ? 0 : unit.KIROKU;
            this.KAZE = unit.EXTEND1 ?? string.Empty;
        }
    }
}
