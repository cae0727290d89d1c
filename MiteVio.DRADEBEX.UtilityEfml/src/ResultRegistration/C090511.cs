/*
 * Carries the parameters for the combined-events track result list to BaseInfo, in the same way as
 * the other result-list classes but without a sort switch or a top-eight property. The constructor
 * sets the identifiers and the log title, and each write-only property copies one caller value
 * into its inherited Value field with no checks.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 090511:結果登録 リザルトリスト(混成トラック１列RT)
    /// </summary>
    ///
    /// <param name="byTAIKAINO">【int16(5)】大会NO</param>
    /// <param name="byKYOGINO">【int32(10)】競技NO</param>
    /// <param name="SubNo">【int32(10)】SubNO</param>
    /// <param name="byROUNDNO">【int16(5)】ラウンドNO</param>
    /// <param name="blKAITEI">【bool(1)】改訂部数フラグTrue:改訂</param>
    /// <param name="blSAIHAKKOU">【bool(1)】再発行（再発行切り替え項目）</param>
    /// <param name="printResultSet">【DataSet(可変)】データセット</param>
    ///
    public class C090511 : BaseInfo
    {
        public C090511()
        {
            ValueKinoID = KinoItem.ResultRegistration;
            ValueCyohyoID = Cyohyo.C090511;
            LogTitle = "090511\t結果登録\tリザルトリスト（混成トラック１列RT）";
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
            set { this.ValueRePrint = value; }
        }
        /// <summary>
        /// KUMI writes ValueKumiNo, the same inherited field that the roll-call order sheet fills
        /// from its own KUMI property.
        /// </summary>
        public int KUMI
        {
            set { this.ValueKumiNo = value; }
        }
        public DataSet ResultSet
        {
            set { this.ValueDataSet = value; }
        }

    }
}
