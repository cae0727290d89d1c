/*
 * Carries the parameters for the throwing-event qualifying result list into the inherited BaseInfo
 * fields. The constructor fixes the function group, the form identifier and the log title. The
 * write-only properties then copy caller values one-to-one into Value fields, and none of them
 * validates or converts, so a value out of range reaches the base unchanged.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 090401:結果登録 リザルトリスト(投てき予選)
    /// </summary>
    ///
    /// <param name="byTAIKAINO">【int16(5)】大会NO</param>
    /// <param name="byKYOGINO">【int32(10)】競技NO</param>
    /// <param name="SubNo">【int32(10)】SubNO</param>
    /// <param name="byROUNDNO">【int16(5)】ラウンドNO</param>
    /// <param name="blKAITEI">【bool(1)】改訂部数フラグTrue:改訂</param>
    /// <param name="blSAIHAKKOU">【bool(1)】再発行（再発行切り替え項目）</param>
    /// <param name="printResultSet">【DataSet(可変)】データセット</param>
    /// <param name="prnSortFlg">【int16(2)】ソート項目スイッチ｢0:決勝ｴｰﾘｱ順 1:予選ｴｰﾘｱ順 2:予選記録順 3:総合記録順」</param>
    ///
    public class C090401 : BaseInfo
    {
        public C090401()
        {
            ValueKinoID = KinoItem.ResultRegistration;
            ValueCyohyoID = Cyohyo.C090401;
            LogTitle = "090401\t結果登録\tリザルトリスト（投てき予選）";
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
        public int KUMI
        {
            set { this.ValueKumiNo = value; }
        }
        public DataSet ResultSet
        {
            set { this.ValueDataSet = value; }
        }

        /// <summary>
        /// The header gives the switch codes 0 to 3, from final-area order to overall-record order,
        /// but the setter accepts any int and stores it as given.
        /// </summary>
        public int SortFlg
        {
            set { this.ValueSortFlg = value; }
        }

    }
}
