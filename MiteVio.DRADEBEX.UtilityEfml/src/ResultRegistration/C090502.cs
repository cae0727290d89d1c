/*
 * Sets the function ID, the report ID C090502 and a tab-separated log title for this result list;
 * all other behaviour is inherited from C090202.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration {
    /// <summary>
    /// [090502リザルトリスト（混成跳躍高さ予選）]クラスの機能を提供します。
    /// </summary>
    public class C090502 : C090202 {
        /// <summary>
        /// クラスのインスタンスを初期化します。
        /// </summary>
        public C090502() {
            this.ValueKinoID = BaseInfo.KinoItem.ResultRegistration;
            this.ValueCyohyoID = BaseInfo.Cyohyo.C090502;
            this.LogTitle = "090502\t結果登録\tリザルトリスト（混成跳躍高さ予選）";
        }
    }
}
