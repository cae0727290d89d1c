/*
 * Carries the request parameters for the jump-distance top-eight result list into the shared
 * BaseInfo base. The constructor sets the function group, the form identifier and the
 * tab-separated log title. Callers then fill in the rest through write-only properties, and each
 * of them only copies its value into an inherited Value field for the base class to read.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 090302:結果登録 リザルトリスト(跳躍長さトップ８)
    /// </summary>
    ///
    /// <param name="byTAIKAINO">【int16(5)】大会NO</param>
    /// <param name="byKYOGINO">【int32(10)】競技NO</param>
    /// <param name="SubNo">【int32(10)】SubNO</param>
    /// <param name="byROUNDNO">【int16(5)】ラウンドNO</param>
    /// <param name="blKAITEI">【bool(1)】改訂部数フラグTrue:改訂</param>
    /// <param name="blSAIHAKKOU">【bool(1)】再発行（再発行切り替え項目）</param>
    /// <param name="printResultSet">【DataSet(可変)】データセット</param>
    /// <param name="prnSortFlg">【int16(2)】ソート項目スイッチ｢0:決勝ｴｰﾘｱ順 1:予選ｴｰﾘｱ順 2:予選記録順 3:総合記録順｣</param>
    ///
    public class C090302 : BaseInfo
    {
        /// <summary>
        /// The form identifier set here is what tells this request apart from the other result-list
        /// classes, which fill the same inherited fields.
        /// </summary>
        public C090302()
        {
            ValueKinoID = KinoItem.ResultRegistration;
            ValueCyohyoID = Cyohyo.C090302;
            LogTitle = "090302\t結果登録\tリザルトリスト（跳躍長さトップ８）";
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
        public int ROUNDNO
        {
            set { this.ValueRoundNO = value; }
        }
        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }
        public bool SAIHAKKOU
        {
            // The reissue flag is stored in the inherited ValueRePrint field, so code in the base
            // reads it under that name, not as SAIHAKKOU.
            set { this.ValueRePrint = value; }
        }
        public int KUMI
        {
            set { this.ValueKumiNo = value; }
        }
        public DataSet ResultSet
        {
            set { this.ValueDataSet = value; }
        }
        /// <summary>
        /// ４回め以降の成績 教科書上は 通過記録 
        /// </summary>
        public BaseInfo.Ini_Top8 Top8DistanceResult
        {
            // This is the only property here that writes ValueTop8, and it takes the value as one
            // BaseInfo.Ini_Top8.
            set { this.ValueTop8 = value; }
        }
        public int SortFlg
        {
            set { this.ValueSortFlg = value; }
        }

    }
}
