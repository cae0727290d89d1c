/*
 * Report settings for the wind measurement assignment list: fixes function, report id and log
 * title, and accepts the meeting number.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Anemometry
{
    /// <summary>『100101 風力測定』帳票情報クラス</summary>
    public class C100101 : BaseInfo
    {
        public C100101()
        {
            ValueKinoID = KinoItem.Anemometry;
            ValueCyohyoID = Cyohyo.C100101;
            LogTitle = "100101\t風力測定\t風力測定割り当てリスト";
        }


        public int TAIKAINO { set { ValueTAIKAINO = value; } }
    }
}
