using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema
{
    /// <summary>
    /// 歴代記録の1件 (コメント略称、選手名、記録、計測区分、日付)
    /// </summary>
    public class CM02600DataUnit
    {
        public CM02600DataUnit(SQL_SEL0607Unit unit)
        {
            this.COMMENTRYAKU = unit.COMMENTRYAKU;
            this.KYOGISYAMEI = unit.SENSYUMEI;
            this.REKIDAIKIROKU = unit.KIROKU;
            this.SOKUTEI = unit.SOKUTEI;
            this.DATE = unit.HIDUKE;
        }

        public string COMMENTRYAKU { get; set; }

        public string KYOGISYAMEI { get; set; }

        public decimal REKIDAIKIROKU { get; set; }

        public int SOKUTEI { get; set; }

        public string DATE { get; set; }
    }
}
