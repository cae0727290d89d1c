/*
 * Holds the request parameters for result-list report C090111. The constructor fixes the log
 * title, function kind and report ID. Each write-only property copies its argument into an
 * inherited BaseInfo field, so the values can only be read back through those fields. No range or
 * null checks are made.
 */
using System.Data;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	///済・結果登録・リザルトリスト（トラック１列RT）
	/// </summary>
	public class C090111 : BaseInfo
	{
        #region [Constructor]

        /// <summary>
        /// [Constructor]
        /// </summary>
        public C090111()
        {
            // The log title holds the report number, function name and report name, separated by
            // tabs. The two IDs tie this object to the result-registration function and to report
            // C090111.
            LogTitle = "090111\t結果登録\tリザルトリスト（トラック１列RT）";
            ValueKinoID = KinoItem.ResultRegistration;
            ValueCyohyoID = Cyohyo.C090111;
        }
        #endregion

		#region プロパティ設定

        #region プロパティ設定(TAIKAINO)
        /// <summary>
        /// 大会Ｇコード
        /// </summary>
        public int TAIKAINO
        {
            // Like every property in this class, TAIKAINO has no getter and stores the value
            // unchanged in ValueTAIKAINO.
            set { this.ValueTAIKAINO = value; }
        }
        #endregion

        #region プロパティ設定(KYOGINO)
        /// <summary>
        /// 競技場Ｇコード
        /// </summary>
        public int KYOGINO
        {
            set { this.ValueKYOGINO = value; }
        }
        #endregion

        #region プロパティ設定(SUBNO)
        /// <summary>
        /// ゲームコード
        /// </summary>
        public int SUBNO
        {
            set { this.ValueSubNo = value; }
        }

        #endregion

        #region プロパティ設定(ROUNDNO)
        /// <summary>
        /// 競技Ｇコード
        /// </summary>
        public int ROUNDNO
        {
            set { this.ValueRoundNO = value; }
        }
        #endregion

        #region プロパティ設定(KAITEI)

        /// <summary>
        /// 改定区分
        /// </summary>
        public bool KAITEI
        {
            set { this.ValueKaitei = value; }
        }
        #endregion

        #region プロパティ設定(SAIHAKKOU)
        /// <summary>
        /// 再発行フラグ
        /// </summary>
        public bool SAIHAKKOU
        {
            set { this.ValueRePrint = value; }
        }
        #endregion

        #region プロパティ設定(KUMI)
        /// <summary>
        /// 組
        /// </summary>
        public int KUMI
        {
            set { this.ValueKumiNo = value; }
        }
        #endregion

        #region プロパティ設定(ResultSet)
        /// <summary>
        /// データセット
        /// </summary>
        public DataSet ResultSet
        {
            // The data set is only stored here and is not read or checked.
            set { this.ValueDataSet = value; }
        }
        #endregion

		#endregion
	}
}
