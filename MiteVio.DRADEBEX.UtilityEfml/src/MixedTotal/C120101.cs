/*
 * Parameter holder for report 120101. The constructor fixes the feature, report ID and log title.
 * Write-only properties pass TAIKAINO, KYOGINO, SUBNO, the KAITEI and SAIHAKKOU flags, PRINTTYPE
 * and a prebuilt DataSet into BaseInfo fields.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.MixedTotal
{
    public class C120101:BaseInfo
    {
        public C120101()
        {
            this.ValueKinoID = KinoItem.MixedTotal;
            this.ValueCyohyoID = Cyohyo.C120101;
            this.LogTitle = "120101\t混成集計\tリザルトリスト（混成）";
        }

        public int TAIKAINO
        {
            set { this.ValueTAIKAINO = value; }
        }
        public int KYOGINO
        {
            set { this.ValueKYOGINO = value; }
        }
        public int SUBNO
        {
            set { this.ValueSubNo = value; }
        }      
        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }
        public bool SAIHAKKOU
        {
            set { this.ValueRePrint = value; }
        }
        public System.Data.DataSet ResultSet
        {
            set { this.ValueDataSet = value; }
        }

        public int PRINTTYPE
        {
            set { this.ValuePrintType = value; }
        }
    }
}
