/*
 * Parameter holder for report 150301. The constructor fixes the feature, report ID and log title,
 * and each write-only property copies a caller-supplied value into its BaseInfo field.
 */
using System;

namespace MiteVio.DRADEBEX.UtilityEfml.FinalList
{
    public class C150301 : BaseInfo
    {
        public C150301()
        {
            this.ValueKinoID = KinoItem.FinalList;
            this.ValueCyohyoID = Cyohyo.C150301;
            this.LogTitle = "150301 新・タイ記録一覧";
        }

        public int TAIKAINO
        {
            set { this.ValueTAIKAINO = value; }
        }
        public int SYUBETUNO
        {
            set { this.ValueSyubetuNo = value; }
        }
        public string SYUBETUMEI
        {
            set { this.ValueSyubetuMei = value; }
        }
        public string TAIKAIMEI
        {
            set { this.ValueTaikaiMei = value; }
        }
        public int KYOGIKAICODE
        {
            set { this.ValueKyogikaiCode = value; }
        }
        public Boolean PBSBOUTPUT_FLG
        {
            set { this.ValuePbSbOutputFlg = value; }
        }
    }
}
