/*
 * Configures BaseInfo for form C062503. The constructor sets the function ID, form ID and log
 * title. The write-only TAIKAINO passes its value on to ValueTAIKAINO.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
/// <summary>
/// 選手別・種目別・参加育成選手リストの情報クラス
/// </summary>
    public class C062503 : BaseInfo
    {

        public int TAIKAINO 
        {
            set { this.ValueTAIKAINO = value; }
        }

        public C062503()
        {
            base.ValueKinoID = BaseInfo.KinoItem.Printing;
            base.ValueCyohyoID = BaseInfo.Cyohyo.C062503;
            base.LogTitle = "062503 Ｐ対象者リスト";
        }
    }
}
